/*
 * Event data holding a message, an exception or both. The constructor used leaves the other field
 * null, and both stay settable after construction.
 */
using System;

namespace Intuit.Jalrato.Map.Core.Tracing
{
	internal class LogHandlerEventArgs : EventArgs
	{
		public LogHandlerEventArgs(String message)
		{
			mMessage = message;
		}

		public LogHandlerEventArgs(Exception exception)
		{
			mException = exception;
		}

		public LogHandlerEventArgs(String message, Exception exception)
		{
			mMessage = message;
			mException = exception;
		}

		private String mMessage;

        public String Message
		{
            get { return mMessage; }
			set { mMessage = value; }
		}

		private Exception mException;

        public Exception Exception
		{
            get { return mException; }
			set { mException = value; }
		}

	}
}
