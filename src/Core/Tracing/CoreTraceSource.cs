/*
 * Provides one shared trace source named "MAPCore", built by a static field initializer and
 * reached through Instance. Its constructor scans the listeners configured for that source and
 * keeps the file name of a rolling log listener for LogFileName.
 */
using System.Diagnostics;

namespace Intuit.Jalrato.Map.Core.Tracing
{
    internal partial class CoreTraceSource : 
        DynamicTraceSource
    {
        public static CoreTraceSource Instance
        {
            get { return mSingleton; }
        }

        private CoreTraceSource() : base(constTraceSourceName)
        {
            foreach (TraceListener listener in Listeners)
            {
                RollingLogTraceListener rollingLogTraceListener = listener as RollingLogTraceListener;
                // When several rolling listeners are configured, the last one found wins; with
                // none, LogFileName stays null.
                if (rollingLogTraceListener != null)
                    mLogFileName = rollingLogTraceListener.FileName;
            }
        }

        public static string LogFileName
        {
            get { return mSingleton.mLogFileName; }
        }

        private const string constTraceSourceName = "MAPCore";
        private static CoreTraceSource mSingleton = new CoreTraceSource();
        private string mLogFileName;
    }
}
