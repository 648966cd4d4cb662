/*
 * A TextBox that limits typing to numeric input and reads its text as int, double, decimal or
 * nullable double, using the separators of the thread culture in effect at construction. OnKeyDown
 * classifies each key and stores the result in _nonNumberEntered. OnKeyPress, which follows for
 * the same keystroke, filters or rewrites the character only when that flag is set. Reading
 * DoubleValue normalises Text in place before parsing, and DecimalValue and DoubleNullableValue
 * both read through it.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using TorvaTor.Utils;

namespace TorvaTor.Gui.Controls
{
    public class DecimalBox : TextBox
    {
        /// <summary>
        /// Captured once, so a later culture change is not picked up; only its first character is
        /// compared against typed keys.
        /// </summary>
        private readonly string _decimalSeparator;
        private readonly string _groupSeparator;
        private readonly NumberFormatInfo _numberFormatInfo;
        /// <summary>
        /// Set by OnKeyDown and read by the OnKeyPress for the same keystroke; true means the
        /// character must go through the filter.
        /// </summary>
        private bool _nonNumberEntered;
        private IContainer components;

        public DecimalBox()
        {
            AllowSpace = false;
            _decimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            _groupSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberGroupSeparator;

            InitializeComponent();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            _nonNumberEntered = false;
            if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
            {
                if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
                {
                    if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Subtract)
                    {
                        _nonNumberEntered = true;
                    }
                }
            }

            if (Control.ModifierKeys == Keys.Shift)
            {
                _nonNumberEntered = true;
            }

            // Key value 189 is let through only when AcceptNegative is set, overriding both the
            // non-digit and Shift checks above.
            if (e.KeyValue == 189 && AcceptNegative)
            {
                _nonNumberEntered = false;
            }

            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (_nonNumberEntered)
            {
                if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != _decimalSeparator[0] && e.KeyChar != _groupSeparator[0])
                {
                    e.Handled = true;
                }

                // A second decimal separator is rejected, and returning here skips the
                // group-separator rewrite below.
                if (e.KeyChar == _decimalSeparator[0] && Text.IndexOf(_decimalSeparator, StringComparison.Ordinal) > -1)
                {
                    e.Handled = true;
                    return;
                }

                // With no decimal separator yet, a typed group separator becomes one: with ',' as
                // decimal and '.' as group, typing '.' after '12' gives '12,'.
                if (e.KeyChar == _groupSeparator[0] && Text.IndexOf(_decimalSeparator, StringComparison.Ordinal) < 0)
                {
                    e.KeyChar = _decimalSeparator[0];
                    return;
                }

                // Once a decimal separator exists, group separators are dropped.
                if (e.KeyChar == _groupSeparator[0])
                {
                    e.Handled = true;
                }
            }
        }

        public bool AcceptNegative { get; set; }
        public int IntValue { get { return BaseUtils.IntParse(Text); } }

        /// <summary>
        /// Représente la valeur decimal de la decimalbox
        /// </summary>
        public decimal DecimalValue
        {
            get
            {
                // Reading goes through DoubleValue, so it also rewrites Text, then parses that
                // double's string under the current culture.
                return decimal.Parse(DoubleValue.ToString(), NumberStyles.Float);
            }
            set
            {
                Text = value.ToString();
            }
        }

        /// <summary>
        /// Représente la valeur double de la decimalbox
        /// </summary>
        public double DoubleValue
        {
            get
            {
                // handle huge numbers if 1501100,0 occurs use 1501100,
                this.SuspendLayout();
                // With ',' as decimal and '.' as group, '1.000,5' becomes '1000,5' and '1.5'
                // becomes '1,5'.
                Text = Text.Replace(_groupSeparator
                , Text.IndexOf(_decimalSeparator, StringComparison.Ordinal) >= 0 ? "" : _decimalSeparator);

                // A leading separator gets a zero, so ',5' becomes '0,5'.
                if (Text.StartsWith(_decimalSeparator))
                    Text = "0" + Text;
                this.ResumeLayout();

                return BaseUtils.DoubleParse(Text);
            }
            set
            {
                Text = value.ToString();
            }
        }

        /// <summary>
        /// Représente la valeur double Nullable de la decimalbox
        /// </summary>
        public double? DoubleNullableValue
        {
            get
            {
                // Only an exactly empty Text yields null; whitespace still goes to DoubleValue.
                if (Text.Equals(string.Empty))
                {
                    return null;
                }

                return DoubleValue;
            }
            set
            {
                // A null value's ToString is an empty string, which the getter reads back as null.
                Text = value.ToString();
            }
        }

        public bool AllowSpace { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
