/*
 * Defines the HTTP client contract that HttpClientFactory hands out: abstract download, post and
 * connectivity methods that report cancellation through an out flag. It also holds shared settings
 * for user agent, proxy, extra headers and response-header logging. Dispose does nothing.
 */
using System;
using System.Net;
using Intuit.Jalrato.Map.Core.ExceptionHandling;

namespace Intuit.Jalrato.Map.Core.Net
{
	internal abstract class HttpClientBase : IDisposable
	{
		public abstract bool CanConnect(Uri uri, int timeoutInMilliseconds);

		public abstract event EventHandler<CancelableDownloadProgressChangedEventArgs> CancelableDownloadProgressChanged;

		public abstract String DownloadXml(Uri uri, out bool canceled, out WebHeaderCollection responseHeaders);

		public abstract byte[] DownloadData(Uri uri, out bool canceled, out WebHeaderCollection responseHeaders);

		public abstract void DownloadFile(Uri uri, String fileName, out bool canceled);

		public abstract byte[] PostData(Uri uri, String contentType, byte[] data, out bool canceled, out WebHeaderCollection responseHeaders);
		
		#region Properties

        private String mUserAgent;

		public String UserAgent
		{
            get { return mUserAgent; }
			set { mUserAgent = value; }
		}
		
		private IWebProxy mProxy;

		public IWebProxy Proxy
		{
            get { return mProxy; }
			set { mProxy = value; }
		}

        private WebHeaderCollection mHeaders;

        public WebHeaderCollection Headers
        {
            // Created on first read, so callers always get a collection to add to, and the same
            // one on each later read.
            get
            {
                if (mHeaders == null)
                    mHeaders = new WebHeaderCollection();

                return mHeaders;
            }
        }

	    private bool mLogResponseHeaders = false;

	    public bool LogResponseHeaders
	    {
            get { return mLogResponseHeaders; }
	        set { mLogResponseHeaders = value; }
	    }

		private bool mEnableAkamaiDebugLogging = false;

		public bool EnableAkamaiDebugLogging
		{
			get { return mEnableAkamaiDebugLogging; }
			// Turning this on also turns LogResponseHeaders on; turning it off leaves
			// LogResponseHeaders as it was.
			set
			{
				mEnableAkamaiDebugLogging = value;
				if (mEnableAkamaiDebugLogging)
					LogResponseHeaders = true;
			}
		}

		#endregion

		public void Dispose() { }
	}
}
