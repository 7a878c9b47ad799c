// A small working replacement for the part of XInputDotNetPure that the game's GamePad reads (the
// library is not served): the state of one pad, from XInput's raw state.
using System.Runtime.InteropServices;

namespace XInputDotNetPure
{
	public struct GamePadButtons
	{
		public ButtonState A;
		public ButtonState B;
		public ButtonState X;
		public ButtonState Start;
	}


	public struct GamePadThumbSticks
	{
		public struct StickValue
		{
			public float X;
			public float Y;
		}

		public StickValue Left;
	}


	public struct GamePadState
	{
		/// <summary>
		/// XInput's state: packet number, buttons word, two trigger bytes, four thumbstick shorts.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		internal struct RawState
		{
			public uint dwPacketNumber;
			public ushort wButtons;
			public byte bLeftTrigger;
			public byte bRightTrigger;
			public short sThumbLX;
			public short sThumbLY;
			public short sThumbRX;
			public short sThumbRY;
		}

		private const ushort buttonStart = 0x0010;
		private const ushort buttonA = 0x1000;
		private const ushort buttonB = 0x2000;
		private const ushort buttonX = 0x4000;
		private const float leftThumbDeadZone = 7849f;
		private const float thumbMax = 32767f;

		internal GamePadState(bool isConnected, RawState rawState, GamePadDeadZone deadZone)
		{
			IsConnected = isConnected;
			Buttons = new GamePadButtons
			{
				A = Button(rawState.wButtons, buttonA),
				B = Button(rawState.wButtons, buttonB),
				X = Button(rawState.wButtons, buttonX),
				Start = Button(rawState.wButtons, buttonStart)
			};

			float x = rawState.sThumbLX;
			float y = rawState.sThumbLY;
			if (deadZone == GamePadDeadZone.IndependentAxes)
			{
				x = OutsideDeadZone(x);
				y = OutsideDeadZone(y);
			}
			else if (deadZone == GamePadDeadZone.Circular)
			{
				float length = (float)System.Math.Sqrt(x * x + y * y);
				float scale = length == 0f ? 0f : OutsideDeadZone(length) / length;
				x *= scale;
				y *= scale;
			}
			else
			{
				x /= thumbMax;
				y /= thumbMax;
			}
			ThumbSticks = new GamePadThumbSticks { Left = new GamePadThumbSticks.StickValue { X = Clamp(x), Y = Clamp(y) } };
		}

		public bool IsConnected { get; private set; }
		public GamePadButtons Buttons { get; private set; }
		public GamePadThumbSticks ThumbSticks { get; private set; }

		private static ButtonState Button(ushort buttons, ushort mask)
		{
			return (buttons & mask) != 0 ? ButtonState.Pressed : ButtonState.Released;
		}

		/// <summary>
		/// 0 inside the dead zone; beyond it, the way from its edge to the end scaled to 0 .. 1.
		/// </summary>
		private static float OutsideDeadZone(float value)
		{
			float size = System.Math.Abs(value);
			if (size < leftThumbDeadZone)
			{
				return 0f;
			}
			return System.Math.Sign(value) * (size - leftThumbDeadZone) / (thumbMax - leftThumbDeadZone);
		}

		private static float Clamp(float value)
		{
			return System.Math.Clamp(value, -1f, 1f);
		}
	}
}
