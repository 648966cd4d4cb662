/*
 * Draws a custom button that paints itself into a cached off-screen bitmap and then copies that
 * bitmap onto the screen in one call. Each paint clears the bitmap to the parent's background
 * colour. It then draws either a filled or outlined shape, or a stretched state image chosen by
 * whether ImageUp is set, then the text, then the icon. Mouse, keyboard and focus handlers change
 * a private Up/Down/Hover state and invalidate, so the next paint picks colours, images and
 * one-pixel press offsets from that state. The text pass measures the caption and stores its size,
 * and the icon pass reads that size to place itself next to the text. As an IButtonControl,
 * PerformClick opens the optional SubMenu below the button before raising Click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls.ButtonImage
{
    /// <summary>
    /// Setting any appearance property calls Invalidate, so the off-screen image is rebuilt on the
    /// next paint rather than when the property changes.
    /// </summary>
    public class ButtonImage : Control, IButtonControl
    {
        /// <summary>
        /// Hover is set by mouse movement and by gaining focus. Up is set on mouse leave, mouse up,
        /// key up and focus loss. Down is set by a mouse press or by Return/Space.
        /// </summary>
        private enum State
        {
            Up,
            Down,
            Hover
        }

        /// <summary>
        /// Created once per control; OnMouseHover attaches TextToolTip to it.
        /// </summary>
        private readonly ToolTip toolTipButton;
        private SolidBrush _Brush;
        private Color _BackColor = Color.White;
        private Color _BackDownColor = Color.White;
        private ButtonAlign _ButtonAlign;
        private ButtonOrientation _ButtonOrientation = ButtonOrientation.Horizontal;
        private ButtonShape _ButtonShape;
        private Direction _GradientDirection;
        private Color _ForeColor = Color.Black;
        private Color _ForeColorDisabled = Color.Gray;
        private Color _ForeDownColor = Color.Black;
        private Bitmap _Icon;
        private Bitmap _IconDisabled;
        private int _IconMargin = 3;
        private int _IconTextMargin = 3;
        private bool _ImageShift = true;
        private Bitmap _ImageDisabled;
        private Bitmap _ImageDown;
        private Bitmap _ImageHover;
        private Bitmap _ImageUp;
        /// <summary>
        /// Reused across paints and replaced only when the control's size no longer matches it.
        /// </summary>
        private Bitmap _OffScreenBitmap;
        private Pen _Pen;
        private bool _ShowBorder = true;
        private bool _ShowGradient;
        /// <summary>
        /// Selects the colour set in CollectColors, the image in DrawImageButton and whether text
        /// and icon shift by one pixel.
        /// </summary>
        private State _State;
        private bool _TextShift = true;
        private SolidBrush _TextBrush;
        /// <summary>
        /// Written by DrawStringToButton on every paint and read afterwards by DrawIconToButton, so
        /// the text must be measured before the icon is placed.
        /// </summary>
        private SizeF _TextSize;
        private ContextMenuStrip _subMenu;
        private bool _Transparent = true;
        private bool _TransparentIcon = true;
        private bool _TransparentImage = true;

        /// <summary>
        /// Button constructor
        /// </summary>
        public ButtonImage()
        {
            // 80 by 20 pixels is the starting size until a designer or caller changes it.
            Size = new Size(80, 20);
            toolTipButton = new ToolTip();
        }

        /// <summary>
        /// Button's image
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Bitmap Image
        {
            // Image is only another name for ImageDown, so setting either replaces the
            // pressed-state bitmap and invalidates.
            get { return ImageDown; }
            set { ImageDown = value; }
        }

        /// <summary>
        /// These background members are hidden from the designer, and OnPaintBackground does
        /// nothing, so a background image set here is never painted.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ImageLayout BackgroundImageLayout
        {
            get { return base.BackgroundImageLayout; }
            set { base.BackgroundImageLayout = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Image BackgroundImage
        {
            get { return base.BackgroundImage; }
            set { base.BackgroundImage = value; }
        }

        /// <summary>
        ///   Button's align
        /// </summary>
        public ButtonAlign Align
        {
            get { return _ButtonAlign; }
            set
            {
                _ButtonAlign = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Button's Back Color
        /// </summary>
        public override Color BackColor
        {
            // The value is kept locally for painting and also passed to the base control, so
            // standard WinForms code sees the same colour.
            set
            {
                _BackColor = value;
                base.BackColor = value;
                Invalidate();
            }
            get { return _BackColor; }
        }

        /// <summary>
        /// Button's Back Down Color
        /// </summary>
        public Color BackDownColor
        {
            set
            {
                _BackDownColor = value;
                Invalidate();
            }
            get { return _BackDownColor; }
        }

        /// <summary>
        /// Show gradient
        /// </summary>
        public bool DrawGradient
        {
            set
            {
                _ShowGradient = value;
                Invalidate();
            }
            get { return _ShowGradient; }
        }

        /// <summary>
        /// Switch on/off button
        /// </summary>
        public new bool Enabled
        {
            // Hides the base property only to add an Invalidate, so the disabled text colour and
            // disabled images appear at once; code that reaches Enabled through a Control
            // reference skips this setter.
            set
            {
                base.Enabled = value;
                Invalidate();
            }
            get { return base.Enabled; }
        }

        /// <summary>
        /// Text Color
        /// </summary>
        public override Color ForeColor
        {
            set
            {
                _ForeColor = value;
                base.ForeColor = value;
                Invalidate();
            }
            get { return _ForeColor; }
        }

        /// <summary>
        /// Disabled Text Color
        /// </summary>
        public Color ForeColorDisabled
        {
            set
            {
                _ForeColorDisabled = value;
                Invalidate();
            }
            get { return _ForeColorDisabled; }
        }

        public Color ForeDownColor
        {
            set
            {
                _ForeDownColor = value;
                Invalidate();
            }
            get { return _ForeDownColor; }
        }

        /// <summary>
        /// Gradient Direction
        /// </summary>
        public Direction GradientDirection
        {
            set
            {
                _GradientDirection = value;
                Invalidate();
            }
            get { return _GradientDirection; }
        }

        /// <summary>
        /// Submenu to show when the button is clicked.
        /// </summary>
        [Category("Appearance")]
        [Description("SubMenu to show when the button is clicked.")]
        public ContextMenuStrip SubMenu
        {
            // The menu is not owned by the button; ShowContext only displays it.
            get { return this._subMenu; }
            set { this._subMenu = value; }
        }

        /// <summary>
        /// Button's Icon
        /// </summary>
        public Bitmap Icon
        {
            set
            {
                _Icon = value;
                Invalidate();
            }
            get { return _Icon; }
        }

        /// <summary>
        /// Button's Disabled Icon
        /// </summary>
        public Bitmap IconDisabled
        {
            set
            {
                _IconDisabled = value;
                Invalidate();
            }
            get { return _IconDisabled; }
        }

        /// <summary>
        /// Image Margin
        /// </summary>
        public int IconMargin
        {
            set
            {
                _IconMargin = value;
                Invalidate();
            }
            get { return _IconMargin; }
        }

        /// <summary>
        /// Image Shift
        /// </summary>
        public bool IconShift
        {
            set
            {
                _ImageShift = value;
                Invalidate();
            }
            get { return _ImageShift; }
        }

        public int IconTextMargin
        {
            set
            {
                _IconTextMargin = value;
                Invalidate();
            }
            get { return _IconTextMargin; }
        }

        /// <summary>
        /// Button's Disabled Image
        /// </summary>
        public Bitmap ImageDisabled
        {
            set
            {
                _ImageDisabled = value;
                Invalidate();
            }
            get { return _ImageDisabled; }
        }

        public Bitmap ImageDown
        {
            set
            {
                _ImageDown = value;
                Invalidate();
            }
            get { return _ImageDown; }
        }

        public Bitmap ImageUp
        {
            set
            {
                _ImageUp = value;
                Invalidate();
            }
            get { return _ImageUp; }
        }

        public Bitmap ImageHover
        {
            set
            {
                _ImageHover = value;
                Invalidate();
            }
            get { return _ImageHover; }
        }

        public ButtonOrientation Orientation
        {
            set
            {
                _ButtonOrientation = value;
                Invalidate();
            }
            get { return _ButtonOrientation; }
        }

        /// <summary>
        /// Button's shape
        /// </summary>
        public ButtonShape Shape
        {
            set
            {
                _ButtonShape = value;
                Invalidate();
            }
            get { return _ButtonShape; }
        }

        /// <summary>
        /// Show control's border
        /// </summary>
        public bool ShowBorder
        {
            set
            {
                _ShowBorder = value;
                Invalidate();
            }
            get { return _ShowBorder; }
        }

        /// <summary>
        /// Button's Text
        /// </summary>
        public override string Text
        {
            set
            {
                base.Text = value;
                Invalidate();
            }
            get { return base.Text; }
        }

        /// <summary>
        /// The tooltip is applied when the mouse first hovers, so a change takes effect at the next
        /// hover.
        /// </summary>
        [Localizable(true)]
        public string TextToolTip { get; set; }

        /// <summary>
        /// Stored for IButtonControl; the shown code never reads it.
        /// </summary>
        public DialogResult DialogResult { get; set; }

        /// <summary>
        /// Text Shift
        /// </summary>
        public bool TextShift
        {
            set
            {
                _TextShift = value;
                Invalidate();
            }
            get { return _TextShift; }
        }

        /// <summary>
        /// Transparent
        /// </summary>
        public bool Transparent
        {
            set
            {
                _Transparent = value;
                Invalidate();
            }
            get { return _Transparent; }
        }

        /// <summary>
        /// Transparent Icon
        /// </summary>
        public bool TransparentIcon
        {
            set
            {
                _TransparentIcon = value;
                Invalidate();
            }
            get { return _TransparentIcon; }
        }

        /// <summary>
        /// Transparent Image
        /// </summary>
        public bool TransparentImage
        {
            set
            {
                _TransparentImage = value;
                Invalidate();
            }
            get { return _TransparentImage; }
        }

        /// <summary>
        /// Up uses BackColor and ForeColor, while both Down and Hover use the down colours, so
        /// hovering already looks pressed. The pen for the border always matches the text colour of
        /// the state. Each call allocates fresh brush and pen objects.
        /// </summary>
        private void CollectColors()
        {
            if (_State == State.Up)
            {
                _Brush = new SolidBrush(_BackColor);
                _TextBrush = new SolidBrush(_ForeColor);
                _Pen = new Pen(_ForeColor);
            }
            else
            {
                _Brush = new SolidBrush(_BackDownColor);
                _TextBrush = new SolidBrush(_ForeDownColor);
                _Pen = new Pen(_ForeDownColor);
            }
            // Disabled changes only the text brush; the fill and border keep the state's colours.
            if (!Enabled)
            {
                _TextBrush = new SolidBrush(_ForeColorDisabled);
            }
        }

        private void CreateOffScreenBitmap()
        {
            // Example: after a resize from 80x20 to 100x20 the width check fails and a new 100x20
            // bitmap is allocated. Repaints at the same size reuse the old one.
            if (_OffScreenBitmap == null || !_OffScreenBitmap.Width.Equals(Width) || !_OffScreenBitmap.Height.Equals(Height))
            {
                _OffScreenBitmap = new Bitmap(Width, Height);
            }
        }

        /// <summary>
        ///   Kill!
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only managed drawing objects are released, and only on an explicit Dispose; the
            // finalizer passes false and skips them.
            if (disposing && _Brush != null)
            {
                _Brush.Dispose();
                _Brush = null;
            }
            if (disposing && _TextBrush != null)
            {
                _TextBrush.Dispose();
                _TextBrush = null;
            }
            base.Dispose(disposing);
        }

        ~ButtonImage()
        {
            // Runs only if Dispose was never called, and passes false so no other managed object
            // is touched from the finalizer thread.
            Dispose(false);
        }

        private void DrawButton()
        {
            // Without an ImageUp the button is drawn as a coloured shape; with one it is drawn
            // entirely from state images, so ImageDown and ImageHover alone do not switch to image
            // mode.
            if (_ImageUp == null)
            {
                DrawColorButton();
                return;
            }
            DrawImageButton();
        }

        //Painting button style
        private void DrawColorButton()
        {
            // Brushes must be chosen before drawing because the fill, border and text below all
            // read them.
            CollectColors();
            using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
            {
                switch (_ButtonShape)
                {
                    case ButtonShape.Rectangle:
                        // With no gradient and Transparent true, nothing is filled, so the parent
                        // colour cleared in OnPaint shows through inside the border.
                        if (!_ShowGradient)
                        {
                            if (!_Transparent)
                            {
                                _Surface.FillRectangle(_Brush, 0, 0, Width, Height);
                            }
                        }
                        else
                        {
                            // The gradient call receives the down colour and the normal back
                            // colour together with the direction and shape enums cast to int.
                            Draw.Gradient(_Surface, Bounds, _BackDownColor, BackColor, (int)_GradientDirection, (int)_ButtonShape);
                        }
                        if (_ShowBorder)
                        {
                            _Surface.DrawRectangle(_Pen, 0, 0, Width  - 1, Height  - 1);
                        }
                        // A focused button gets a second outline one pixel inside the first, so
                        // the focus cue is a thicker border; with ShowBorder false there is no
                        // focus cue.
                        if (Focused && _ShowBorder)
                        {
                            _Surface.DrawRectangle(_Pen, 1, 1, Width  - 3, Height  - 3);
                        }
                        break;
                    case ButtonShape.Ellipse:
                        if (!_ShowGradient)
                        {
                            if (!_Transparent)
                            {
                                _Surface.FillEllipse(_Brush, 0, 0, Width  - 1, Height  - 1);
                            }
                        }
                        else
                        {
                            Draw.Gradient(_Surface, Bounds, _BackDownColor, BackColor, (int)_GradientDirection, (int)_ButtonShape);
                        }
                        if (_ShowBorder)
                        {
                            _Surface.DrawEllipse(_Pen, 0, 0, Width  - 1, Height  - 1);
                        }
                        if (Focused && _ShowBorder)
                        {
                            _Surface.DrawEllipse(_Pen, 1, 1, Width  - 3, Height  - 3);
                        }
                        break;
                }
            }
            DrawStringToButton();
            DrawIconToButton();
        }

        /// <summary>
        /// The disabled icon is used only when the control is disabled and one is set; otherwise
        /// the normal icon is drawn even when disabled. Nothing is drawn when neither exists.
        /// </summary>
        private void DrawIconToButton()
        {
            Bitmap _Bitmap = null;
            if (!Enabled && _IconDisabled != null)
            {
                _Bitmap = _IconDisabled;
            }
            else
            {
                _Bitmap = _Icon;
            }
            if (_Bitmap != null)
            {
                var ia = new ImageAttributes();
                if (_TransparentIcon)
                {
                    // The colour of the top-left pixel becomes the transparent key, so every pixel
                    // of that exact colour is left out.
                    ia.SetColorKey(_Bitmap.GetPixel(0, 0), _Bitmap.GetPixel(0, 0));
                }
                Rectangle dstImg;
                dstImg = new Rectangle();
                var srcImg = new Rectangle(0, 0, _Bitmap.Width, _Bitmap.Height);
                dstImg = new Rectangle();
                dstImg.Width = _Bitmap.Width;
                dstImg.Height = _Bitmap.Height;
                //Vertical allign
                if (_ButtonOrientation == ButtonOrientation.Vertical)
                {
                    // Vertical layout centres icon, gap and text as one column. Example: Height
                    // 40, IconTextMargin 3, text height 13, icon 16 gives (40 - 32) / 2 = 4.
                    dstImg.Y = (int)((Height - (_IconTextMargin + _TextSize.Height + _Bitmap.Height)) / 2.0F);
                }
                else
                {
                    // Integer division: Height 20 and a 15-pixel icon give 10 - 7 = 3.
                    dstImg.Y = Height / 2 - _Bitmap.Height / 2;
                }
                //Horizontal align 
                switch (_ButtonAlign)
                {
                    case ButtonAlign.User:
                        dstImg.X = _IconMargin;
                        break;
                    case ButtonAlign.Left:
                        dstImg.X = 5;
                        break;
                    case ButtonAlign.Center:
                        if (_ButtonOrientation != ButtonOrientation.Horizontal)
                        {
                            dstImg.X = (Width - _Bitmap.Width) / 2;
                        }
                        else
                        {
                            // The icon and text are centred as one group, with a fixed 3-pixel
                            // gap. Example: Width 80, icon 16, text 40 gives (80 - 16 - 3 - 40) /
                            // 2 = 10.5, cut to 10. DrawStringToButton starts the text at (80 + 16
                            // + 3 - 40) / 2 = 29.5, just past the icon's end at 26 plus the gap.
                            dstImg.X = (int)((Width - _Bitmap.Width - 3 - _TextSize.Width) / 2.0F);
                        }
                        break;
                    case ButtonAlign.Right:
                        if (_ButtonOrientation != ButtonOrientation.Horizontal)
                        {
                            dstImg.X = Width - (_Bitmap.Width + 5);
                        }
                        else
                        {
                            // Puts the icon left of right-aligned text. Example: Width 80, icon
                            // 16, text 40 gives 80 - 64 = 16, so the icon ends 3 pixels before the
                            // text starts at 35.
                            dstImg.X = Width - (int)(_Bitmap.Width + 3 + _TextSize.Width + 5.0F);
                        }
                        break;
                }
                // The one-pixel press offset matches the text's TextShift, so icon and caption
                // move together when the button is down.
                if (_State == State.Down && _ImageShift)
                {
                    dstImg.Offset(1, 1);
                }
                using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
                {
                    // If drawing with the colour-key attributes throws, the icon is drawn again
                    // without them, so it still appears but without transparency.
                    try
                    {
                        _Surface.DrawImage(_Bitmap, dstImg, 0, 0, _Bitmap.Width, _Bitmap.Height, GraphicsUnit.Pixel, ia);
                    }
                    catch (Exception)
                    {
                        _Surface.DrawImage(_Bitmap, dstImg,srcImg, GraphicsUnit.Pixel);
                    }
                }
            }
        }

        /// <summary>
        /// Each state image is stretched to the full client area, whatever its own size.
        /// </summary>
        private void DrawImageButton()
        {
            CollectColors();
            using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
            {
                var ia = new ImageAttributes();
                if (_State == State.Up)
                {
                    // Up shows ImageUp when enabled, or when disabled but no ImageDisabled exists;
                    // ImageDisabled is used only in the Up state.
                    if (Enabled || (!Enabled && _ImageDisabled == null))
                    {
                        if (_TransparentImage)
                        {
                            ia.SetColorKey(_ImageUp.GetPixel(0, 0), _ImageUp.GetPixel(0, 0));
                        }
                        _Surface.DrawImage(_ImageUp, new Rectangle(0, 0, Width, Height), 0, 0, _ImageUp.Width, _ImageUp.Height, GraphicsUnit.Pixel, ia);
                    }
                    else
                    {
                        if (_TransparentImage)
                        {
                            ia.SetColorKey(_ImageDisabled.GetPixel(0, 0), _ImageDisabled.GetPixel(0, 0));
                        }
                        _Surface.DrawImage(_ImageDisabled, new Rectangle(0, 0, Width, Height), 0, 0, _ImageDisabled.Width, _ImageDisabled.Height, GraphicsUnit.Pixel, ia);
                    }
                }
                else if (_State == State.Hover)
                {
                    // Without an ImageHover nothing is drawn here, so the hovering button shows
                    // only the parent colour, text and icon.
                    if (_ImageHover != null)
                    {
                        if (_TransparentImage)
                        {
                            ia.SetColorKey(_ImageHover.GetPixel(0, 0), _ImageHover.GetPixel(0, 0));
                        }
                        _Surface.DrawImage(_ImageHover, new Rectangle(0, 0, Width, Height), 0, 0, _ImageHover.Width, _ImageHover.Height, GraphicsUnit.Pixel, ia);
                    }
                }
                else
                    if (_ImageDown != null)
                    {
                        // Down uses ImageDown, or when it is missing fills the whole surface with
                        // BackDownColor.
                        if (_TransparentImage)
                        {
                            ia.SetColorKey(_ImageDown.GetPixel(0, 0), _ImageDown.GetPixel(0, 0));
                        }
                        _Surface.DrawImage(_ImageDown, new Rectangle(0, 0, Width, Height), 0, 0, _ImageDown.Width, _ImageDown.Height, GraphicsUnit.Pixel, ia);
                    }
                    else
                    {
                        // Clear replaces the whole bitmap, including the parent colour laid down
                        // in OnPaint.
                        _Surface.Clear(_BackDownColor);
                    }
            }
            // Text is drawn before the icon because DrawIconToButton reads the _TextSize measured
            // in DrawStringToButton.
            DrawStringToButton();
            DrawIconToButton();
        }

        private void DrawStringToButton()
        {
            //compute text size
            float x, y;
            using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
            {
                // The caption is measured with the control's Font on every paint, so text or font
                // changes are reflected without extra bookkeeping.
                _TextSize = _Surface.MeasureString(Text, Font);
            }
            x = 0;
            y = 0;
            switch (_ButtonAlign)
            {
                // With an icon the text starts after icon, IconMargin and IconTextMargin; without
                // one it is centred. Vertical orientation then overrides both with IconMargin.
                case ButtonAlign.User:
                    if (_Icon != null)
                    {
                        x = _Icon.Width + _IconMargin + _IconTextMargin;
                    }
                    else
                    {
                        x = (Width - _TextSize.Width) / 2.0F;
                    }
                    // In vertical layout the text sits below the icon, so it no longer needs to
                    // clear the icon's width.
                    if (_ButtonOrientation == ButtonOrientation.Vertical)
                    {
                        x = _IconMargin;
                    }
                    break;
                case ButtonAlign.Left:
                    if (_Icon != null && _ButtonOrientation != ButtonOrientation.Vertical)
                    {
                        x = 5 + _Icon.Width + 3;
                    }
                    else
                    {
                        x = 5;
                    }
                    break;
                case ButtonAlign.Center:
                    if (_Icon != null && _ButtonOrientation != ButtonOrientation.Vertical)
                    {
                        // Shifts the centred text right by half of the icon plus the 3-pixel gap,
                        // so icon and text are centred together.
                        x = (Width + _Icon.Width + 3 - _TextSize.Width) / 2.0F;
                    }
                    else
                    {
                        x = (Width - _TextSize.Width) / 2.0F;
                    }
                    break;
                case ButtonAlign.Right:
                    if (_Icon != null && _ButtonOrientation != ButtonOrientation.Vertical)
                    {
                        x = Width - (_TextSize.Width + 5.0F);
                    }
                    else
                    {
                        x = Width - (_TextSize.Width + 5.0F);
                    }
                    break;
            }
            // When the text is at least as tall as the control, y stays 0 and the text starts at
            // the top edge.
            if (_TextSize.Height < Height)
            {
                if (_ButtonOrientation == ButtonOrientation.Vertical && Icon != null)
                {
                    Bitmap _Bitmap = null;
                    if (!Enabled && _IconDisabled != null)
                    {
                        _Bitmap = _IconDisabled;
                    }
                    else
                    {
                        _Bitmap = _Icon;
                    }
                    // Places the text below the icon plus IconTextMargin, using the same column as
                    // the icon. Example: Height 40, text 13, margin 3, icon 16 gives 4 + 16 + 3 =
                    // 23.
                    y = (int)((Height - (_TextSize.Height + _IconTextMargin + _Bitmap.Height)) / 2.0F) + _Bitmap.Height + _IconTextMargin;
                }
                else
                {
                    // Height / 2 is integer division. Example: Height 20 and text height 13 give
                    // 10 - 6.5 = 3.5.
                    y = Height / 2 - _TextSize.Height / 2.0F;
                }
            }
            // Moving the text one pixel right and down while pressed gives the sunken look; hover
            // does not shift it.
            if (_TextShift == true && _State == State.Down)
            {
                x++;
                y++;
            }
            using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
            {
                _Surface.DrawString(Text, Font, _TextBrush, x, y);
            }
        }

        /// <summary>
        /// On got focus
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus shows the hover look, so keyboard users see which button is active.
            _State = State.Hover;
            Invalidate();
        }

        /// <summary>
        /// On key down
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Only Return and Space press the button; the click itself is raised on key up.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                _State = State.Down;
                Invalidate();
            }
            base.OnKeyDown(e);
        }

        // on key press
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// On key up
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Any key released while the button is down restores the Up look, even a key other
            // than the one that pressed it.
            if (_State == State.Down)
            {
                _State = State.Up;
                Invalidate();
            }
            // Calls base.OnClick directly, so the keyboard path raises Click without opening
            // SubMenu, unlike PerformClick.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                base.OnClick(EventArgs.Empty);
            }
            base.OnKeyUp(e);
        }

        /// <summary>
        /// On lost focus
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            _State = State.Up;
            Invalidate();
        }

        /// <summary>
        /// On mouse move
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Every mouse move resets the state to Hover, even while a mouse button is held after
            // OnMouseDown set Down.
            _State = State.Hover;
            Invalidate();
            // Cursor.Current is set on each move, so the hand shows while the pointer is over the
            // button.
            Cursor.Current = Cursors.Hand;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            _State = State.Up;
            Invalidate();
        }

        protected override void OnMouseHover(EventArgs e)
        {
            // With no TextToolTip the tooltip keeps any text set earlier.
            if (TextToolTip  != null)
            {
                toolTipButton.SetToolTip(this, TextToolTip);
            }
            base.OnMouseHover(e);
        }

        /// <summary>
        /// On mouse down
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // The base handler runs first, so MouseDown listeners see the previous state before
            // the repaint is queued.
            _State = State.Down;
            Invalidate();
        }

        /// <summary>
        /// On mouse up
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            try
            {
                // Mouse up always returns to Up, even when the pointer is still over the button,
                // until the next move sets Hover.
                _State = State.Up;
                Invalidate();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// On paint
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Makes sure the off-screen bitmap matches the current size before anything is drawn
            // into it.
            CreateOffScreenBitmap();
            using (Graphics _Surface = Graphics.FromImage(_OffScreenBitmap))
            {
                // Starting each frame from the parent's colour lets transparent fills and
                // colour-keyed pixels blend with the parent.
                _Surface.Clear(Parent.BackColor);
            }
            DrawButton();
            // One copy to the screen draws the whole composed frame at once, which works with the
            // empty OnPaintBackground to avoid flicker.
            e.Graphics.DrawImage(_OffScreenBitmap, 0, 0);
        }

        /// <summary>
        /// On paint background
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // it will be empty-bodied so the background won't be repainted for multiple times 
            // The secret is to make anti-flicker
        }

        /// <summary>
        /// On resize
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        public void NotifyDefault(bool value)
        {
            // Stores the default-button flag that a form passes through IButtonControl; drawing
            // does not use it.
            isDefault = value;
        }

        private bool isDefault = false;

        public void PerformClick()
        {
            // The submenu opens one pixel below the bottom edge of the button before Click is
            // raised.
            ShowContext(this, new Point(0, this.Height + 1));
            base.OnClick(EventArgs.Empty);
        }

        public void ShowContext(Control c, Point p)
        {
            if (this._subMenu != null)
            {
                // Assigning through Image writes the same bitmap back into ImageDown, whose setter
                // invalidates the control.
                if (this.ImageDown != null)
                {
                    Image = ImageDown;
                }
                // Note we have to cover when ctx isn't assigned to any control.
                if (c == null)
                {
                    // A null control means the point is treated as a screen position.
                    _subMenu.Show(p);
                }
                else
                {
                    _subMenu.Show(c, p);
                }
            }
        }

        public void ShowContext(Point p)
        {
            // Passes a null control, so the point is used as screen coordinates rather than
            // relative to this button.
            ShowContext(null, p);
        }

    }
}
