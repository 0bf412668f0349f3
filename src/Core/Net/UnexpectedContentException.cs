/*
 * An HttpException with a fixed message and the request URL, with no inner exception or status
 * code.
 */
using System;
using Intuit.Jalrato.Map.Core.ExceptionHandling;

namespace Intuit.Jalrato.Map.Core.Net
{
    [Serializable]
    internal class UnexpectedContentException : HttpException
    {
        public UnexpectedContentException(Uri url) :
            base("Unexpected content received.", null, url, null) { }
    }
}
