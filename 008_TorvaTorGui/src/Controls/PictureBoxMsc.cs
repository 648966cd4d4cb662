/*
 * Extends PictureBox so that setting Image or ImageLocation through this class raises
 * OnImageChange. A hover shows TextToolTip and switches to the hand cursor. When ImageLocation
 * names an existing file, the file is read fully into a byte array and the Bitmap is built from
 * memory. Read or decode errors are logged and give a null image. Because the two properties use
 * new rather than override, setting them through a PictureBox reference skips the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using TorvaTor.Tools;

namespace TorvaTor.Gui.Controls
{
    public class PictureBoxMsc : PictureBox
    {
        #region Variables

        #region Public Variables
        [Localizable(true)]
        public string TextToolTip { get; set; }
        #endregion

        #region Private Variables

        private ToolTip toolTipButton;

        #endregion

        #endregion

        #region Events

        public delegate void ImageChanged(object sender, EventArgs e);
        public event ImageChanged OnImageChange;
        #endregion

        #region Functions
        #region Public Functions

        #region Images

        public new Image Image
        {
            get { return base.Image;}
            set
            {
                base.Image = value;
                if (OnImageChange != null)
                    OnImageChange(this, new EventArgs());
            }
        }

        public new string ImageLocation
        {
            get { return base.ImageLocation; }

            set
            {
                base.ImageLocation = value;
                // The event is raised before the file is loaded below, so handlers run before the
                // Bitmap is built from the file.
                if (OnImageChange != null)
                    OnImageChange(this, new EventArgs());

                // Assigns base.Image directly rather than the Image property above, so
                // OnImageChange fires only once per ImageLocation set.
                if (File.Exists(base.ImageLocation) )
                    base.Image = LoadingBitmapImage(base.ImageLocation);
            }
        }

        #endregion

        #endregion

        #region Private Functions

        private static byte[] FileToByteArray(string _FileName)
        {
            // Stays null if opening or reading fails. The exception is logged and not passed on.
            byte[] result = null;
            try
            {
                using (FileStream oFileStream = new FileStream(_FileName, FileMode.Open, FileAccess.Read))
                {

                    using (BinaryReader oBinaryReader = new BinaryReader(oFileStream))
                    {
                        long byteCount = new FileInfo(_FileName).Length;
                        // Reads at most the length that FileInfo reported when the stream was
                        // opened.
                        result = oBinaryReader.ReadBytes((int)byteCount);
                        oBinaryReader.Close();
                        oBinaryReader.Dispose();
                    }
                    oFileStream.Close();
                    oFileStream.Dispose();
                }
            }
            catch (System.Exception Ex)
            {
                Logger.Error(Ex, "PcitureBoxMsc, FileToByteArray");
            }
            return result;
        }

        private static Bitmap LoadingBitmapImage(String fileName)
        {
            Bitmap img = null;
            try
            {
                // A null result from a failed read makes the MemoryStream constructor throw. The
                // catch below turns that into a logged error and a null Bitmap.
                var imgBytes = FileToByteArray(fileName);
                // The Bitmap needs its stream open for as long as the Bitmap is used.
                var ms = new MemoryStream(imgBytes, true);
                // The stream wraps imgBytes itself, so this writes the bytes over themselves and
                // only advances Position. The reset to 0 is what lets Bitmap read from the start.
                ms.Write(imgBytes, 0, imgBytes.Length);
                ms.Position = 0;
                img = new Bitmap(ms);
            }
            catch (Exception)
            {
                Logger.Error(String.Format("Failed to load the following image: {0}", fileName), "PcitureBoxMsc, LoadingBitmapImage");
            }

            return img;
        }

        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);

            if (this.TextToolTip != null)
            {
                // Created on the first hover and reused after that. No ToolTip exists while
                // TextToolTip stays null.
                if (toolTipButton == null)
                    toolTipButton = new ToolTip();

                this.toolTipButton.Show(this.TextToolTip, this);
            }

            Invalidate();
            Cursor.Current = Cursors.Hand;
        }
        #endregion
        #endregion

    }
}
