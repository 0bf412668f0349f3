/*
 * Trace listener whose trace and write overrides all go through InternalTrace. WriteLine(LogEntry)
 * puts entries on a synchronized queue and queues LogThread on the thread pool again when it has
 * stopped. Initialize reads the configuration attributes into a RollingLogFile and builds a mutex
 * name from the file path. It then resets the two events, queues LogThread and hooks process exit.
 * Shutdown runs on Dispose and at process exit.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	/// <summary>
	/// RollingLogTraceListener is a TraceListener that queues log entries and writes them
	/// to a rolling log file from a thread pool work item.
	/// </summary>
	internal partial class RollingLogTraceListener : TraceListener
	{
		/// <summary>
		/// Filled with the listener's type name and the hash of the log file's full path, so
		/// listeners on the same file get the same mutex name.
		/// </summary>
		internal const String constMutexFormat = "{0}.Mutex.{1}";
		
		
		private String mFileName;
		
		private String mMutexName;

		private bool mInitialized;

		private RollingLogFile mLogFile;

		private int mNothingLoggedInARowCount = 0;

		/// <summary>
		/// Off by default: bad configuration values are reported on standard error and the current
		/// value is kept.
		/// </summary>
		private bool mThrowExceptions = false;

		public RollingLogTraceListener(String fileName) : base() 
		{
			// Literal, case-sensitive token replacement, so "%APPDATA%\App\trace.log" becomes the
			// user's application data folder plus "\App\trace.log". Other environment variables
			// are left as written.
			mFileName = fileName.Replace("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
			mFileName = mFileName.Replace("%ALLUSERSPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
		}
		
		public RollingLogTraceListener(String fileName, String name) : base(name) 
		{
			mFileName = fileName.Replace("%APPDATA%", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
			mFileName = mFileName.Replace("%ALLUSERSPROFILE%", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
		}

        public String FileName
        {
            [DebuggerStepThrough]
            get
            { return mFileName; }
        }


        /// <summary>
        /// True lets the tracing infrastructure call this listener from several threads without its
        /// global lock; entries are handed over through the synchronized queue.
        /// </summary>
        public override bool IsThreadSafe
		{
			get { return true; }
		}

		public override void TraceData(TraceEventCache eventCache, String source, TraceEventType eventType, int id, object data)
		{
			// A single object goes in one data parameter and an array in the next, so the two
			// overloads arrive in different parameters.
			InternalTrace(eventCache, source, eventType, id, null, null, data, null);			
		}
		
		public override void TraceData(TraceEventCache eventCache, String source, TraceEventType eventType, int id, object[] data)
		{
			InternalTrace(eventCache, source, eventType, id, null, null, null, data);
		}
		
		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
		{
			InternalTrace(eventCache, source, eventType, id, message, null, null, null);
		}
		
		public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, object[] args)
		{
			InternalTrace(eventCache, source, eventType, id, format, args, null, null);
		}
		
		public override void Write(String message)
		{
			// Plain writes have no event cache or source and are logged as Information with id 0.
			InternalTrace(null, null, TraceEventType.Information, 0, message, null, null, null);
		}
		
		public override void WriteLine(String message)
		{
			Write(message);
		}

		protected override String[] GetSupportedAttributes()
		{
			// Attributes not named here are rejected when the listener is configured from a config
			// file. Each maps to a RollingLogFile setting except throwExceptions.
			return new String[]{"maxTotalSizeInBytes", "maxFileCount", "rolledFileNameFormat", "autoFlush", "elementDelimiter", "elementDelimiterReplacement", "lineDelimiterReplacement", "throwExceptions"};
		}
		
		protected override void Dispose(bool disposing)
		{
		    // Writes what is queued and lets the log thread go; a later trace initializes again.
		    if (disposing)
		    {
		        Shutdown();
		        // Unhooking keeps a disposed listener from being shut down again at process exit;
		        // Initialize hooks it back.
		        AppDomain.CurrentDomain.ProcessExit -= OnProcessExit;
		        mInitialized = false;
		    }
		    base.Dispose(disposing);
		}

        private void Initialize()
        {
            // Read before the log file is configured, because InitializeLogFile's catch blocks
            // rethrow only when this is true. An unreadable value here is only reported.
            if (Attributes.ContainsKey("throwExceptions"))
            {
                try
                {
                    mThrowExceptions = Convert.ToBoolean(Attributes["throwExceptions"]);
                }
                catch (Exception)
                {
                    Console.Error.WriteLine("Ignoring invalid trace throwExceptions value: " + Attributes["throwExceptions"]);
                }
            }

            InitializeLogFile();

            mMutexName = string.Format(constMutexFormat, GetType().FullName, Path.GetFullPath(mFileName).GetHashCode());

            // Both events go back to unsignaled before LogThread starts, so it does not see a stop
            // request or stopped state left from an earlier run.
            mStopLogThread.Reset();
            mLogThreadStopped.Reset();

            System.Threading.ThreadPool.QueueUserWorkItem(LogThread);

	        // Hooked so Shutdown also runs when the process exits without Dispose.
	        AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
            mInitialized = true;
        }
		
		private void InitializeLogFile()
		{
			// Create the log file folder if it does not already exist.
			String directoryName = Path.GetDirectoryName(mFileName);
			// A bare file name has no directory part, so nothing is created and the file lands in
			// the current directory.
			if (directoryName.Length > 0 && !Directory.Exists(directoryName))
				Directory.CreateDirectory(directoryName);

			mLogFile = new RollingLogFile(mFileName);

			if (Attributes.ContainsKey("autoFlush"))
			{
                try
                {
					// Convert.ToBoolean accepts "true" or "false" in any letter case. Other text
					// throws and, unless mThrowExceptions is set, leaves AutoFlush unchanged.
					mLogFile.AutoFlush = Convert.ToBoolean(Attributes["autoFlush"]);
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace autoflush value: " + Attributes["autoFlush"]);
                }
            }

            // Configure its max file count if specified.
			if (Attributes.ContainsKey("maxFileCount"))
			{
                // Applied before maxTotalSizeInBytes, because that setter checks against the
                // current file count; each setter recomputes the per-file size from both.
                try
                {
					// Convert.ToInt32 throws FormatException for text such as "four", and "0"
					// fails the setter's 1 to 100 range; either way the earlier value stays.
					mLogFile.MaxFileCount = Convert.ToInt32(Attributes["maxFileCount"]);
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace maxFileCount value: " + Attributes["maxFileCount"]);
                }
            }


            // Configure its max total size in bytes if specified.
			if (Attributes.ContainsKey("maxTotalSizeInBytes"))
			{
				try
				{
					mLogFile.MaxTotalSizeInBytes = Convert.ToInt32(Attributes["maxTotalSizeInBytes"]);
				}
				catch (Exception)
				{
					if (mThrowExceptions)
						throw;

					Console.Error.WriteLine("Ignoring invalid trace maxTotalSizeInBytes value: " + Attributes["maxTotalSizeInBytes"]);
				}
			}


			// Configure its rolled file name format if specified.
			if (Attributes.ContainsKey("rolledFileNameFormat"))
			{
                try
                {
					mLogFile.RolledFileNameFormat = Attributes["rolledFileNameFormat"];
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace rolledFileNameFormat value: " + Attributes["rolledFileNameFormat"]);
                }
            }

			
			// Configure its element delimiter if specified.
			if (Attributes.ContainsKey("elementDelimiter"))
			{
                // The delimiter is set before both replacements because their setters reject
                // values containing it.
                try
                {
					mLogFile.ElementDelimiter = Attributes["elementDelimiter"];
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace elementDelimiter value: " + Attributes["elementDelimiter"]);
                }
            }

            // Configure its element delimiter replacement if specified.
			if (Attributes.ContainsKey("elementDelimiterReplacement"))
			{
                try
                {
					mLogFile.ElementDelimiterReplacement = Attributes["elementDelimiterReplacement"];
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace elementDelimiterReplacement value: " + Attributes["elementDelimiterReplacement"]);
                }
            }

            // Configure its line delimiter replacement if specified.
			if (Attributes.ContainsKey("lineDelimiterReplacement"))
			{
                try
                {
					mLogFile.LineDelimiterReplacement = Attributes["lineDelimiterReplacement"];
                }
                catch (Exception)
                {
                    if (mThrowExceptions)
						throw;

                    Console.Error.WriteLine("Ignoring invalid trace lineDelimiterReplacement value: " + Attributes["lineDelimiterReplacement"]);
                }
            }
		}

	    private readonly object mSyncRoot = new object();

	    /// <summary>
	    /// Together with mLogThreadStopped, this is the handshake with LogThread: WriteLine takes a
	    /// signaled stopped event to mean no log thread is running.
	    /// </summary>
	    private readonly ManualResetEvent mStopLogThread = new ManualResetEvent(false);

	    private readonly ManualResetEvent mLogThreadStopped = new ManualResetEvent(false);

	    /// <summary>
	    /// Synchronized wrapper, so tracing threads can enqueue while the log thread takes entries
	    /// out.
	    /// </summary>
	    private readonly Queue mFileQueue = Queue.Synchronized(new Queue());

	    private void WriteLine(LogEntry logEntry)
        {
            mFileQueue.Enqueue(logEntry);

            // A zero timeout only polls the event. When it is signaled, both events are reset and
            // a fresh LogThread is queued for this entry.
            if (mLogThreadStopped.WaitOne(0, true))
            {
                mStopLogThread.Reset();
                mLogThreadStopped.Reset();
                System.Threading.ThreadPool.QueueUserWorkItem(LogThread);
            }
        }

        public void OnProcessExit(object sender, EventArgs e)
        {
            // Runs the same Shutdown that Dispose calls.
            Shutdown();
        }
	}
}
