namespace Intuit.Jalrato.Map.Core.Tracing
{
	/// <summary>
	/// The elements of a LogEntry that a line of the log file can hold; Message is the message, or
	/// the format with its data.
	/// </summary>
	internal enum TraceElement
	{
		AppDomainName,
		DateTime,
		ProcessId,
		ThreadId,
		TraceSourceName,
		ClassName,
		MethodName,
		EventType,
		EventId,
		Message
	}
}
