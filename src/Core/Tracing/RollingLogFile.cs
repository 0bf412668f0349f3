/*
 * Holds the settings and open stream for a log file limited in total size and file count. Setters
 * check each value, and the total size budget is divided evenly into a per-file limit.
 * MakeParseable flattens text around the configured delimiters. Open appends to the current file
 * and records its size. ElementDelimiter has to be set before either replacement, because both
 * replacement setters check against it.
 */
using System;
using System.IO;
using Debug = System.Diagnostics.Debug;
using Intuit.Jalrato.Map.Core.ExceptionHandling;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	internal partial class RollingLogFile
	{
		/// <summary>
		/// With these defaults, 8 MiB spread over 4 files gives 2,097,152 bytes per file.
		/// </summary>
		internal const int constDefaultMaxTotalSizeInBytes = 8 * 1024 * 1024; // 8 megabytes.
		internal const int constDefaultMaxFileCount = 4;
		internal const string constDefaultRolledFileNameFormat = "{0}.{1}{2}";
		internal const bool constDefaultAutoFlushState = true;

		internal const string constDefaultElementDelimiter = "\t";
		internal const string constDefaultElementDelimiterReplacement = " ";
		internal const string constLineDelimiter = "\r\n";
		internal const string constDefaultLineDelimiterReplacement = " ";


		private FileInfo mFileInfo;

		private FileStream mFileStream;

		private StreamWriter mStreamWriter;

		private bool mInitialized;


		private int mMaxTotalSizeInBytes;

		private int mMaxFileCount;

		/// <summary>
		/// Derived, never set directly: the total divided by the count with integer division, so 10
		/// bytes over 3 files gives 3. It is recomputed whenever either input changes.
		/// </summary>
		private int mMaxFileSizeInBytes;

		private String mRolledFileNameFormat;

		private bool mAutoFlush;


		private TraceElement[] mEntryContents;

		private String mElementDelimiter;

		private String mElementDelimiterReplacement;

		private String mLineDelimiterReplacement;


		public bool Initialized
		{
			get { return mInitialized; }
			set { mInitialized = value; }
		}


		public String FilePath
		{
			get
			{
				return mFileInfo.FullName;
			}
			set
			{
				ErrorUtilities.ValidateArgumentsNotEmptyOrNull("FilePath", value);
				mFileInfo = new FileInfo(value); 
			}
		}
		
		public int MaxTotalSizeInBytes
		{
			get { return mMaxTotalSizeInBytes; }
			set
			{
				// Requiring the total to be at least the file count keeps the per-file size at one
				// byte or more for the current count.
				if (value < mMaxFileCount)
					throw new ArgumentOutOfRangeException("value", "MaxTotalSizeInBytes must be >= MaxFileCount. Value is " + value);

				mMaxTotalSizeInBytes = value;
				mMaxFileSizeInBytes = mMaxTotalSizeInBytes / mMaxFileCount;
			}
		}
		
		public int MaxFileCount
		{
			get { return mMaxFileCount; }
			set
			{
				if (value < 1 || value > 100)
					throw new ArgumentOutOfRangeException("value", "MaxFileCount must be between 1 and 100. Value is " + value);

				mMaxFileCount = value;
				mMaxFileSizeInBytes = mMaxTotalSizeInBytes / mMaxFileCount;
			}
		}
		
		public String RolledFileNameFormat
		{
			get { return mRolledFileNameFormat; }
			set
			{
				ErrorUtilities.ValidateArgumentsNotEmptyOrNull("RolledFileNameFormat", value);
				mRolledFileNameFormat = value;
			}
		}
		
		public bool AutoFlush
		{
			get { return mAutoFlush; }
			set { mAutoFlush = value; }
		}
		
		public TraceElement[] EntryContents
		{
			get { return mEntryContents; }
			set
			{
				if (value == null)
					throw new ArgumentNullException("EntryContents");
				if (value.Length == 0)
					throw new ArgumentOutOfRangeException("value", "EntryContents must not be empty");

				mEntryContents = value;
			}
		}
		
		public String ElementDelimiter
		{
			get { return mElementDelimiter; }
			set
			{
				ErrorUtilities.ValidateArgumentsNotEmptyOrNull("ElementDelimiter", value);
				if (value.Contains(constLineDelimiter))
					throw new ArgumentException("ElementDelimiter cannot contain a line delimiter");

				mElementDelimiter = value;
			}
		}
		
		public String ElementDelimiterReplacement
		{
			get { return mElementDelimiterReplacement; }
			set
			{
				ErrorUtilities.ValidateArgumentsNotNull("ElementDelimiterReplacement", value);
				if (value.Contains(constLineDelimiter))
					throw new ArgumentException("ElementDelimiterReplacement cannot contain a line delimiter");
				// Replaced text must not bring the delimiter back, or the entry would gain an
				// extra column.
				if (value.Contains(ElementDelimiter))
					throw new ArgumentException("ElementDelimiterReplacement cannot contain the ElementDelimiter");

				mElementDelimiterReplacement = value;
			}
		}
		
		public String LineDelimiterReplacement
		{
			get { return mLineDelimiterReplacement; }
			set
			{
				ErrorUtilities.ValidateArgumentsNotNull("LineDelimiterReplacement", value);
				if (value.Contains(constLineDelimiter))
					throw new ArgumentException("LineDelimiterReplacement cannot contain a line delimiter");
				// MakeParseable replaces line breaks after element delimiters, so a delimiter
				// inside this replacement would survive into the output as an extra column.
				if (value.Contains(ElementDelimiter))
					throw new ArgumentException("LineDelimiterReplacement cannot contain the ElementDelimiter");

				mLineDelimiterReplacement = value;
			}
		}
		
		

		public void Open()
		{
			try
			{
				// Append creates the file when missing and writes at its end; FileShare.Read lets
				// other readers open the file while it is being written.
				mFileStream = new FileStream(mFileInfo.FullName, FileMode.Append, FileAccess.Write, FileShare.Read);
                mStreamWriter = new StreamWriter(mFileStream);
				mStreamWriter.AutoFlush = mAutoFlush;
				// Starts size tracking from what the file already holds.
				mFileSizeInBytes = mFileStream.Length;
			}
            catch
			{
                // Close releases whatever was opened before the failure; the bare throw then
                // rethrows the original exception with its stack trace intact.
                try
                {
					Close();
                }
                catch { } // swallow any exception here, since we want the original exception to bubble up to the caller.
                throw;
			}
		}
		
		
		/// <summary>
		/// Returns null for null input. Element delimiters are replaced first, then line breaks (the
		/// pair, then a lone carriage return or line feed), so each entry stays one line with a fixed
		/// column count.
		/// </summary>
		internal string MakeParseable(String message)
		{
			String result = null;

			if (message != null)
			{
				// With tab and space settings, "a\tb\r\nc\nd" becomes "a b c d": the tab first,
				// then the CRLF pair as one space, then the lone line feed.
				result = message.Replace(mElementDelimiter, mElementDelimiterReplacement).Replace(constLineDelimiter, mLineDelimiterReplacement);
				result = result.Replace("\r", mLineDelimiterReplacement).Replace("\n", mLineDelimiterReplacement);
			}

			return result;
		}
    }
}
