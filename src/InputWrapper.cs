/*
 * Turns mouse, keyboard or InControl gamepad input into per-player directional axes and named
 * buttons through rebindable tables. Each wrapper holds a clone of its player's default
 * InputConfiguration and reaches the enemy player's wrapper to share keyboard bindings and to pick
 * a different gamepad. Reads switch on the chosen device and look bindings up in configActive.
 * Capture methods poll for the first moved axis or fresh press, reject forbidden or already bound
 * inputs and write into configActive. Until FindIncontrolDevice has run, joypad reads return
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using InControl;

public class InputWrapper
{
    /// <summary>
    /// Minimum absolute analog value that counts as a deliberate axis movement while a binding is
    /// being captured.
    /// </summary>
    public const float threshold = 0.1f;
    /// <summary>
    /// The enum values are read once and shared by all wrappers.
    /// </summary>
    public static InputButton[] buttons = (InputButton[])System.Enum.GetValues(typeof(InputButton));
    public static InputAxis[] axes = (InputAxis[])System.Enum.GetValues(typeof(InputAxis));
    public static InputDevice[] devices = (InputDevice[])System.Enum.GetValues(typeof(InputDevice));
    private static List<KeyCode> kcl = new List<KeyCode>((KeyCode[])System.Enum.GetValues(typeof(KeyCode)));
    /// <summary>
    /// Enum.GetValues returns the codes sorted by value, so this keeps every code before Mouse6 and
    /// drops Mouse6 and all codes after it; the capture scans walk this array.
    /// </summary>
    public static KeyCode[] keyCodes = kcl.GetRange(0, kcl.IndexOf(KeyCode.Mouse6)).ToArray();

    public Player player;

    /// <summary>
    /// Starts undefined, for which every read returns zero or notPressed until SetInputDevice picks
    /// a device.
    /// </summary>
    private InputDevice device = InputDevice.undefined;

    /// <summary>
    /// Index into InputManager.Devices picked by FindIncontrolDevice; the other player's wrapper
    /// reads it to take the other pad.
    /// </summary>
    private int gamepadID;

    /// <summary>
    /// Stays null until FindIncontrolDevice finds a connected device; joypad reads and captures
    /// then report nothing.
    /// </summary>
    private InControl.InputDevice inControlDevice;

    /// <summary>
    /// Splits each mouse axis into two directions, with neg marking the direction fed by negative
    /// readings. Example: Mouse_X at -0.3 gives left 0.3 and right 0; at 0.5 it gives left 0 and
    /// right 0.5.
    /// </summary>
    private static Dictionary<InputAxis, MouseAxis> mouseAxisNames = new Dictionary<InputAxis, MouseAxis>()
    {
        { InputAxis.left, new MouseAxis() { name = "Mouse_X", neg = true } },
        { InputAxis.right, new MouseAxis() { name = "Mouse_X" } },
        { InputAxis.up, new MouseAxis() { name = "Mouse_Y", neg = true } },
        { InputAxis.down, new MouseAxis() { name = "Mouse_Y" } }
    };

    private class MouseAxis
    {
        public string name;
        public bool neg;
    }
    /// <summary>
    /// This player's bindings: every read looks them up here and the Configure methods write into
    /// them; the other player's wrapper reads them too when sharing the keyboard.
    /// </summary>
    private InputConfiguration configActive;
    
    public InputWrapper(Player player)
    {
        this.player = player;

        // PlayerID indexes playerDefaults, so it must lie within that collection's range.
        configActive = (InputConfiguration)InputConfiguration.playerDefaults[player.PlayerID].Clone();
    }

    public InputDevice Device { get { return this.device; } }

    public int GamepadID { get { return this.gamepadID; } }

    public Player Player { get { return this.player; } }


    /// <summary>
    /// Steps mouse to keyboard to joypad to mouse, but lands on keyboard instead of mouse while the
    /// other player holds the mouse; touch and undefined take the joypad branch. The gamepad is not
    /// re-resolved here, so FindIncontrolDevice has to follow a switch to joypad.
    /// </summary>
    public void CycleDevice()
    {
        if (device == InputDevice.mouse)
            SetInputDevice(InputDevice.keyboard);
        else if (device == InputDevice.keyboard)
            SetInputDevice(InputDevice.joypad);
        else
            if (!OtherPlayerIsMouse())
                SetInputDevice(InputDevice.mouse);
            else
                SetInputDevice(InputDevice.keyboard);
    }

    /// <summary>
    /// All the other-player helpers go through player.enemy.input, so the enemy and its wrapper
    /// must exist before any read or cycle.
    /// </summary>
    private bool OtherPlayerIsMouse()
    {
        return player.enemy.input.Device == InputDevice.mouse;
    }
    /// <summary>
    /// True unless the enemy plays on keyboard; keyboard reads then also accept the enemy's
    /// bindings, so one player can use both key sets.
    /// </summary>
    private bool OtherPlayerDoesntNeedKeyboard()
    {
        return player.enemy.input.Device != InputDevice.keyboard;
    }

    private InputConfiguration OtherPlayerConfig()
    {
        return player.enemy.input.configActive;
    }

    private InputWrapper OtherPlayerInput()
    {
        return player.enemy.input;
    }

    public InputConfiguration ConfigActive { get { return this.configActive; } }

    //methods for the input wrapper
    public float GetInputAxis(InputDevice inputDevice, InputAxis inputAxis)
    {
        float result = 0f;

        switch (inputDevice)
        {
            case InputDevice.mouse:
                {
                    float val = Input.GetAxis(mouseAxisNames[inputAxis].name);

                    if (mouseAxisNames[inputAxis].neg)
                    {
                        if (val < 0)
                        {
                            return Mathf.Abs(val);
                        }
                    }
                    else
                    {
                        if (val > 0)
                        {
                            return Mathf.Abs(val);
                        }
                    }
                    return 0f;
                }

            case InputDevice.joypad:
                if (inControlDevice != null)
                {
                    InputConfiguration.HalfAnalogAxis hAxis = configActive.joyAxisConfig[inputAxis];
                    // Restrict, on the configured half-axis, turns the bound control's raw value
                    // into this direction's reading.
                    return hAxis.Restrict(inControlDevice.GetControl(configActive.joyAxisConfig[inputAxis].axis).Value);
                }
                else
                {
                    return 0f;
                }

            case InputDevice.keyboard:
                {
                    if (OtherPlayerDoesntNeedKeyboard())
                    {
                        // Either player's key for this direction counts while the enemy is not on
                        // keyboard.
                        if (Input.GetKey(configActive.keyAxisConfig[inputAxis]) || Input.GetKey(OtherPlayerConfig().keyAxisConfig[inputAxis]))
                        {
                            return 1f;
                        }
                    }
                    else
                    {
                        if (Input.GetKey(configActive.keyAxisConfig[inputAxis]))
                        {
                            return 1f;
                        }
                    }
                    return 0f;
                }
        }

        // Only touch and undefined reach here, giving 0.
        return result;
    }

    /// <summary>
    /// Combines the four directions into x and y, with signs that differ per device: keyboard and
    /// joypad give (left minus right, up minus down), mouse gives (left minus right, down minus
    /// up). Example: Mouse_Y at 0.5 gives down 0.5 and y = 0.5, while pressing the up key gives y =
    /// 1.
    /// </summary>
    public Vector2 GetInputVector(InputDevice inputDevice)
    {
        switch (inputDevice)
        {
            case InputDevice.mouse:
                return new Vector2(
                    GetInputAxis(inputDevice, InputAxis.left) - GetInputAxis(inputDevice, InputAxis.right),
                    -GetInputAxis(inputDevice, InputAxis.up) + GetInputAxis(inputDevice, InputAxis.down)
                );
            case InputDevice.joypad:
                {
                    if (inControlDevice != null)
                    {
                        InputConfiguration.HalfAnalogAxis leftH = configActive.joyAxisConfig[InputAxis.left];
                        float left = leftH.Restrict(inControlDevice.GetControl(configActive.joyAxisConfig[InputAxis.left].axis).Value);
                        InputConfiguration.HalfAnalogAxis rightH = configActive.joyAxisConfig[InputAxis.right];
                        // The variable named right already holds left minus right, and down below
                        // holds up minus down.
                        float right = left - rightH.Restrict(inControlDevice.GetControl(configActive.joyAxisConfig[InputAxis.right].axis).Value);
                        InputConfiguration.HalfAnalogAxis upH = configActive.joyAxisConfig[InputAxis.up];
                        float up = upH.Restrict(inControlDevice.GetControl(configActive.joyAxisConfig[InputAxis.up].axis).Value);
                        InputConfiguration.HalfAnalogAxis downH = configActive.joyAxisConfig[InputAxis.down];
                        float down = up - downH.Restrict(inControlDevice.GetControl(configActive.joyAxisConfig[InputAxis.down].axis).Value);
                        return new Vector2(right, down);
                    }
                    else
                    {
                        return Vector2.zero;
                    }
                }
            case InputDevice.keyboard:
                return new Vector2(
                    GetInputAxis(inputDevice, InputAxis.left) - GetInputAxis(inputDevice, InputAxis.right),
                    GetInputAxis(inputDevice, InputAxis.up) - GetInputAxis(inputDevice, InputAxis.down)
                );
            default:
                return Vector2.zero;
        }
    }

    /// <summary>
    /// Reads with the device chosen by SetInputDevice.
    /// </summary>
    public ButtonState GetButtonState(InputButton inButton)
    {
        return GetButtonState(device, inButton);
    }

    /// <summary>
    /// Each source checks the press of this frame first, then held, then release, since a key or
    /// button pressed this frame also counts as held.
    /// </summary>
    public ButtonState GetButtonState(InputDevice inputDevice, InputButton inButton)
    {
        ButtonState result = ButtonState.notPressed;
        switch (inputDevice)
        {
            case InputDevice.mouse:
                {
                    // A mouse binding can be a mouse button or a keyboard key; keys fall through
                    // to the key reading.
                    var mouseOrKey = configActive.mouseConfig[inButton];
                    if (IsMouseButton(mouseOrKey))
                    {
                        // Subtracting Mouse0 gives the index the mouse calls take; Mouse1 becomes
                        // 1.
                        mouseOrKey -= KeyCode.Mouse0;
                        if (Input.GetMouseButtonDown((int)mouseOrKey))
                        {
                            result = ButtonState.onDown;
                        }
                        else if (Input.GetMouseButton((int)mouseOrKey))
                        {
                            result = ButtonState.isPressed;
                        }
                        else if (Input.GetMouseButtonUp((int)mouseOrKey))
                        {
                            result = ButtonState.onUp;
                        }
                        else
                        {
                            result = ButtonState.notPressed;
                        }
                    }
                    else
                    {
                        result = GetButtonState(mouseOrKey);
                    }
                }
                break;
            case InputDevice.joypad:
                {
                    if (inControlDevice != null)
                    {
                        // Fetches the InControl control bound to this button in the active
                        // configuration.
                        InControl.InputControl inControlButton = this.inControlDevice.GetControl(configActive.joyConfig[inButton]);

                        if (inControlButton.WasPressed)
                        {
                            result = ButtonState.onDown;
                        }
                        else if (inControlButton.IsPressed)
                        {
                            result = ButtonState.isPressed;
                        }
                        else if (inControlButton.WasReleased)
                        {
                            result = ButtonState.onUp;
                        }
                        else if (!inControlButton.IsPressed)
                        {
                            result = ButtonState.notPressed;
                        }
                        else
                        {
                            result = ButtonState.notPressed;
                            Debug.LogError("something has gone wrong with InControl here");
                        }
                    }
                    else
                    {
                        // No gamepad has been found yet, so the button reads as not pressed.
                        return ButtonState.notPressed;
                    }
                }
                break;
            case InputDevice.keyboard:
                {
                    // This player's key wins; the enemy's key for the same button is read only
                    // when this player's reads notPressed.
                    if (OtherPlayerDoesntNeedKeyboard())
                    {
                        result = GetButtonState(configActive.keyConfig[inButton]);
                        if (result == ButtonState.notPressed)
                        {
                            result = GetButtonState(OtherPlayerConfig().keyConfig[inButton]);
                        }
                    }
                    else
                    {
                        result = GetButtonState(configActive.keyConfig[inButton]);
                    }
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// Relies on Mouse0 through Mouse6 being consecutive KeyCode values.
    /// </summary>
    bool IsMouseButton(KeyCode mouseOrKeyButton)
    {
        return mouseOrKeyButton >= KeyCode.Mouse0 && mouseOrKeyButton <= KeyCode.Mouse6;
    }

    ButtonState GetButtonState(KeyCode kc)
    {
        ButtonState result = ButtonState.notPressed;

        if (Input.GetKeyDown(kc))
        {
            result = ButtonState.onDown;
        }
        else if (Input.GetKey(kc))
        {
            result = ButtonState.isPressed;
        }
        else if (Input.GetKeyUp(kc))
        {
            result = ButtonState.onUp;
        }
        else
        {
            result = ButtonState.notPressed;
        }
        return result;
    }

    /// <summary>
    /// Only switches the field; no gamepad lookup happens here.
    /// </summary>
    public void SetInputDevice(InputDevice inDevice)
    {
        device = inDevice;
    }

    /// <summary>
    /// Per-frame state of a binding: pressed this frame, held, released this frame, or idle.
    /// </summary>
    public enum ButtonState
    {
        onDown,
        isPressed,
        onUp,
        notPressed
    }

    //the axes that can be configured
    public enum InputAxis
    {
        left,
        right,
        up,
        down
    }

    //the buttons that can be configured
    public enum InputButton
    {
        MELEE,
        NECRO,
        MINE,
        GRABBER,
        build,
        activate,
        destroy
    }

    /// <summary>
    /// mouse is the enum's default value, which DetectedInput keeps for mouse-button captures;
    /// touch has no case in any read and yields nothing.
    /// </summary>
    public enum InputDevice
    {
        mouse,
        joypad,
        keyboard,
        touch,
        undefined
    }

    /// <summary>
    /// Result of a capture scan. Joypad results fill inControlInputType and, for axes, dir;
    /// keyboard and mouse results fill keyCode; GetFirstInputDevice adds gamepadID. Fields left
    /// unset keep their defaults.
    /// </summary>
    public class DetectedInput
    {
        public float dir;
        public InputDevice inputDevice;
        public InControl.InputControlType inControlInputType;
        public KeyCode keyCode;
        public int gamepadID;
    }

    /// <summary>
    /// Scans every InControl control type on the pad, skipping buttons, and returns the first whose
    /// magnitude exceeds threshold, with dir as its sign. Example: a value of -0.8 with threshold
    /// 0.1 gives dir -1. With no pad or no moved axis it falls back to the keyboard scan.
    /// </summary>
    private DetectedInput GetFirstInputAxis(InControl.InputDevice inControlD, float threshold)
    {
        if (inControlD != null)
        {
            InControl.InputControlType[] controlTypes = (InControl.InputControlType[])System.Enum.GetValues(typeof(InControl.InputControlType));
            foreach (var controlType in controlTypes)
            {
                InControl.InputControl control = inControlD.GetControl(controlType);
                if (!control.IsButton)
                {

                    if (Mathf.Abs(control.Value) > threshold)
                    {
                        float dir = control.Value / Mathf.Abs(control.Value);
                        return new DetectedInput()
                        {
                            inputDevice = InputDevice.joypad,
                            inControlInputType = controlType,
                            dir = dir
                        };
                    }
                }
            }
        }


        return GetFirstInputAxis(threshold);
    }

    /// <summary>
    /// Returns the first non-mouse key pressed this frame, in keyCodes order, or null.
    /// </summary>
    private DetectedInput GetFirstInputAxis(float threshold)
    {
        foreach(KeyCode keyCode in keyCodes)
        {
            if(!IsMouseButton(keyCode))
            {
                if(Input.GetKeyDown(keyCode))
                {
                    return new DetectedInput()
                    {
                        inputDevice = InputDevice.keyboard,
                        keyCode = keyCode
                    };
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first control, in enum order, pressed this frame on the pad; otherwise the mouse
    /// and keyboard scan decides.
    /// </summary>
    private DetectedInput GetFirstInputButton(InControl.InputDevice inControlD)
    {
        if (inControlD != null)
        {
            InControl.InputControlType[] controlTypes = (InControl.InputControlType[])System.Enum.GetValues(typeof(InControl.InputControlType));
            foreach (var controlType in controlTypes)
            {
                InControl.InputControl control = inControlD.GetControl(controlType);
                if (control != null)
                {
                    if (control.WasPressed)
                    {
                        return new DetectedInput()
                        {
                            inputDevice = InputDevice.joypad,
                            inControlInputType = controlType
                        };
                    }
                }
            }
        }

        return GetFirstInputButton();
    }

    /// <summary>
    /// Mouse-button results set only keyCode, so inputDevice keeps its default, mouse.
    /// </summary>
    private DetectedInput GetFirstInputButton()
    {
        foreach (KeyCode keyCode in keyCodes)
        {
            if (IsMouseButton(keyCode))
            {
                if (Input.GetMouseButtonDown(keyCode - KeyCode.Mouse0))
                {
                    return new DetectedInput()
                    {
                        keyCode = keyCode
                    };
                }
            }
            else
            {
                if (Input.GetKeyDown(keyCode))
                {
                    return new DetectedInput()
                    {
                        inputDevice = InputDevice.keyboard,
                        keyCode = keyCode
                    };
                }
            }
        }
        if (Input.GetKeyDown(KeyCode.Return))
        {
            return new DetectedInput()
            {
                inputDevice = InputDevice.keyboard,
                keyCode = KeyCode.Return
            };
        }

        return null;
    }

    /// <summary>
    /// Polled each frame while waiting; true once a key not yet bound to any button or axis has
    /// been stored. A gamepad axis past threshold is found before any key and makes this return
    /// false.
    /// </summary>
    public bool ConfigureKeyboardInputAxis(InputAxis axisToConfigure)
    {
        DetectedInput input = GetFirstInputAxis(inControlDevice, threshold);
        if (input != null)
        {
            if (input.inputDevice == InputDevice.keyboard)
            {
                if (!AlreadyInConfig(input.inputDevice, input))
                {
                    configActive.keyAxisConfig[axisToConfigure] = input.keyCode;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Stores the moved control together with its direction, so one stick axis can serve left with
    /// sign -1 and right with sign +1.
    /// </summary>
    public bool ConfigureJoypadInputAxis(InputAxis axisToConfigure)
    {
        DetectedInput input = GetFirstInputAxis(inControlDevice, threshold);
        if (input != null)
        {
            if (input.inputDevice == InputDevice.joypad)
            {
                if (!AlreadyInConfig(input.inputDevice, input))
                {
                    configActive.joyAxisConfig[axisToConfigure] = new InputConfiguration.HalfAnalogAxis()
                    {
                        axis = input.inControlInputType,
                        sign = input.dir
                    };
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Tells whether a captured input is already bound. Joypad: bound as a button, or the same
    /// control with the same sign as an axis, so the opposite sign stays free. Keyboard: present in
    /// either key dictionary. Mouse: present in mouseConfig only.
    /// </summary>
    private bool AlreadyInConfig(InputDevice inputDevice, DetectedInput di)
    {
        switch (inputDevice)
        {
            case InputDevice.joypad:
                {
                    if (new List<InControl.InputControlType>(configActive.joyConfig.Values).Contains(di.inControlInputType))
                    {
                        return true;
                    }

                    List<InputConfiguration.HalfAnalogAxis> haaL = new List<InputConfiguration.HalfAnalogAxis>(configActive.joyAxisConfig.Values);
                    List<InputConfiguration.HalfAnalogAxis> haa = haaL.FindAll((h) =>
                    {
                        return h.axis == di.inControlInputType && h.sign == di.dir;
                    });
                    if (haa.Count != 0)
                    {
                        return true;
                    }

                    return false;
                }
            case InputDevice.keyboard:
                if (new List<KeyCode>(configActive.keyConfig.Values).Contains(di.keyCode) || new List<KeyCode>(configActive.keyAxisConfig.Values).Contains(di.keyCode))
                {
                    return true;
                }
                return false;
            case InputDevice.mouse:
                {
                    if (new List<KeyCode>(configActive.mouseConfig.Values).Contains(di.keyCode))
                        return true;
                    return false;
                }
        }
        // Touch and undefined land here and count as bound, so nothing is stored for them.
        return true;
    }

    /// <summary>
    /// Polls once for a fresh press; a forbidden key or button returns false at once. Joypad and
    /// keyboard need the press to come from that device and be unbound. The mouse case accepts a
    /// mouse button or a key that is unbound in both the mouse and keyboard tables.
    /// </summary>
    public bool ConfigureInputButton(InputButton buttonToConfigure, InputDevice restrictInputDevice)
    {
        DetectedInput input = GetFirstInputButton(inControlDevice);

        if (input != null)
        {
            switch (restrictInputDevice)
            {
                case InputDevice.joypad:
                    {
                        if (new List<InControl.InputControlType>(InputConfiguration.forbiddenButtons).Contains(input.inControlInputType))
                        {
                            return false;
                        }
                        if (input.inputDevice == restrictInputDevice && !AlreadyInConfig(restrictInputDevice, input))
                        {
                            configActive.joyConfig[buttonToConfigure] = input.inControlInputType;
                            return true;
                        }
                    }
                    break;
                case InputDevice.keyboard:
                    {
                        if (new List<KeyCode>(InputConfiguration.forbiddenKeys).Contains(input.keyCode))
                        {
                            return false;
                        }
                        if (input.inputDevice == restrictInputDevice && !AlreadyInConfig(restrictInputDevice, input))
                        {
                            configActive.keyConfig[buttonToConfigure] = input.keyCode;
                            return true;
                        }
                    }
                    break;
                case InputDevice.mouse:
                    {
                        if (new List<KeyCode>(InputConfiguration.forbiddenKeys).Contains(input.keyCode))
                        {
                            return false;
                        }
                        if (input.inputDevice == InputDevice.mouse || input.inputDevice == InputDevice.keyboard)
                        {
                            if (!AlreadyInConfig(InputDevice.mouse, input) && !AlreadyInConfig(InputDevice.keyboard, input))
                            {
                                configActive.mouseConfig[buttonToConfigure] = input.keyCode;
                                return true;
                            }
                        }
                    }
                    break;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first fresh press, tagging it with its index in InputManager.Devices. Because
    /// each pad scan falls back to mouse and keyboard, a key press while device 0 is idle comes
    /// back on the first pass with gamepadID 0; the call after the loop can only find something
    /// when no device is connected.
    /// </summary>
    public DetectedInput GetFirstInputDevice()
    {
        DetectedInput di;
        for (int i = 0; i < InputManager.Devices.Count; i++)
        {
            var inControlD = InputManager.Devices[i];
            di = GetFirstInputButton(inControlD);
            if (di != null)
            {
                di.gamepadID = i;
                return di;
            }
        }
        di = GetFirstInputButton();
        if (di != null)
        {
            return di;
        }

        return null;
    }

    /// <summary>
    /// Chooses which connected InControl device this wrapper reads. Both players on joypad: with
    /// two or more devices each takes the one at its PlayerID; with one, player 0 takes it and the
    /// other gets null. Only this player on joypad: device 0. With no device connected,
    /// inControlDevice keeps its earlier value.
    /// </summary>
    public void FindIncontrolDevice()
    {
        if (this.Player == null)
            return;

        if (device == InputDevice.joypad)
        {
            if (OtherPlayerInput().device == InputDevice.joypad)
            {
                if (InputManager.Devices.Count > 1)
                {
                    // PlayerID indexes Devices directly, so it must be below the device count.
                    gamepadID = this.Player.PlayerID;
                    inControlDevice = InputManager.Devices[gamepadID];
                }
                else if (InputManager.Devices.Count > 0)
                {
                    if (this.Player.PlayerID == 0)
                    {
                        gamepadID = 0;
                        inControlDevice = InputManager.Devices[gamepadID];
                    }
                    else
                    {
                        inControlDevice = null;
                    }
                }
            }
            else
            {
                if (InputManager.Devices.Count > 0)
                {
                    gamepadID = 0;
                    inControlDevice = InputManager.Devices[gamepadID];
                }
            }
        }
        else
        {
            // Not on joypad, a device is still picked: with two or more, the pad the enemy is not
            // using or the one at PlayerID; with one, device 0.
            if (InputManager.Devices.Count > 1)
            {
                if (OtherPlayerInput().device == InputDevice.joypad)
                {
                    // One minus the enemy's index picks the other of pads 0 and 1; an enemy on 1
                    // gives 0.
                    gamepadID = 1 - OtherPlayerInput().gamepadID;
                    inControlDevice = InputManager.Devices[gamepadID];
                }
                else
                {
                    gamepadID = this.Player.PlayerID;
                    inControlDevice = InputManager.Devices[gamepadID];
                }
            }
            else
            {
                if (InputManager.Devices.Count > 0)
                {
                    gamepadID = 0;
                    inControlDevice = InputManager.Devices[gamepadID];
                }
            }
        }

    }


    /// <summary>
    /// Lists the current device's bindings as one "name: binding" line each; joypad shows a connect
    /// prompt while no pad is found, and touch and undefined give an empty string.
    /// </summary>
    public override string ToString()
    {
        string s = string.Empty;
        switch (device)
        {
            case InputDevice.undefined:
                break;
            case InputDevice.joypad:
                foreach (var inputA in this.configActive.joyAxisConfig.Keys)
                {
                    s += 
                        inputA.ToString() + ": " +
                        this.configActive.joyAxisConfig[inputA].axis.ToString() +
                        "\n";
                }
                foreach (var inputB in this.configActive.joyConfig.Keys)
                {
                    s += 
                        inputB.ToString() + ": " +
                        this.configActive.joyConfig[inputB].ToString() +
                        "\n";
                }
                if (inControlDevice == null)
                {
                    return "please connect\ndevice...\n";
                }
                break;
            case InputDevice.keyboard:
                // Walks joyAxisConfig's keys but prints keyAxisConfig's values, so both must hold
                // the same axis keys.
                foreach (var inputA in this.configActive.joyAxisConfig.Keys)
                {
                    s += 
                        inputA.ToString() + ": " +
                        this.configActive.keyAxisConfig[inputA].ToString() +
                        "\n";
                }
                foreach (var inputB in this.configActive.keyConfig.Keys)
                {
                    s += 
                        inputB.ToString() + ": " +
                        this.configActive.keyConfig[inputB].ToString() +
                        "\n";
                }
                break;
            case InputDevice.mouse:
                foreach (var inputB in this.configActive.mouseConfig.Keys)
                {
                    s += 
                        inputB.ToString() + ": " +
                        this.configActive.mouseConfig[inputB].ToString() +
                        "\n";
                }
                break;
        }
        return s;
    }

    /// <summary>
    /// Replaces the bindings with a clone of emptyConfig; the enemy's keyboard sharing then sees
    /// the empty set too.
    /// </summary>
    public void LoadEmptyConfig()
    {
        configActive = (InputConfiguration)InputConfiguration.emptyConfig.Clone();
    }
}
