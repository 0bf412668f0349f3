/*
 * Contract for creating an HttpClientBase for a given user agent string.
 */
namespace Intuit.Jalrato.Map.Core.Net
{
    internal interface IHttpClientFactory
    {
        HttpClientBase CreateHttpClient(string userAgent);
    }
}
