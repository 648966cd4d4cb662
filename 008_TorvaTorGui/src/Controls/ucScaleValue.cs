using TorvaTor.Utils;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// User control for scale value
    /// </summary>
    public partial class ucScaleValue : UserControl
    {
        private double scaleFactor;
        private AvailaleMeasurementUnits currentDisplayUnit;
        private bool needsConversion;

        /// <summary>
        /// Text display
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Text
        {
            get
            {
                // Reads the inner text box, not the UserControl's own Text.
                return txt_scaleBox.Text;
            }

            set
            {
                txt_scaleBox.Text = value;
            }
        }

        /// <summary>
        /// Text field text alignment
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public HorizontalAlignment TextAlign
        {
            get
            {
                return txt_scaleBox.TextAlign;
            }

            set
            {
                txt_scaleBox.TextAlign = value;
            }
        }

        /// <summary>
        /// Background Color
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public new Color BackColor
        {
            get
            {
                return txt_scaleBox.BackColor;
            }

            // Hides the inherited property and colors only the text box. The designer's White
            // assignment reaches the text box the same way.
            set
            {
                txt_scaleBox.BackColor = value;
            }
        }

        /// <summary>
        /// And possibility to set the control to read only
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public bool ReadOnly
        {
            get
            {
                return txt_scaleBox.ReadOnly;
            }

            set
            {
                txt_scaleBox.ReadOnly = value;
            }
        }

        /// <summary>
        /// Get value for DoubleValue, for legacy support.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                return ValueAsDouble;
            }

            set
            {
                // Formats with the current culture, the same culture ValueAsDouble parses with.
                Text = value.ToString();
            }
        }

        /// <summary>
        /// Options to display the scale label
        /// </summary>
        public bool ShowUnitsLabel
        {
            get
            {
                return ucScaleLbl.Visible;
            }

            set
            {
                ucScaleLbl.Visible = value;
            }
        }

        /// <summary>
        /// Returns the local value as a double
        /// </summary>
        public double ValueAsDouble
        {
            get
            {
                // An empty box counts as zero rather than failing to parse.
                if (string.IsNullOrEmpty(Text))
                {
                    return 0;
                }

                // Parses with the current culture and throws FormatException on text that is not a
                // number.
                return Convert.ToDouble(Text);
            }
        }

        /// <summary>
        /// Returns the local value in metric when using imperial display
        /// </summary>
        public double BaseValue
        {
            get
            {
                //If our display mode is in standard metric
                //don't do any additional computation.
                if (currentDisplayUnit == AvailaleMeasurementUnits.mm)
                {
                    return Text.ToDouble();
                }
                else
                {
                    // For pound the factor is .453592, so a displayed 10 becomes 4.53592 and then
                    // 5.
                    double result = ValueAsDouble * scaleFactor;
                    result = Math.Round(result, 0);
                    return result;
                }
            }
        }

        /// <summary>
        /// Scale Control Class Constructor
        /// </summary>
        public ucScaleValue()
        {
            InitializeComponent();
            // Hides the label by default. The host must set ShowUnitsLabel to show the unit.
            ShowUnitsLabel = false;
        }

        /// <summary>
        /// Event to signal when the text has changed.
        /// </summary>
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public event EventHandler TextChanged;

        /// <summary>
        /// Event to signal when the text field loses focus.
        /// </summary>
        public event EventHandler Leave;

        /// <summary>
        /// Event sent to this control to handle keys
        /// </summary>
        
        [Bindable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public event KeyEventHandler KeyUp;

        private void ucScaleValue_Load(object sender, EventArgs e)
        {
            // Events are wired only on Load, so text changes, keys and focus loss before the
            // control loads are not passed on.
            WireEvents();
            // Matches the control's height to the text box so the unit label adds no extra height.
            Height = txt_scaleBox.Height;
        }

        private void WireEvents()
        {
            txt_scaleBox.TextChanged += Txt_scaleBox_TextChanged;
            txt_scaleBox.Leave += Txt_scaleBox_Leave;
            txt_scaleBox.KeyUp += new KeyEventHandler(Txt_scaleBox_KeyUp);
        }

        private void Txt_scaleBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Passes the text box's own KeyEventArgs, so a subscriber that sets Handled changes
            // what the text box receives.
            KeyUp?.Invoke(this, e);
        }

        private void Txt_scaleBox_Leave(object sender, EventArgs e)
        {
            // Raised with this control as sender, not the inner text box.
            Leave?.Invoke(this, EventArgs.Empty);
        }

        private void Txt_scaleBox_TextChanged(object sender, EventArgs e)
        {
            TextChanged?.Invoke(this, EventArgs.Empty);
        }


        /// <summary>
        /// Gets the value of the textbox.
        /// </summary>
        /// <returns></returns>
        public string GetValue()
        {
            return txt_scaleBox.Text;
        }

        /// <summary>
        /// Set the value and scale of the control
        /// </summary>
        /// <param name="value"></param>
        /// <param name="scale"></param>
        public void SetControl(string value, double scale, bool needsConversion)
        {
            // Exact double equality, so only these four factors match. Any other scale, including
            // the pound factor, returns without changing the text, unit or stored factor.
            if (scale == 1)
            {
                SetControl(value, AvailaleMeasurementUnits.mm, needsConversion);
            }
            else if (scale == 10)
            {
                SetControl(value, AvailaleMeasurementUnits.cm, needsConversion);
            }
            else if (scale == 1000)
            {
                SetControl(value, AvailaleMeasurementUnits.m, needsConversion);
            }
            else if (scale == 25.4)
            {
                SetControl(value, AvailaleMeasurementUnits.@in, needsConversion);
            }
        }

        /// <summary>
        /// Set the value and scale of the control
        /// </summary>
        /// <param name="value"></param>
        /// <param name="scale"></param>
        /// <param name="needsConversion"></param>
        public void SetControl(string value, AvailaleMeasurementUnits scale, bool needsConversion)
        {
            this.needsConversion = needsConversion;

            // A unit not listed here keeps the previous scaleFactor.
            switch (scale)
            {
                case AvailaleMeasurementUnits.mm:
                    scaleFactor = 1;
                    break;
                case AvailaleMeasurementUnits.cm:
                    scaleFactor = 10;
                    break;
                case AvailaleMeasurementUnits.m:
                    scaleFactor = 1000;
                    break;
                case AvailaleMeasurementUnits.@in:
                    scaleFactor = 25.4;
                    break;
                case AvailaleMeasurementUnits.pound:
                    scaleFactor = .453592;
                    break;
            }

            // The unit is set before the text, whose TextChanged handlers may read BaseValue.
            currentDisplayUnit = scale;
            txt_scaleBox.Text = ScaleFunction.ConvertValue(value.ToDouble(), scaleFactor, this.needsConversion);
            ucScaleLbl.MeasurementUnit = scale;
        }

        /// <summary>
        /// Set the value and scale of the control
        /// </summary>
        /// <param name="value"></param>
        /// <param name="scale"></param>
        public void SetControl(double value, AvailaleMeasurementUnits scale, bool needsConversion)
        {
            SetControl(value.ToString(), scale, needsConversion);
        }
    }
}
