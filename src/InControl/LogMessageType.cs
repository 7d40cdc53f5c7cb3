/*
 * Severity levels for a LogMessage: Info is 0, Warning 1 and Error 2.
 */
namespace InControl
{
	// @cond nodoc
	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}
	// @endcond
}
