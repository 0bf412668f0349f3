/*
 * Mutable record of one trace event. The code that logs it fills the fields, except the
 * application domain name, which the constructor takes from the current domain. ToString renders
 * it through TraceUtils, whose GetMessage prefers Format with Data, then Data joined by commas,
 * then Message.
 */
using System;
using System.Diagnostics;
using System.Runtime.ExceptionServices;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	/// <summary>
	/// This class represents a single logged entry.
	/// </summary>
	internal class LogEntry
	{
		private string mAppDomainName;
		private DateTime mDateTime;
		private int mProcessId;
		private String mThreadId;
		private String mTraceSourceName;
		private String mClassName;
		private String mMethodName;
		private TraceEventType mEventType;
		private int mEventId;
		private String mMessage;
		private String mFormat;
		/// <summary>
		/// Arguments for Format, or, when there is no Format, the items listed in the message.
		/// </summary>
		private object[] mData;


        public LogEntry()
        {
			this.mAppDomainName = AppDomain.CurrentDomain.FriendlyName;
        }

        public String AppDomainName
		{
            get { return mAppDomainName; }
            set { mAppDomainName = value; }
		}
		
		public DateTime DateTime
		{
            get { return mDateTime; }
            set { mDateTime = value; }
		}
		
		public int ProcessId
		{
            get { return mProcessId; }
            set { mProcessId = value; }
		}

		public String ThreadId
		{
            get { return mThreadId; }
            set { mThreadId = value; }
		}

		public String TraceSourceName
		{
            get { return mTraceSourceName; }
            set { mTraceSourceName = value; }
		}

		public String ClassName
		{
			get { return mClassName; }
			set { mClassName = value; }
		}

		public String MethodName
		{
			get { return mMethodName; }
			set { mMethodName = value; }
		}

        public System.Diagnostics.TraceEventType EventType
		{
            get { return mEventType; }
			set { mEventType = value; }
		}

		public int EventId
		{
            get { return mEventId; }
            set { mEventId = value; }
		}

		public String Message
		{
            get { return mMessage; }
			set { mMessage = value; }
		}

		public String Format
		{
            get { return mFormat; }
			set { mFormat = value; }
		}

		public object[] Data
		{
            get { return mData; }
			set { mData = value; }
		}

		public override String ToString()
		{
            // A Format whose placeholders outrun Data throws here. For example, "{0} {2}" with two
            // data items raises FormatException, and the entry then prints as its type name, so
            // ToString itself does not throw for that.
            try
            {
                return TraceUtils.ToString(this);
            }
            catch
            {
                return base.ToString();
            }
		}

	}
}
