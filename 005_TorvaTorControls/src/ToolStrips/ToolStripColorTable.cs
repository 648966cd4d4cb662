/*
 * Supplies the colors a professional tool strip renderer asks for when it paints buttons, menus,
 * grips, separators and strip backgrounds, replacing the system palette with white and fixed
 * grays. Each property either returns a constant or returns another property of this table.
 * Because those calls are virtual, they resolve to this class's own overrides, so every button
 * highlight and border ends up white. The table keeps no state of its own.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    public class ToolStripColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Resolves through the overridden ButtonSelectedGradientMiddle, so it yields white;
        /// changing that property changes this highlight too.
        /// </summary>
        public override Color ButtonSelectedHighlight
        {
            get
            {
                return ButtonSelectedGradientMiddle;
            }
        }

        /// <summary>
        /// Reuses ButtonSelectedBorder, which is white here, so the highlight border matches the
        /// plain selected border.
        /// </summary>
        public override Color ButtonSelectedHighlightBorder
        {
            get
            {
                return ButtonSelectedBorder;
            }
        }

        /// <summary>
        /// Follows ButtonPressedGradientMiddle, giving white for the pressed highlight.
        /// </summary>
        public override Color ButtonPressedHighlight
        {
            get
            {
                return ButtonPressedGradientMiddle;
            }
        }

        /// <summary>
        /// Chains twice: ButtonPressedBorder returns ButtonSelectedBorder, which returns white.
        /// </summary>
        public override Color ButtonPressedHighlightBorder
        {
            get
            {
                return ButtonPressedBorder;
            }
        }

        /// <summary>
        /// Tracks ButtonCheckedGradientMiddle, so the checked highlight is white as well.
        /// </summary>
        public override Color ButtonCheckedHighlight
        {
            get
            {
                return ButtonCheckedGradientMiddle;
            }
        }

        /// <summary>
        /// Takes the selected border rather than a checked one, so checked, pressed and selected
        /// buttons share the same white border.
        /// </summary>
        public override Color ButtonCheckedHighlightBorder
        {
            get
            {
                return ButtonSelectedBorder;
            }
        }

        public override Color ButtonPressedBorder
        {
            get
            {
                return ButtonSelectedBorder;
            }
        }

        /// <summary>
        /// Root of the border chain above; changing this color recolors every button border
        /// property that refers to it.
        /// </summary>
        public override Color ButtonSelectedBorder
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// The checked, selected and pressed gradients all begin, peak and end at white, so a
        /// hovered, pressed or checked button shows a flat white fill with no visible gradient.
        /// </summary>
        public override Color ButtonCheckedGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonCheckedGradientMiddle
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonCheckedGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonSelectedGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonSelectedGradientMiddle
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonSelectedGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonPressedGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonPressedGradientMiddle
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ButtonPressedGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Check mark backgrounds stay white in the normal, selected and pressed states.
        /// </summary>
        public override Color CheckBackground
        {
            get
            {
                return Color.White;
            }
        }

        public override Color CheckSelectedBackground
        {
            get
            {
                return Color.White;
            }
        }

        public override Color CheckPressedBackground
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// Both grip shades are the same white, so the grip's dots have no light-to-dark contrast.
        /// </summary>
        public override Color GripDark
        {
            get
            {
                return Color.White;
            }
        }

        public override Color GripLight
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// The image margin runs from white at the start to light gray, 233 on each channel, at the
        /// end.
        /// </summary>
        public override Color ImageMarginGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ImageMarginGradientMiddle
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ImageMarginGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        /// <summary>
        /// When revealed, the margin drops the gradient and shows the flat 233 gray end color
        /// throughout.
        /// </summary>
        public override Color ImageMarginRevealedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        public override Color ImageMarginRevealedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        public override Color ImageMarginRevealedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        /// <summary>
        /// Begin and end are both 240 gray, so the menu strip paints a flat fill.
        /// </summary>
        public override Color MenuStripGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        public override Color MenuStripGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        /// <summary>
        /// Equal red, green and blue channels keep every color from here down a neutral gray; this
        /// selected item is near-white at 249.
        /// </summary>
        public override Color MenuItemSelected
        {
            get
            {
                return Color.FromArgb(255, 249, 249, 249);
            }
        }

        /// <summary>
        /// Item border at 233, a step darker than the 254 selected fill below.
        /// </summary>
        public override Color MenuItemBorder
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        /// <summary>
        /// Menu outline at 211, darker than the 233 dropdown background, so the edge stands out.
        /// </summary>
        public override Color MenuBorder
        {
            get
            {
                return Color.FromArgb(255, 211, 211, 211);
            }
        }

        /// <summary>
        /// Flat 254 fill for a selected item, almost white.
        /// </summary>
        public override Color MenuItemSelectedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 254, 254, 254);
            }
        }

        public override Color MenuItemSelectedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 254, 254, 254);
            }
        }

        /// <summary>
        /// Pressed items use the same 233 gray for begin, middle and end.
        /// </summary>
        public override Color MenuItemPressedGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        public override Color MenuItemPressedGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        public override Color MenuItemPressedGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        /// <summary>
        /// Rafting container colors are a flat 193 gray.
        /// </summary>
        public override Color RaftingContainerGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 193, 193, 193);
            }
        }

        public override Color RaftingContainerGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 193, 193, 193);
            }
        }

        /// <summary>
        /// Separators pair a 211 dark shade with a 246 light shade.
        /// </summary>
        public override Color SeparatorDark
        {
            get
            {
                return Color.FromArgb(255, 211, 211, 211);
            }
        }

        public override Color SeparatorLight
        {
            get
            {
                return Color.FromArgb(255, 246, 246, 246);
            }
        }

        /// <summary>
        /// The status strip gradient is a flat 148 gray, the darkest opaque fill in the table.
        /// </summary>
        public override Color StatusStripGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 148, 148, 148);
            }
        }

        public override Color StatusStripGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 148, 148, 148);
            }
        }

        /// <summary>
        /// Alpha 0 makes the tool strip border fully transparent, so strips draw without a visible
        /// outline.
        /// </summary>
        public override Color ToolStripBorder
        {
            get
            {
                return Color.FromArgb(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Dropdowns open on 233 gray, matching the pressed item and the image margin end color.
        /// </summary>
        public override Color ToolStripDropDownBackground
        {
            get
            {
                return Color.FromArgb(255, 233, 233, 233);
            }
        }

        /// <summary>
        /// Tool strip gradients are flat 240 gray, the same as the menu strip.
        /// </summary>
        public override Color ToolStripGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        public override Color ToolStripGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        public override Color ToolStripGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        /// <summary>
        /// Content panel and tool strip panel backgrounds are plain white.
        /// </summary>
        public override Color ToolStripContentPanelGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ToolStripContentPanelGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ToolStripPanelGradientBegin
        {
            get
            {
                return Color.White;
            }
        }

        public override Color ToolStripPanelGradientEnd
        {
            get
            {
                return Color.White;
            }
        }

        /// <summary>
        /// The overflow button repeats the strip's 240 gray so it blends with the strip body.
        /// </summary>
        public override Color OverflowButtonGradientBegin
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        public override Color OverflowButtonGradientMiddle
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }

        public override Color OverflowButtonGradientEnd
        {
            get
            {
                return Color.FromArgb(255, 240, 240, 240);
            }
        }
    }
}
