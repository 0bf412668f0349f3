/*
 * Creates the HttpClient implementation behind IHttpClientFactory and passes the user agent to its
 * constructor.
 */
namespace Intuit.Jalrato.Map.Core.Net
{
    internal class HttpClientFactory : IHttpClientFactory
    {
        #region IHttpClientFactory Members

        public HttpClientBase CreateHttpClient(string userAgent)
        {
            return new HttpClient(userAgent);
        }

        #endregion
    }
}
