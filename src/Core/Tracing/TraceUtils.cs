using System;
using System.Security.Cryptography;
using System.Diagnostics;
using Intuit.Jalrato.Map.Core.Globalization;
using Intuit.Jalrato.Map.Core.Net;


namespace Intuit.Jalrato.Map.Core.Tracing
{
    #region String Utilities

	/// <summary>
    /// Trace utilities.
    /// </summary>
    internal class TraceUtils
    {
    }
    #endregion
}
