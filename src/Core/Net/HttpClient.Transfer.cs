/*
 * Carries out HTTP transfers over HttpWebRequest: DownloadData is PostData with no content,
 * DownloadXml adds a well-formedness check on top of DownloadData, and CanConnect sends a request
 * of its own, every request being built by CreateRequest. TransferData performs one transfer from
 * mUri, mUploadContent and mUploadContentType, copies the body into mDownloadedContentStream and
 * leaves headers, cancelation and any failure in mResponseHeaders, mCanceled and mError instead of
 * throwing. CreateHttpException reads mHttpWebRequest, so TransferData stores the request there
 * first.
 */
using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml;
using Intuit.Jalrato.Map.Core.Tracing;

namespace Intuit.Jalrato.Map.Core.Net
{
	internal partial class HttpClient
	{
		/// <summary>
		/// Read buffer size; a 20000-byte body takes at least three reads (8192, 8192, 3616), each
		/// followed by a progress event.
		/// </summary>
		private const int constBlockSizeInBytes = 8192;

		private const String constAkamaiDebugPragma = "akamai-x-cache-on, akamai-x-get-cache-key, akamai-x-get-true-cache-key, akamai-x-serial-no";

		public override byte[] DownloadData(Uri uri, out bool canceled, out WebHeaderCollection responseHeaders)
		{
			// With no content to upload, the transfer is a GET.
			return PostData(uri, null, null, out canceled, out responseHeaders);
		}

		public override String DownloadXml(Uri uri, out bool canceled, out WebHeaderCollection responseHeaders)
		{
			byte[] data = DownloadData(uri, out canceled, out responseHeaders);
			// A canceled download is only partly read, so it is returned as null without decoding
			// or parsing.
			if (canceled)
				return null;

			String xml;
			using (StreamReader reader = new StreamReader(new MemoryStream(data)))
				xml = reader.ReadToEnd();

			try
			{
				// Parsed only to prove the text is well-formed; the document is thrown away and
				// the original text returned.
				new XmlDocument().LoadXml(xml);
			}
			catch (XmlException)
			{
				throw new UnexpectedContentException(uri);
			}

			return xml;
		}

		/// <summary>
		/// Any HTTP response counts, whatever its status; a failure to connect or a timeout does not.
		/// </summary>
		public override bool CanConnect(Uri uri, int timeoutInMilliseconds)
		{
			HttpWebRequest request = CreateRequest(uri);
			request.Timeout = timeoutInMilliseconds;
			try
			{
				request.GetResponse().Close();
				return true;
			}
			catch (WebException ex)
			{
				// No response means no HTTP reply arrived (name lookup, connection or timeout
				// failure), so false; an error status such as 404 still proves the server
				// answered.
				if (ex.Response == null)
					return false;

				ex.Response.Close();
				return true;
			}
		}

		private HttpWebRequest CreateRequest(Uri uri)
		{
			// WebRequest.Create returns other request types for schemes such as ftp or file, for
			// which this cast throws InvalidCastException.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			request.UserAgent = UserAgent;
			if (Proxy != null)
				request.Proxy = Proxy;
			request.Headers.Add(Headers);
			if (EnableAkamaiDebugLogging)
				request.Headers.Add("Pragma", constAkamaiDebugPragma);

			return request;
		}

		/// <summary>
		/// The thread body of a transfer: any failure is kept in mError for the caller to rethrow.
		/// </summary>
		private void TransferData()
		{
			try
			{
				mHttpWebRequest = CreateRequest(mUri);
				if (mUploadContent != null)
				{
					mHttpWebRequest.Method = "POST";
					mHttpWebRequest.ContentType = mUploadContentType;
					mHttpWebRequest.ContentLength = mUploadContent.Length;
					using (Stream requestStream = mHttpWebRequest.GetRequestStream())
						requestStream.Write(mUploadContent, 0, mUploadContent.Length);
				}

				using (HttpWebResponse response = (HttpWebResponse)mHttpWebRequest.GetResponse())
				using (Stream responseStream = response.GetResponseStream())
				{
					mResponseHeaders = response.Headers;
					if (LogResponseHeaders)
						CoreTraceSource.Instance.Info("Response headers of " + mUri + ": " + mResponseHeaders);

					// -1 when the response advertises no length.
					long contentLength = response.ContentLength;
					long bytesDownloaded = 0;
					byte[] buffer = new byte[constBlockSizeInBytes];
					int count;
					while ((count = responseStream.Read(buffer, 0, buffer.Length)) > 0)
					{
						mDownloadedContentStream.Write(buffer, 0, count);
						bytesDownloaded += count;

						// Bytes are still copied when the length is unknown or nobody listens;
						// only the progress event is skipped.
						if (contentLength < 0 || CancelableDownloadProgressChanged == null)
							continue;

						CancelableDownloadProgressChangedEventArgs args = new CancelableDownloadProgressChangedEventArgs(bytesDownloaded, contentLength, null);
						CancelableDownloadProgressChanged(this, args);
						if (args.Cancel)
						{
							mCanceled = true;
							// Returning here disposes the response with the rest unread and skips
							// the length check below.
							return;
						}
					}

					// With Content-Length 10000 and a stream that ends after 6000 bytes, this
					// throws with 10000 and 6000, and the catch below stores it in mError.
					if (contentLength >= 0 && bytesDownloaded != contentLength)
						throw new ContentLengthMismatchException(mUri, contentLength, bytesDownloaded);
				}
			}
			catch (WebException ex)
			{
				mError = CreateHttpException(ex);
			}
			catch (Exception ex)
			{
				mError = ex;
			}
		}

		private HttpException CreateHttpException(WebException ex)
		{
			HttpWebResponse response = ex.Response as HttpWebResponse;
			HttpStatusCode? httpStatusCode = null;
			String proxyAuthenticationRealm = null;
			Uri proxyUri = null;
			if (response != null)
			{
				httpStatusCode = response.StatusCode;
				if (response.StatusCode == HttpStatusCode.ProxyAuthenticationRequired)
				{
					// Takes the quoted realm from a header such as Basic realm="proxy", giving
					// proxy; a missing header is matched as empty and leaves the realm null.
					Match realm = Regex.Match(response.Headers["Proxy-Authenticate"] ?? "", "realm=\"([^\"]*)\"", RegexOptions.IgnoreCase);
					if (realm.Success)
						proxyAuthenticationRealm = realm.Groups[1].Value;
					proxyUri = mHttpWebRequest.Proxy.GetProxy(mUri);
				}
				response.Close();
			}

			return new HttpException(ex.Message, ex, mUri, httpStatusCode, ex.Status, proxyAuthenticationRealm, proxyUri);
		}
	}
}
