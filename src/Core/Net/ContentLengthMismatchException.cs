/*
 * An HttpException whose Message reports the advertised and received byte counts. The base keeps a
 * fixed short message, so the detailed text lives in mMessage. The paired constructor and
 * GetObjectData carry it through serialization.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Map.Core.Net
{
    [Serializable]
    internal class ContentLengthMismatchException : HttpException
    {
        private String mMessage;

        protected ContentLengthMismatchException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            mMessage = (string)info.GetValue("mMessage", typeof(string));
        }
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("mMessage", mMessage);

            base.GetObjectData(info, context);
        }

        public ContentLengthMismatchException(Uri url, long advertisedContentLength, long actualContentLength)
            : base("Content-Length mismatch", null, url, null)
        {
            // Invariant culture keeps the text independent of the thread's culture; advertised
            // 1000 and received 800 give "...Expected 1000 bytes ... but received 800 bytes."
            mMessage = String.Format(CultureInfo.InvariantCulture, "Unexpected HTTP response received. " +
                "Expected {0} bytes as advertised by 'Content-Length' header, but received {1} bytes.",
                advertisedContentLength,
                actualContentLength);
        }

        public ContentLengthMismatchException()
        {
        }



        public override String Message
        {
            get { return mMessage; }
        }
    }
}
