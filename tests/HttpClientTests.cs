/*
 * Exercises HttpClientBase against real loopback sockets, so each test can check both the exact
 * request text the client sent and how it handles server output written byte for byte. Reply
 * builds responses with a correct byte Content-Length. RefusingUri yields a port with nothing
 * listening. NewClient builds a client through HttpClientFactory. Every test that needs a server
 * starts its own RawServer, whose thread serves the scripted replies in order and then stops
 * listening. A test's client calls must therefore match the number and order of those replies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Intuit.Jalrato.Map.Core.Net;
using Xunit;

namespace Tests
{
    public class HttpClientTests
    {
        /// <summary>
        /// Answers one connection per reply on 127.0.0.1 with the reply as it is (null: no answer),
        /// keeping the text of each request.
        /// </summary>
        private sealed class RawServer
        {
            /// <summary>
            /// Filled on the server thread. Each request is added before its reply is written, so
            /// once a client call has returned, the request it produced is already in the list for
            /// the test to read.
            /// </summary>
            public readonly List<string> Requests = new List<string>();
            public readonly Uri Uri;

            public RawServer(params string[] replies)
            {
                TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                // Binding port 0 lets the OS choose a free port, which is read back from
                // LocalEndpoint so Uri is known before any connection is accepted.
                Uri = new Uri("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/");
                // Marked as a background thread so unused replies cannot keep the process alive.
                // After the last reply the listener stops, so any extra call would be refused.
                new Thread(() =>
                {
                    foreach (string reply in replies)
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            Requests.Add(ReadRequest(stream));
                            // A null reply keeps the accepted connection silent for three seconds,
                            // long enough for a short CanConnect timeout to run out, before the
                            // using block closes it.
                            if (reply == null)
                                Thread.Sleep(3000);
                            else
                                stream.Write(Encoding.UTF8.GetBytes(reply), 0, Encoding.UTF8.GetByteCount(reply));
                        }
                    listener.Stop();
                }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// Reads until the header terminator has arrived and at least Content-Length characters
            /// follow it, counting zero when the header is absent, or until the peer closes. A POST
            /// of "hello" with Content-Length: 5 returns once five characters follow the blank
            /// line.
            /// </summary>
            private static string ReadRequest(NetworkStream stream)
            {
                string request = "";
                byte[] buffer = new byte[65536];
                while (true)
                {
                    int headerEnd = request.IndexOf("\r\n\r\n");
                    Match length = Regex.Match(request, "Content-Length: (\\d+)", RegexOptions.IgnoreCase);
                    // The body size is measured in decoded characters, which matches the byte
                    // count only for ASCII bodies like the ones these tests send.
                    if (headerEnd >= 0 && request.Length - headerEnd - 4 >= (length.Success ? int.Parse(length.Groups[1].Value) : 0))
                        return request;
                    int count = stream.Read(buffer, 0, buffer.Length);
                    // A zero-byte read means the client closed its side, so whatever has arrived
                    // is returned instead of looping again.
                    if (count == 0)
                        return request;
                    request += Encoding.UTF8.GetString(buffer, 0, count);
                }
            }
        }

        private static string Reply(string status, string body, string headers = "")
        {
            // Content-Length counts UTF-8 bytes, so Reply("200 OK", "short") gives 5. Connection:
            // close matches RawServer's one reply per connection. Each extra header must end in
            // CRLF, and the lone CRLF after them ends the header block.
            return "HTTP/1.1 " + status + "\r\nContent-Length: " + Encoding.UTF8.GetByteCount(body) + "\r\nConnection: close\r\n" + headers + "\r\n" + body;
        }

        private static HttpClientBase NewClient()
        {
            // The name given to the factory is sent as the User-Agent header, as the first test
            // asserts.
            return new HttpClientFactory().CreateHttpClient("Tests");
        }

        private static Uri RefusingUri()
        {
            // Binds a free port and releases it at once, so a connection to it is refused as long
            // as nothing else claims the port in between.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return new Uri("http://127.0.0.1:" + port + "/");
        }

        [Fact]
        public void DownloadFileSavesTheBodyWithProgressAndASecondDownloadLeavesExactlyTheNewBody()
        {
            string body = new string('a', 20000);
            RawServer server = new RawServer(Reply("200 OK", body), Reply("200 OK", "short"));
            // The file sits two new folders deep, so DownloadFile has to create the missing
            // directories.
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "sub", "file.txt");
            HttpClientBase client = NewClient();
            List<CancelableDownloadProgressChangedEventArgs> progress = new List<CancelableDownloadProgressChangedEventArgs>();
            client.CancelableDownloadProgressChanged += (sender, e) => progress.Add(e);
            bool canceled;

            client.DownloadFile(server.Uri, fileName, out canceled);
            Assert.False(canceled);
            Assert.Equal(body, File.ReadAllText(fileName));
            // Every progress event carries the advertised total of 20000, and the last one reports
            // all bytes and 100 percent.
            Assert.All(progress, e => Assert.Equal(20000, e.TotalBytesToDownload));
            Assert.Equal(20000, progress.Last().BytesDownloaded);
            Assert.Equal(100, progress.Last().ProgressPercentage);

            client.DownloadFile(server.Uri, fileName, out canceled);
            // The second body is much shorter. Reading exactly "short" shows the old file was
            // replaced, not overwritten in place, which would leave trailing 'a' characters.
            Assert.Equal("short", File.ReadAllText(fileName));
            Assert.StartsWith("GET / HTTP/1.1", server.Requests[0]);
            Assert.Contains("User-Agent: Tests", server.Requests[0]);
        }

        [Fact]
        public void AHandlerThatSetsCancelStopsTheDownloadWithoutThrowing()
        {
            RawServer server = new RawServer(Reply("200 OK", new string('a', 200000)));
            string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            HttpClientBase client = NewClient();
            int events = 0;
            // Cancel is set only on the first event. The later check that events is 1 shows no
            // further event followed the cancel.
            client.CancelableDownloadProgressChanged += (sender, e) => e.Cancel = ++events == 1;
            bool canceled;

            client.DownloadFile(server.Uri, fileName, out canceled);
            Assert.True(canceled);
            Assert.Equal(1, events);
            // Only what arrived before the cancel was written, so the file is shorter than the
            // 200000-byte body.
            Assert.True(new FileInfo(fileName).Length < 200000);
        }

        [Fact]
        public void DownloadDataSendsTheClientsHeadersAndGivesTheBodyAndTheResponseHeaders()
        {
            RawServer server = new RawServer(Reply("200 OK", "data", "X-Test: yes\r\n"));
            HttpClientBase client = NewClient();
            client.Headers.Add("X-Client", "tests");
            client.EnableAkamaiDebugLogging = true;
            bool canceled;
            WebHeaderCollection headers;

            byte[] data = client.DownloadData(server.Uri, out canceled, out headers);
            Assert.Equal("data", Encoding.UTF8.GetString(data));
            Assert.Equal("yes", headers["X-Test"]);
            Assert.Contains("X-Client: tests", server.Requests[0]);
            Assert.Contains("Pragma: akamai-x-cache-on", server.Requests[0]);
        }

        [Fact]
        public void DownloadXmlGivesWellFormedXmlAndRefusesOtherContent()
        {
            RawServer server = new RawServer(Reply("200 OK", "<a><b>1</b></a>"), Reply("200 OK", "<a>not closed"));
            HttpClientBase client = NewClient();
            bool canceled;
            WebHeaderCollection headers;

            Assert.Equal("<a><b>1</b></a>", client.DownloadXml(server.Uri, out canceled, out headers));
            // The second reply is not well-formed XML, so DownloadXml throws
            // UnexpectedContentException carrying the requested Url instead of returning the text.
            UnexpectedContentException ex = Assert.Throws<UnexpectedContentException>(() => client.DownloadXml(server.Uri, out canceled, out headers));
            Assert.Equal(server.Uri, ex.Url);
        }

        [Fact]
        public void PostDataSendsTheBytesWithTheirContentTypeAndGivesTheResponse()
        {
            RawServer server = new RawServer(Reply("200 OK", "thanks", "X-Test: posted\r\n"));
            bool canceled;
            WebHeaderCollection headers;

            byte[] response = NewClient().PostData(server.Uri, "text/plain", Encoding.UTF8.GetBytes("hello"), out canceled, out headers);
            Assert.Equal("thanks", Encoding.UTF8.GetString(response));
            Assert.Equal("posted", headers["X-Test"]);
            Assert.StartsWith("POST / HTTP/1.1", server.Requests[0]);
            Assert.Contains("Content-Type: text/plain", server.Requests[0]);
            // The request ends with the blank line followed by exactly the five posted bytes, so
            // nothing extra was sent.
            Assert.EndsWith("\r\n\r\nhello", server.Requests[0]);
        }

        [Fact]
        public void CanConnectIsTrueForAnyAnswerAndFalseForNoneInTime()
        {
            HttpClientBase client = NewClient();

            // Any HTTP answer, even a 404, counts as reachable. A refused port and a server that
            // stays silent past the 500 ms timeout both give false.
            Assert.True(client.CanConnect(new RawServer(Reply("404 Not Found", "")).Uri, 5000));
            Assert.False(client.CanConnect(RefusingUri(), 5000));
            Assert.False(client.CanConnect(new RawServer((string)null).Uri, 500));
        }

        [Fact]
        public void FailuresThrowHttpExceptionWithWhatTheFailureSupplied()
        {
            HttpClientBase client = NewClient();
            bool canceled;
            WebHeaderCollection headers;

            // A 404 surfaces as ProtocolError with its status code. A refused connection has no
            // status code and reports ConnectFailure. Both keep the requested Url.
            RawServer server = new RawServer(Reply("404 Not Found", "gone"));
            HttpException notFound = Assert.Throws<HttpException>(() => client.DownloadData(server.Uri, out canceled, out headers));
            Assert.Equal(HttpStatusCode.NotFound, notFound.HttpStatusCode);
            Assert.Equal(WebExceptionStatus.ProtocolError, notFound.WebExceptionStatus);
            Assert.Equal(server.Uri, notFound.Url);

            Uri refusing = RefusingUri();
            HttpException refused = Assert.Throws<HttpException>(() => client.DownloadData(refusing, out canceled, out headers));
            Assert.Null(refused.HttpStatusCode);
            Assert.Equal(WebExceptionStatus.ConnectFailure, refused.WebExceptionStatus);
            Assert.Equal(refusing, refused.Url);

            // Once Proxy is set, the request goes to this server, which answers 407 with a Basic
            // realm. The exception exposes the realm parsed from Proxy-Authenticate and the
            // proxy's own Uri.
            RawServer proxy = new RawServer(Reply("407 Proxy Authentication Required", "", "Proxy-Authenticate: Basic realm=\"office\"\r\n"));
            client.Proxy = new WebProxy(proxy.Uri);
            HttpException proxyFailure = Assert.Throws<HttpException>(() => client.DownloadData(new Uri("http://example.invalid/"), out canceled, out headers));
            Assert.Equal(HttpStatusCode.ProxyAuthenticationRequired, proxyFailure.HttpStatusCode);
            Assert.Equal("office", proxyFailure.ProxyAuthenticationRealm);
            Assert.Equal(proxy.Uri, proxyFailure.ProxyUri);
        }

        [Fact]
        public void ABodyShorterThanItsContentLengthThrowsContentLengthMismatchException()
        {
            // The response advertises 100 bytes but sends 80 and then closes, so the body ends
            // early. The exact message text is part of the asserted behavior.
            RawServer server = new RawServer("HTTP/1.1 200 OK\r\nContent-Length: 100\r\nConnection: close\r\n\r\n" + new string('x', 80));
            bool canceled;
            WebHeaderCollection headers;

            ContentLengthMismatchException ex = Assert.Throws<ContentLengthMismatchException>(() => NewClient().DownloadData(server.Uri, out canceled, out headers));
            Assert.Equal("Unexpected HTTP response received. Expected 100 bytes as advertised by 'Content-Length' header, but received 80 bytes.", ex.Message);
        }

        [Fact]
        public void ProxyCredentialsAreReadFromTheUsersIsolatedStorage()
        {
            // Opens the user-and-assembly store using the evidence of the assembly holding
            // ProxyCredentials, so the test works with the same file that ProxyCredentials reads.
            // Deleting any leftover copy first makes the null result certain.
            IsolatedStorageFile store = IsolatedStorageFile.GetStore(IsolatedStorageScope.User | IsolatedStorageScope.Assembly,
                null, null, typeof(ProxyCredentials).Assembly.Evidence, typeof(System.Security.Policy.Url));
            if (store.FileExists("ProxyCredentials"))
                store.DeleteFile("ProxyCredentials");
            Assert.Null(ProxyCredentials.NetworkCredential);

            try
            {
                // The stored file is a BinaryFormatter-serialized ProxyCredentials.Credentials,
                // which NetworkCredential is expected to turn into a user name and password.
                using (IsolatedStorageFileStream stream = new IsolatedStorageFileStream("ProxyCredentials", FileMode.Create, store))
                    new BinaryFormatter().Serialize(stream, new ProxyCredentials.Credentials { UserName = "user", Password = "secret" });

                NetworkCredential credential = ProxyCredentials.NetworkCredential;
                Assert.Equal("user", credential.UserName);
                Assert.Equal("secret", credential.Password);
            }
            finally
            {
                // Removing the file afterwards means later tests and runs start with no stored
                // proxy credentials.
                store.DeleteFile("ProxyCredentials");
            }
        }
    }
}
