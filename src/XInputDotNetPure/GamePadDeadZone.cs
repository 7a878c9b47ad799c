/*
 * Dead-zone modes: circular, independent per axis, or none applied.
 */
namespace XInputDotNetPure
{
	public enum GamePadDeadZone
	{
		Circular,
		IndependentAxes,
		None
	}
}
