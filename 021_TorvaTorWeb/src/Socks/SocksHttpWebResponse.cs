/*
 * Parses the reply that SocksHttpWebRequest.GetResponse reads from its socket. The constructor
 * consumes the status line and header lines straight from the stream, keeping only Content-Length
 * and Transfer-Encoding. It leaves the stream at the first body byte for BodyReadStream, which
 * either stops at the declared length, strips chunk framing, or reads until the connection closes.
 * Close shuts both the body stream and the TcpClient the request handed over.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TorvaTor.Web.Socks
{
    /// <summary>
    /// The HTTP/1.1 answer read from a SocksHttpWebRequest's connection: the status line and
    /// headers are read at once, the body as the caller reads the stream (chunked bodies decoded).
    /// An HttpWebResponse, so code that takes one (WebDownloader's size query) takes it too; it
    /// answers StatusCode, ContentLength, GetResponseStream and Close.
    /// </summary>
    public class SocksHttpWebResponse : HttpWebResponse
    {
        /// <summary>
        /// Owned from here on; only Close releases it.
        /// </summary>
        private readonly TcpClient _client;
        private readonly Stream _body;
        private readonly long _contentLength = -1;

        // HttpWebResponse's constructor is marked obsolete as an error; an obsolete one may call it.
        [Obsolete("Made by SocksHttpWebRequest only")]
        internal SocksHttpWebResponse(TcpClient client, Stream stream)
        {
            _client = client;
            StatusCode = Utils.ParseHttpStatusString(_readLine(stream));
            var chunked = false;
            string line;
            // The header block ends at the first empty line. If the connection ends before that,
            // _readLine throws.
            while (!string.IsNullOrEmpty(line = _readLine(stream)))
            {
                var colon = line.IndexOf(':');
                // A line with no name before a colon is skipped.
                if (colon <= 0)
                    continue;
                var name = line.Substring(0, colon).Trim();
                var value = line.Substring(colon + 1).Trim();
                long length;
                // NumberStyles.None rejects signs, spaces and separators, so "-1" or "1,000"
                // leaves the length at -1. Chunking is matched as a substring, so "gzip, chunked"
                // counts.
                if (name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase) && long.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out length))
                    _contentLength = length;
                else if (name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                    chunked = value.IndexOf("chunked", StringComparison.OrdinalIgnoreCase) >= 0;
            }
            // A chunked body starts with 0 left, so the first Read fetches a size line. Without
            // chunking, -1 means reading until the connection closes.
            _body = new BodyReadStream(stream, chunked ? 0 : _contentLength, chunked);
        }

        public override HttpStatusCode StatusCode { get; }

        /// <summary>
        /// -1 when no usable Content-Length came. A chunked reply still reports its header value
        /// here, but its body follows the chunks.
        /// </summary>
        public override long ContentLength => _contentLength;

        public override Stream GetResponseStream()
        {
            return _body;
        }

        public override void Close()
        {
            _body.Close();
            _client.Close();
        }

        /// <summary>
        /// Reads one byte at a time so that no byte past the head is taken from the stream before
        /// the body reader starts. Each byte becomes the char of the same value.
        /// </summary>
        private static string _readLine(Stream stream)
        {
            var line = new StringBuilder();
            int b;
            while ((b = stream.ReadByte()) >= 0 && b != '\n')
                line.Append((char)b);
            // A partial last line before the close is still returned; only a close with nothing
            // read throws.
            if (b < 0 && line.Length == 0)
                throw new IOException("The connection closed before the response was complete");
            return line.ToString().TrimEnd('\r');
        }

        /// <summary>
        /// The body: Content-Length bytes, the decoded chunks of a chunked body, or with neither
        /// everything until the server closes the connection (the request asked for that).
        /// </summary>
        private sealed class BodyReadStream : Stream
        {
            private readonly Stream _inner;
            private readonly bool _chunked;
            /// <summary>
            /// Bytes still due in the current chunk or body: -1 means unbounded until close, and 0
            /// means the chunk or the body is finished.
            /// </summary>
            private long _left;
            /// <summary>
            /// Every chunk after the first is preceded by the CRLF that ended the previous one,
            /// which must be read before the next size line.
            /// </summary>
            private bool _started;
            private bool _ended;

            public BodyReadStream(Stream inner, long length, bool chunked)
            {
                _inner = inner;
                _left = length;
                _chunked = chunked;
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                if (_chunked && _left == 0 && !_ended)
                {
                    if (_started)
                        _readLine(_inner);
                    _started = true;
                    // The size is hex, and extensions after ';' are dropped: "1a;x=y" gives 26.
                    _left = long.Parse(_readLine(_inner).Split(';')[0].Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                    // A size of 0 marks the last chunk, and every later Read returns 0.
                    _ended = _left == 0;
                }
                if (_left == 0)
                    return 0;
                // Capping the read at the bytes left keeps the CRLF after a chunk out of the
                // caller's data. The cast is safe because the value is at most count.
                var read = _inner.Read(buffer, offset, _left > 0 ? (int)Math.Min(count, _left) : count);
                // When unbounded, a 0 from the inner stream is the normal end.
                if (_left < 0)
                    return read;
                // With a declared length, an early close is an error rather than a short body.
                if (read <= 0)
                    throw new IOException("The connection closed before the body was complete");
                _left -= read;
                return read;
            }

            public override void Close()
            {
                // This closes the network stream; the TcpClient itself is closed by the response's
                // Close.
                _inner.Close();
                base.Close();
            }

            public override bool CanRead => true;
            public override bool CanSeek => false;
            public override bool CanWrite => false;
            public override long Length => throw new NotSupportedException();
            public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
            public override void SetLength(long value) => throw new NotSupportedException();
            public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        }
    }
}
