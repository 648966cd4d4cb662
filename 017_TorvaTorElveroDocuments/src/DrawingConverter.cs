/*
 * Converts a drawing file in place to another DWG/DXF version on a background thread, and reads a
 * drawing's version from its file header. The public TryConvert starts a thread running the
 * private overload, which backs up the file, reads it through the shared FileReaderAsync, and
 * parses the bytes into a DxfModel with TryParseModel. It then stamps the target version on the
 * model's header and overwrites the file with DwgWriter. Progress from the file reader and from
 * the DWG/DXF reader is forwarded as ProgressUpdate with null args. ProgressCompleted reports the
 * boolean outcome, and Dispose aborts a conversion thread that is still running.
 */
using System;
using System.IO;
using System.Windows;
using System.Threading;
using TorvaTor.Info;
using WW.Cad.Drawing.GDI;
using WW.Cad.Model.Entities;
using WW.Math;
using WW.Cad.Base;
using WW.Cad.Interface;
using WW.Cad.Model;
using TorvaTor.Documents;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.Resources.Properties;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Documents {
    /// <summary>
    /// Convert drawing of different types and versions
    /// </summary>
    public class DrawingConverter : IDisposable {

        #region Type declaration
        /// <summary>
        /// Define the delegate representing the single entity event handler.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="args">The progress event data.</param>
        public delegate void DrawingConverterProgressUpdate(object sender, object args);

        /// <summary>
        /// Define the delegate representing the single entity event handler.
        /// </summary>
        /// <param name="sender">The object where the event handler is attached.</param>
        /// <param name="args">The progress event data.</param>
        public delegate void DrawingConverterProgressCompleted(object sender, object args);
        
        #endregion



        #region Private fields

        /// <summary>
        /// Supplies both the file path and the in-memory content. It is set once by a constructor
        /// and shared by the conversion thread.
        /// </summary>
        readonly FileReaderAsync _fileReader;
        private event DrawingConverterProgressUpdate _drawingConverterProgressUpdate;
        private event DrawingConverterProgressCompleted _drawingConverterProgressCompleted;
        /// <summary>
        /// Holds the thread of the latest TryConvert call; calling again replaces the reference
        /// without stopping the previous thread.
        /// </summary>
        private Thread _thrCall;
        
        #endregion



        #region Constructor and destructor

        /// <summary>
        /// Unlike the path constructor, this one does not subscribe to the reader's ProgressUpdate,
        /// so file-reading progress is not forwarded.
        /// </summary>
        public DrawingConverter(FileReaderAsync fileReader) {
            _fileReader = fileReader;
        }
        
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="filePath">The drawing filepath.</param>
        public DrawingConverter(string filePath) {
            // Null, empty and whitespace-only paths are all rejected before any reader is created.
            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("filePath");
            _fileReader = new FileReaderAsync(filePath); 
            _fileReader.ProgressUpdate += fileReader_ProgressUpdate;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~DrawingConverter() {
            // The finalizer reuses Dispose, so an object that was never disposed still aborts a
            // running conversion when it is collected.
            Dispose();
        }

        /// <summary>
        /// Dispose the object.
        /// </summary>
        public void Dispose() {
            // Does nothing if no conversion was started. Clearing the field makes a second call a
            // no-op.
            if (_thrCall == null) return;
            _thrCall.Abort();
            _thrCall = null;
        }
        
        #endregion



        #region Events subscribers
        /// <summary>
        /// On progress update handler.
        /// </summary>
        /// <param name="sender">The progress object.</param>
        /// <param name="args">The progress event data.</param>
        private void fileReader_ProgressUpdate(object sender, FileReaderAsyncProgressUpdateArgs args) {
            // With no subscribers nothing is raised. The reader's progress args are not passed on,
            // so listeners only learn that progress happened.
            if (_drawingConverterProgressUpdate == null)
                return;
            _drawingConverterProgressUpdate(this, null);
        }

        /// <summary>
        /// On progress update handler.
        /// </summary>
        /// <param name="sender">The progress object.</param>
        /// <param name="e">The progress event data.</param>
        private void dwgReader_Progress(object sender, ProgressEventArgs e) {
            if (_drawingConverterProgressUpdate == null)
                return;
            _drawingConverterProgressUpdate(this, null);
        }
        #endregion



        #region Event triggers
        /// <summary>
        /// Add a single entity event handler.
        /// </summary>
        public event DrawingConverterProgressUpdate ProgressUpdate {
            // Custom accessors store handlers in the private delegate fields, which the handlers
            // above and TryConvert invoke directly.
            add { _drawingConverterProgressUpdate += value; }
            remove { _drawingConverterProgressUpdate -= value; }
        }

        /// <summary>
        /// Add a single entity event handler.
        /// </summary>
        public event DrawingConverterProgressCompleted ProgressCompleted {
            add { _drawingConverterProgressCompleted += value; }
            remove { _drawingConverterProgressCompleted -= value; }
        }
        #endregion



        #region Methods


        public void TryConvert(DxfFileFormat targetFormat) {
            // The thread runs the private object-typed overload, receiving the format as its start
            // parameter. Being a background thread, it will not keep the process alive. Its
            // culture is taken from the UI language setting.
            _thrCall = new Thread(TryConvert) {
                CurrentCulture = App.Loader.UI_LANGUAGE_CURRENT,
                IsBackground = true
            };
            if (_thrCall != null) 
                _thrCall.Start(targetFormat);
        }


        /// <summary>
        /// Try to convert the drawing format for the specified version.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        private void TryConvert(object version) {

            // Stays false unless the write completes; ProgressCompleted receives this value boxed
            // as the args object.
            var result = false;

            //Type check
            if (!(version is DxfFileFormat))
                throw new ArgumentException(@"<version> should be a valid DxfFileFormat value");

            var targetFormat = (DxfFileFormat)version;

            // Backs up the file before it is overwritten. The last argument is true only when the
            // user setting BACKUP_DWG_FILES is non-zero.
            DocumentTools.BackupFile(_fileReader.FilePath, 5, SettingsProvider.User.Ini.GetValue(UserIniValues.BACKUP_DWG_FILES) != 0);

            // Open the file ...
            if (_fileReader != null) {

                // Validate
                if (_fileReader.IsReading) {
                    Logger.Warning("File reader is already busy (reading).", "DrawingConverter, Read");
                    result = true;
                }
                // TryParseModel later takes its content from this same reader through
                // TryGetContent.
                _fileReader.ReadNormal();

                WW.Cad.Model.DxfModel model;
                // When parsing fails, nothing is written and the original file stays untouched.
                if (TryParseModel(out model)) {
                    try {
                        // Sets the header version from the target format before the model is
                        // written out.
                        model.Header.AcadVersion = targetFormat.GetDxfVersion();
                        // FileMode.Create truncates the existing file, so the original bytes are
                        // gone once this opens. That is why the backup and the in-memory read
                        // happen first.
                        using (var fileStream = new FileStream(_fileReader.FilePath, FileMode.Create, FileAccess.ReadWrite)) {
                            var writer = new WW.Cad.IO.DwgWriter(fileStream, model) { AutoCloseStream = true };
                            writer.Write(true);
                            fileStream.Close();
                            result = true;
                        }
                    }
                    catch {
                        // Any failure while writing is only logged; result stays false and
                        // ProgressCompleted still fires.
                        Logger.Error("Got some problems with: " + _fileReader.FilePath, "DrawingConverter, TryConvert");
                    }
                    finally {
                        // Cleanup
                        if (model != null) {
                            // The model is disposed whether or not the write succeeded.
                            model.Dispose();
                            model = null;
                        }
                    }
                }
            }
            

            // Send event to viewer.
            if (_drawingConverterProgressCompleted != null)
                _drawingConverterProgressCompleted.Invoke(this, result);
        }

        /// <summary>
        /// Parse a file to a DxfModel
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private bool TryParseModel(out DxfModel model) {

            // Assigned first so that every false return leaves the out value null.
            model = null;

            if (_fileReader == null)
                return false;

            MemoryStream content;
            if (!_fileReader.TryGetContent(out content))
                return false;


            if (content == null) return false;
            if (!content.CanRead) return false;

            try {
                // The comparison ignores case, so ".DWG" also selects DwgReader. Any other
                // extension, including none, falls through to DxfReader.
                if (string.Compare(Path.GetExtension(_fileReader.FilePath), ".dwg", StringComparison.InvariantCultureIgnoreCase) == 0) {
                    using (var reader = new WW.Cad.IO.DwgReader(content)) {
                        lock (reader) {
                            // Subscribed only for the duration of Read, so parse progress reaches
                            // ProgressUpdate through dwgReader_Progress.
                            reader.Progress += dwgReader_Progress;
                            model = reader.Read();
                            reader.Progress -= dwgReader_Progress;
                        }
                    }
                    return true;
                }
                using (var reader = new WW.Cad.IO.DxfReader(content)) {
                    lock (reader) {
                        reader.Progress += dwgReader_Progress;
                        model = reader.Read();
                        reader.Progress -= dwgReader_Progress;
                    }
                }
                return true;
            }
            catch (DxfException dxfError) {
                // A DxfException is logged with the corruption message plus its own text. Any
                // other exception gets the generic read-failure message; both return false.
                Logger.Error(
                    Resources.DWGVIEW_ERROR_FILE_MIGHT_BE_CORRUPTED +' ' + dxfError.Message, "TryConvert, DrawingConverter");
            }
            catch {
                Logger.Error(Resources.DWGVIEW_ERROR_FAILED_TO_READ_FILE, "TryConvert, DrawingConverter");
            }
            return false;
        }


        /// <summary>
        /// Throws for a blank path or a missing file. It returns false if reading or parsing the
        /// header fails.
        /// </summary>
        public static bool TryGetDrawingVersion(string filePath, out DxfFileFormat version) {

            if (string.IsNullOrWhiteSpace(filePath))
                throw new ArgumentException("filePath");

            if (!FileTools.PathExists(filePath))
                throw new DocumentException(string.Format(@"The following file does not exist: {0}", filePath));

            // Remains Unknown only when an exception is caught. If Enum.TryParse fails, version
            // becomes the enum's default value instead.
            version = DxfFileFormat.Unknown;
            try {
                var fileHeaderData = new char[16];  //max size of version info string;
                using (var stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    // The true flag lets the reader detect the encoding from a byte-order mark.
                    using (var reader = new StreamReader(stream, true)) {
                        reader.Read(fileHeaderData, 6, 6); // Read the first six chars (version info) into the buffer at offset six
                        reader.Close();
                        reader.Dispose();
                    }
                    stream.Close();
                    stream.Dispose();
                }
                // For a file starting with ABCDEF, the buffer holds six nulls, ABCDEF, then four
                // nulls. Trimming leaves ABCDEF, which must match a DxfFileFormat name or number.
                // If fewer than six chars are read, the unfilled slots stay null and are trimmed
                // too.
                return Enum.TryParse(new string(fileHeaderData).TrimStart('\0').TrimEnd('\0'), out version);
            }
            catch {
                return false;
            }
        }

        #endregion
    }
}
