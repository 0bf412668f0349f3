using System;
using Intuit.Jalrato.Map.Core.ExceptionHandling;
using System.Security.Permissions;

namespace Intuit.Jalrato.Map.Core.Platform
{
    internal class WindowsVersion
    {
		protected static OperatingSystem sCurrentOS;

		static WindowsVersion()
		{
			sCurrentOS = Environment.OSVersion;
		}

		/// <summary>
		/// Returns the service pack version string that was installed, if any.
		/// </summary>
		public static string ServicePackString
		{
			// Returns an empty string when no service pack is installed.
			get { return sCurrentOS.ServicePack; }
		}
    }
}
