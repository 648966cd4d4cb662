/*
 * Makes a PictureBox behave as a button that swaps its Image by state. The mouse handlers and
 * OnEnabledChanged update the hover and down flags and call ShowStateImage, and each image setter
 * calls it too, so a change shows at once. OnClick passes DialogResult to the containing form and
 * opens SubMenu, and OnPaint draws Text over the picture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// A picture that works as a button: it shows NormalImage, HoverImage under the mouse,
    /// DownImage while pressed and DisableImage when disabled (NormalImage where one is missing),
    /// draws its Text centred, sets the form's DialogResult and opens SubMenu when clicked.
    /// </summary>
    public class ImageButton : PictureBox, IButtonControl
    {
        Image hoverImage;
        Image downImage;
        Image normalImage;
        Image disableImage;
        bool hover;
        /// <summary>
        /// Set only by a left-button press; a press with any other button clears it.
        /// </summary>
        bool down;
        string textToolTip;
        readonly ToolTip toolTip = new ToolTip();

        public ImageButton()
        {
        }

        public ImageButton(IContainer container) : this()
        {
            // Adding the button to the designer's container makes the container dispose it along
            // with itself.
            container.Add(this);
        }

        [Category("Appearance"), Description("Image to show when the button is hovered over.")]
        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; ShowStateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the button is depressed.")]
        public Image DownImage
        {
            get { return downImage; }
            set { downImage = value; ShowStateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the button is not in any other state.")]
        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; ShowStateImage(); }
        }

        [Category("Appearance"), Description("Image to show when the button is disabled.")]
        public Image DisableImage
        {
            get { return disableImage; }
            set { disableImage = value; ShowStateImage(); }
        }

        public string TextToolTip
        {
            get
            {
                return textToolTip;
            }
            set
            {
                textToolTip = value;
                // Each button owns its own ToolTip instance, which takes the text as soon as it is
                // set.
                toolTip.SetToolTip(this, value);
            }
        }

        public DialogResult DialogResult { get; set; }

        [Category("Appearance"), Description("Menu to show under the button when it is clicked.")]
        public ContextMenuStrip SubMenu { get; set; }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
                Invalidate();
            }
        }

        /// <summary>
        /// IButtonControl requires this method; the button draws no default-button look, so the
        /// call has no effect.
        /// </summary>
        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            // A disabled button ignores PerformClick, so the form's AcceptButton or CancelButton
            // keys do nothing while it is disabled.
            if (Enabled)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Form form = FindForm();
            // DialogResult.None leaves the form's result alone; any other value is set on the
            // form, which closes a modal dialog.
            if (form != null && DialogResult != DialogResult.None)
            {
                form.DialogResult = DialogResult;
            }
            if (SubMenu != null)
            {
                // The menu opens at the button's bottom-left corner, in the button's own
                // coordinates.
                SubMenu.Show(this, new Point(0, Height));
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            ShowStateImage();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            // Leaving also ends the press, so the pressed image doesn't stick when the mouse is
            // released outside.
            down = false;
            ShowStateImage();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            down = e.Button == MouseButtons.Left;
            ShowStateImage();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            down = false;
            ShowStateImage();
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            ShowStateImage();
            base.OnEnabledChanged(e);
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (!string.IsNullOrEmpty(Text))
            {
                // The text is centred both ways and wraps at word breaks; a disabled button draws
                // it in the system grey.
                TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
            }
        }

        void ShowStateImage()
        {
            // Example: disabled with no DisableImage gives null, so NormalImage shows; pressed
            // while hovered gives DownImage, since down is tested before hover.
            Image image = !Enabled ? disableImage : down ? downImage : hover ? hoverImage : null;
            Image = image ?? normalImage;
        }
    }
}
