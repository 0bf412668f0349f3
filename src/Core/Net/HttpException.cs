/*
 * Exception for failed HTTP work. Next to the message and inner exception, it records the request
 * URL, an optional HTTP status code, an optional WebExceptionStatus, and the proxy realm and URI.
 * These are set only through constructors and read through getter-only properties.
 */
using System;
using System.Net;
using System.Runtime.Serialization;
using Intuit.Jalrato.Map.Core.ExceptionHandling;

namespace Intuit.Jalrato.Map.Core.Net
{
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

		public HttpException(String message, Exception innerException, Uri url, HttpStatusCode? httpStatusCode)
			: base(message, innerException)
		{
			mUrl = url;
			mHttpStatusCode = httpStatusCode;
		}

		/// <summary>
		/// Chains to the four-argument constructor for the URL and status, then adds the
		/// web-exception status and the proxy details.
		/// </summary>
		public HttpException(String message, Exception innerException, Uri url, HttpStatusCode? httpStatusCode,
			WebExceptionStatus? webExceptionStatus, String proxyAuthenticationRealm, Uri proxyUri)
			: this(message, innerException, url, httpStatusCode)
		{
			mWebExceptionStatus = webExceptionStatus;
			mProxyAuthenticationRealm = proxyAuthenticationRealm;
			mProxyUri = proxyUri;
		}

		protected HttpException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		private Uri mUrl;

		public Uri Url
		{
            get { return mUrl; }
		}

		/// <summary>
		/// Nullable, so that cases without a status, such as the length and content exceptions that
		/// pass null, can say so.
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
