/*
 * Covers the tracing stack: CoreTraceSource writing through its rolling listener into a
 * tab-delimited log, rolling of files by count and total size, handling of invalid listener
 * attributes, the value rules of RollingLogFile properties, and LogEntry's one-line text.
 * Listeners built here get their own fresh temporary folder. Every listener that writes is shut
 * down before its file is read.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Intuit.Jalrato.Map.Core.Tracing;
using Xunit;

namespace Tests
{
    public class TracingTests
    {
        private static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        private static string[] ReadLines(string fileName)
        {
            // FileShare.ReadWrite lets the file be read while a writer may still hold it open.
            // Dropping empty entries keeps a trailing CRLF from adding a blank line.
            using (StreamReader reader = new StreamReader(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return reader.ReadToEnd().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static void Traced(int count, string name)
        {
            // Passes the argument values in parameter order. The logged text pairs each value with
            // its parameter name, giving "count=3, name=..." in the first test.
            CoreTraceSource.Instance.Enter(new object[] { count, name });
        }

        [Fact]
        public void CallsThroughCoreTraceSourceReachTheConfiguredFileInTheirColumns()
        {
            string id = Guid.NewGuid().ToString();
            // The tab and CRLF in the message are expected to become single spaces in the stored
            // column. The Guid lets this run's lines be found in a shared log file.
            CoreTraceSource.Instance.Info("started\there\r\nnow " + id);
            Traced(3, id);
            // Shutting down the one rolling listener flushes its output before the file is read.
            CoreTraceSource.Instance.Listeners.OfType<RollingLogTraceListener>().Single().Shutdown();

            Assert.Equal("TestLogs/Tests.log", CoreTraceSource.LogFileName);
            string[][] lines = ReadLines(CoreTraceSource.LogFileName).Where(line => line.Contains(id)).Select(line => line.Split('\t')).ToArray();
            Assert.Equal(2, lines.Length);
            // After the first four columns come the source name, class, method, event type, event
            // id and message.
            Assert.Equal(new[] { "MAPCore", "TracingTests", "CallsThroughCoreTraceSourceReachTheConfiguredFileInTheirColumns", "Information", "0", "started here now " + id },
                lines[0].Skip(4));
            // On the Enter line, column 6 holds the calling method and column 9 the message.
            Assert.Equal(new[] { "Traced", "enter: count=3, name=" + id }, new[] { lines[1][6], lines[1][9] });
        }

        [Fact]
        public void RollingKeepsAtMostMaxFileCountFilesWithTheNewestEntryInTheCurrentFile()
        {
            string folder = NewFolder();
            RollingLogTraceListener listener = new RollingLogTraceListener(Path.Combine(folder, "roll.log"));
            listener.Attributes["maxFileCount"] = "3";
            // Three files under a combined 1500-byte cap means each file is expected to stay
            // within 500 bytes. Forty entries exceed that, forcing several rollovers.
            listener.Attributes["maxTotalSizeInBytes"] = "1500";
            for (int index = 0; index < 40; index++)
                listener.TraceEvent(null, "source", TraceEventType.Information, index, "entry " + index);
            listener.Shutdown();

            // Older content moves to numbered files and anything beyond three files is removed.
            Assert.Equal(new[] { "roll.1.log", "roll.2.log", "roll.log" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(name => name));
            Assert.All(Directory.GetFiles(folder), fileName => Assert.InRange(new FileInfo(fileName).Length, 1, 500));
            string[] current = ReadLines(Path.Combine(folder, "roll.log"));
            Assert.EndsWith("\tentry 39", current.Last());
            // Reads the entry number from the first line of the current file. The last line of
            // roll.1.log must be the entry just before it, showing nothing is lost at the rollover
            // boundary.
            int firstCurrent = int.Parse(current[0].Split(' ').Last());
            Assert.EndsWith("\tentry " + (firstCurrent - 1), ReadLines(Path.Combine(folder, "roll.1.log")).Last());
        }

        [Fact]
        public void AnInvalidAttributeValueIsReportedAndIgnoredOrThrownWhenThrowExceptionsIsTrue()
        {
            string folder = NewFolder();
            RollingLogTraceListener lenient = new RollingLogTraceListener(Path.Combine(folder, "lenient.log"));
            lenient.Attributes["maxFileCount"] = "many";
            StringWriter error = new StringWriter();
            TextWriter standardError = Console.Error;
            // Standard error is captured to catch the warning and restored in finally, so other
            // code keeps the real stream.
            Console.SetError(error);
            try
            {
                lenient.TraceEvent(null, "source", TraceEventType.Information, 0, "kept");
            }
            finally
            {
                Console.SetError(standardError);
            }
            lenient.Shutdown();
            Assert.Contains("Ignoring invalid trace maxFileCount value: many", error.ToString());
            // The bad value is reported and ignored, and the entry is still written.
            Assert.EndsWith("\tkept", ReadLines(Path.Combine(folder, "lenient.log")).Single());

            RollingLogTraceListener strict = new RollingLogTraceListener(Path.Combine(folder, "strict.log"));
            strict.Attributes["maxFileCount"] = "many";
            strict.Attributes["throwExceptions"] = "true";
            // With throwExceptions set, the same bad value makes TraceEvent throw FormatException
            // instead of reporting it.
            Assert.Throws<FormatException>(() => strict.TraceEvent(null, "source", TraceEventType.Information, 0, "lost"));
        }

        [Fact]
        public void RollingLogFilePropertiesKeepTheirRules()
        {
            // MaxFileCount rejects 0 and 101, and MaxTotalSizeInBytes rejects 9. The element
            // delimiter may be neither empty nor contain a line break. Once the delimiter is "|",
            // a replacement containing "|" is rejected.
            RollingLogFile file = new RollingLogFile(Path.Combine(NewFolder(), "rules.log"));
            Assert.Throws<ArgumentOutOfRangeException>(() => file.MaxFileCount = 0);
            Assert.Throws<ArgumentOutOfRangeException>(() => file.MaxFileCount = 101);
            file.MaxFileCount = 10;
            Assert.Throws<ArgumentOutOfRangeException>(() => file.MaxTotalSizeInBytes = 9);
            Assert.Throws<ArgumentNullException>(() => file.ElementDelimiter = null);
            Assert.Throws<ArgumentException>(() => file.ElementDelimiter = "");
            Assert.Throws<ArgumentException>(() => file.ElementDelimiter = "|\r\n");
            file.ElementDelimiter = "|";
            Assert.Throws<ArgumentException>(() => file.ElementDelimiterReplacement = "||");
            Assert.Throws<ArgumentException>(() => file.LineDelimiterReplacement = "a|b");
            // MakeParseable replaces the tab and each line-break form (CRLF, LF and CR) with the
            // replacement, one per break, turning "a\tb\r\nc\nd\re" into "a_b_c_d_e".
            Assert.Equal("a_b_c_d_e", new RollingLogFile("x.log") { ElementDelimiterReplacement = "_", LineDelimiterReplacement = "_" }.MakeParseable("a\tb\r\nc\nd\re"));
        }

        [Fact]
        public void LogEntryToStringGivesOneReadableLine()
        {
            LogEntry entry = new LogEntry
            {
                DateTime = new DateTime(2026, 1, 2, 3, 4, 5), ProcessId = 7, ThreadId = "9", TraceSourceName = "source",
                ClassName = "Cls", MethodName = "Run", EventType = TraceEventType.Error, EventId = 4, Format = "{0} of {1}", Data = new object[] { 1, 2 }
            };
            // The layout is: timestamp with milliseconds, [process:thread], source, Class.Method,
            // event type, then event id and colon, then Format filled from Data.
            Assert.Equal("2026-01-02 03:04:05.000 [7:9] source Cls.Run Error 4: 1 of 2", entry.ToString());
        }
    }
}
