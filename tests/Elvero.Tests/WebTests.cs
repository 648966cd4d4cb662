/*
 * Runs WebDownloader end to end against two in-process helpers. FileServer is an HttpListener that
 * serves byte arrays with Range support and records each Range header. Socks5Proxy authenticates,
 * records and relays CONNECT requests. Each test starts a download, waits for the finished event
 * through RunToEnd, then checks the files, the downloader's state and what the helpers recorded.
 * In the Range list, an empty entry is a request without a Range header, such as the size query,
 * and "bytes=N-" is a download from offset N. xUnit makes a fresh instance per test and disposes
 * it after, so every test has its own server, port and folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TorvaTor.Web;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// WebDownloader against a file server on a free loopback port (HttpListener, with Range
    /// requests), directly and through a SOCKS5 proxy that the test runs on the loopback too.
    /// </summary>
    public class WebTests : IDisposable
    {
        private readonly string _folder = TestEnvironment.NewFolder();
        /// <summary>
        /// At 100000 bytes, the content is larger than the 10000 passed to every downloader, so a
        /// download takes more than one step of that size.
        /// </summary>
        private readonly byte[] _content = new byte[100000];
        private readonly FileServer _server;

        public WebTests()
        {
            // A fixed seed gives the same content on every run, so failures can be reproduced.
            new Random(7).NextBytes(_content);
            _server = new FileServer(FreePort());
            // The key must match Request.Url.AbsolutePath, which keeps the leading slash.
            _server.Files["/catalogue.zip"] = _content;
        }

        public void Dispose() => _server.Dispose();

        /// <summary>
        /// Each call returns a new name, so a test that runs several downloads never finds a target
        /// left by an earlier one.
        /// </summary>
        private string Target() => Path.Combine(_folder, "catalogue-" + Guid.NewGuid().ToString("N") + ".zip");

        internal static int FreePort()
        {
            // Port 0 makes the system pick a free port; the listener is stopped at once so that
            // the server or proxy can bind that port next.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static string Md5(byte[] data)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(data).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Starts the download and waits for its finished event.
        /// </summary>
        private static void RunToEnd(WebDownloader downloader, Func<bool> start)
        {
            using (var finished = new ManualResetEventSlim())
            {
                // The handler is attached before start() runs, so a download that finishes at once
                // still sets the event; Wait then gives up after 30 seconds and fails the test.
                downloader.ProgressFinishedEventHandler += (sender, e) => finished.Set();
                Assert.True(start());
                Assert.True(finished.Wait(TimeSpan.FromSeconds(30)), "the download did not finish");
            }
        }

        [Fact]
        public void DownloadsAFileAndSkipsItWhenTheTargetIsAlreadyTheSame()
        {
            var target = Target();
            // The expected hash is upper case here and lower case in the proxy test, so both
            // letter cases of the hash are exercised.
            var downloader = new WebDownloader(_server.Url("catalogue.zip"), target, 10000, Md5(_content).ToUpperInvariant());

            RunToEnd(downloader, () => downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));

            Assert.Equal(Downloader.States.Idle, downloader.Status);
            Assert.Equal(Downloader.Errors.NoError, downloader.Errors);
            Assert.Equal(_content, File.ReadAllBytes(target));
            Assert.False(File.Exists(downloader.FileTempPath));
            // First a request without Range reads the size, then the whole file is fetched from
            // offset 0.
            Assert.Equal(new[] { "", "bytes=0-" }, _server.Ranges);

            // Only the size query goes out; the target's hash already matches.
            Assert.False(downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));
            Assert.Equal(new[] { "", "bytes=0-", "" }, _server.Ranges);
        }

        [Fact]
        public void ResumesAPartialDownloadAndRefetchesAPartLongerThanTheFile()
        {
            var target = Target();
            var downloader = new WebDownloader(_server.Url("catalogue.zip"), target, 10000);
            // A 30000-byte part in the temp file stands for an interrupted download, so Resume
            // should continue from offset 30000.
            File.WriteAllBytes(downloader.FileTempPath, _content.Take(30000).ToArray());

            RunToEnd(downloader, downloader.Resume);

            Assert.Equal(Downloader.States.Idle, downloader.Status);
            Assert.Equal(_content, File.ReadAllBytes(target));
            Assert.Equal(new[] { "bytes=30000-" }, _server.Ranges);
            // Only the rest goes over the wire: 100000 − 30000 = 70000 bytes.
            Assert.Equal(70000, _server.BytesSent);

            // The server answers 416 to the stale offset; the part is dropped and fetched whole.
            File.Delete(target);
            // A part of 100010 bytes makes Resume ask for bytes=100010-; the server sees 100010 ≥
            // 100000 and answers 416, after which the test expects a fresh bytes=0- request.
            File.WriteAllBytes(downloader.FileTempPath, new byte[_content.Length + 10]);
            RunToEnd(downloader, downloader.Resume);

            Assert.Equal(Downloader.States.Idle, downloader.Status);
            Assert.Equal(_content, File.ReadAllBytes(target));
            Assert.Equal(new[] { "bytes=30000-", "bytes=100010-", "bytes=0-" }, _server.Ranges);

            // A server that ignores the range sends the whole file; the part restarts from zero.
            _server.IgnoresRanges = true;
            File.Delete(target);
            File.WriteAllBytes(downloader.FileTempPath, _content.Take(30000).ToArray());
            RunToEnd(downloader, downloader.Resume);

            Assert.Equal(Downloader.States.Idle, downloader.Status);
            Assert.Equal(_content, File.ReadAllBytes(target));
        }

        [Fact]
        public void KeepsADownloadWhoseHashDiffersOutOfTheTarget()
        {
            var target = Target();
            // The expected hash belongs to other content, so the finished download cannot match
            // it.
            var downloader = new WebDownloader(_server.Url("catalogue.zip"), target, 10000, Md5(Encoding.UTF8.GetBytes("another file")));

            RunToEnd(downloader, () => downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));

            Assert.Equal(Downloader.States.StoppedWithError, downloader.Status);
            // The downloader is expected to report the mismatch through this flag, keep the bytes
            // in the temp file and leave the target uncreated.
            Assert.True(downloader.FileLocalWrongSize);
            Assert.False(File.Exists(target));
            Assert.Equal(_content, File.ReadAllBytes(downloader.FileTempPath));
            Assert.True(downloader.ClearCache());
            Assert.False(File.Exists(downloader.FileTempPath));
        }

        [Fact]
        public void DownloadsThroughTheSocks5ProxySetting()
        {
            using (var proxy = new Socks5Proxy("alice", "s3cret", FreePort()))
            {
                var target = Target();
                var downloader = new WebDownloader(_server.Url("catalogue.zip"), target, 10000, Md5(_content));
                // The port is passed as text; the proxy records the login it receives, which the
                // asserts below compare against.
                Assert.True(downloader.SetProxy("127.0.0.1", proxy.Port.ToString(), "alice", "s3cret", ProxyTypes.Socks5));
                try
                {
                    Assert.True(downloader.IsProxied);
                    RunToEnd(downloader, () => downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));

                    Assert.Equal(Downloader.States.Idle, downloader.Status);
                    Assert.Equal(_content, File.ReadAllBytes(target));
                    // The size query and the download both went through the proxy, with the login.
                    var connect = "alice@127.0.0.1:" + _server.Port;
                    // The size query and the download each open their own connection, so two
                    // identical entries are recorded.
                    Assert.Equal(new[] { connect, connect }, proxy.Connects);
                    Assert.Equal(new[] { "", "bytes=0-" }, _server.Ranges);

                    // A missing file comes back through the proxy as 404.
                    var missing = new WebDownloader(_server.Url("missing.zip"), Target(), 10000);
                    RunToEnd(missing, () => missing.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));
                    Assert.True(missing.FileNotFound);
                    Assert.Equal(Downloader.States.StoppedWithError, missing.Status);
                }
                finally
                {
                    // RemoveProxy runs in finally, so the downloader drops the proxy even when an
                    // assertion above has failed.
                    Assert.True(downloader.RemoveProxy());
                }
                Assert.False(downloader.IsProxied);
            }
        }

        [Fact]
        public void ReadsTheRemoteSizeThroughTheSocks5ProxyAndSkipsATargetOfThatSize()
        {
            using (var proxy = new Socks5Proxy("alice", "s3cret", FreePort()))
            {
                var target = Target();
                var downloader = new WebDownloader(_server.Url("catalogue.zip"), target, 10000);
                Assert.True(downloader.SetProxy("127.0.0.1", proxy.Port.ToString(), "alice", "s3cret", ProxyTypes.Socks5));
                try
                {
                    RunToEnd(downloader, () => downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));
                    Assert.Equal(_content, File.ReadAllBytes(target));

                    // With no hash the size decides: only the size query goes out again.
                    Assert.False(downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));
                    // With no hash given, the second Start compares the target's length with the
                    // remote size of 100000 and skips the download.
                    Assert.Equal(_content.Length, downloader.FileRemoteTotalSize);
                    Assert.Equal(new[] { "", "bytes=0-", "" }, _server.Ranges);
                    // Three connections went through the proxy: size query, download, then the
                    // second size query.
                    Assert.Equal(3, proxy.Connects.Length);
                }
                finally
                {
                    downloader.RemoveProxy();
                }
            }
        }

        [Fact]
        public void AWrongProxyPasswordStopsTheDownloadWithAnError()
        {
            using (var proxy = new Socks5Proxy("alice", "s3cret", FreePort()))
            {
                var downloader = new WebDownloader(_server.Url("catalogue.zip"), Target(), 10000);
                Assert.True(downloader.SetProxy("127.0.0.1", proxy.Port.ToString(), "alice", "wrong", ProxyTypes.Socks5));
                try
                {
                    RunToEnd(downloader, () => downloader.Start(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent));

                    Assert.Equal(Downloader.States.StoppedWithError, downloader.Status);
                    // The proxy rejects the login and closes the connection before any request is
                    // relayed, so the server records nothing.
                    Assert.Empty(_server.Ranges);
                }
                finally
                {
                    downloader.RemoveProxy();
                }
            }
        }

        [Fact]
        public void StatusLinesAndHeaderNamesAreRead()
        {
            // The status line is read with and without the trailing CRLF.
            Assert.Equal(HttpStatusCode.NotFound, Utils.ParseHttpStatusString("HTTP/1.1 404 Not Found\r\n"));
            Assert.Equal(HttpStatusCode.RequestedRangeNotSatisfiable, Utils.ParseHttpStatusString("HTTP/1.1 416 Requested Range Not Satisfiable"));

            var headers = new WebHeaderCollection { { "Content-Type", "text/xml" } };
            // "contenttype" is expected to find "Content-Type", so the match ignores case and the
            // hyphen; found returns the name as stored.
            Assert.True(Utils.HeadersContainKey(headers, "contenttype", out var found));
            Assert.Equal("Content-Type", found);
            Assert.False(Utils.HeadersContainKey(headers, "Content-Length", out found));
            // On a miss, found is the empty string, not null.
            Assert.Equal("", found);
        }

        /// <summary>
        /// Serves byte arrays by path on 127.0.0.1, honouring "bytes=N-" and "bytes=N-M" ranges
        /// (416 past the end) unless IgnoresRanges; records each request's Range header ("" when
        /// none).
        /// </summary>
        private sealed class FileServer : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly List<string> _ranges = new List<string>();
            private long _bytesSent;

            public FileServer(int port)
            {
                Port = port;
                _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                _listener.Start();
                // A background thread does not keep the test process alive after the tests end.
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public int Port { get; }
            public Dictionary<string, byte[]> Files { get; } = new Dictionary<string, byte[]>();
            /// <summary>
            /// Answer adds entries on pool threads, so readers get a copy taken under the same
            /// lock.
            /// </summary>
            public string[] Ranges { get { lock (_ranges) return _ranges.ToArray(); } }
            /// <summary>
            /// Interlocked.Read reads the 64-bit counter in one step while Answer adds to it from
            /// other threads.
            /// </summary>
            public long BytesSent => Interlocked.Read(ref _bytesSent);
            public bool IgnoresRanges { get; set; }

            /// <summary>
            /// The URL has no scheme; the downloader is given host, port and path only.
            /// </summary>
            public string Url(string name) => "127.0.0.1:" + Port + "/" + name;

            private void Serve()
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        // Dispose closes the listener, which makes GetContext throw and ends this
                        // loop.
                        context = _listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    // Each request is answered on a pool thread, so a slow or aborted answer does
                    // not hold up the next GetContext.
                    Task.Run(() => Answer(context));
                }
            }

            private void Answer(HttpListenerContext context)
            {
                // The Range header is recorded before the path is checked, so requests for missing
                // files also show up in Ranges.
                var range = context.Request.Headers["Range"] ?? "";
                lock (_ranges)
                    _ranges.Add(range);
                var response = context.Response;
                try
                {
                    byte[] data;
                    if (!Files.TryGetValue(context.Request.Url.AbsolutePath, out data))
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    // Without a usable Range, the whole array is sent: from 0 to Length − 1.
                    long from = 0, to = data.Length - 1;
                    if (!IgnoresRanges && range.StartsWith("bytes="))
                    {
                        // "bytes=30000-" gives {"30000", ""}: from is 30000, and the empty end
                        // keeps to at 99999. "bytes=0-499" would set to to 499.
                        var bounds = range.Substring(6).Split('-');
                        from = long.Parse(bounds[0]);
                        if (bounds[1].Length > 0)
                            to = Math.Min(to, long.Parse(bounds[1]));
                        // A start at or past the end, such as 100010 for 100000 bytes, cannot be
                        // served and gets 416 with no body.
                        if (from >= data.Length)
                        {
                            response.StatusCode = 416;
                            return;
                        }
                        response.StatusCode = 206;
                        // For the resume case the header reads "bytes 30000-99999/100000".
                        response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + data.Length);
                    }
                    // Content length and bytes written use the same count, for example 99999 −
                    // 30000 + 1 = 70000.
                    response.ContentLength64 = to - from + 1;
                    response.OutputStream.Write(data, (int)from, (int)(to - from + 1));
                    Interlocked.Add(ref _bytesSent, to - from + 1);
                }
                catch (Exception)
                {
                    // The size query hangs up after the headers.
                }
                finally
                {
                    try
                    {
                        // Close sits in its own try because closing a response whose client has
                        // gone can throw again.
                        response.Close();
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            public void Dispose()
            {
                // Closing the listener makes the pending GetContext in Serve throw, which ends
                // that thread.
                _listener.Close();
            }
        }

        /// <summary>
        /// A SOCKS5 proxy on 127.0.0.1 that asks for a user name and password, records each
        /// CONNECT as "user@host:port" and relays it, to 127.0.0.1 only.
        /// </summary>
        private sealed class Socks5Proxy : IDisposable
        {
            private readonly TcpListener _listener;
            private readonly string _user;
            private readonly string _password;
            private readonly List<string> _connects = new List<string>();

            public Socks5Proxy(string user, string password, int port)
            {
                _user = user;
                _password = password;
                Port = port;
                // The proxy listens on the loopback only, on the port chosen by FreePort.
                _listener = new TcpListener(IPAddress.Loopback, port);
                _listener.Start();
                new Thread(Accept) { IsBackground = true }.Start();
            }

            public int Port { get; }
            /// <summary>
            /// Serve appends from pool threads, so a copy is returned under the lock.
            /// </summary>
            public string[] Connects { get { lock (_connects) return _connects.ToArray(); } }

            private void Accept()
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = _listener.AcceptTcpClient();
                    }
                    catch (Exception)
                    {
                        // Dispose stops the listener, which makes AcceptTcpClient throw and ends
                        // this loop.
                        return;
                    }
                    Task.Run(() => Serve(client));
                }
            }

            private void Serve(TcpClient client)
            {
                using (client)
                {
                    try
                    {
                        var stream = client.GetStream();
                        // The SOCKS5 greeting is a version byte and a method count, followed by
                        // that many method bytes.
                        var methods = Read(stream, Read(stream, 2)[1]);
                        // In SOCKS5, method 2 is user name and password; a greeting without it is
                        // refused with 0xFF, and the connection is closed.
                        if (!methods.Contains((byte)2))
                        {
                            stream.Write(new byte[] { 5, 0xFF }, 0, 2);
                            return;
                        }
                        stream.Write(new byte[] { 5, 2 }, 0, 2);
                        // The login is read as a version byte and a name length, the name bytes,
                        // then a length byte and the password bytes.
                        var user = Encoding.UTF8.GetString(Read(stream, Read(stream, 2)[1]));
                        var password = Encoding.UTF8.GetString(Read(stream, Read(stream, 1)[0]));
                        var loggedIn = user == _user && password == _password;
                        // The reply status is 0 for a match and 1 otherwise; a failed login closes
                        // the connection before any CONNECT is read.
                        stream.Write(new byte[] { 1, (byte)(loggedIn ? 0 : 1) }, 0, 2);
                        if (!loggedIn)
                            return;

                        // The four bytes are version, command, reserved and address type. The
                        // command is not checked, so every request is handled as CONNECT.
                        var request = Read(stream, 4);
                        // Address type 1 is four bytes of IPv4, type 3 is a length-prefixed host
                        // name, and anything else is read as 16 bytes of IPv6.
                        var host = request[3] == 1 ? new IPAddress(Read(stream, 4)).ToString()
                                 : request[3] == 3 ? Encoding.ASCII.GetString(Read(stream, Read(stream, 1)[0]))
                                 : new IPAddress(Read(stream, 16)).ToString();
                        var portBytes = Read(stream, 2);
                        // The port comes high byte first: bytes 0x1F 0x90 give 8080.
                        var port = portBytes[0] << 8 | portBytes[1];
                        lock (_connects)
                            _connects.Add(user + "@" + host + ":" + port);
                        if (host != "127.0.0.1")
                        {
                            stream.Write(new byte[] { 5, 2, 0, 1, 0, 0, 0, 0, 0, 0 }, 0, 10);
                            return;
                        }

                        // The target is connected before success is sent, so a refused connection
                        // throws into the catch below and no success reply goes out.
                        using (var target = new TcpClient("127.0.0.1", port))
                        {
                            stream.Write(new byte[] { 5, 0, 0, 1, 127, 0, 0, 1, 0, 0 }, 0, 10);
                            var upstream = target.GetStream();
                            // One copy runs client to server on a pool thread while this thread
                            // copies server to client.
                            var toServer = Task.Run(() => Relay(stream, upstream));
                            Relay(upstream, stream);
                            // When the server side ends, closing the client ends the other copy's
                            // read; Wait then gives that copy up to 5 seconds to finish.
                            client.Close();
                            toServer.Wait(5000);
                        }
                    }
                    catch (Exception)
                    {
                        // The client hung up.
                    }
                }
            }

            private static void Relay(Stream from, Stream to)
            {
                try
                {
                    // Either side may close at any time; a failed copy just ends the relay.
                    from.CopyTo(to);
                }
                catch (Exception)
                {
                }
            }

            private static byte[] Read(Stream stream, int count)
            {
                var data = new byte[count];
                // Stream.Read may return fewer bytes than asked, so the loop reads until count
                // bytes arrive. A return of 0 or less means the peer closed, and the IOException
                // ends Serve through its catch.
                for (int read = 0, got; read < count; read += got)
                    if ((got = stream.Read(data, read, count - read)) <= 0)
                        throw new IOException("closed");
                return data;
            }

            public void Dispose()
            {
                // Stopping the listener ends Accept; relays already running go on until their
                // sockets close.
                _listener.Stop();
            }
        }
    }
}
