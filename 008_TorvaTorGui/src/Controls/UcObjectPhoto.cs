/*
 * Shows a contact photo on a flat button inside a titled group box and lets the user pick or
 * remove it. The properties only store values: OnCreateControl copies ColorText and
 * HeaderGroupText to the group box, and RefreshPhoto copies NamePhoto and ImagePhoto to the
 * button, so callers set the properties before those run. Picking a file by clicking the button or
 * through Aggiungi Foto, or removing it through Rimuovi Foto, puts the path or an empty string in
 * the button's Tag, copies it to FullNamePhoto, shows the resized image and raises ChangedPhoto
 * with true.
 */
namespace TorvaTor.Gui.Controls
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ucObjectPhoto : UserControl
    {
        /// <summary>
        /// Backing fields for the public properties; none of them reaches a child control until
        /// OnCreateControl or RefreshPhoto reads it.
        /// </summary>
        Image _imageError, _imagePhoto;
        string _namePhoto, _fullNamePhoto;
        Color _colorText;
        string _headerGroupText;

        /// <summary>
        /// Occurs when [changed photo].
        /// </summary>
        [Description("Event when change photo")]
        public event ChangePhoto ChangedPhoto;

        /// <summary>
        /// Initializes a new instance of the <see cref="ucObjectPhoto"/> class.
        /// </summary>
        public ucObjectPhoto()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the image error.
        /// </summary>
        /// <value>The image error.</value>
        [Description("Image to show when the photo isn't setting.")]
        public Image ImageError
        {
            get { return _imageError; }
            set { _imageError = value; }
        }

        /// <summary>
        /// Gets or sets the image photo.
        /// </summary>
        /// <value>The image photo.</value>
        [Description("Image to show when the photo is setting.")]
        public Image ImagePhoto
        {
            get { return _imagePhoto; }
            set { _imagePhoto = value; }
        }

        /// <summary>
        /// Gets or sets the name photo.
        /// </summary>
        /// <value>The name photo.</value>
        [Description("String content name photo.")]
        public string NamePhoto
        {
            get { return _namePhoto; }
            set { _namePhoto = value; }
        }

        /// <summary>
        /// Gets or sets the full name photo.
        /// </summary>
        /// <value>The full name photo.</value>
        [Description("String content full name photo.")]
        public string FullNamePhoto
        {
            get { return _fullNamePhoto; }
            set { _fullNamePhoto = value; }
        }

        /// <summary>
        /// Gets or sets the color text.
        /// </summary>
        /// <value>The color text.</value>
        [Description("Color for text field.")]
        public Color ColorText
        {
            get { return _colorText; }
            set { _colorText = value; }
        }

        /// <summary>
        /// Gets or sets the header group text.
        /// </summary>
        /// <value>The header group text.</value>
        [Description("String setting name control.")]
        public string HeaderGroupText
        {
            get { return _headerGroupText; }
            set { _headerGroupText = value; }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.CreateControl" /> event.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // This runs when the control is created, so this code does not push later changes to
            // ColorText or HeaderGroupText to the group box.
            if (GroupPhoto != null)
            {
                GroupPhoto.ForeColor = _colorText;
                GroupPhoto.Text = _headerGroupText;
            }
        }

        /// <summary>
        /// Refreshes the photo.
        /// </summary>
        public void RefreshPhoto()
        {
            if (PhotoContact != null)
            {
                // The Tag gets NamePhoto, not FullNamePhoto, unlike the pick and remove handlers,
                // which store the full file path or an empty string.
                PhotoContact.Tag = NamePhoto;
                PhotoContact.Image = this.ImagePhoto;
                // The shown image is replaced by a copy scaled to the button's current size, so
                // the result depends on the layout at the moment of the call.
                PhotoContact.Image = ControlTools.ResizeImage(PhotoContact.Image, PhotoContact.Size);
            }
        }

        private void PhotoContact_Click(object sender, System.EventArgs e)
        {
            string photoContact = "";

            if (changePhoto.ShowDialog() == DialogResult.OK)
                photoContact = changePhoto.FileName;

            // A cancelled dialog leaves the path empty, so the method returns before anything
            // changes and without raising ChangedPhoto.
            if (photoContact == string.Empty)
                return;

            if (PhotoContact != null)
            {
                PhotoContact.Tag = photoContact;
                PhotoContact.Image = ControlTools.LoadingBitmapImage(photoContact);
                PhotoContact.Image = ControlTools.ResizeImage(PhotoContact.Image, PhotoContact.Size);
                this.FullNamePhoto = PhotoContact.Tag.ToString();
            }

            if (ChangedPhoto != null)
                ChangedPhoto.Invoke(true);

            // Only this handler clears ImagePhoto after a pick; the menu path keeps the previous
            // value for a later RefreshPhoto.
            this.ImagePhoto = null;
        }

        private void rimuoviFotoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (PhotoContact != null)
            {
                // Removing stores an empty Tag, so FullNamePhoto becomes an empty string,
                // ImageError is resized into the photo's place, and the event still fires with
                // true.
                PhotoContact.Tag = "";
                PhotoContact.Image = this.ImageError;
                PhotoContact.Image = ControlTools.ResizeImage(PhotoContact.Image, PhotoContact.Size);
                this.FullNamePhoto = PhotoContact.Tag.ToString();
            }

            if (ChangedPhoto != null)
                ChangedPhoto.Invoke(true);
        }

        /// <summary>
        /// These are the same steps as PhotoContact_Click, reached from the context menu, except
        /// that ImagePhoto is left as it was.
        /// </summary>
        private void aggiungiFotoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string photoContact = "";

            if (changePhoto.ShowDialog() == DialogResult.OK)
                photoContact = changePhoto.FileName;

            if (photoContact == string.Empty)
                return;

            if (PhotoContact != null)
            {
                PhotoContact.Tag = photoContact;
                PhotoContact.Image = ControlTools.LoadingBitmapImage(photoContact);
                PhotoContact.Image = ControlTools.ResizeImage(PhotoContact.Image, PhotoContact.Size);
                this.FullNamePhoto = PhotoContact.Tag.ToString();
            }

            if (ChangedPhoto != null)
                ChangedPhoto.Invoke(true);
        }

        /// <summary>
        /// ChangePhoto delegate
        /// </summary>
        public delegate void ChangePhoto(bool changePhoto);
    }
}
