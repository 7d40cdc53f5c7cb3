/*
 * Pairs a log text with its LogMessageType, which is info, warning or error.
 */
using InControl;

namespace InControl
{
	// @cond nodoc
	public struct LogMessage
	{
		public string text;
		public LogMessageType type;
	}
	// @endcond
}
