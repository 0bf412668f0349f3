using System;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	internal partial class RollingLogTraceListener
	{
		internal const int constLogThreadIntervalInMilliseconds = 100;

		/// <summary>
		/// The log thread stops itself after this many rounds in a row with nothing to write.
		/// </summary>
		internal const int constMaxNothingLoggedInARowCount = 50;

		private void InternalTrace(TraceEventCache eventCache, String source, TraceEventType eventType, int id, String message, object[] args, object data, object[] dataArray)
		{
			lock (mSyncRoot)
			{
				if (!mInitialized)
					Initialize();
			}

			LogEntry logEntry = new LogEntry();
			if (eventCache != null)
			{
				logEntry.DateTime = eventCache.DateTime.ToLocalTime();
				logEntry.ProcessId = eventCache.ProcessId;
				logEntry.ThreadId = eventCache.ThreadId;
			}
			else
			{
				logEntry.DateTime = DateTime.Now;
				logEntry.ProcessId = Process.GetCurrentProcess().Id;
				logEntry.ThreadId = Thread.CurrentThread.ManagedThreadId.ToString(CultureInfo.InvariantCulture);
			}
			logEntry.TraceSourceName = source;
			logEntry.EventType = eventType;
			logEntry.EventId = id;

			if (ExtendedMessage.IsExtendedMessage(message))
			{
				String[] tokens = message.Substring(ExtendedMessage.constExtendedMessageMarker.Length).Split(new[] {ExtendedMessage.constDelimiter}, 3);
				logEntry.ClassName = tokens[0];
				logEntry.MethodName = tokens[1];
				message = tokens[2];
			}

			if (args != null)
			{
				logEntry.Format = message;
				logEntry.Data = args;
			}
			else if (dataArray != null)
				logEntry.Data = dataArray;
			else if (data != null)
				logEntry.Data = new[] {data};
			else
				logEntry.Message = message;

			WriteLine(logEntry);
		}

		private void LogThread(object state)
		{
			try
			{
				mNothingLoggedInARowCount = 0;
				while (!mStopLogThread.WaitOne(constLogThreadIntervalInMilliseconds, false))
				{
					if (mFileQueue.Count == 0)
					{
						if (++mNothingLoggedInARowCount >= constMaxNothingLoggedInARowCount)
							break;
						continue;
					}

					mNothingLoggedInARowCount = 0;
					WriteQueuedEntries();
				}
			}
			catch (Exception ex)
			{
				// Nothing may escape a thread pool work item: it would end the process.
				Console.Error.WriteLine("Trace log thread failed: " + ex);
			}
			finally
			{
				mLogThreadStopped.Set();
			}
		}

		/// <summary>
		/// Writes every queued entry holding the named mutex, so that processes sharing the file
		/// take turns; the file is open only meanwhile.
		/// </summary>
		private void WriteQueuedEntries()
		{
			using (Mutex mutex = new Mutex(false, mMutexName))
			{
				mutex.WaitOne();
				try
				{
					mLogFile.Open();
					try
					{
						while (mFileQueue.Count > 0)
							mLogFile.Write((LogEntry)mFileQueue.Dequeue());
					}
					finally
					{
						mLogFile.Close();
					}
				}
				finally
				{
					mutex.ReleaseMutex();
				}
			}
		}

		/// <summary>
		/// Stops the log thread and writes the entries still queued.
		/// </summary>
		public void Shutdown()
		{
			if (!mInitialized)
				return;

			mStopLogThread.Set();
			mLogThreadStopped.WaitOne();
			if (mFileQueue.Count > 0)
				WriteQueuedEntries();
		}
	}
}
