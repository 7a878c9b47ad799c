// A small working replacement for the parts of the InControl input library that the game calls
// (the library is not served): devices, their controls, and the values they take in each update.
using System.Collections.Generic;
using UnityEngine;

namespace InControl
{
	public enum InputControlType
	{
		LeftStickX,
		LeftStickY,
		Action1,
		Action2,
		Action3,
		Start,
		System,
		TouchPadTap
	}


	public class InputControl
	{
		private const float pressThreshold = 0.5f;

		private float nextValue;
		private bool lastPressed;

		public InputControl( InputControlType type )
		{
			IsButton = type != InputControlType.LeftStickX && type != InputControlType.LeftStickY;
		}

		public float Value { get; private set; }
		public bool IsButton { get; private set; }
		public bool IsPressed { get { return Mathf.Abs( Value ) > pressThreshold; } }
		public bool WasPressed { get { return IsPressed && !lastPressed; } }
		public bool WasReleased { get { return !IsPressed && lastPressed; } }

		internal void SetValue( float value )
		{
			nextValue = value;
		}

		internal void Commit()
		{
			lastPressed = IsPressed;
			Value = nextValue;
		}
	}


	public class InputDevice
	{
		private Dictionary<InputControlType, InputControl> controls = new Dictionary<InputControlType, InputControl>();

		public InputDevice()
		{
			foreach (InputControlType type in System.Enum.GetValues( typeof( InputControlType ) ))
			{
				controls[type] = new InputControl( type );
			}
		}

		public InputControl GetControl( InputControlType type )
		{
			return controls[type];
		}

		/// <summary>
		/// The control takes this value on the device's next update.
		/// </summary>
		public void SetValue( InputControlType type, float value )
		{
			controls[type].SetValue( value );
		}

		public virtual void Update( ulong updateTick, float deltaTime )
		{
			foreach (InputControl control in controls.Values)
			{
				control.Commit();
			}
		}
	}


	public abstract class InputDeviceManager
	{
		protected List<InputDevice> devices = new List<InputDevice>();

		public abstract void Update( ulong updateTick, float deltaTime );
	}


	public static class InputManager
	{
		private static List<InputDeviceManager> deviceManagers = new List<InputDeviceManager>();
		private static ulong updateTick;

		public static List<InputDevice> Devices = new List<InputDevice>();

		public static void AttachDevice( InputDevice inputDevice )
		{
			if (!Devices.Contains( inputDevice ))
			{
				Devices.Add( inputDevice );
			}
		}

		public static void DetachDevice( InputDevice inputDevice )
		{
			Devices.Remove( inputDevice );
		}

		/// <summary>
		/// Devices are known by profile only to the library's HID managers, which are not here,
		/// so there is nothing to hide.
		/// </summary>
		public static void HideDevicesWithProfile( System.Type type )
		{
		}

		public static void AddDeviceManager<T>() where T : InputDeviceManager, new()
		{
			if (!deviceManagers.Exists( m => m is T ))
			{
				deviceManagers.Add( new T() );
			}
		}

		/// <summary>
		/// The managers first, then every attached device.
		/// </summary>
		public static void Update()
		{
			updateTick++;
			foreach (InputDeviceManager deviceManager in deviceManagers)
			{
				deviceManager.Update( updateTick, Time.deltaTime );
			}
			foreach (InputDevice device in Devices.ToArray())
			{
				device.Update( updateTick, Time.deltaTime );
			}
		}

		/// <summary>
		/// Forgets every manager and device, as when the scene that holds InControlManager ends.
		/// </summary>
		internal static void Reset()
		{
			deviceManagers.Clear();
			Devices.Clear();
		}
	}


	public class InControlManager : MonoBehaviour
	{
		void Start()
		{
			XInputDeviceManager.Enable();
		}

		void Update()
		{
			InputManager.Update();
		}

		void OnDestroy()
		{
			InputManager.Reset();
		}
	}


	public static class Logger
	{
		public static void LogError( string text )
		{
			Debug.LogError( text );
		}
	}
}
