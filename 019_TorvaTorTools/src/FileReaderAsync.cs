/*
 * Loads a whole file into one in-memory buffer and then returns the bytes as text or as a stream.
 * ReadNormal does the work on the calling thread, while ReadAsync does it on a background thread.
 * Both paths run Read. On the async path, ReadSafe wraps Read and turns any failure other than a
 * thread abort into a ProgressCompleted event that carries the error message. IsCompleted gates
 * the content getters, so callers must wait for ProgressCompleted, or for ReadNormal to return,
 * before asking for content. Stop closes the buffer, aborts the worker and raises a failed
 * completion.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using TorvaTor.Resources;

namespace TorvaTor.Tools {
    public sealed class FileReaderAsync : IDisposable {
        public delegate void FileReaderAsyncProgressUpdateEventHandler(object sender,
            FileReaderAsyncProgressUpdateArgs args);
        public delegate void FileReaderAsyncProgressCompletedEventHandler(object sender,
            FileReaderAsyncProgressCompletedArgs args);

        /// <summary>
        /// Private backing delegates that the public events below add to and remove from, so Read
        /// can null-check and invoke them directly.
        /// </summary>
        private event FileReaderAsyncProgressUpdateEventHandler _progressUpdateEvent;
        private event FileReaderAsyncProgressCompletedEventHandler _progressCompleted;

        /// <summary>
        /// Holds the file bytes; a new stream is created on every Read, and Stop sets it to null.
        /// </summary>
        private MemoryStream _baseStream;
        private Thread _baseThread;

        public string FilePath { get; private set; }
        /// <summary>
        /// Only a live reader thread counts, so a synchronous ReadNormal never reports as reading and
        /// Stop ignores it.
        /// </summary>
        public bool IsReading => _baseThread != null && _baseThread.IsAlive;
        /// <summary>
        /// True after a successful read and also after Stop, in which case _baseStream is null.
        /// </summary>
        public bool IsCompleted { get; private set; }

        public event FileReaderAsyncProgressUpdateEventHandler ProgressUpdate {
            add => _progressUpdateEvent += value;
            remove => _progressUpdateEvent -= value;
        }

        public event FileReaderAsyncProgressCompletedEventHandler ProgressCompleted {
            add => _progressCompleted += value;
            remove => _progressCompleted -= value;
        }

        public FileReaderAsync(string filePath) {
            FilePath = filePath;
            IsCompleted = false;
        }

        ~FileReaderAsync() => Dispose();

        /// <summary>
        /// Read a file
        /// </summary>
        /// <param name="asyncFlag">If true, invokes ProgressUpdate and ProgressCompleted</param>
        private void Read(object asyncFlag) {
            // Check value type
            if (!(asyncFlag is bool)) throw new ArgumentException("asyncFlag");

            // Reset to default value
            IsCompleted = false;

            // Get async boolean
            var async = (bool)asyncFlag;

            // Open file
            int nRead = 0;
            int completed = 0;
            int total = 0;
            long fileSize, sizeIncrement, sizeNextIncrement;
            byte[] buffer;

            // When IO.FilePathIsInUse reports the file as in use, it is opened with
            // FileShare.ReadWrite so another writer can keep it open; otherwise only other readers
            // are allowed.
            CancellableFileStream f = IO.FilePathIsInUse(FilePath)
                ? new CancellableFileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
                : new CancellableFileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            try {
                // Initialize variables
                fileSize = f.Length;
                // SetLength grows the stream to at least fileSize bytes, and GetBuffer exposes
                // that backing array, so reads land directly in the stream's storage.
                _baseStream = new MemoryStream();
                _baseStream.SetLength(fileSize);
                buffer = _baseStream.GetBuffer();
                // An empty buffer gives an increment of 0; the division is integer, so for example
                // 1000000 / (1000000 * 100) also gives 0.
                sizeIncrement = buffer.Length > 0 ? fileSize / (buffer.Length * 100) : 0;
                sizeNextIncrement = sizeIncrement;

                // Continuously read bytes from file
                do {
                    // Each read fills from offset total into the remaining space; the loop ends
                    // when Read returns 0, either at end of file or once the buffer is full and
                    // the count asked for is 0.
                    nRead = f.Read(buffer, total, buffer.Length - total);
                    total += nRead;
                    if (async && _progressUpdateEvent != null) {
                        completed += nRead;
                        // Progress is reported only for non-empty files, passing the bytes read so
                        // far together with the file size.
                        if (fileSize > 0 && completed >= sizeIncrement) {
                            sizeNextIncrement += sizeIncrement;
                            _progressUpdateEvent.Invoke(this, new FileReaderAsyncProgressUpdateArgs(completed, fileSize));
                        }
                    }
                } while (nRead > 0);

                // Close file
                f.Close();
                f.Dispose();
            }
            finally {
                // Releases the file handle when Length or Read throws; on success it repeats the
                // disposal done above.
                f?.Dispose();
            }

            // Indicate completion
            IsCompleted = true;
            // Only the async path raises this event; ReadNormal callers learn of completion when
            // the call returns.
            if (async && _progressCompleted != null) _progressCompleted.Invoke(this, new FileReaderAsyncProgressCompletedArgs(true, null));
        }

        /// <summary>
        /// Thread entry point. A thread abort is rethrown rather than reported, because Stop raises
        /// its own completion event.
        /// </summary>
        private void ReadSafe(object asyncFlag) {
            try {
                Read(asyncFlag);
            }
            catch (ThreadAbortException) {
                throw;
            }
            catch (Exception ex) {
                _progressCompleted?.Invoke(this, new FileReaderAsyncProgressCompletedArgs(false, ex.Message));
            }
        }

        /// <summary>
        /// Read a file synchronously
        /// </summary>
        public void ReadNormal() {
            // IsReading checks only the worker thread, so calling this while ReadAsync is running
            // throws.
            if (IsReading) throw new InvalidOperationException("This instance is already reading.");
            Read(false);
        }

        /// <summary>
        /// Asynchronously read a file - invokes ProgressUpdate and ProgressCompleted
        /// </summary>
        public void ReadAsync() {
            if (IsReading) throw new InvalidOperationException("This instance is already reading.");
            // Checked on the caller's thread so a missing file throws to the caller instead of
            // arriving through the completion event.
            if (!FileTools.PathExists(FilePath)) throw new FileNotFoundException(TorvaTor.Resources.Properties.Resources.FILE_NOT_FOUND_ERROR, FilePath);
            // A background thread does not keep the process alive, and copying the caller's
            // culture keeps culture-sensitive work on the worker consistent with the caller.
            _baseThread = new Thread(ReadSafe) {
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                IsBackground = true
            };
            // The boxed true becomes Read's asyncFlag, which Read requires to be a bool.
            _baseThread.Start(true);
        }

        /// <summary>
        /// Try to get text content
        /// </summary>
        public bool TryGetTextContent(out string content, Encoding encoding) {
            content = null;
            if (!IsCompleted) return false;
            if (_baseStream != null) {
                _baseStream.Seek(0, SeekOrigin.Begin);
                // Disposing the reader also disposes _baseStream, so after this call the content
                // cannot be read again through either getter.
                using (StreamReader reader = new StreamReader(_baseStream, encoding)) {
                    content = reader.ReadToEnd();
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Try to get content as a stream
        /// </summary>
        public bool TryGetContent(out MemoryStream stream) {
            stream = null;
            if (!IsCompleted) return false;
            // After Stop this returns true with a null stream. Otherwise the caller receives the
            // shared stream itself, so moving its position or closing it affects this instance.
            if (_baseStream != null) _baseStream.Seek(0, SeekOrigin.Begin);
            stream = _baseStream;
            return true;
        }

        /// <summary>
        /// Stops the reader if currently reading
        /// </summary>
        public void Stop() {
            // Check if it's currently reading
            if (!IsReading) return;

            // Try to stop
            if (_baseStream != null) {
                _baseStream.Close();
                _baseStream.Dispose();
                _baseStream = null;
            }
            if (_baseThread != null) {
                _baseThread.Abort();
                _baseThread = null;
            }
            // Raised on the caller's thread, not the worker's.
            if (_progressCompleted != null)
                _progressCompleted.Invoke(this,
                    new FileReaderAsyncProgressCompletedArgs(false, "FileReaderAsync has been stopped."));
            IsCompleted = true;
        }

        /// <summary>
        /// Stops only an in-progress read; the buffer from a finished read is left in place.
        /// </summary>
        public void Dispose() => Stop();
    }
}
