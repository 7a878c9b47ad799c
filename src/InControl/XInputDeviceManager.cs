using System;
using System.Collections.Generic;
using XInputDotNetPure;
using UnityEngine;


namespace InControl
{
	public class XInputDeviceManager : InputDeviceManager
	{
		// Use this for initialization.
		public XInputDeviceManager()
		{
			// One device per XInput slot 0 to 3, so list index i and slot i always match; Update
			// relies on this.
			for (var i = 0; i < 4; i++)
			{
				devices.Add( new XInputDevice( i ) );
			}

			// Poll once at construction so pads already plugged in are attached straight away.
			Update( 0, 0.0f );
		}

		/// <summary>
		/// Last seen connection per slot; attach and detach fire only when this changes.
		/// </summary>
		private bool[] deviceConnected = new bool[ 4 ];

		public override void Update( ulong updateTick, float deltaTime )
		{
			for (var i = 0; i < 4; i++)
			{
				var inputDevice = devices[i] as XInputDevice;
				if (!inputDevice.IsConnected)
				{
					inputDevice.Update(updateTick, deltaTime);
				}

				// Only do this when the device is switched on or off
				if (inputDevice.IsConnected != deviceConnected[i])
				{
					if (inputDevice.IsConnected)
					{
						InputManager.AttachDevice(inputDevice);
					}
					else
					{
						InputManager.DetachDevice(inputDevice);
					}

					deviceConnected[i] = inputDevice.IsConnected;
				}
			}		
		}

		// Make sure we add this device manager if XInput is installed
		public static bool CheckPlatformSupport(ICollection<string> errors)
		{
			// XInput is Windows only; other platforms report no support and add no error.
			if (Application.platform != RuntimePlatform.WindowsEditor && Application.platform != RuntimePlatform.WindowsPlayer)
			{
				return false;
			}

			// Probing slot 0 makes a missing native library show up here rather than during play.
			try
			{
				// This call will cause their to be an exception if the XInput.dll is missing
				GamePad.GetState(0);
			}
			catch (DllNotFoundException exception)
			{
				if (errors != null)
				{
					errors.Add(exception.Message + ".dll could not be found or is missing a dependency.");
				}

				return false;
			}

			return true;
		}


		public static void Enable()
		{
			var errors = new List<string>();

			if (XInputDeviceManager.CheckPlatformSupport(errors))
			{
				// Anything with HID will work just as well
				InputManager.HideDevicesWithProfile(typeof(Xbox360WinProfile));
				InputManager.HideDevicesWithProfile(typeof(XboxOneWinProfile));
				InputManager.HideDevicesWithProfile(typeof(LogitechF710ModeXWinProfile));
				InputManager.HideDevicesWithProfile(typeof(LogitechF310ModeXWinProfile));

				// Add the device manager
				InputManager.AddDeviceManager<XInputDeviceManager>();			
			}
			else
			{
				// Empty when the platform was not Windows, so nothing is logged then.
				foreach (var error in errors)
				{
					Logger.LogError(error);
				}
			}		
		}
	}
}
