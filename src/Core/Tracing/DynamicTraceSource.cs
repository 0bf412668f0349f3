/*
 * Extends TraceSource with helpers that tag each message with the calling class and method, and
 * rereads the application's configuration when its config file changes. Each public helper takes a
 * level and a format, captures the caller's stack frame and hands all three to InternalTrace. On
 * first use InternalTrace reads the throwExceptions attribute, then wraps the text in an
 * ExtendedMessage and passes it to TraceEvent. A FileSystemWatcher on the config file calls
 * Trace.Refresh under a lock, and Dispose stops it. Tracing errors are swallowed unless
 * throwExceptions is true.
 */
#region using statements

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using Intuit.Jalrato.Map.Core.Native;
using Intuit.Jalrato.Map.Core.Utility;

#endregion

namespace Intuit.Jalrato.Map.Core.Tracing
{
    internal partial class DynamicTraceSource : TraceSource, IDisposable
    {
        public DynamicTraceSource(string name) :
            this(name, SourceLevels.All)
        {
        }

        public DynamicTraceSource(string name, SourceLevels defaultLevel) :
            base(name, defaultLevel)
        {
            mParamValueSeparator = "=";
            mParamSeparator = ", ";
            mSyncRoot = new object();

            // The watcher covers only the config file's name in its directory, and the Created,
            // Changed and Deleted events all share one handler, so listener and switch settings
            // follow edits without a restart.
            mAppConfigFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;
            mAppConfigWatcher = new FileSystemWatcher(Path.GetDirectoryName(mAppConfigFile));
            mAppConfigWatcher.Filter = Path.GetFileName(mAppConfigFile);

            mAppConfigWatcher.Created += AppConfigWatcher_Changed;
            mAppConfigWatcher.Changed += AppConfigWatcher_Changed;
            mAppConfigWatcher.Deleted += AppConfigWatcher_Changed;

            mAppConfigWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// No stack frame is passed, so no class or method is attached, and args fill the format's
        /// placeholders as given.
        /// </summary>
        public void Greeting(TraceEventType eventType, string format, Object[] args)
        {
            InternalTrace(eventType, null, format, args);
        }

        public void Enter()
        {
            // StackTrace(1) skips this method, so frame 0 is whoever called Enter; every helper
            // below does the same, so a call routed through another wrapper records that wrapper
            // instead.
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), "enter", null);
        }

        public void Enter(Object[] args)
        {
            // A null format tells InternalTrace to pair args with the caller's parameters by
            // position.
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), null, args);
        }

        public void Enter(String format, Object[] args)
        {
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), "enter: " + format, args);
        }

        public void Exit()
        {
            // Exit() and Exit(message) trace at Verbose while the other exit helpers use
            // Information, so a switch set to Information hides only these two.
            InternalTrace(TraceEventType.Verbose, new StackTrace(1).GetFrame(0), "exit", null);
        }

        public void Exit(String message)
        {
            InternalTrace(TraceEventType.Verbose, new StackTrace(1).GetFrame(0), "exit: " + message, null);
        }

        public void Exit(String format, Object[] args)
        {
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), "exit: " + format, args);
        }

        public void ExitReturn(Object returnValue)
        {
            // The return value fills the {0} placeholder, e.g. 42 gives "exit: return=42".
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), "exit: return={0}", new Object[] {returnValue});
        }

        public void Info(string message)
        {
            InternalTrace(TraceEventType.Information, new StackTrace(1).GetFrame(0), message, null);
        }

        public void Error(Exception ex)
        {
            // Passing ex.ToString() with null args keeps braces in the exception text from being
            // read as placeholders.
            InternalTrace(TraceEventType.Error, new StackTrace(1).GetFrame(0), ex.ToString(), null);
        }

        public void Error(string message, Exception ex)
        {
            InternalTrace(TraceEventType.Error, new StackTrace(1).GetFrame(0), "{0}: {1}", new Object[] {message, ex.ToString()});
        }

        public void Error(string message)
        {
            InternalTrace(TraceEventType.Error, new StackTrace(1).GetFrame(0), message, null);
        }

        protected override string[] GetSupportedAttributes()
        {
            return new[] {"throwExceptions"};
        }

        private void Initialize()
        {
            // The attribute is read once, on the first trace; a later config reload does not
            // change mThrowExceptions for this instance.
            if (Attributes.ContainsKey("throwExceptions"))
            {
                try
                {
                    // Convert.ToBoolean accepts "true" or "false" in any case; other text throws
                    // FormatException, which is reported on standard error and leaves
                    // mThrowExceptions false.
                    mThrowExceptions = Convert.ToBoolean(Attributes["throwExceptions"]);
                }
                catch (Exception)
                {
                    Console.Error.WriteLine("Ignoring invalid trace throwExceptions value: " + Attributes["throwExceptions"]);
                }
            }

            // Set even after a bad value, so the warning is printed only once.
            mInitialized = true;
        }

        /// <summary>
        /// A null frame traces the text as it is (Greeting); otherwise the caller's class and method
        /// go with it as an ExtendedMessage, and a null format lists the caller's parameters.
        /// </summary>
        private void InternalTrace(TraceEventType eventType, StackFrame frame, string format, Object[] args)
        {
            try
            {
                if (!mInitialized)
                    Initialize();

                if (frame != null)
                {
                    MethodBase method = frame.GetMethod();
                    if (format == null)
                    {
                        // Pairs are built by position: a caller Foo(int id, string name) passing
                        // {7, "x"} yields "enter: id=7, name=x". Null args, or more args than
                        // parameters, throws inside the try.
                        ParameterInfo[] parameters = method.GetParameters();
                        string[] pairs = new string[args.Length];
                        for (int index = 0; index < args.Length; index++)
                            pairs[index] = parameters[index].Name + mParamValueSeparator + args[index];

                        format = "enter: " + string.Join(mParamSeparator, pairs);
                        // The joined text already holds the values, so args is cleared to skip a
                        // second formatting pass.
                        args = null;
                    }
                    // The result looks like "(*)Foo\tBar\tenter: id=7"; placeholders left in
                    // format survive the wrapping and are filled by TraceEvent below.
                    format = new ExtendedMessage(method.DeclaringType.Name, method.Name, format).ToString();
                }

                // The overload without args writes the text as is, so braces from values or
                // exception text are not taken as placeholders.
                if (args == null)
                    TraceEvent(eventType, 0, format);
                else
                    TraceEvent(eventType, 0, format, args);
            }
            catch (Exception)
            {
                // By default a tracing failure is dropped, so it cannot break the traced code.
                if (mThrowExceptions)
                    throw;
            }
        }

        private void AppConfigWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            try
            {
                // The lock stops overlapping events, such as a Created and a Changed from one
                // save, from refreshing at the same time.
                lock (mSyncRoot)
                    Trace.Refresh();
            }
            catch (Exception)
            {
                if (mThrowExceptions)
                    throw;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            mAppConfigWatcher.Dispose();
        }

        #endregion

        /// <summary>
        /// False until the first trace reads the configured attributes.
        /// </summary>
        bool mInitialized;
        string mAppConfigFile;
        FileSystemWatcher mAppConfigWatcher;
        string mParamValueSeparator;
        string mParamSeparator;
        bool mThrowExceptions;
        object mSyncRoot;
    }
}
