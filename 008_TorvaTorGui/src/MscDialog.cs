using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Gui.Controls;

namespace TorvaTor.Gui
{
    public partial class MscDialog : Form
    {
        ToolTip toolTip;

        public MscDialog()
        {
            InitializeComponent();
            // Passing the designer container lets Dispose release the tooltip together with the
            // form.
            toolTip = new ToolTip(components);
        }

        /// <summary>
        /// Muestra en un tooltip la imagen asignada al PictureBox
        /// </summary>
        /// <param name="pic">PictureBox de la imagen</param>
        /// <param name="timeOut">Los milisegundos que se mostrará</param>
        protected virtual void ShowImageInfo(PictureBox pic, int timeOut = 3000)
        {
            // Nothing is shown when the box has no image.
            if (pic.Image != null)
            {
                toolTip.Show(TorvaTor.Gui.ControlTools.ShowImageInfo(ref pic), pic, timeOut);
            }
        }
    }
}
