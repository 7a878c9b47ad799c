/*
 * Drives each player's InputWrapper through keyboard, mouse and InControl pads, checking axes, the
 * four button states, the rebinding checks, device cycling, pad numbering and XInput pads
 * appearing on Windows only. Input comes either from Program.RunLine lines that name keys, mouse
 * buttons or pad controls, or from Input.Press and Input.Release held across Engine.RunFrame
 * calls. The players' wrappers are shared statics, so one player's device choice changes what the
 * other reads.
 */
using System.IO;
using System.Runtime.InteropServices;
using InControl;
using UnityEngine;
using Xunit;
using Device = InputWrapper.InputDevice;

public class InputTests : SceneTest
{
    private readonly InputWrapper one;
    private readonly InputWrapper two;

    /// <summary>
    /// xUnit builds a new instance for each test, so these fields hold the players as that test's
    /// scene has them.
    /// </summary>
    public InputTests()
    {
        one = Player.PLAYER_1.input;
        two = Player.PLAYER_2.input;
    }

    /// <summary>
    /// Takes a zero-based player index, a plugged flag, a buttons word and the two left-stick
    /// values; the test passes 0x1000, the bit the GamePadState stub reads as button A.
    /// </summary>
    [DllImport("XInputInterface")]
    private static extern void XInputInterfaceSetPad(uint playerIndex, int plugged, ushort buttons, short thumbLX, short thumbLY);

    [Fact]
    public void ReadsKeysMouseAndPads()
    {
        one.SetInputDevice(Device.keyboard);
        Program.RunLine("A");
        Assert.Equal(1f, one.GetInputAxis(Device.keyboard, InputWrapper.InputAxis.left));
        Assert.Equal(new Vector2(1f, 0f), one.GetInputVector(Device.keyboard));
        Program.RunLine("UpArrow");
        Assert.Equal(new Vector2(0f, 1f), one.GetInputVector(Device.keyboard));
        // Once both players use the keyboard the arrow keys no longer move player one, so its
        // vector falls back to zero.
        two.SetInputDevice(Device.keyboard);
        Program.RunLine("UpArrow");
        Assert.Equal(Vector2.zero, one.GetInputVector(Device.keyboard));

        // The key stays held across frames until released, so one frame each shows the cycle
        // onDown, isPressed, onUp, notPressed.
        Input.Press(KeyCode.J);
        Engine.RunFrame(Program.step);
        Assert.Equal(InputWrapper.ButtonState.onDown, one.GetButtonState(InputWrapper.InputButton.activate));
        Engine.RunFrame(Program.step);
        Assert.Equal(InputWrapper.ButtonState.isPressed, one.GetButtonState(InputWrapper.InputButton.activate));
        Input.Release(KeyCode.J);
        Engine.RunFrame(Program.step);
        Assert.Equal(InputWrapper.ButtonState.onUp, one.GetButtonState(InputWrapper.InputButton.activate));
        Engine.RunFrame(Program.step);
        Assert.Equal(InputWrapper.ButtonState.notPressed, one.GetButtonState(InputWrapper.InputButton.activate));

        Program.RunLine("Mouse0");
        Assert.Equal(InputWrapper.ButtonState.onDown, one.GetButtonState(Device.mouse, InputWrapper.InputButton.activate));
        // A negative axis reads as a positive left value and a zero right value; the pad stick
        // below follows the same rule with -0.7.
        Input.SetAxis("Mouse_X", -0.4f);
        Assert.Equal(0.4f, one.GetInputAxis(Device.mouse, InputWrapper.InputAxis.left));
        Assert.Equal(0f, one.GetInputAxis(Device.mouse, InputWrapper.InputAxis.right));

        Program.RunLine("pad1.LeftStickX=-0.7 pad1.Action2");
        Assert.Equal(0.7f, one.GetInputAxis(Device.joypad, InputWrapper.InputAxis.left));
        Assert.Equal(0f, one.GetInputAxis(Device.joypad, InputWrapper.InputAxis.right));
        Assert.Equal(InputWrapper.ButtonState.onDown, one.GetButtonState(Device.joypad, InputWrapper.InputButton.MINE));
    }

    [Fact]
    public void RebindsWithForbiddenAndDuplicateChecks()
    {
        // Q is accepted for left, D is then refused for the same axis, and the forbidden Escape
        // and pad Start are refused for buttons.
        Program.RunLine("Q");
        Assert.True(one.ConfigureKeyboardInputAxis(InputWrapper.InputAxis.left));
        Assert.Equal(KeyCode.Q, one.ConfigActive.keyAxisConfig[InputWrapper.InputAxis.left]);
        Program.RunLine("D");
        Assert.False(one.ConfigureKeyboardInputAxis(InputWrapper.InputAxis.left));

        Program.RunLine("Escape");
        Assert.False(one.ConfigureInputButton(InputWrapper.InputButton.build, Device.keyboard));
        Program.RunLine("pad1.Start");
        Assert.False(one.ConfigureInputButton(InputWrapper.InputButton.MELEE, Device.joypad));

        Program.RunLine("pad1.LeftStickY=-0.8");
        // The stick held at -0.8 is refused for left while the earlier bindings stand; after
        // LoadEmptyConfig the same held stick, with no new line run, binds to down with sign -1
        // and is then refused for up as a duplicate.
        Assert.False(one.ConfigureJoypadInputAxis(InputWrapper.InputAxis.left));
        one.LoadEmptyConfig();
        Assert.Equal(KeyCode.None, one.ConfigActive.keyConfig[InputWrapper.InputButton.activate]);
        Program.RunLine("Mouse1");
        // Configuring for the keyboard device refuses Mouse1 and leaves the mouse binding unset,
        // while P configured for the mouse device is stored in mouseConfig.
        Assert.False(one.ConfigureInputButton(InputWrapper.InputButton.build, Device.keyboard));
        Assert.Equal(KeyCode.None, one.ConfigActive.mouseConfig[InputWrapper.InputButton.build]);
        Program.RunLine("P");
        Assert.True(one.ConfigureInputButton(InputWrapper.InputButton.build, Device.mouse));
        Assert.Equal(KeyCode.P, one.ConfigActive.mouseConfig[InputWrapper.InputButton.build]);
        Assert.True(one.ConfigureJoypadInputAxis(InputWrapper.InputAxis.down));
        Assert.Equal(-1f, one.ConfigActive.joyAxisConfig[InputWrapper.InputAxis.down].sign);
        Assert.Equal(InputControlType.LeftStickY, one.ConfigActive.joyAxisConfig[InputWrapper.InputAxis.down].axis);
        Assert.False(one.ConfigureJoypadInputAxis(InputWrapper.InputAxis.up));
    }

    [Fact]
    public void ChoosesDevicesAndTellsTheBindings()
    {
        // From the starting device cycling gives mouse, keyboard, joypad; once player two holds
        // the mouse, the next step skips it and lands on keyboard.
        one.CycleDevice();
        Assert.Equal(Device.mouse, one.Device);
        Assert.Contains("activate: Mouse0\n", one.ToString());
        one.CycleDevice();
        Assert.Equal(Device.keyboard, one.Device);
        Assert.Contains("left: A\n", one.ToString());
        Assert.Contains("activate: J\n", one.ToString());
        one.CycleDevice();
        Assert.Equal(Device.joypad, one.Device);
        two.SetInputDevice(Device.mouse);
        one.CycleDevice();
        Assert.Equal(Device.keyboard, one.Device);

        Program.RunLine("pad2.Action3");
        // Pad numbers count from zero, so pad2 reports 1.
        InputWrapper.DetectedInput first = one.GetFirstInputDevice();
        Assert.Equal(1, first.gamepadID);
        Assert.Equal(InputControlType.Action3, first.inControlInputType);

        one.SetInputDevice(Device.joypad);
        two.SetInputDevice(Device.joypad);
        Program.RunLine("");
        Assert.Equal(0, one.GamepadID);
        Assert.Equal(1, two.GamepadID);
        // With pad1 detached the remaining pad stays with player one, and player two's text asks
        // for a device instead of listing bindings.
        InputManager.DetachDevice(Scene.pad1);
        Program.RunLine("");
        Assert.Equal(0, one.GamepadID);
        Assert.Equal("please connect\ndevice...\n", two.ToString());
    }

    [Fact]
    public void XInputPadsAttachAndDetachOnWindowsOnly()
    {
        // Standard error is captured to prove nothing is written off Windows; the finally block
        // unplugs the pad and restores the platform and the error stream, since both are static
        // and would outlive the test.
        StringWriter errors = new StringWriter();
        TextWriter console = System.Console.Error;
        System.Console.SetError(errors);
        RuntimePlatform platform = Application.platform;
        try
        {
            Application.platform = RuntimePlatform.LinuxPlayer;
            XInputDeviceManager.Enable();
            // Plugs a third pad (index 2) with only the A bit set; off Windows it must not be
            // added, so just two devices remain.
            XInputInterfaceSetPad(2, 1, 0x1000, 0, 0);
            Program.RunLine("");
            Assert.Equal(2, InputManager.Devices.Count);
            Assert.Equal("", errors.ToString());

            Application.platform = RuntimePlatform.WindowsPlayer;
            XInputDeviceManager.Enable();
            Program.RunLine("");
            // On Windows the third pad shows up as an XInputDevice whose Action1 reads the A bit;
            // PlayerIndex.Three is the same pad as index 2.
            InputControl action1 = Assert.IsType<XInputDevice>(InputManager.Devices[2]).GetControl(InputControlType.Action1);
            Assert.True(action1.IsPressed);
            XInputDotNetPure.GamePad.SetVibration(XInputDotNetPure.PlayerIndex.Three, 1f, 1f);

            // After unplugging, the device list is back to two within the two lines that follow.
            XInputInterfaceSetPad(2, 0, 0, 0, 0);
            Program.RunLine("");
            Program.RunLine("");
            Assert.Equal(2, InputManager.Devices.Count);
        }
        finally
        {
            XInputInterfaceSetPad(2, 0, 0, 0, 0);
            Application.platform = platform;
            System.Console.SetError(console);
        }
    }
}
