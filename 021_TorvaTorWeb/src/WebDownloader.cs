/*
 * Downloads a remote file over HTTP on a background thread into a ".part" file in the temp folder.
 * Once the file's size or hash matches, it moves the file to the local path. Start takes a resume
 * offset from any existing part file and launches _downloadProcess. That method sends a range
 * request, writes to the part file, and raises the progress event on every 17th buffer read. On
 * exit it checks and moves the file, then raises the finished event. Status and Errors are shared
 * by the caller's thread and the download thread: Stop sets Status and closes the streams, and the
 * read loop exits when it sees Paused or Stopped.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;


using TorvaTor.Tools;

namespace TorvaTor.Web
{
    /// <summary>
    /// Manages downloading files with progress reporting, and proxy config and authentication
    /// </summary>
    public class WebDownloader : IDisposable
    {
        /// <summary>
        /// Runs _downloadProcess; IsDownloading and IsReady read it, and Stop aborts it.
        /// </summary>
        private Thread _thrDownload;
        /// <summary>
        /// Opened by _downloadProcess and closed in its finally block or by Stop.
        /// </summary>
        private Stream _strResponse;
        /// <summary>
        /// FileRemoteCurrentSize reads this stream's length, so it reports 0 once the stream is
        /// closed and set to null.
        /// </summary>
        private Stream _strLocal;

        /// <summary>
        /// Kept as a field so SetProxy and RemoveProxy can act on it; _downloadProcess replaces it
        /// with a new request on each attempt.
        /// </summary>
        private System.Net.WebRequest _webRequest;
        private WebResponse _webResponse;

        private string _fileRemoteUrl;
        /// <summary>
        /// Always derived by the FileLocalPath setter, never assigned on its own.
        /// </summary>
        private string _fileTempPath;
        private string _fileLocalPath;
        /// <summary>
        /// When non-empty, _fileAreDifferent compares the file hash against this instead of
        /// comparing sizes.
        /// </summary>
        private string _fileRemoteHash;

        /// <summary>
        /// Stays true until _checkFilesAndCleanUp finds a matching part file.
        /// </summary>
        private bool _fileLocalWrongSize = true;

        /// <summary>
        /// -1 means the total size is unknown.
        /// </summary>
        private long _fileRemoteSize;
        private DateTime _downloadTimeStart;
        private TimeSpan _downloadEapsedtime;
        private double _bandwidthAverageValue;

        /// <summary>
        /// Raised mostly on the download thread, so handlers run there; the early exits in Start
        /// raise the finished event on the caller's thread instead.
        /// </summary>
        private event EventHandler _progressUpdateEvent;
        private event EventHandler _progressFinishedEvent;

        #region constructor
        /// <summary>
        /// Leaves the URL and path unset; they must be set through FileRemoteUrl and FileLocalPath
        /// before Start, or Start returns false.
        /// </summary>
        public WebDownloader(int timeoutMilliseconds = 100000)
        {
            Status = Downloader.States.Idle;
            Errors = Downloader.Errors.NoError;
            TimeoutMilliseconds = timeoutMilliseconds;
        }

        public WebDownloader(string fileRemoteUrl, string fileLocalPath, int timeoutMilliseconds = 100000, string fileHash = "")
        {
            _fileRemoteHash = fileHash;
            Status = Downloader.States.Idle;
            Errors = Downloader.Errors.NoError;
            TimeoutMilliseconds = timeoutMilliseconds;

            // Both values are needed: if either is empty, neither is stored and the temp path
            // stays unset.
            if (!string.IsNullOrEmpty(fileRemoteUrl) && !string.IsNullOrEmpty(fileLocalPath))
            {
                _fileRemoteUrl = FileTools.WebFixHttpUrl(fileRemoteUrl);
                // Goes through the property so the ".part" temp path is derived too.
                FileLocalPath = fileLocalPath;
            }
        }
        #endregion

        #region destructor
        ~WebDownloader()
        {
            Dispose();
        }

        /// <summary>
        /// Only drops the references; streams are closed by Stop or by the download's finally
        /// block.
        /// </summary>
        public void Dispose()
        {
            _strLocal = null;
            _strResponse = null;
            _webRequest = null;
            _webResponse = null;
        }
        #endregion

        #region proxy
        public bool SetProxy(string host, string port, string username, string password, ProxyTypes type)
        {
            // Refuses while downloading, or when host or port is blank or the port is not an
            // integer; for example " 8080 " is trimmed and parsed to 8080.
            if (!IsDownloading && !string.IsNullOrEmpty(host.Trim()) && !string.IsNullOrEmpty(port.Trim()) && int.TryParse(port.Trim(), out var iPort))
            {
                Proxy.ProxyProvider.CreateNewProxyAndApply(ref _webRequest, host.Trim(), iPort, username.Trim(), password.Trim(), type);
                return true;
            }

            return false;
        }

        public bool RemoveProxy()
        {
            // Returns false only while a download is running.
            if (!IsDownloading)
                Proxy.ProxyProvider.RemoveProxy(ref _webRequest);
            else
                return false;

            return true;
        }
        #endregion

        #region cache
        public bool ClearCache()
        {
            // Deleting the part file makes the next Start begin at byte 0.
            return !IsDownloading && _fileTempPath.FileRemove(false);
        }
        #endregion

        #region flow manager
        public bool Resume()
        {
            Status = Downloader.States.Downloading;
            // PanicIfTempFileNotFound makes Start give up, raising the finished event, when there
            // is no part file to continue.
            return Start(Downloader.Options.PanicIfTempFileNotFound);
        }

        public void Stop()
        {
            // Set first so the read loop, which checks Status after every write, leaves on its own
            // where it can.
            Status = Downloader.States.Stopped;

            // sometimes we stop the thread but it hasn't stoped yet before we close the stream!!! a problem!
            // try sleeping the thread prior to closing
            Thread.Sleep(250);

            if (_thrDownload != null) _thrDownload.Abort();
            if (_webResponse != null) _webResponse.Close();
            if (_strResponse != null) _strResponse.Close();
            if (_strLocal != null) _strLocal.Close();
        }

        public void Pause()
        {
            // Set before the throw, so a running read loop still breaks on Paused.
            Status = Downloader.States.Paused;

            throw new NotImplementedException("Pause method has not been implemented yet, meanwhile try using Stop");
        }

        public bool Start(Downloader.Options settings)
        {
            // With no URL, subscribers still get the finished event so they are not left waiting.
            if (string.IsNullOrWhiteSpace(_fileRemoteUrl))
            {
                _progressFinishedEvent?.Invoke(this, new EventArgs());
                return false;
            }

            if (string.IsNullOrWhiteSpace(_fileLocalPath))
                FileLocalPath = FileTools.PathsCombine(FileTools.TempPath, Path.GetFileName(_fileRemoteUrl));

            if (settings.HasFlag(Downloader.Options.DownloadOnlyIfTargetSizeIsDifferent))
            {
                // Fills _fileRemoteSize so the comparison below can use it; a matching local file
                // skips the download entirely.
                GetRemoteFileSize();
                if (!_fileAreDifferent(_fileLocalPath))
                {
                    _progressFinishedEvent?.Invoke(this, new EventArgs());
                    return false;
                }
            }

            // The part file's length becomes the range start; 1,000 bytes on disk means the
            // request asks from byte 1,000 on.
            long resumeStep = 0;
            if (File.Exists(_fileTempPath))
                resumeStep = new FileInfo(_fileTempPath).Length;
            else if (settings.HasFlag(Downloader.Options.PanicIfTempFileNotFound))
            {
                _progressFinishedEvent?.Invoke(this, new EventArgs());
                return false;
            }

            // Inherits the caller's culture; as a background thread it does not keep the process
            // alive. Start returns true once it is launched, and the outcome arrives through
            // Status, Errors and the events.
            _thrDownload = new Thread(_downloadProcess)
            {
                CurrentCulture = Thread.CurrentThread.CurrentCulture, IsBackground = true
            };

            _thrDownload.Start(resumeStep);
            return true;
        }
        #endregion

        #region download process
        private void _downloadProcess(object startPoint)
        {
            // Start passes a boxed long; any other kind of argument just ends with the finished
            // event.
            if (startPoint == null || (!(startPoint is long) && !(startPoint is int)))
            {
                _progressFinishedEvent?.Invoke(this, new EventArgs());
                return;
            }

            bool isRecursing;
            WebResponse response = null;
            // Loops again only when the server answers 416, restarting from byte 0.
            do
            {
                isRecursing = false;
                try
                {
                    Status = Downloader.States.Connecting;

                    var _resumeStep = startPoint.ToString().ToLong();
                    _webRequest = WebRequest.Create(_fileRemoteUrl) as HttpWebRequest;
                    _webRequest.AddRange((int) _resumeStep);
                    // Reapplies the chosen proxy, because the request object is new.
                    Proxy.ProxyProvider.ApplyProxy(ref _webRequest);
                    _webRequest.Timeout = TimeoutMilliseconds;

                    _webResponse = _webRequest.GetResponse();
                    // A server that ignores the range sends the whole file, so the part restarts.
                    if (_resumeStep > 0 && (_webResponse as HttpWebResponse)?.StatusCode != HttpStatusCode.PartialContent)
                        _resumeStep = 0;
                    // ContentLength covers only the requested range, so the total size is the
                    // remaining bytes plus what is already on disk. For example, 1,000 bytes in
                    // the .part file plus 4,000 sent gives 5,000. A response with no length (-1)
                    // leaves the total unknown (-1) until the body has been read in full.
                    _fileRemoteSize = _webResponse.ContentLength < 0 ? -1 : _webResponse.ContentLength + _resumeStep;

                    // The part file already holds the whole file. Returning here skips
                    // _checkFilesAndCleanUp, so nothing is moved.
                    if (_fileRemoteSize >= 0 && _resumeStep >= _fileRemoteSize)
                    {
                        _fileLocalWrongSize = true;
                        _progressFinishedEvent?.Invoke(this, new EventArgs());
                        return;
                    }

                    Status = Downloader.States.Downloading;
                    _strResponse = _webResponse.GetResponseStream();
                    // Create truncates the file for a fresh start, including when the server
                    // ignored the range; Append continues the part file.
                    _strLocal = _resumeStep == 0 ? new FileStream(_fileTempPath, FileMode.Create, FileAccess.Write, FileShare.None) : new FileStream(_fileTempPath, FileMode.Append, FileAccess.Write, FileShare.None);

                    long prevBytes = 0;
                    int iSize = 0;
                    byte[] downBuffer = new byte[40960];

                    // initialize start time
                    _downloadTimeStart = DateTime.Now;
                    _downloadEapsedtime = new TimeSpan(0);

                    var current = DateTime.Now;
                    // Countdown: after 16 decrements the 17th read triggers a progress event and
                    // bandwidth update, then it resets.
                    short calcEveryXBytes = 16;

                    _progressUpdateEvent?.Invoke(this, new EventArgs());
                    while ((iSize = _strResponse.Read(downBuffer, 0, downBuffer.Length)) > 0)
                    {
                        _strLocal.Write(downBuffer, 0, iSize);

                        if (calcEveryXBytes == 0)
                        {
                            _progressUpdateEvent?.Invoke(this, new EventArgs());

                            // recalculate BANDWIDTH
                            int bwElapsed = (int)(DateTime.Now - current).TotalMilliseconds;
                            if (bwElapsed > 0) 
                                _bandwidthAverageValue = (_strLocal.Length - prevBytes) * 8d / bwElapsed / 100d;

                            calcEveryXBytes = 16;
                            prevBytes = _strLocal.Length;
                            current = DateTime.Now;

                            _downloadEapsedtime = current - _downloadTimeStart;
                        }
                        else
                            calcEveryXBytes--;

                        // Checked after each write, so Stop or Pause takes effect within one
                        // 40,960-byte buffer.
                        if (Status == Downloader.States.Paused || Status == Downloader.States.Stopped)
                            break;
                    }

                    // iSize of 0 means the stream really ended rather than the loop breaking, so
                    // the bytes on disk are the full size.
                    if (_fileRemoteSize < 0 && iSize == 0)
                        _fileRemoteSize = _strLocal.Length;

                    _progressUpdateEvent?.Invoke(this, new EventArgs());

                    // Provisional; the file check after the loop sets the final state.
                    Status = Downloader.States.Idle;
                    Errors = Downloader.Errors.NoError;
                }
                catch (UriFormatException)
                {
                    Errors |= Downloader.Errors.WrongUrlFormat;
                }
                catch (IOException)
                {
                    Errors |= Downloader.Errors.UnknowError;
                    Status = Downloader.States.StoppedWithError;
                }
                catch (WebException ex)
                {
                    // Only the response carried by the exception is closed in finally; other
                    // status codes, or no response, leave Errors and Status as they were here.
                    response = ex.Response;
                    if (response != null)
                    {
                        var code = response.GetStatusCode();
                        
                        if (code == HttpStatusCode.NotFound)
                        {
                            Errors |= Downloader.Errors.RemoteUrlNotFound;
                            Status = Downloader.States.StoppedWithError;
                        }
                        else if(code == HttpStatusCode.RequestedRangeNotSatisfiable)
                        {
                            // 416 means the resume offset lies past the end of the remote file, so
                            // the part file is discarded and the loop retries from 0.
                            FileTools.FileRemove(_fileTempPath);
                            startPoint = 0L;
                            isRecursing = true;
                        }
                    }
                }
                catch (Exception)
                {
                    Errors |= Downloader.Errors.UnknowError;
                    Status = Downloader.States.StoppedWithError;
                }
                finally
                {
                    if (response != null)
                        response.Close();
                    // Set to null after closing, so FileRemoteCurrentSize falls back to 0.
                    if (_strLocal != null && (_strLocal.CanWrite || _strLocal.CanRead))
                    {
                        _strLocal.Close();
                        _strLocal = null;
                    }
                    if (_strResponse != null)
                        _strResponse.Close();
                }
            } while (isRecursing);

            // Runs after every exit from the loop except the early returns.
            var fileMoved = _checkFilesAndCleanUp();

            // The final state follows the file check and the move. A matching, moved file clears
            // Errors even after an exception was caught above.
            if (!fileMoved)
            {
                Status = Downloader.States.StoppedWithError;
            }
            else
            {
                Status = Downloader.States.Idle;
                Errors = Downloader.Errors.NoError;
            }

            _progressFinishedEvent?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Moves the part file to the target only when its hash or size matches; a mismatch leaves
        /// it in place and FileLocalWrongSize true.
        /// </summary>
        private bool _checkFilesAndCleanUp()
        {
            try
            {
                _fileLocalWrongSize = _fileAreDifferent(_fileTempPath);
                return (!_fileLocalWrongSize) 
                    && FileTools.FileMoveToFile(_fileTempPath, _fileLocalPath, true, false, false);
            }
            catch (IOException)
            {
                Errors |= Downloader.Errors.UnknowError;
                return false;
            }
        }
        #endregion

        #region misc
        /// <summary>
        /// Sends a full request but reads only ContentLength, then aborts without reading the body.
        /// Returns -1 when the size is unknown or the request fails with a WebException.
        /// </summary>
        public long GetRemoteFileSize()
        {
            Status = Downloader.States.Connecting;
            WebResponse response = null;
            try
            {
                var request = WebRequest.Create(_fileRemoteUrl);

                request.Credentials = CredentialCache.DefaultCredentials;
                Proxy.ProxyProvider.ApplyProxy(ref request);
                response = request.GetResponse() as HttpWebResponse;

                // A response that is not an HttpWebResponse counts as unknown size.
                _fileRemoteSize = response != null ? response.ContentLength : -1;

                request.Abort();

                Status = Downloader.States.Idle;
                Errors = Downloader.Errors.NoError;
            }
            catch (WebException ex)
            {
                response = ex.Response as HttpWebResponse;
                // Replaces any earlier flags instead of adding to them.
                Errors = Downloader.Errors.UnknowError;
                if (response != null && response.GetStatusCode() == HttpStatusCode.NotFound)
                    Errors |= Downloader.Errors.RemoteUrlNotFound;
                _fileRemoteSize = -1;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
            return _fileRemoteSize;
        }

        private bool _fileAreDifferent(string filePath)
        {
            // A missing file always counts as different, which forces a download.
            if (!File.Exists(filePath)) return true;
            if (!string.IsNullOrWhiteSpace(_fileRemoteHash))
                return !_fileRemoteHash.Equals(filePath.FileGetHash(), StringComparison.OrdinalIgnoreCase);
            // If the remote size is -1, any existing file counts as different; 5,000 remote bytes
            // against a 5,000-byte file counts as the same.
            return !(_fileRemoteSize == new FileInfo(filePath).Length);
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Wraps the private event, so handlers can be added before Start creates the thread.
        /// </summary>
        public event EventHandler ProgressUpdateEventHandler
        {
            add { _progressUpdateEvent += value; }
            remove { _progressUpdateEvent -= value; }
        }
        public event EventHandler ProgressFinishedEventHandler
        {
            add { _progressFinishedEvent += value; }
            remove { _progressFinishedEvent -= value; }
        }
        #endregion

        #region status && getters
        public Downloader.States Status { get; private set; }
        public Downloader.Errors Errors { get; private set; }
        public int TimeoutMilliseconds { get; private set; }

        /// <summary>
        /// False while Connecting, so proxy and URL changes are still accepted during that phase.
        /// </summary>
        public bool IsDownloading => _thrDownload != null && _thrDownload.IsAlive && Status == Downloader.States.Downloading;
        /// <summary>
        /// True only after a thread has been created and Status is back to Idle.
        /// </summary>
        public bool IsReady => _thrDownload != null && Status == Downloader.States.Idle;
        /// <summary>
        /// Reflects the provider-wide preferred proxy type, not this instance's request.
        /// </summary>
        public bool IsProxied => Proxy.ProxyProvider.PreferedProxyType != ProxyTypes.None;
        public bool IsPaused => Status == Downloader.States.Paused;
        public bool IsBlocked => Downloader.States.StoppedWithError == Status;

        public long FileRemoteTotalSize => _fileRemoteSize;
        /// <summary>
        /// Includes bytes resumed from an earlier run while the part file is open.
        /// </summary>
        public long FileRemoteCurrentSize => _strLocal?.Length ?? 0;

        public string FileLocalPath { 
            get => _fileLocalPath;
            set
            {
                _fileLocalPath = value;
                // The extension is dropped and ".part" added in the temp folder; "C:\dl\tor.zip"
                // gives TempPath\tor.part.
                _fileTempPath = FileTools.PathsCombine(FileTools.TempPath, Path.GetFileNameWithoutExtension(value) + ".part");
            }
        }
        public string FileRemoteUrl { 
            get => _fileRemoteUrl;
            set
            {
                // A new URL is silently ignored while a download runs.
                if (!IsDownloading)
                    _fileRemoteUrl = FileTools.WebFixHttpUrl(value);
            }
        }
        public string FileTempPath => _fileTempPath;
        public bool FileLocalWrongSize => _fileLocalWrongSize;
        public string FileRemoteHash { 
            get => _fileRemoteHash;
            set => _fileRemoteHash = value;
        }

        public TimeSpan DownloadEapsedtime => _downloadEapsedtime;
        public DateTime DownloadTimeStart => _downloadTimeStart;
        /// <summary>
        /// Cut to a whole number, so 65.536 reads as 65.
        /// </summary>
        public double BandwidthAverage => (int) _bandwidthAverageValue;
        /// <summary>
        /// Set by a 404 in either _downloadProcess or GetRemoteFileSize.
        /// </summary>
        public bool FileNotFound => Errors.HasFlag(Downloader.Errors.RemoteUrlNotFound);

        #endregion

    }
}
