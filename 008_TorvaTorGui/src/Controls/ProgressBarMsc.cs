/*
 * Draws a progress bar that either fills a "done" part and a "to do" part in proportion to Value
 * between Minimum and Maximum, or, in Marquee style, slides a 100-pixel block across the bar on a
 * timer. A centered label inside a transparent docked panel shows either a percentage-style text
 * or a current-of-total text, but not both. Each setter that changes appearance calls Invalidate.
 * OnPaint reads the current style, colors and range each time it runs, and it draws the border
 * last. The format and Show setters assign Value to itself so that the Value setter rebuilds the
 * label text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using TorvaTor.Gui.Utils;


namespace TorvaTor.Gui.Controls
{

    /// <summary>
    /// Outside Marquee style, the Minimum, Maximum and Value setters keep Minimum &lt;= Value &lt;=
    /// Maximum, and each one adjusts the others when needed.
    /// </summary>
    public class ProgressBarMsc : UserControl
    {

		private ProgressBarStyle _style;
		private int _minVal;
		private int _maxVal;
		private int _value;
		/// <summary>
		/// Horizontal pixel offset of the marquee block. It grows by 20 on each tick and wraps back
		/// to 0 in OnPaint once it passes the client width.
		/// </summary>
		private int _marqueeValue;

		const int BorderPenWidth = 1;


		#region "color members"

		/// <summary>
		/// This pen is static, so all instances share one pen. Each constructor and each
		/// BorderColor assignment replaces it for every bar.
		/// </summary>
		private static Pen _borderPen;

		private Color _borderColor;

		private Color _progBarColorDone;
		private Color _progBarColorToDo;

		private Color _progBarColorDoneGradient;
		private Color _progBarColorToDoGradient;

		private bool _useGradient;
		private bool _showPercentage = true;
		private bool _showCurrentOfTotal;

		#endregion


		private readonly Panel _panelLabelContainer;
		private readonly Label _labPercentage;
		/// <summary>
		/// It runs only in Marquee style at run time, and each tick moves the block and repaints.
		/// </summary>
		private Timer _marqueeTimer = new Timer();

		/// <summary>
		/// In the format strings, {0} receives Value and {1} receives Maximum.
		/// </summary>
		const string DEFAULT_CURRENT_OF_TOTAL = @"{0}/{1}";
		const string DEFAULT_PERCENTAGE = @"{0} %";
		private string _labelCurrentOfTotalTextFormat = DEFAULT_CURRENT_OF_TOTAL;
		private string _labelPercentageTextFormat = DEFAULT_PERCENTAGE;

		private IContainer components;

        #region Constructors

        public ProgressBarMsc()
		{
			_minVal = 0;
			_maxVal = 100;
			_value = 0;
			_borderPen = new Pen(Color.LightGray);
			_borderColor = Color.LightGray;

			_progBarColorDone = Color.LightGray;
			_progBarColorToDo = Color.White;

			_progBarColorDoneGradient = Color.White;
			_progBarColorToDoGradient = Color.White;



			_panelLabelContainer = new Panel {BackColor = Color.Transparent};

			_labPercentage = new Label {AutoSize = true};


			// Value is 0 at this point, so with the default format the label starts as "0 %".
			if (_showPercentage)
				_labPercentage.Text = string.Format(_labelPercentageTextFormat, Value);
			else if (_showCurrentOfTotal)
				_labPercentage.Text = string.Format(_labelCurrentOfTotalTextFormat, Value, Maximum);

			// let the label be visible 
			_labPercentage.Visible = true;


			// This goes through the BorderStyle override below, which keeps only Fixed3D and maps
			// every other value to None.
			BorderStyle = BorderStyle.None;

			// 
			// add controls 
			_panelLabelContainer.Controls.Add(_labPercentage);
			Controls.Add(_panelLabelContainer);
			// 



			_labelTextFormat_Center();



			// At 100 ms per tick and 20 pixels per tick, the block moves about 200 pixels per
			// second.
			_marqueeTimer.Interval = 100;
			_marqueeTimer.Tick += _marqueeTimer_Tick;
			_marqueeValue = 0;


			VisibleChanged += (o, s) =>
			{
				_marqueeValue = 0;
            };

		}

        #endregion



		#region methods and properties

		public ProgressBarStyle Style
		{
			get { return _style; }
			set
			{
				_style = value;

				// The timer stays stopped in the designer so the design surface does not animate,
				// and any other style stops it.
				if (_style == ProgressBarStyle.Marquee && !DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
					_marqueeTimer.Start();
				else if (_marqueeTimer.Enabled)
					_marqueeTimer.Stop();

				Invalidate();
			}
		}


		public string CurrentOfTotalTextFormat
		{
			get { return _labelCurrentOfTotalTextFormat; }
			set
			{
				// This only checks that the characters 1 and 0 both appear. For example, "{0} of
				// {1}" is kept, while "{0} done" falls back to "{0}/{1}".
				if (value.Contains("1") && value.Contains("0"))
					_labelCurrentOfTotalTextFormat = value;
				else
					_labelCurrentOfTotalTextFormat = DEFAULT_CURRENT_OF_TOTAL;

				// Reassigning Value reruns its setter, which reformats the label text. In Marquee
				// style that setter returns early, so the text stays as it was.
				Value = Value;
				Invalidate();
			}
		}
		public string PercentageTextFormat
		{
			get { return _labelPercentageTextFormat; }
			set
			{
				// The same character check applies, but only 0 is required: "{0}%" is kept and
				// "done" becomes "{0} %".
				_labelPercentageTextFormat = value.Contains("0") ? value : DEFAULT_PERCENTAGE;
				Value = Value;
				Invalidate();
			}
		}
		public bool ShowPercentage
		{
			get { return _showPercentage; }
			set
			{

				_showPercentage = value;
				//
				// they are mutually exclusive
				// so there is a simple if statement here
				// 
				if (_showCurrentOfTotal)
					_showCurrentOfTotal = !value;
				// 
				// true&&true = disaster => both would be visible
				// hence to avoid that:
				// 
				if (_showPercentage && !_showCurrentOfTotal)
					_labPercentage.Visible = _showPercentage;

				// we dont want the label visible. 
				// we explicitly toggle it as "not visible" (false), if both are disabled
				if (!_showPercentage && !_showCurrentOfTotal)
					_labPercentage.Visible = false;


				Value = Value;
				Invalidate();
			}
		}
		public bool ShowCurrentOfTotal
		{
			get { return _showCurrentOfTotal; }
			set
			{

				_showCurrentOfTotal = value; // value can be either false or true
				//
				// they are mutually exclusive
				// so there is a simple if statement here
				// 
				if (_showPercentage)
					_showPercentage = !value;
				// 
				// true&&true = disaster => both would be visible
				// hence to avoid that:
				// 
				if (_showCurrentOfTotal && !_showPercentage)
					_labPercentage.Visible = _showCurrentOfTotal;

				// we dont want the label visible. 
				// we explicitly toggle it as "not visible" (false), if both are disabled
				if (!_showPercentage && !_showCurrentOfTotal)
					_labPercentage.Visible = false;

				Value = Value;
				Invalidate();
			}
		}
		public bool UseGradient
		{
			get
			{
				return _useGradient;
			}
			set
			{
				_useGradient = value;
				Invalidate();
			}
		}



		/// <summary>
		/// Recenters the label. In percentage mode it also hides the label when it is taller or
		/// wider than the bar, so a 20-pixel-high label in a 16-pixel-high bar is hidden.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			_labelTextFormat_Center();


			if (_showPercentage)
			{
				// this will determine if the label fits into the control
				_labPercentage.Visible = _labPercentage.Height <= Height;
				_labPercentage.Visible = _labPercentage.Visible && !(_labPercentage.Width > Width);
			}


			// 
			// this should not be removed: because of the center
			// 
			_labPercentage.Location = new Point((Width - _labPercentage.Width) / 2, (ClientSize.Height - _labPercentage.Height) / 2);


			Invalidate();

		}
		/// <summary>
		/// The Windows Forms timer raises this on the UI thread. It only advances the offset and
		/// leaves the wrap-around to OnPaint.
		/// </summary>
		void _marqueeTimer_Tick(object sender, EventArgs e)
		{
			_marqueeValue += 20; // this is the increment of the movement
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{

			Brush brush = null;

			// Both rectangles start as the full client area and are narrowed below. A zero-width
			// control paints nothing, not even its border.
			RectangleF activeRectangle = ClientRectangle;
			RectangleF deactiveRectangle = ClientRectangle;
			if (activeRectangle.Width == 0)
				return;


			// Not disposed: the framework owns it, and the transparent child controls paint their
			// background with it afterwards.
			Graphics graphics = e.Graphics;
			{

				try
				{
					Brush brush2;

					// Gradients run vertically (90 degrees) from each base color to its gradient
					// color, across the full client rectangle.
					if (_useGradient)
					{

						brush = new LinearGradientBrush(activeRectangle, _progBarColorDone, _progBarColorDoneGradient, 90f);
						brush2 = new LinearGradientBrush(deactiveRectangle, _progBarColorToDo, _progBarColorToDoGradient, 90f);
					}
					else
					{
						brush = new SolidBrush(_progBarColorDone);
						brush2 = new SolidBrush(_progBarColorToDo);
					}


					// This is the fraction done. With Minimum 0, Maximum 200 and Value 50 it is
					// 0.25, so on a 400-pixel bar the done part is 100 pixels wide and the to-do
					// part is 300 pixels wide, starting at X = 100.
					float t2 = (float)(Value - Minimum) / (Maximum - Minimum);
					float t3 = 1 - t2;


					if (Style != ProgressBarStyle.Marquee)
					{
						activeRectangle.Width = activeRectangle.Width * t2;
						deactiveRectangle.Width = deactiveRectangle.Width * t3;

						// The to-do part starts where the done part ends, so the two fills sit
						// side by side.
						deactiveRectangle.X = activeRectangle.X + activeRectangle.Width;

						graphics.FillRectangle(brush, activeRectangle);
						graphics.FillRectangle(brush2, deactiveRectangle);
					}
					else
					{
						// Only the done brush is drawn in Marquee style, as a fixed 100-pixel-wide
						// block at the current offset; the rest of the bar shows the control
						// background.
						activeRectangle.Width = 100f;

						// reset..
						if (_marqueeValue > ClientRectangle.Width)
							_marqueeValue = 0;

						activeRectangle.X = _marqueeValue;

						graphics.FillRectangle(brush, activeRectangle);
												
					}


					// the border drawing no problem here
					Draw3DBorder(graphics);

				}
				catch (OverflowException)
				{
				}
				finally
				{
					if (brush != null)
						brush.Dispose();
				}
			}


		}



		public int Minimum
		{
			get { return _minVal; }
			set
			{

				// A negative minimum is raised to 0, and a minimum above Maximum pulls Maximum up
				// to it. Value is then raised to the new minimum through its own setter, so the
				// label also updates.
				if (value < 0)
				{
					value = 0;
				}
				if (value > _maxVal)
				{
					_maxVal = value;
				}
				_minVal = value;

				if (Value < _minVal)
				{
					Value = _minVal;
				}

				Invalidate();
			}
		}


		public int Maximum
		{
			get { return _maxVal; }
			set
			{
				// A maximum below Minimum pulls Minimum down to it. A Value above the new maximum
				// is clamped through the Value setter.
				if (value < _minVal)
				{
					_minVal = value;
				}
				_maxVal = value;
				if (Value > _maxVal)
				{
					Value = _maxVal;
				}
				Invalidate();
			}
		}


		/// <summary>
		/// Outside Marquee style this clamps into [Minimum, Maximum]: with a 0..100 range,
		/// assigning 150 stores 100 and assigning -5 stores 0. It then rewrites the label text for
		/// whichever display mode is active.
		/// </summary>
		public int Value
		{

			get { return _value; }
			set
			{

				// the value is not used when being in marquee style
				if (Style == ProgressBarStyle.Marquee)
				{
					return;
				}

				
				if (value < _minVal)
				{
					_value = _minVal;
				}
				else if (value > _maxVal)
				{
					_value = _maxVal;
				}
				else
				{
					_value = value;

				}

				if (_showPercentage)
					_labPercentage.Text = string.Format(_labelPercentageTextFormat, Value);
				else if (_showCurrentOfTotal)
					_labPercentage.Text = string.Format(_labelCurrentOfTotalTextFormat, Value, Maximum);

				// Recenters the label horizontally, because its auto-sized width may change with
				// the new text.
				_labPercentage.Left = Width / 2 - _labPercentage.Width / 2;

				
				Rectangle rectangle = default(Rectangle);
				try
				{


					// Rectangle for the active portion of the progress bar
					Rectangle activeRectangle = ClientRectangle;

					// Rectangle for the inactive portion of the progress bar
					Rectangle deactiveRectangle = ClientRectangle;


					var currentPercentage = ((float)(_value - _minVal) / (_maxVal - _minVal));
					var previousValue = ((float)(Value - _minVal) / (_maxVal - _minVal));


					activeRectangle.Width = (int)(activeRectangle.Width * currentPercentage);
					deactiveRectangle.Width = (int)(deactiveRectangle.Width * previousValue);


					if (activeRectangle.Width > deactiveRectangle.Width)
					{
						rectangle.X = deactiveRectangle.Size.Width;
						rectangle.Width = activeRectangle.Width - deactiveRectangle.Width + 1;
					}
					else
					{
						rectangle.X = activeRectangle.Size.Width;

						rectangle.Width = deactiveRectangle.Width - activeRectangle.Width + 1;

					}

					rectangle.Height = Height;


				}
				finally
				{

					// Invalidate(true) also repaints the child panel and label, not only the bar
					// itself.
					this.InvokeIfRequired(b =>
					{
						Invalidate(true);
					});
				}
				
			}//end-set
		}// end-Value Property

		public Color ProgressDoneColor
		{
			get { return _progBarColorDone; }
			set
			{
				_progBarColorDone = value;
				Invalidate();
			}
		}


		public Color ProgressToDoColor
		{
			get
			{
				return _progBarColorToDo;
			}
			set
			{
				_progBarColorToDo = value;
				Invalidate();
			}
		}



		public Color ProgressDoneGradient
		{
			get
			{
				return _progBarColorDoneGradient;
			}
			set
			{
				_progBarColorDoneGradient = value;
				Invalidate();
			}
		}
		public Color ProgressToDoGradient
		{
			get
			{
				return _progBarColorToDoGradient;
			}
			set
			{
				_progBarColorToDoGradient = value;
				Invalidate();
			}
		}

		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
				_borderPen = new Pen(value);
				Invalidate();
			}
		}

		public new BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			// Any value other than Fixed3D, including FixedSingle, is stored as None. Draw3DBorder
			// paints its outline in either case.
			set { base.BorderStyle = value == BorderStyle.Fixed3D ? value : BorderStyle.None; }
		}

		/// <summary>
		/// Draws a one-pixel outline along the client edges. BorderPenWidth is subtracted so the
		/// right and bottom lines fall on the last pixel column and row inside the control, for
		/// example x = 399 on a 400-pixel-wide bar.
		/// </summary>
		private void Draw3DBorder(Graphics g)
		{
			//
			//draw the border at the top and left of the progress bar
			g.DrawLine(_borderPen, new Point(ClientRectangle.Left, ClientRectangle.Top), new Point(ClientRectangle.Width - BorderPenWidth, ClientRectangle.Top));
			g.DrawLine(_borderPen, new Point(ClientRectangle.Left, ClientRectangle.Top), new Point(ClientRectangle.Left, ClientRectangle.Height - BorderPenWidth));
			//
			//draw the border at the bottom and right of the progress bar (white when 3D)
			Pen border2 = BorderStyle == BorderStyle.Fixed3D ? Pens.White : _borderPen;
			g.DrawLine(border2, new Point(ClientRectangle.Left, ClientRectangle.Height - BorderPenWidth), new Point(ClientRectangle.Width - BorderPenWidth, ClientRectangle.Height - BorderPenWidth));
			g.DrawLine(border2, new Point(ClientRectangle.Width - BorderPenWidth, ClientRectangle.Top), new Point(ClientRectangle.Width - BorderPenWidth, ClientRectangle.Height - BorderPenWidth));
		}

		/// <summary>
		/// Docks the panel to fill the control. When called from OnResize, the Left value set here
		/// is then replaced by the centered Location assigned there.
		/// </summary>
		private void _labelTextFormat_Center()
		{
			_panelLabelContainer.Dock = DockStyle.Fill;
			_labPercentage.Left = _panelLabelContainer.Width - _labPercentage.Width / 2;
		}

        #endregion


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets font-based autoscaling, double buffering, and a 628 by 48 default size while layout
		/// is suspended.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			DoubleBuffered = true;
			Name = "ProgressBarMsc";
			Size = new Size(628, 48);
			ResumeLayout(false);
		}

    }

}
