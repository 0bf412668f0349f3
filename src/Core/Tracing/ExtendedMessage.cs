/*
 * Builds and recognises strings that carry a class name, a method name and a message, joined by
 * tabs behind a "(*)" marker; DynamicTraceSource produces these for each traced call.
 */
using System;

namespace Intuit.Jalrato.Map.Core.Tracing
{
    internal class ExtendedMessage
    {
        #region constants

        internal const string constExtendedMessageMarker = "(*)";
        internal const char constDelimiter = '\t';

        #endregion

        private string mClassName;
        private string mMethodName;
        private string mMessage;

        public string ClassName
        {
            get { return mClassName; }
        }

        public string MethodName
        {
            get { return mMethodName; }
        }

        public string Message
        {
            get { return mMessage; }
        }

        public ExtendedMessage(string className, string methodName, string message)
        {
            mClassName = className;
            mMethodName = methodName;
            mMessage = message;
        }

        public override string ToString()
        {
            // Nothing is escaped, so a tab inside the class or method name would shift the fields
            // a reader splits out.
            return constExtendedMessageMarker + mClassName + constDelimiter + mMethodName + constDelimiter +
                   mMessage;
        }

        public static bool IsExtendedMessage(string message)
        {
            if (message == null)
                return false;

            if (!message.StartsWith(constExtendedMessageMarker))
                return false;

            // A message containing tabs of its own splits into more tokens and still passes;
            // "(*)Foo\tBar\thi" gives exactly three.
            string[] tokens = message.Split(constDelimiter);

            if (tokens.Length < 3)
                return false;

            return true;
        }
    }
}
