/*
 * Four player slots named One to Four, with underlying values 0 to 3.
 */
namespace XInputDotNetPure
{
	public enum PlayerIndex
	{
		One,
		Two,
		Three,
		Four
	}
}
