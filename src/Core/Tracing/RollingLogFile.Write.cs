using System;
using System.Globalization;
using System.IO;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	internal partial class RollingLogFile
	{
		/// <summary>
		/// The size of the open file, counted as it is written.
		/// </summary>
		private long mFileSizeInBytes;

		public RollingLogFile(String filePath)
		{
			FilePath = filePath;
			// The count comes first: the total is checked against it and divided by it.
			MaxFileCount = constDefaultMaxFileCount;
			MaxTotalSizeInBytes = constDefaultMaxTotalSizeInBytes;
			RolledFileNameFormat = constDefaultRolledFileNameFormat;
			AutoFlush = constDefaultAutoFlushState;
			EntryContents = (TraceElement[])Enum.GetValues(typeof(TraceElement));
			ElementDelimiter = constDefaultElementDelimiter;
			ElementDelimiterReplacement = constDefaultElementDelimiterReplacement;
			LineDelimiterReplacement = constDefaultLineDelimiterReplacement;
		}

		/// <summary>
		/// Writes the entry as one line to the open file, rolling first when the line would take the
		/// file past its share of MaxTotalSizeInBytes.
		/// </summary>
		public void Write(LogEntry logEntry)
		{
			String[] elements = new String[mEntryContents.Length];
			for (int index = 0; index < elements.Length; index++)
				elements[index] = MakeParseable(GetElement(logEntry, mEntryContents[index]));

			String line = String.Join(mElementDelimiter, elements) + constLineDelimiter;
			int lineSizeInBytes = mStreamWriter.Encoding.GetByteCount(line);
			if (mFileSizeInBytes > 0 && mFileSizeInBytes + lineSizeInBytes > mMaxFileSizeInBytes)
				Roll();

			mStreamWriter.Write(line);
			mFileSizeInBytes += lineSizeInBytes;
		}

		public void Close()
		{
			if (mStreamWriter != null)
				mStreamWriter.Dispose();
			if (mFileStream != null)
				mFileStream.Dispose();

			mStreamWriter = null;
			mFileStream = null;
		}

		/// <summary>
		/// The current file becomes rolled file 1 and each older one moves up one number; the one
		/// that would pass MaxFileCount is deleted.
		/// </summary>
		private void Roll()
		{
			Close();
			for (int number = mMaxFileCount - 1; number >= 0; number--)
			{
				String fileName = GetRolledFileName(number);
				if (!File.Exists(fileName))
					continue;

				if (number == mMaxFileCount - 1)
					File.Delete(fileName);
				else
					File.Move(fileName, GetRolledFileName(number + 1));
			}
			Open();
		}

		/// <summary>
		/// Number 0 is the current file.
		/// </summary>
		private String GetRolledFileName(int number)
		{
			if (number == 0)
				return FilePath;

			return String.Format(CultureInfo.InvariantCulture, mRolledFileNameFormat,
				Path.Combine(mFileInfo.DirectoryName, Path.GetFileNameWithoutExtension(mFileInfo.Name)), number, mFileInfo.Extension);
		}

		private static String GetElement(LogEntry logEntry, TraceElement element)
		{
			switch (element)
			{
				case TraceElement.AppDomainName:
					return logEntry.AppDomainName;
				case TraceElement.DateTime:
					return logEntry.DateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
				case TraceElement.ProcessId:
					return logEntry.ProcessId.ToString(CultureInfo.InvariantCulture);
				case TraceElement.ThreadId:
					return logEntry.ThreadId;
				case TraceElement.TraceSourceName:
					return logEntry.TraceSourceName;
				case TraceElement.ClassName:
					return logEntry.ClassName;
				case TraceElement.MethodName:
					return logEntry.MethodName;
				case TraceElement.EventType:
					return logEntry.EventType.ToString();
				case TraceElement.EventId:
					return logEntry.EventId.ToString(CultureInfo.InvariantCulture);
				default:
					return TraceUtils.GetMessage(logEntry);
			}
		}
	}
}
