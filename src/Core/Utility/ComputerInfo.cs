/*
 * Reports facts about the machine, most of them read through WmiUtilities on first access and
 * cached in fields, so later reads skip WMI. A failure is traced to CoreTraceSource and replaced
 * by a fixed text, which is cached as well, so a failed query is not retried.
 */
#region using statements

using Intuit.Jalrato.Map.Core.Tracing;
using System;
using System.Management;
using System.Threading;

#endregion

namespace Intuit.Jalrato.Map.Core.Utility
{
    /// <summary>
    /// Fetch information about the current machine
    /// </summary>
    internal class ComputerInfo
    {
        public String OSEdition
        {
            get
            {
                if (mOSEdition != null)
                    return mOSEdition;

                try
                {
                    // Checking that the class exists first yields a fallback text instead of a
                    // query exception on systems that lack it.
                    if (WmiUtilities.DoesWmiClassExist("Win32_OperatingSystem"))
                        mOSEdition = WmiUtilities.QueryWmiText("Win32_OperatingSystem", "Caption");
                    else
                        mOSEdition = "(Unknown OS Edition)";
                }
                catch (Exception ex)
                {
                    CoreTraceSource.Instance.Error("Failed to retrieve OSEdition", ex);
                    mOSEdition = "Unknown";
                }
                return mOSEdition;
            }
        }

        public String OSArchitecture
        {
            get
            {
                if (mOSArchitecture != null)
                    return mOSArchitecture;

                try
                {
                    // Uses the AddressWidth of the first Win32_Processor, e.g. 64 gives "64-bit";
                    // with no processor instance QueryWmi returns null and the result is just
                    // "-bit".
                    mOSArchitecture = WmiUtilities.QueryWmi("Win32_Processor", "AddressWidth") + "-bit";
                }
                catch (Exception ex)
                {
                    CoreTraceSource.Instance.Error("Failed to retrieve OSArchitecture", ex);
                    mOSArchitecture = "Unknown";
                }

                return mOSArchitecture;
            }
        }

        public Int32 ProcessorCount
        {
            // Not cached; read from the runtime on each call.
            get { return Environment.ProcessorCount; }
        }

        public WindowsExperienceIndex WindowsExperienceIndex
        {
            get
            {
                // Built on first access; its constructor runs the WinSAT query synchronously.
                if (mWindowsExperienceIndex == null)
                    mWindowsExperienceIndex = new WindowsExperienceIndex();

                return mWindowsExperienceIndex;
            }
        }

        public String Locale
        {
            // Culture of the calling thread, e.g. "en-US", so it can differ between threads.
            get { return Thread.CurrentThread.CurrentCulture.ToString(); }
        }


        private String mOSEdition;
        private Version mOSServicePackVersion;
        private bool mOSServicePackVersionRetrieved;
        private String mOSArchitecture;
        private String mProcessorType;
        private float? mProcessorSpeedInGHz;
        private String mComputerVendor;
        private String mComputerModelName;
        private WindowsExperienceIndex mWindowsExperienceIndex;
    }
}
