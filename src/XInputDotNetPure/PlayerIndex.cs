/*
 * Four controller slots, named One to Four, with the underlying values 0 to 3.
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
