using System;
using System.Net;
using Intuit.Jalrato.Map.Core.ExceptionHandling;
using Intuit.Jalrato.Map.Core.Resources;

namespace Intuit.Jalrato.Map.Core.Net
{
	/// <summary>
	/// Status, proxy realm and proxy address are nullable or null when the failure did not supply
	/// them.
	/// </summary>
	[Serializable]
	internal class HttpException : Exception
	{
		public HttpException()
		{
		}

	    public HttpException(String message) : base(message)
	    {
	    }

	    public HttpException(String message, Exception innerException) : base(message, innerException)
	    {
	    }

		private Uri mUrl;

		public Uri Url
		{
            get { return mUrl; }
		}

		/// <summary>
		/// Null when no HTTP response was received, such as on a connection failure.
		/// </summary>
		private HttpStatusCode? mHttpStatusCode = null;

		public HttpStatusCode? HttpStatusCode
		{
            get { return mHttpStatusCode; }
		}

        private WebExceptionStatus? mWebExceptionStatus = null;

        public WebExceptionStatus? WebExceptionStatus
        {
            get { return mWebExceptionStatus; }
        }

		private String mProxyAuthenticationRealm;

		public String ProxyAuthenticationRealm
		{
            get { return mProxyAuthenticationRealm; }
		}

        private Uri mProxyUri;

        public Uri ProxyUri
        {
            get { return mProxyUri; }
        }
    }
}
