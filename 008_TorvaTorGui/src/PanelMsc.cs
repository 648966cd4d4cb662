using System.Windows.Forms;

namespace TorvaTor.Gui
{
    /// <summary>
    /// The panel inside a TabPageMsc that holds an embedded MscSubform.
    /// </summary>
    public class PanelMsc : Panel
    {
    }
}
