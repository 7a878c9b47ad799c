using UnityEngine;

public class Player
{
    public static Player PLAYER_1;
    public static Player PLAYER_2;

    private const int maxHP = 3;
    private const int rowCount = 10;
    /// <summary>
    /// How far the vertical input must be pushed from rest to move the spawn row.
    /// </summary>
    private const float rowPush = 0.5f;

    public string name;
    public Player enemy;
    public InputWrapper input;
    public int hp = maxHP;

    private PlayerCursor cursor;
    private int row = rowCount / 2;
    private bool rowPushed;

    private Player(string name, int playerID)
    {
        this.name = name;
        PlayerID = playerID;
        input = new InputWrapper(this);
        // Only the joypad defaults bind the minion buttons.
        input.SetInputDevice(InputWrapper.InputDevice.joypad);
        cursor = PlayerCursor.Create(this);
    }

    public int PlayerID { get; private set; }

    public static void Init()
    {
        PLAYER_1 = new Player("PLAYER_1", 0);
        PLAYER_2 = new Player("PLAYER_2", 1);
        PLAYER_1.enemy = PLAYER_2;
        PLAYER_2.enemy = PLAYER_1;
    }

    public static void ResetBothHP()
    {
        PLAYER_1.hp = maxHP;
        PLAYER_2.hp = maxHP;
    }

    public static void UpdateAll()
    {
        PLAYER_1.Update();
        PLAYER_2.Update();
    }

    private void Update()
    {
        input.FindIncontrolDevice();

        // Up moves towards row 0, once for each push from rest.
        float vertical = input.GetInputVector(input.Device).y;
        bool pushed = Mathf.Abs(vertical) > rowPush;
        if (pushed && !rowPushed)
        {
            row = Mathf.Clamp(vertical > 0f ? row - 1 : row + 1, 0, rowCount - 1);
        }
        rowPushed = pushed;

        // NECRO and GRABBER share a button by default: the first free spawn wins.
        TrySpawn(InputWrapper.InputButton.MELEE, MinionType.MELEE);
        TrySpawn(InputWrapper.InputButton.NECRO, MinionType.NECRO);
        TrySpawn(InputWrapper.InputButton.MINE, MinionType.MINE);
        TrySpawn(InputWrapper.InputButton.GRABBER, MinionType.GRABBER);
    }

    private void TrySpawn(InputWrapper.InputButton button, MinionType type)
    {
        // The minion buttons are bound on the pad alone.
        if (input.GetButtonState(InputWrapper.InputDevice.joypad, button) != InputWrapper.ButtonState.onDown || !Spawn.active)
        {
            return;
        }

        GridPoint point = Grid.GetGridPoint(row, this);
        if (!point.occupied)
        {
            cursor.ChangeTarget(Minion.Spawn(point, type, this));
        }
    }

    public void TakeDamage(int damage)
    {
        hp -= damage;

        GameObject eye = GameObject.Find("Eye_" + (PlayerID + 1));
        eye.GetComponent<FlashOnHit>().FlashMe();

        if (hp <= 0)
        {
            eye.renderer.enabled = false;
            Spawn.active = false;
            Initialize.EndGame();
        }
    }
}
