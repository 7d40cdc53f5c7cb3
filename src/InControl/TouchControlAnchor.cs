/*
 * Nine anchor points on a 3x3 grid, ordered column by column from left to right and from top to
 * bottom within each column.
 */
namespace InControl
{
	public enum TouchControlAnchor
	{
		TopLeft,
		CenterLeft,
		BottomLeft,
		TopCenter,
		Center,
		BottomCenter,
		TopRight,
		CenterRight,
		BottomRight
	}
}
