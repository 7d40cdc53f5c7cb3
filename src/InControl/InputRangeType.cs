namespace InControl
{
	// A description of the range of values that an input supports.
	public enum InputRangeType
	{
		// Input range is not set to anything.
		None,
		// Input range is from -1.0f to 1.0f, inclusive.
		MinusOneToOne,
		// Input range is from 0.0f to 1.0f, inclusive.
		ZeroToOne,
		// Input range is from 0.0f to -1.0f, inclusive.
		ZeroToMinusOne,
		// Input range is from 0.0f to negative infinity.
		ZeroToNegativeInfinity,
		// Input range is from 0.0f to positive infinity.
		ZeroToPositiveInfinity,
		// Input range is from negative infinity to positive infinity.
		Everything
	}
}
