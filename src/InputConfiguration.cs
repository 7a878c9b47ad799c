/*
 * Holds one player's input bindings as five dictionaries that map game buttons and directions to
 * mouse keys, keyboard keys, InControl controls and single directions of a stick. The static
 * defaults for two players and the blank template are shared instances, so code that edits
 * bindings should work on a copy from Clone. MakeEmpty blanks a configuration in place, and
 * HalfAnalogAxis turns a signed stick reading into a value for one direction.
 */
using UnityEngine;
using System.Collections.Generic;
using InControl;
using System;

public class InputConfiguration : ICloneable
{
    /// <summary>
    /// Ties one InControl axis to a sign, so the left and right halves of one stick can be bound as
    /// separate directions.
    /// </summary>
    public struct HalfAnalogAxis
    {
        public float sign;
        public InControl.InputControlType axis;

        /// <summary>
        /// Keeps only readings on the side named by sign and returns them scaled by sign. With sign
        /// -1, a reading of -0.6 gives 0.6 and a reading of 0.4 gives 0. With sign 1, 0.4 gives
        /// 0.4. A sign other than ±1 also scales the result, so sign -2 and a reading of -0.5 give
        /// 1.0.
        /// </summary>
        public float Restrict(float val)
        {
            if (sign < 0)
            {
                if (val < 0)
                {
                    return sign * val;
                } //else - return default below
            }
            else if (sign > 0)
            {
                if (val > 0)
                {
                    return sign * val;
                } //else - return default below
            }
            // Reached for a zero reading, a reading on the other side, or a sign of 0. A default
            // struct, as in emptyConfig, has sign 0, so it gives 0 for every reading.
            return 0;
        }
    }

    /// <summary>
    /// Two static, writable arrays: one lists the Escape and Return keys, the other lists the Start
    /// control.
    /// </summary>
    public static KeyCode[] forbiddenKeys = new KeyCode[] { KeyCode.Escape, KeyCode.Return };
    public static InControl.InputControlType[] forbiddenButtons = new InControl.InputControlType[] { InControl.InputControlType.Start };
    /// <summary>
    /// Index 0 is player 1 and index 1 is player 2. The two differ only in keyboard keys: J/K/L
    /// with WASD, and keypad 1-3 with the arrows. NECRO and GRABBER share Action3 here. joyConfig
    /// has no activate, build or destroy entry, and the mouse and key maps have no MELEE, MINE,
    /// NECRO or GRABBER entry. A Dictionary indexer lookup for a missing entry throws
    /// KeyNotFoundException. These instances are shared, so edits made to them directly change the
    /// defaults.
    /// </summary>
    public static InputConfiguration[] playerDefaults = new InputConfiguration[]
        {   
            //player 1
            new InputConfiguration(){
                mouseConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(){ {InputWrapper.InputButton.activate, KeyCode.Mouse0}, {InputWrapper.InputButton.build, KeyCode.Mouse1}, {InputWrapper.InputButton.destroy, KeyCode.Mouse2} },
                keyConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(){ {InputWrapper.InputButton.activate, KeyCode.J}, {InputWrapper.InputButton.build, KeyCode.K}, {InputWrapper.InputButton.destroy, KeyCode.L} },
                joyConfig = new Dictionary<InputWrapper.InputButton, InControl.InputControlType>(){ 
                    { InputWrapper.InputButton.MELEE, InControl.InputControlType.Action1 },
                    { InputWrapper.InputButton.MINE,InControl.InputControlType.Action2 },
                    { InputWrapper.InputButton.NECRO, InControl.InputControlType.Action3 },
                    { InputWrapper.InputButton.GRABBER, InControl.InputControlType.Action3 }},
                keyAxisConfig = new Dictionary<InputWrapper.InputAxis, KeyCode>(){ {InputWrapper.InputAxis.left, KeyCode.A}, {InputWrapper.InputAxis.right, KeyCode.D}, {InputWrapper.InputAxis.up, KeyCode.W}, {InputWrapper.InputAxis.down, KeyCode.S} },
                joyAxisConfig = new Dictionary<InputWrapper.InputAxis, HalfAnalogAxis>(){
                    {InputWrapper.InputAxis.left, new HalfAnalogAxis(){ axis = InControl.InputControlType.LeftStickX, sign = -1 } },
                    {InputWrapper.InputAxis.right, new HalfAnalogAxis(){ axis = InControl.InputControlType.LeftStickX, sign = 1} },
                    {InputWrapper.InputAxis.up, new HalfAnalogAxis(){ axis= InControl.InputControlType.LeftStickY, sign = 1} },
                    {InputWrapper.InputAxis.down, new HalfAnalogAxis(){ axis= InControl.InputControlType.LeftStickY, sign = -1} }}},
            //player 2
            new InputConfiguration(){
                mouseConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(){ {InputWrapper.InputButton.activate, KeyCode.Mouse0}, {InputWrapper.InputButton.build, KeyCode.Mouse1}, {InputWrapper.InputButton.destroy, KeyCode.Mouse2} },
                keyConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(){ {InputWrapper.InputButton.activate, KeyCode.Keypad1}, {InputWrapper.InputButton.build, KeyCode.Keypad2}, {InputWrapper.InputButton.destroy, KeyCode.Keypad3} },
                joyConfig = new Dictionary<InputWrapper.InputButton, InControl.InputControlType>(){ 
                    { InputWrapper.InputButton.MELEE, InControl.InputControlType.Action1 },
                    { InputWrapper.InputButton.MINE,InControl.InputControlType.Action2 },
                    { InputWrapper.InputButton.NECRO, InControl.InputControlType.Action3 },
                    { InputWrapper.InputButton.GRABBER, InControl.InputControlType.Action3 }},
                keyAxisConfig = new Dictionary<InputWrapper.InputAxis, KeyCode>(){ {InputWrapper.InputAxis.left, KeyCode.LeftArrow}, {InputWrapper.InputAxis.right, KeyCode.RightArrow}, {InputWrapper.InputAxis.up, KeyCode.UpArrow}, {InputWrapper.InputAxis.down, KeyCode.DownArrow} },
                joyAxisConfig = new Dictionary<InputWrapper.InputAxis, HalfAnalogAxis>(){
                    {InputWrapper.InputAxis.left, new HalfAnalogAxis(){ axis = InControl.InputControlType.LeftStickX, sign = -1 } },
                    {InputWrapper.InputAxis.right, new HalfAnalogAxis(){ axis = InControl.InputControlType.LeftStickX, sign = 1} },
                    {InputWrapper.InputAxis.up, new HalfAnalogAxis(){ axis= InControl.InputControlType.LeftStickY, sign = 1} },
                    {InputWrapper.InputAxis.down, new HalfAnalogAxis(){ axis= InControl.InputControlType.LeftStickY, sign = -1} }}}
        };
    /// <summary>
    /// Covers every button in each map, including all seven in joyConfig, with KeyCode.None or
    /// InputControlType.System. Its axis entries set no sign, which leaves sign at 0.
    /// </summary>
    public static InputConfiguration emptyConfig = new InputConfiguration()
    {
        mouseConfig = new Dictionary<InputWrapper.InputButton, KeyCode>() { { InputWrapper.InputButton.activate, KeyCode.None }, { InputWrapper.InputButton.build, KeyCode.None }, { InputWrapper.InputButton.destroy, KeyCode.None } },
        keyConfig = new Dictionary<InputWrapper.InputButton, KeyCode>() { { InputWrapper.InputButton.activate, KeyCode.None }, { InputWrapper.InputButton.build, KeyCode.None }, { InputWrapper.InputButton.destroy, KeyCode.None } },
        joyConfig = new Dictionary<InputWrapper.InputButton, InControl.InputControlType>() { { InputWrapper.InputButton.activate, InControl.InputControlType.System }, { InputWrapper.InputButton.build, InControl.InputControlType.System }, { InputWrapper.InputButton.destroy, InControl.InputControlType.System }, { InputWrapper.InputButton.MELEE, InControl.InputControlType.System }, { InputWrapper.InputButton.MINE, InControl.InputControlType.System }, { InputWrapper.InputButton.NECRO, InControl.InputControlType.System }, { InputWrapper.InputButton.GRABBER, InControl.InputControlType.System } },
        keyAxisConfig = new Dictionary<InputWrapper.InputAxis, KeyCode>() { { InputWrapper.InputAxis.left, KeyCode.None }, { InputWrapper.InputAxis.right, KeyCode.None }, { InputWrapper.InputAxis.up, KeyCode.None }, { InputWrapper.InputAxis.down, KeyCode.None } },
        joyAxisConfig = new Dictionary<InputWrapper.InputAxis, HalfAnalogAxis>() { { InputWrapper.InputAxis.left, new HalfAnalogAxis() { axis = InControl.InputControlType.System} }, { InputWrapper.InputAxis.up, new HalfAnalogAxis() { axis =  InControl.InputControlType.System}}, { InputWrapper.InputAxis.right, new HalfAnalogAxis() { axis = InControl.InputControlType.System} }, { InputWrapper.InputAxis.down, new HalfAnalogAxis() { axis = InControl.InputControlType.System} } }
    };

    /// <summary>
    /// Mouse buttons, stored as KeyCode values such as Mouse0, keyed by game action.
    /// </summary>
    public Dictionary<InputWrapper.InputButton, KeyCode> mouseConfig;
    public Dictionary<InputWrapper.InputButton, KeyCode> keyConfig;
    /// <summary>
    /// InControl control types keyed by game action. Several actions may share one control.
    /// </summary>
    public Dictionary<InputWrapper.InputButton, InControl.InputControlType> joyConfig;
    /// <summary>
    /// One key for each of the four directions.
    /// </summary>
    public Dictionary<InputWrapper.InputAxis, KeyCode> keyAxisConfig;
    /// <summary>
    /// Each direction reads one half of a stick through HalfAnalogAxis.Restrict.
    /// </summary>
    public Dictionary<InputWrapper.InputAxis, HalfAnalogAxis> joyAxisConfig;

    /// <summary>
    /// Copies each dictionary into a new one. The values are enums or a struct, so rebinding in the
    /// clone leaves the source unchanged. A null field makes the Dictionary copy constructor throw
    /// ArgumentNullException.
    /// </summary>
    public object Clone()
    {
        return new InputConfiguration()
        {
            mouseConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(mouseConfig),
            keyConfig = new Dictionary<InputWrapper.InputButton, KeyCode>(keyConfig),
            joyConfig = new Dictionary<InputWrapper.InputButton, InControl.InputControlType>(joyConfig),
            keyAxisConfig = new Dictionary<InputWrapper.InputAxis, KeyCode>(keyAxisConfig),
            joyAxisConfig = new Dictionary<InputWrapper.InputAxis, HalfAnalogAxis>(joyAxisConfig)
        };
    }

    /// <summary>
    /// Overwrites the values of the entries already present and keeps the set of keys, adding or
    /// removing none. Joystick entries become TouchPadTap with sign 1, unlike emptyConfig, which
    /// uses System with sign 0.
    /// </summary>
    public void MakeEmpty()
    {
        // Looping over a snapshot of the keys lets each assignment through the indexer run without
        // enumerating the dictionary it is changing.
        foreach (InputWrapper.InputButton key in new List<InputWrapper.InputButton>(mouseConfig.Keys))
        {
            mouseConfig[key] = KeyCode.None;
        }
        foreach (InputWrapper.InputButton key in new List<InputWrapper.InputButton>(keyConfig.Keys))
        {
            keyConfig[key] = KeyCode.None;
        }
        foreach (InputWrapper.InputButton key in new List<InputWrapper.InputButton>(joyConfig.Keys))
        {
            joyConfig[key] = InControl.InputControlType.TouchPadTap;
        }
        foreach (InputWrapper.InputAxis key in new List<InputWrapper.InputAxis>(keyAxisConfig.Keys))
        {
            keyAxisConfig[key] = KeyCode.None;
        }
        foreach (InputWrapper.InputAxis key in new List<InputWrapper.InputAxis>(joyAxisConfig.Keys))
        {
            // With sign 1, Restrict still passes positive readings of this control through.
            joyAxisConfig[key] = new HalfAnalogAxis() { axis = InControl.InputControlType.TouchPadTap, sign = 1 };
        }
    }
    
}
