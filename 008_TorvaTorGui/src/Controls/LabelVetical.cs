/*
 * Draws RotatedText itself, rotated by RotationAngle degrees about the centre of the visible paint
 * area. Until RotatedText is assigned, the control's Name is drawn instead. Until Width or Height
 * is assigned, reading either one re-measures the text and resizes the control to fit. Setters
 * invalidate so the next paint uses the new values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
	public sealed class LabelVetical : Label
	{
		//Fields
		private int _rotationAngle = 0;
		private string _rotationText = string.Empty;
		private bool _textWasSetManually = false;
		/// <summary>
		/// Shared by Width and Height: assigning either one stops both from being re-measured.
		/// </summary>
		private bool _sizeWasSetManually = false;

		//Constructor
		public LabelVetical()
		{
			//Defaults
			_rotationText = string.Empty;
			_textWasSetManually = false;
			_sizeWasSetManually = false;

			//Width based on text
			base.Width = System.Windows.Forms.TextRenderer.MeasureText(this.RotatedText, this.Font).Width;
			base.Height = System.Windows.Forms.TextRenderer.MeasureText(this.RotatedText, this.Font).Height;
		}

		//Properties
		public int RotationAngle
		{
			get
			{
				return _rotationAngle;
			}
			set
			{
				_rotationAngle = value;
				this.Invalidate();
			}
		}

		[Browsable(false)]
		public new string Text
		{
			get
			{
				// Reads empty at any nonzero angle; otherwise returns RotatedText.
				if (this.RotationAngle != 0)
				{
					return string.Empty;
				}
				else
				{
					return this.RotatedText;
				}
			}
		}

		[Browsable(false)]
		public new bool AutoSize
		{
			get
			{
				return false;
			}
		}

		public string RotatedText
		{
			get
			{

				if (!_textWasSetManually)
				{
					return this.Name;
				}
				else
				{
					return _rotationText;
				}
			}
			set
			{
				_textWasSetManually = true;
				_rotationText = value;
				this.Invalidate();
			}
		}

		public new int Width
		{
			get
			{
				if (!_sizeWasSetManually)
				{
					// Reading Width resizes the control by writing the measured text width to
					// base.Width.
					base.Width = System.Windows.Forms.TextRenderer.MeasureText(this.RotatedText, this.Font).Width;
				}
				return base.Width;
			}
			set
			{
				_sizeWasSetManually = true;
				base.Width = value;
				this.Invalidate();
			}
		}

		public new int Height
		{
			get
			{
				if (!_sizeWasSetManually)
				{
					base.Height = System.Windows.Forms.TextRenderer.MeasureText(this.RotatedText, this.Font).Height;
				}
				return base.Height;
			}
			set
			{
				_sizeWasSetManually = true;
				base.Height = value;
				this.Invalidate();
			}
		}
		
		protected override void OnPaint(PaintEventArgs e)
		{
			// Moving the origin to the clip centre before rotating makes the text spin in place;
			// offsetting by half its measured size centres it there.
			SizeF s1 = e.Graphics.VisibleClipBounds.Size;
			e.Graphics.TranslateTransform(s1.Width / 2, s1.Height / 2);
			e.Graphics.RotateTransform(this.RotationAngle);
			SizeF s2 = e.Graphics.MeasureString(this.RotatedText, this.Font);
			using (Brush b = new SolidBrush(this.ForeColor))
			{

				e.Graphics.DrawString(this.RotatedText, this.Font, b, -s2.Width / 2, -s2.Height / 2);
				// Cleared so base.OnPaint and Paint handlers draw without the rotation.
				e.Graphics.ResetTransform();
			}
			base.OnPaint(e);
		}
	}
}
