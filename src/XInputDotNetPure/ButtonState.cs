/*
 * Two states a gamepad button can report: pressed or released.
 */
namespace XInputDotNetPure
{
	public enum ButtonState
	{
		Pressed,
		Released
	}
}
