/*
 * Unit for touch control measurements, either percent or pixels, with Percent as the default value
 * 0.
 */
namespace InControl
{
	public enum TouchUnitType
	{
		Percent,
		Pixels
	}
}
