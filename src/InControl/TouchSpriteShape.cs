/*
 * Shape of a touch control sprite, either an oval or a rectangle.
 */
namespace InControl
{
	public enum TouchSpriteShape
	{
		Oval,
		Rectangle
	}
}
