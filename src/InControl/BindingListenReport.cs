/*
 * Pairs a log message's text with its severity: info, warning or error.
 */
namespace InControl
{
	public struct LogMessage
	{
		public string text;
		public LogMessageType type;
	}


	public enum LogMessageType
	{
		Info,
		Warning,
		Error
	}
}
