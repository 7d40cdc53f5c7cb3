/*
 * Button state for XInputDotNetPure, where Pressed has the underlying value 0 and Released has 1.
 */
namespace XInputDotNetPure
{
	public enum ButtonState
	{
		Pressed,
		Released
	}
}
