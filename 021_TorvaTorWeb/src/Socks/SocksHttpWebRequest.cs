/*
 * Sends an HTTP/1.1 request over a raw TCP stream, either straight to the target or through a
 * SOCKS4 or SOCKS5 tunnel. Callers get an instance from Create, set Method, headers, Proxy and
 * ProxyType, and may write a body into GetRequestStream. GetResponse then connects through
 * _connect, which runs the SOCKS handshake over the same stream. It writes the request head and
 * body and hands the connected TcpClient and stream to SocksHttpWebResponse, which owns them from
 * then on. The client is kept in a field so Abort can close it while a call is under way.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using TorvaTor.Web.Proxy;

namespace TorvaTor.Web.Socks
{
    /// <summary>
    /// A plain-http HTTP/1.1 request sent over a TCP connection that a SOCKS4 or SOCKS5 proxy
    /// opens with CONNECT; with no proxy it connects directly. Statuses of 400 and above throw a
    /// WebException carrying the response, as HttpWebRequest does. A connection that fails, to
    /// the proxy or through it, throws a WebException (ConnectFailure) whose InnerException is the
    /// SocketException or the proxy's ProxyException, as HttpWebRequest reports a failing proxy.
    /// </summary>
    public class SocksHttpWebRequest : WebRequest
    {
        private readonly Uri _requestUri;
        private readonly WebHeaderCollection _headers = new WebHeaderCollection();
        /// <summary>
        /// Null until GetRequestStream is called; when set, its bytes follow the head together with
        /// a matching Content-Length line.
        /// </summary>
        private MemoryStream _body;
        /// <summary>
        /// Set by _connect. It is closed by Abort or by a failed connect, and otherwise closed by
        /// the response it is handed to.
        /// </summary>
        private TcpClient _client;

        /// <summary>
        /// The constructor is private, so Create is the only way in. Create hides
        /// WebRequest.Create, so SocksHttpWebRequest.Create(uri) yields this type rather than going
        /// through the registered prefixes.
        /// </summary>
        private SocksHttpWebRequest(Uri requestUri)
        {
            _requestUri = requestUri;
        }

        public new static WebRequest Create(Uri requestUri)
        {
            return new SocksHttpWebRequest(requestUri);
        }

        public override string Method { get; set; } = "GET";
        public override WebHeaderCollection Headers => _headers;
        public override string ContentType
        {
            get => _headers["Content-Type"];
            set => _headers["Content-Type"] = value;
        }
        public override long ContentLength { get; set; } = -1;
        /// <summary>
        /// In milliseconds: it bounds the TCP connect and each single socket send or receive, not
        /// the whole exchange. 100000 is 100 seconds.
        /// </summary>
        public override int Timeout { get; set; } = 100000;

        /// <summary>
        /// The SOCKS server (its Address and NetworkCredential); null connects directly.
        /// </summary>
        public override IWebProxy Proxy { get; set; }
        /// <summary>
        /// Only Socks4 and Socks5 route through Proxy; any other value connects straight to the
        /// target even when Proxy is set.
        /// </summary>
        public ProxyTypes ProxyType { get; set; } = ProxyTypes.Socks5;

        /// <summary>
        /// A non-negative value asks from that byte to the end, and a negative one asks for the
        /// last bytes: 500 gives "bytes=500-", -500 gives "bytes=-500".
        /// </summary>
        public void AddRange(int range) => _addRange("bytes", range >= 0 ? range + "-" : range.ToString());
        public void AddRange(int from, int to) => _addRange("bytes", from + "-" + to);
        public void AddRange(string rangeSpecifier, int range) => _addRange(rangeSpecifier, range >= 0 ? range + "-" : range.ToString());
        public void AddRange(string rangeSpecifier, int from, int to) => _addRange(rangeSpecifier, from + "-" + to);

        private void _addRange(string rangeSpecifier, string range)
        {
            var current = _headers["Range"];
            // Later calls append with a comma and drop their own specifier: AddRange(0, 99) then
            // AddRange(200, 299) gives "bytes=0-99,200-299".
            _headers["Range"] = string.IsNullOrEmpty(current) ? rangeSpecifier + "=" + range : current + "," + range;
        }

        /// <summary>
        /// The body is kept until GetResponse sends it with the headers.
        /// </summary>
        public override Stream GetRequestStream()
        {
            // Each call starts a fresh buffer, so only the last one is sent. MemoryStream.ToArray
            // still works after the caller closes the stream.
            return _body = new MemoryStream();
        }

        public override WebResponse GetResponse()
        {
            Stream stream;
            try
            {
                // Only socket and proxy failures become a ConnectFailure WebException; _connect
                // has already closed the client for a failed handshake.
                stream = _connect();
            }
            catch (Exception ex) when (ex is SocketException || ex is ProxyException)
            {
                throw new WebException(ex.Message, ex, WebExceptionStatus.ConnectFailure, null);
            }
            var body = _body?.ToArray();
            var head = new StringBuilder();
            head.Append(Method).Append(' ').Append(_requestUri.PathAndQuery).Append(" HTTP/1.1\r\n");
            head.Append("Host: ").Append(_requestUri.Authority).Append("\r\n");
            foreach (string key in _headers)
                head.Append(key).Append(": ").Append(_headers[key]).Append("\r\n");
            // With no GetRequestStream call there is neither a body nor a Content-Length line.
            if (body != null)
                head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
            // Closing after the reply lets the response read a body that has neither a length nor
            // chunks until the socket ends.
            head.Append("Connection: close\r\n\r\n");
            // Encoding.ASCII turns any non-ASCII character in a header into '?'.
            var headBytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(headBytes, 0, headBytes.Length);
            if (body != null)
                stream.Write(body, 0, body.Length);

#pragma warning disable 618 // obsolete only to reach HttpWebResponse's constructor
            // The response constructor reads the status line and headers before returning, so this
            // blocks until they arrive or a receive times out. An IOException from that read is
            // not wrapped.
            var response = new SocksHttpWebResponse(_client, stream);
#pragma warning restore 618
            // 4xx and 5xx come back inside the WebException with the response attached; its
            // connection stays open until that response is closed. Redirects are returned as they
            // are.
            if ((int)response.StatusCode >= 400)
                throw new WebException("The remote server returned an error: " + (int)response.StatusCode, null, WebExceptionStatus.ProtocolError, response);
            return response;
        }

        public override void Abort()
        {
            // Closing the client also breaks a connect, read or write that is running on another
            // thread.
            _client?.Close();
        }

        private Stream _connect()
        {
            var proxy = Proxy as WebProxy;
            // Both a WebProxy with an Address and a SOCKS type are needed; any other IWebProxy is
            // ignored and the request connects directly.
            var viaProxy = proxy?.Address != null && (ProxyType == ProxyTypes.Socks4 || ProxyType == ProxyTypes.Socks5);
            // DnsSafeHost drops the brackets of an IPv6 literal, which the socket connect and the
            // SOCKS address both need.
            var host = viaProxy ? proxy.Address.DnsSafeHost : _requestUri.DnsSafeHost;
            var port = viaProxy ? proxy.Address.Port : _requestUri.Port;

            _client = new TcpClient();
            // TcpClient.Connect takes no timeout, so the connect is started asynchronously and
            // waited for at most Timeout milliseconds. On expiry the socket is closed and a
            // TimedOut SocketException is raised, which GetResponse wraps.
            var connecting = _client.BeginConnect(host, port, null, null);
            if (!connecting.AsyncWaitHandle.WaitOne(Timeout))
            {
                _client.Close();
                throw new SocketException((int)SocketError.TimedOut);
            }
            // EndConnect raises the connection's own error, such as a refused port.
            _client.EndConnect(connecting);
            _client.ReceiveTimeout = _client.SendTimeout = Timeout;
            var stream = _client.GetStream();
            if (!viaProxy)
                return stream;

            try
            {
                // Only NetworkCredential credentials are used. SOCKS5 sends user name and
                // password, while SOCKS4 sends only the user name as its user id.
                var credential = proxy.Credentials as NetworkCredential;
                // The proxy receives the target's host and port and makes the onward connection
                // itself.
                if (ProxyType == ProxyTypes.Socks5)
                    _socks5Connect(stream, _requestUri.DnsSafeHost, _requestUri.Port, credential);
                else
                    _socks4Connect(stream, _requestUri.DnsSafeHost, _requestUri.Port, credential?.UserName);
            }
            catch (IOException ex)
            {
                // A read that ran short or timed out during the handshake is reported as a
                // ProxyException. In both catch blocks the client is closed before the error
                // leaves.
                _client.Close();
                throw new ProxyException("The SOCKS proxy closed the connection during the handshake", ex);
            }
            catch (ProxyException)
            {
                _client.Close();
                throw;
            }
            return stream;
        }

        private static void _socks5Connect(Stream stream, string host, int port, NetworkCredential credential)
        {
            var withLogin = !string.IsNullOrEmpty(credential?.UserName);
            // The greeting is version 5, the number of methods, then the methods. It offers 0 (no
            // login) only, or 0 and 2 (user name and password) when a user name is set.
            _write(stream, withLogin ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 });
            // The proxy answers with two bytes, and the second is the method it picked.
            var method = _read(stream, 2)[1];
            // If the proxy picks 2 while no user name was offered, the else branch throws, because
            // 2 is not 0.
            if (method == 2 && withLogin)
            {
                var user = Encoding.UTF8.GetBytes(credential.UserName);
                var password = Encoding.UTF8.GetBytes(credential.Password ?? string.Empty);
                // Version 1, then the user name and the password, each preceded by its byte
                // length.
                _write(stream, new byte[] { 1, (byte)user.Length }.Concat(user).Concat(new[] { (byte)password.Length }).Concat(password).ToArray());
                if (_read(stream, 2)[1] != 0)
                    throw new ProxyException("The SOCKS5 proxy refused the user name or password");
            }
            else if (method != 0)
                throw new ProxyException("The SOCKS5 proxy accepts none of the offered login methods");

            // The address goes as IPv4 (1), IPv6 (4) or a name for the proxy to resolve (3).
            IPAddress address;
            var target = IPAddress.TryParse(host, out address)
                ? new[] { (byte)(address.AddressFamily == AddressFamily.InterNetworkV6 ? 4 : 1) }.Concat(address.GetAddressBytes())
                : new[] { (byte)3, (byte)host.Length }.Concat(Encoding.ASCII.GetBytes(host));
            // CONNECT is version 5, command 1, reserved 0, the address, then the port high byte
            // first: 8080 gives 31,144.
            _write(stream, new byte[] { 5, 1, 0 }.Concat(target).Concat(new[] { (byte)(port >> 8), (byte)port }).ToArray());

            // The reply starts with version, status, reserved and address type. Status 0 is
            // success; any other value throws.
            var reply = _read(stream, 4);
            // Skipping the bound address reads 6 bytes for type 1 (4 + port), 18 for type 4 (16 +
            // port), and otherwise a length byte followed by that many bytes plus 2.
            if (reply[1] != 0)
                throw new ProxyException("The SOCKS5 proxy refused the connection, reply " + reply[1]);
            // Skip the bound address and port.
            _read(stream, reply[3] == 1 ? 6 : reply[3] == 4 ? 18 : _read(stream, 1)[0] + 2);
        }

        private static void _socks4Connect(Stream stream, string host, int port, string userId)
        {
            IPAddress address;
            // SOCKS4 carries only a four-byte address, so a name is resolved here and its first
            // IPv4 address is taken.
            if (!IPAddress.TryParse(host, out address))
                address = Dns.GetHostAddresses(host).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            // An IPv6 literal, or a name with no IPv4 address, ends here.
            if (address == null || address.AddressFamily != AddressFamily.InterNetwork)
                throw new ProxyException("SOCKS4 reaches IPv4 addresses only: " + host);
            // The request is version 4, command 1, the port high byte first, four address bytes,
            // and the user id ended by a zero byte.
            _write(stream, new byte[] { 4, 1, (byte)(port >> 8), (byte)port }.Concat(address.GetAddressBytes())
                .Concat(Encoding.ASCII.GetBytes(userId ?? string.Empty)).Concat(new byte[] { 0 }).ToArray());
            // The reply is always 8 bytes. Only 90 in the second byte lets the request go on.
            var reply = _read(stream, 8);
            if (reply[1] != 90)
                throw new ProxyException("The SOCKS4 proxy refused the connection, reply " + reply[1]);
        }

        private static void _write(Stream stream, byte[] data)
        {
            stream.Write(data, 0, data.Length);
        }

        private static byte[] _read(Stream stream, int count)
        {
            var data = new byte[count];
            // Stream.Read may return fewer bytes than asked, so this loops until count is reached.
            // A return of 0 means the peer closed, and the IOException it raises becomes a
            // ProxyException in _connect.
            for (int read = 0, got; read < count; read += got)
                if ((got = stream.Read(data, read, count - read)) <= 0)
                    throw new IOException("The connection closed early");
            return data;
        }
    }
}
