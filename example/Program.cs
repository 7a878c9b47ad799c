// The start of the game: the host's part only. It builds the scene Unity would load, then runs one
// frame for each line typed, and prints the board after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using InControl;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Stand-ins for the players' controllers: there are no pads here.
    /// </summary>
    public static InputDevice pad1;
    public static InputDevice pad2;

    public static void Build()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("InControl").AddComponent<InControlManager>();
        pad1 = new InputDevice();
        pad2 = new InputDevice();
        InputManager.AttachDevice(pad1);
        InputManager.AttachDevice(pad2);

        // Initialize.Awake reaches the marker through Marker.self.
        new GameObject("Marker").AddComponent<Marker>();
        new GameObject("Initialize").AddComponent<Initialize>();
        foreach (string eyeName in new[] { "Eye_1", "Eye_2" })
        {
            GameObject eye = new GameObject(eyeName);
            eye.AddComponent<SpriteRenderer>();
            eye.AddComponent<FlashOnHit>();
            eye.AddComponent<Billboard>();
        }
        new GameObject("MouseEvent").AddComponent<MouseEvent>();
    }
}

public static class Program
{
    public const float step = 0.02f;

    public static void Main()
    {
        Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            RunLine(line);
            Console.Write(Board());
        }
    }

    /// <summary>
    /// "wait 2.5" runs 2.5 s of frames; else one frame in which each KeyCode name (W, Alpha4, Mouse0)
    /// and pad button (pad1.Action1) is pressed, to be released on the next, and each "pad2.LeftStickY=-1"
    /// holds a stick until changed.
    /// </summary>
    public static void RunLine(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "wait")
        {
            int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / step);
            for (int i = 0; i < frames; i++)
            {
                Engine.RunFrame(step);
            }
            return;
        }

        List<KeyCode> keys = new List<KeyCode>();
        List<KeyValuePair<InputDevice, InputControlType>> buttons = new List<KeyValuePair<InputDevice, InputControlType>>();
        foreach (string word in words)
        {
            string[] assignment = word.Split('=');
            string[] parts = assignment[0].Split('.');
            if (parts.Length == 1)
            {
                KeyCode key = Enum.Parse<KeyCode>(word);
                Input.Press(key);
                keys.Add(key);
                continue;
            }

            InputDevice pad = parts[0] == "pad1" ? Scene.pad1 : Scene.pad2;
            InputControlType control = Enum.Parse<InputControlType>(parts[1]);
            if (assignment.Length == 2)
            {
                pad.SetValue(control, float.Parse(assignment[1], CultureInfo.InvariantCulture));
            }
            else
            {
                pad.SetValue(control, 1f);
                buttons.Add(new KeyValuePair<InputDevice, InputControlType>(pad, control));
            }
        }

        Engine.RunFrame(step);
        keys.ForEach(Input.Release);
        buttons.ForEach(button => button.Key.SetValue(button.Value, 0f));
    }

    /// <summary>
    /// Each cell's minion type and owner, the free movers with their positions, and the players' HP.
    /// </summary>
    public static string Board()
    {
        string board = "";
        for (int row = 0; row < 10; row++)
        {
            for (int column = 0; column < 16; column++)
            {
                GridPoint point = Cell(row, column);
                board += (point.occupied ? Describe(point.minion) : ".").PadRight(12);
            }
            board += "\n";
        }
        foreach (Minion minion in UnityEngine.Object.FindObjectsOfType<Minion>())
        {
            if (minion.currentGridPoint == null)
            {
                Vector3 position = minion.transform.position;
                board += string.Format(CultureInfo.InvariantCulture, "{0} at x {1:0.0}, z {2:0.0}\n", Describe(minion), position.x, position.z);
            }
        }
        return board + string.Format("PLAYER_1 HP {0}, PLAYER_2 HP {1}\n\n", Player.PLAYER_1.hp, Player.PLAYER_2.hp);
    }

    /// <summary>
    /// The grid point at that row (0 to 9) and column (0 to 15).
    /// </summary>
    public static GridPoint Cell(int row, int column)
    {
        return Grid.GetClosest(new Vector3(-22.5f + row * Grid.cell_length, 0f, -37.5f + column * Grid.cell_width));
    }

    private static string Describe(Minion minion)
    {
        return minion.type + "/" + (minion.player.PlayerID + 1);
    }
}
