// A small working replacement for InControl's XInput device (the library is not served): a pad in
// one XInput slot, read through XInputDotNetPure.GamePad on each update.
using XInputDotNetPure;

namespace InControl
{
	public class XInputDevice : InputDevice
	{
		private PlayerIndex slot;

		public XInputDevice( int index )
		{
			slot = (PlayerIndex) index;
		}

		public bool IsConnected { get; private set; }

		public override void Update( ulong updateTick, float deltaTime )
		{
			GamePadState state = GamePad.GetState( slot );
			IsConnected = state.IsConnected;
			SetValue( InputControlType.Action1, Pressed( state.Buttons.A ) );
			SetValue( InputControlType.Action2, Pressed( state.Buttons.B ) );
			SetValue( InputControlType.Action3, Pressed( state.Buttons.X ) );
			SetValue( InputControlType.Start, Pressed( state.Buttons.Start ) );
			SetValue( InputControlType.LeftStickX, state.ThumbSticks.Left.X );
			SetValue( InputControlType.LeftStickY, state.ThumbSticks.Left.Y );
			base.Update( updateTick, deltaTime );
		}

		private static float Pressed( ButtonState button )
		{
			return button == ButtonState.Pressed ? 1f : 0f;
		}
	}


	// The device profiles that XInputDeviceManager hides; no device here carries them.
	public class Xbox360WinProfile
	{
	}


	public class XboxOneWinProfile
	{
	}


	public class LogitechF710ModeXWinProfile
	{
	}


	public class LogitechF310ModeXWinProfile
	{
	}
}
