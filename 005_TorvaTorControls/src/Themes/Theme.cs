using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.Themes
{
    /// <summary>
    /// The application's appearance, one instance for all controls: the theme parts the controls
    /// read, and the methods that style dialogs and their buttons.
    /// </summary>
    public class Theme
    {
        static Theme instance;

        XmlColor background = Color.White;
        DialogsTheme dialogsTheme = new DialogsTheme();
        FlatButtonTheme flatButtonTheme = new FlatButtonTheme();
        StatusBarTheme statusBarTheme = new StatusBarTheme();
        ToolStripButtonTheme toolStripTheme = new ToolStripButtonTheme();
        ToolStripMenuItemTheme toolStripMenuItemTheme = new ToolStripMenuItemTheme();

        public static Theme Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Theme();
                }
                return instance;
            }
        }

        Theme()
        {
            // StatusBarTheme builds its font only in its setters.
            statusBarTheme.FontName = statusBarTheme.FontName;
        }

        public XmlColor Background
        {
            get { return this.background; }
        }

        public FlatButtonTheme FlatButtonTheme
        {
            get { return this.flatButtonTheme; }
        }

        internal StatusBarTheme StatusBarTheme
        {
            get { return this.statusBarTheme; }
        }

        public ToolStripButtonTheme ToolStripTheme
        {
            get { return this.toolStripTheme; }
        }

        public ToolStripMenuItemTheme ToolStripMenuItemTheme
        {
            get { return this.toolStripMenuItemTheme; }
        }

        /// <summary>
        /// Dialog background and font; child controls that set no font of their own take it.
        /// </summary>
        public void ThemeDialog(Form dialog)
        {
            dialog.BackColor = dialogsTheme.Background;
            dialog.Font = dialogsTheme.Font;
        }

        /// <summary>
        /// Styles a wizard again once its page is in place, the sidebar included.
        /// </summary>
        public void ThemeWizardDialog(Form wizard)
        {
            ThemeDialog(wizard);
            foreach (Control control in wizard.Controls)
            {
                if (control is SplitContainer)
                {
                    ((SplitContainer)control).Panel1.BackColor = dialogsTheme.SidebarBackground;
                }
            }
        }

        /// <summary>
        /// Command buttons of a dialog: the flat button colours at the dialog font.
        /// </summary>
        public void ThemeButtonsAsDialogHeaderButton(params WebButton[] buttons)
        {
            foreach (WebButton button in buttons)
            {
                StyleButton(button, flatButtonTheme.BackColor, flatButtonTheme.ForeColor, dialogsTheme.Font);
            }
        }

        /// <summary>
        /// Smaller buttons inside a dialog; only a highlighted one takes the flat button colours.
        /// </summary>
        public void ThemeButtonsAsDialogSmallButton(bool highlighted, params WebButton[] buttons)
        {
            Font font = new Font(dialogsTheme.FontName, dialogsTheme.FontSize - 1f);
            foreach (WebButton button in buttons)
            {
                StyleButton(button,
                    highlighted ? (Color)flatButtonTheme.BackColor : (Color)dialogsTheme.SidebarBackground,
                    highlighted ? (Color)flatButtonTheme.ForeColor : Color.DimGray,
                    font);
            }
        }

        static void StyleButton(WebButton button, Color backColor, Color foreColor, Font font)
        {
            if (button == null)
            {
                return;
            }
            button.BackColor = backColor;
            button.ForeColor = foreColor;
            button.FlatAppearance.MouseOverBackColor = ControlPaint.Light(backColor);
            button.Font = font;
        }
    }
}
