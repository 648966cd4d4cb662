using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.ComponentModel;

namespace TorvaTor.Gui.Controls
{
    public partial class TabControlMsc : TabControl
    {
        public delegate void OnHeaderCloseDelegate(object sender, CloseEventArgs e);

        private System.ComponentModel.Container _components = null;
        private readonly Bitmap _imgCloseNormal;
        private readonly Bitmap _imgCloseHovered;

        private Rectangle _tabTextArea;
        private Rectangle _closeIcon;
        private readonly MouseEventArgs _fakeArgs;
        private readonly float[] _activeTabTitlePosition;
        private readonly float[] _inActiveTabTitlePosition;
        private readonly Color[] _activeTabTitleColors;
        private Color[] _inActiveTabTitleColors;
        private readonly StringFormat _stringFormat;
        private bool _confirmOnClose = true;
        public bool ConfirmOnClose
        {
            get { return _confirmOnClose; }
            set { _confirmOnClose = value; }
        }
        public TabControlMsc()
        {
            InitializeComponent();
            TabStop = false;
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);

            _imgCloseNormal = ImageListIco.Close;
            _imgCloseHovered = ImageListIco.Close;
            _fakeArgs = new MouseEventArgs(MouseButtons.Middle, 0, 0, 0, 0);
            _activeTabTitlePosition = new float[] { 0.0f, 0.4f, 0.5f, 1.0f };
            _inActiveTabTitlePosition = new float[] { 0.0f, 1.0f };
            _activeTabTitleColors = new[] { SystemColors.ControlLightLight, Color.FromArgb(255, SystemColors.Control), SystemColors.ControlLight, SystemColors.Control };
            _stringFormat = new StringFormat { Alignment = StringAlignment.Center };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TabControl
            // 
            this.DrawMode = TabDrawMode.OwnerDrawFixed;

            this.ResumeLayout(false);
        }




        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(TorvaTor.Controls.Themes.Theme.Instance.Background);
            using (var g = e.Graphics)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                PaintTheTabPageBorder(e);
                for (var i = 0; i < TabCount; i++)
                {
                    _tabTextArea = GetTabRect(i);

                    if (i != SelectedIndex)
                    {
                        g.FillRectangle(Brushes.WhiteSmoke, _tabTextArea);
                    }
                    else
                    {
                        PaintTheSelectedTab(e);
                    }

                    var tabHeader = TabPages[i].Text;
                    var font = new Font("Calibri", 12, FontStyle.Regular);
                    var brush = new SolidBrush(i != SelectedIndex ? Color.DimGray : Color.White);
                    var sf = new StringFormat();

                    g.DrawString(tabHeader, font, brush, _tabTextArea, sf);

                    font.Dispose();
                    brush.Dispose();

                    PaintCloseButton(i, g, false);
                }
            }
        }

        private void PaintCloseButton(int nIndex, Graphics g, bool drawHoveredButton)
        {
            using (var img = drawHoveredButton ? _imgCloseHovered.Clone() as Bitmap : _imgCloseNormal.Clone() as Bitmap)
            {
                _tabTextArea = GetTabRect(nIndex);
                using (var closeButtonRegion = new GraphicsPath())
                {
                    closeButtonRegion.AddRectangle(_tabTextArea);

                    using (var gradientBrush = new LinearGradientBrush(_tabTextArea, SystemColors.Control, SystemColors.ControlLight, LinearGradientMode.Vertical))
                    {
                        if (img == null) return;
                        _closeIcon = new Rectangle(_tabTextArea.X + 10, _tabTextArea.Y + 1, img.Width, img.Height);
                        _closeIcon.X += _tabTextArea.Width - 30;
                        _closeIcon.Y += (_tabTextArea.Height - img.Height) / 2;
                        var shift = 10 + img.Width + 2;
                        _tabTextArea.X += shift;
                        _tabTextArea.Width -= shift;

                        g.DrawImage(img, _closeIcon);

                    }
                }
            }
        }

        private void PaintTheSelectedTab(PaintEventArgs e)
        {
            var currentTab = GetTabRect(SelectedIndex);
            var brush = new SolidBrush(Color.FromArgb(255, 217, 149, 43));
            var myTabRect = new Rectangle(currentTab.Left, currentTab.Top, currentTab.Width, currentTab.Height);
            e.Graphics.FillRectangle(brush, myTabRect);
            brush.Dispose();
            var myTabBorder = new Rectangle(currentTab.Left, currentTab.Top, currentTab.Width, currentTab.Height + 3);
            e.Graphics.DrawRectangle(Pens.Silver, myTabBorder);
        }

        private void PaintTheTabPageBorder(PaintEventArgs e)
        {
            if (TabCount > 0)
            {
                var borderArea = TabPages[0].Bounds;
                borderArea.Inflate(1, 1);

                ControlPaint.DrawBorder(e.Graphics, borderArea, Color.Silver, ButtonBorderStyle.Solid);

            }

        }
    }


}
