/*
 * Wraps the native XInputInterface library. GetState reads a controller into unmanaged memory,
 * copies it into a managed RawState and frees the buffer. It then builds a GamePadState from
 * whether the native call returned zero, the raw state and a dead zone mode. SetVibration passes
 * motor strengths straight through.
 */
using System;
using System.Runtime.InteropServices;


namespace XInputDotNetPure
{
	class Imports
	{
		internal const String DLLName = "XInputInterface";

		[DllImport(DLLName, EntryPoint="XInputGamePadGetState")]
		public static extern uint XInputGamePadGetState(uint playerIndex, IntPtr state);

		[DllImport(DLLName, EntryPoint="XInputGamePadSetState")]
		public static extern void XInputGamePadSetState(uint playerIndex, float leftMotor, float rightMotor);
	}

	public class GamePad
	{
		public static GamePadState GetState(PlayerIndex playerIndex)
		{
			// Defaults to the independent-axes dead zone.
			return GetState(playerIndex, GamePadDeadZone.IndependentAxes);
		}

		public static GamePadState GetState(PlayerIndex playerIndex, GamePadDeadZone deadZone)
		{
			IntPtr statePtr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(GamePadState.RawState)));

			// The raw state is copied out whatever this returns; only the zero check reaches
			// GamePadState.
			uint packetNumber = Imports.XInputGamePadGetState((uint)playerIndex, statePtr);
			GamePadState.RawState rawState = (GamePadState.RawState)Marshal.PtrToStructure(statePtr, typeof(GamePadState.RawState));
			Marshal.FreeHGlobal(statePtr);

			return new GamePadState(packetNumber == 0, rawState, deadZone);
		}

		public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
		{
			Imports.XInputGamePadSetState((uint)playerIndex, leftMotor, rightMotor);
		}
	}
}
