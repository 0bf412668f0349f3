/*
 * Command-line driver that takes the first argument as a verb, runs the matching library operation
 * on the arguments after it and prints the outcome. Main wraps Run so that any exception is
 * traced, printed as its message and turned into exit code 1, and the log file name is printed in
 * every case. Run returns 0 when a verb completes and 2, with the usage text, for a missing or
 * unknown verb. Arguments are read by position, so a missing one raises IndexOutOfRangeException,
 * which Main reports like any other failure.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using Intuit.Jalrato.Map.Core.Net;
using Intuit.Jalrato.Map.Core.Platform;
using Intuit.Jalrato.Map.Core.Tracing;
using Intuit.Jalrato.Map.Core.Utility;
using Intuit.Jalrato.Map.Core.UX;
using Intuit.Jalrato.Map.Core.Xml;
using Intuit.Jalrato.Map.WindowsFirewallUtilities.Configuration;
using XmlSchemaValidator = Intuit.Jalrato.Map.Core.Xml.XmlSchemaValidator;

namespace Example
{
    /// <summary>
    /// Runs one job of the library on the user's input and prints the result.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Printed for a missing or unknown verb; the capitalized words after each verb are the
        /// positional arguments args[1], args[2] and so on that its case reads.
        /// </summary>
        private const string constVerbs = "verbs: download URL FILE | get URL | getxml URL | post URL CONTENTTYPE TEXT | ping URL MILLISECONDS | proxy | info | xml TAG VALUE | validate XMLFILE XSDFILE | firewall FILE | window";

        private static int Main(string[] args)
        {
            try
            {
                return Run(args);
            }
            catch (Exception ex)
            {
                // The full exception goes to the trace log and only its message to the console;
                // exit code 1 keeps failures apart from the 2 returned for bad usage.
                CoreTraceSource.Instance.Error(ex);
                Console.WriteLine(ex.Message);
                return 1;
            }
            finally
            {
                Console.WriteLine("log: " + CoreTraceSource.LogFileName);
            }
        }

        private static int Run(string[] args)
        {
            // The matching Exit at the end of Run is traced only when a verb completes; the usage
            // return and any exception skip it.
            CoreTraceSource.Instance.Enter("{0}", new object[] { string.Join(" ", args) });
            HttpClientBase client = new HttpClientFactory().CreateHttpClient("Example");
            bool canceled;
            WebHeaderCollection headers;
            switch (args.Length > 0 ? args[0] : "")
            {
                case "download":
                    // Prints a line per progress report; in HttpClient.TransferData the event is
                    // raised only when the response states its length, so a response without one
                    // prints no progress.
                    client.CancelableDownloadProgressChanged += (sender, e) => Console.WriteLine("{0} of {1} bytes", e.BytesDownloaded, e.TotalBytesToDownload);
                    client.DownloadFile(new Uri(args[1]), args[2], out canceled);
                    Console.WriteLine("{0} bytes saved to {1}", new FileInfo(args[2]).Length, args[2]);
                    break;
                case "get":
                    byte[] data = client.DownloadData(new Uri(args[1]), out canceled, out headers);
                    Console.WriteLine("{0} bytes; {1}", data.Length, string.Join("; ", headers.AllKeys.Select(name => name + ": " + headers[name])));
                    break;
                case "getxml":
                    // HttpClient.DownloadXml gives null when canceled and throws
                    // UnexpectedContentException when the body is not well-formed XML.
                    Console.WriteLine(client.DownloadXml(new Uri(args[1]), out canceled, out headers));
                    break;
                case "post":
                    // args[2] is the content type and args[3] the body, sent as UTF-8; the reply
                    // is decoded as UTF-8 whatever charset it declares.
                    byte[] response = client.PostData(new Uri(args[1]), args[2], Encoding.UTF8.GetBytes(args[3]), out canceled, out headers);
                    Console.WriteLine(Encoding.UTF8.GetString(response));
                    break;
                case "ping":
                    // args[2] is the timeout in milliseconds; a non-number makes int.Parse throw
                    // FormatException, which Main reports.
                    Console.WriteLine("can connect: " + client.CanConnect(new Uri(args[1]), int.Parse(args[2])));
                    break;
                case "proxy":
                    NetworkCredential credential = ProxyCredentials.NetworkCredential;
                    Console.WriteLine(credential == null ? "no proxy credentials stored" : "proxy user: " + credential.UserName);
                    break;
                case "info":
                    ComputerInfo info = new ComputerInfo();
                    WindowsExperienceIndex index = info.WindowsExperienceIndex;
                    Console.WriteLine("{0}, {1}, {2} processors, locale {3}, service pack '{4}'", info.OSEdition, info.OSArchitecture, info.ProcessorCount, info.Locale, WindowsVersion.ServicePackString);
                    Console.WriteLine(index.InfoAvailable ? "Windows Experience Index " + index.BaseScore + " (" + index.AssessmentStatus + ")" : "Windows Experience Index not available");
                    break;
                case "xml":
                    Console.WriteLine(XmlFormatter.Create(args[1], args[2]));
                    break;
                case "validate":
                    XmlSchemaSet schemas = new XmlSchemaSet();
                    // A null target namespace makes XmlSchemaSet take the namespace from the
                    // schema file's own targetNamespace.
                    schemas.Add(null, args[2]);
                    // The alias at the top selects the library's validator over
                    // System.Xml.Schema.XmlSchemaValidator, whose namespace is also imported.
                    XmlSchemaValidator validator = new XmlSchemaValidator();
                    Console.WriteLine(validator.Validate(File.ReadAllText(args[1]), schemas) ? "valid" : "invalid: " + validator.ValidationError);
                    break;
                case "firewall":
                    PrintRules(WindowsFirewall.Deserialize(File.ReadAllText(args[1])));
                    break;
                case "window":
                    ShowWindow();
                    break;
                default:
                    Console.WriteLine(constVerbs);
                    return 2;
            }
            CoreTraceSource.Instance.Exit();
            return 0;
        }

        private static void PrintRules(WindowsFirewall firewall)
        {
            // A missing rule list is treated as empty, and each enum is printed as its firewall
            // API constant, so the test document's first rule prints as V1 one: port 80
            // NET_FW_IP_PROTOCOL_TCP NET_FW_SCOPE_LOCAL_SUBNET.
            foreach (WindowsFirewallV1Rule rule in firewall.WindowsFirewallV1Rules ?? new WindowsFirewallV1Rule[0])
                Console.WriteLine("V1 {0}: port {1} {2} {3}", rule.Name, rule.Port, WindowsFirewall.ToNetFwProtocolType(rule.Protocol), WindowsFirewall.ToNetFwScopeType(rule.Scope));
            foreach (WindowsFirewallV2Rule rule in firewall.WindowsFirewallV2Rules ?? new WindowsFirewallV2Rule[0])
                Console.WriteLine("V2 {0}: port {1} {2} {3}", rule.Name, rule.Port, WindowsFirewall.ToNetFwProtocolType(rule.Protocol), WindowsFirewall.ToNetFwDirectionType(rule.Direction));
            foreach (WindowsFirewallAdvancedRule rule in firewall.WindowsFirewallAdvancedRules ?? new WindowsFirewallAdvancedRule[0])
                Console.WriteLine("Advanced {0}: port {1} {2} {3} {4} {5}", rule.Name, rule.Port, WindowsFirewall.ToNetFwProtocolType(rule.Protocol),
                    WindowsFirewall.ToNetFwDirectionType(rule.Direction), WindowsFirewall.ToNetFwProfileType(rule.Profile), WindowsFirewall.ToNetFwActionType(rule.Action));
        }

        /// <summary>
        /// Under a wait cursor, shows a form owned by the desktop window that closes itself after a
        /// moment.
        /// </summary>
        private static void ShowWindow()
        {
            using (new WaitCursor())
            using (Form form = new Form { Text = "Example" })
            using (Timer timer = new Timer { Interval = 1000 })
            {
                DesktopWindowWrapper owner = new DesktopWindowWrapper();
                timer.Tick += (sender, e) => form.Close();
                // The timer starts only once the form is visible, so the one-second delay counts
                // from display, not from construction.
                form.Shown += (sender, e) => timer.Start();
                // ShowDialog blocks and runs the message loop that delivers Tick; closing the form
                // in Tick ends it.
                form.ShowDialog(owner);
                Console.WriteLine("desktop window handle: " + owner.Handle);
            }
        }
    }
}
