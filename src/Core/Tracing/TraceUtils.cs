using System;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Globalization;
using Intuit.Jalrato.Map.Core.Net;


namespace Intuit.Jalrato.Map.Core.Tracing
{
    #region Trace Utilities

	/// <summary>
    /// Trace utilities.
    /// </summary>
    internal class TraceUtils
    {
        /// <summary>
        /// One readable line: time, process and thread, source, class.method, event type and id,
        /// then the message.
        /// </summary>
        public static String ToString(LogEntry logEntry)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}:{2}] {3} {4}.{5} {6} {7}: {8}",
                logEntry.DateTime, logEntry.ProcessId, logEntry.ThreadId, logEntry.TraceSourceName,
                logEntry.ClassName, logEntry.MethodName, logEntry.EventType, logEntry.EventId, GetMessage(logEntry));
        }

        /// <summary>
        /// The message, or the format with its data, or else the data listed.
        /// </summary>
        public static String GetMessage(LogEntry logEntry)
        {
            if (logEntry.Format != null)
                return String.Format(CultureInfo.InvariantCulture, logEntry.Format, logEntry.Data);
            if (logEntry.Data != null)
                return String.Join(", ", logEntry.Data);

            return logEntry.Message;
        }
    }
    #endregion
}
