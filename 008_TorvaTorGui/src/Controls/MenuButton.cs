/*
 * Wraps an ImageButton in a user control and shows a drop-down menu right under it when it is
 * clicked. The image, tooltip and text properties pass straight through to the inner button and
 * keep no copy here. InitializeComponent builds the inner button, docks it to fill the control,
 * and wires its Click to MainButton_Click. It also builds a default menu with one item, which the
 * SubMenu property can replace.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace TorvaTor.Gui.Controls
{
    public class MenuButton : UserControl
    {
        private IContainer components;
        private ImageButton MainButton;
        /// <summary>
        /// Created in InitializeComponent with the components container as owner, so Dispose frees
        /// the default menu along with the container.
        /// </summary>
        private ContextMenuStrip subMenu;
        private ToolStripMenuItem testToolStripMenuItem;

        #region Properties

        [Category("Appearance"), Description("Image to show when the button is hovered over.")]
        public Image HoverImage
        {
            get
            {
                return MainButton.HoverImage;
            }
            set
            {
                MainButton.HoverImage = value;
            }
        }

        #endregion

        #region Properties

        [Category("Appearance"), Description("Image to show when the button is depressed.")]
        public Image DownImage
        {
            get
            {
                return MainButton.DownImage;
            }
            set
            {
                MainButton.DownImage = value;
            }
        }

        #endregion

        #region Properties

        [Category("Appearance"), Description("Image to show when the button is not in any other state.")]
        public Image NormalImage
        {
            get
            {
                return MainButton.NormalImage;
            }
            set
            {
                MainButton.NormalImage = value;
            }
        }

        #endregion

        #region Properties

        [Category("Appearance"), Description("Image to show when the button is not in any other state.")]
        public Image DisableImage
        {
            get
            {
                return MainButton.DisableImage;
            }
            set
            {
                MainButton.DisableImage = value;
            }
        }

        #endregion

        #region Properties
        public string TextToolTip
        {
            get
            {
                return MainButton.TextToolTip;
            }
            set
            {
                MainButton.TextToolTip = value;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setting this replaces the default menu. A menu assigned here is not added to components,
        /// so this control's Dispose does not free it.
        /// </summary>
        [Category("Appearance"), Description("Submenu to show when the main button is pressed.")]
        public ContextMenuStrip SubMenu
        {
            get
            {
                return subMenu;
            }
            set
            {
                subMenu = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// UserControl hides Text from the designer by default. These attributes show it in the
        /// property grid and save it, so the text reaches the inner button.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("Appearance"), Description("The text associated with the control.")]
        public override string Text
        {
            get
            {
                return MainButton.Text;
            }
            set
            {
                MainButton.Text = value;
            }
        }

        #endregion

        #region Constructor, Destructor

        public MenuButton()
        {
            // Runs before InitializeComponent, so the hand cursor is already set when the child
            // button is added.
            this.Cursor = Cursors.Hand;
            this.InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void MainButton_Click(object sender, EventArgs e)
        {
            // MainButton fills the control at (0,0), so the anchor is (0, Height), the control's
            // bottom-left corner. PointToScreen turns it into screen coordinates. With a height of
            // 413, the menu opens 413 px below the control's top edge.
            this.subMenu.Show(this.PointToScreen( new Point(this.MainButton.Location.X, this.MainButton.Location.Y + this.MainButton.Height)));
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.subMenu = new ContextMenuStrip(this.components);
            this.testToolStripMenuItem = new ToolStripMenuItem();
            this.MainButton = new ImageButton();
            this.subMenu.SuspendLayout();
            ((ISupportInitialize)this.MainButton).BeginInit();
            this.SuspendLayout();
            // 
            // subMenu
            // 
            this.subMenu.Items.AddRange(new ToolStripItem[] { this.testToolStripMenuItem });
            this.subMenu.Name = "subMenu";
            this.subMenu.Size = new Size(94, 26);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new Size(93, 22);
            this.testToolStripMenuItem.Text = "test";
            // 
            // MainButton
            // 
            this.MainButton.DialogResult = DialogResult.None;
            this.MainButton.DisableImage = null;
            this.MainButton.Dock = DockStyle.Fill;
            this.MainButton.DownImage = null;
            this.MainButton.HoverImage = null;
            this.MainButton.Location = new Point(0, 0);
            this.MainButton.Name = "MainButton";
            this.MainButton.NormalImage = null;
            this.MainButton.Size = new Size(279, 413);
            this.MainButton.TabIndex = 0;
            this.MainButton.TabStop = false;
            this.MainButton.TextToolTip = null;
            this.MainButton.Click += new EventHandler(this.MainButton_Click);
            // 
            // MenuButton
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.MainButton);
            this.Name = "MenuButton";
            this.Size = new Size(279, 413);
            this.subMenu.ResumeLayout(false);
            ((ISupportInitialize)this.MainButton).EndInit();
            this.ResumeLayout(false);
        }
    }
}
