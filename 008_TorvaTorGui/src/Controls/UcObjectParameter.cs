/*
 * Shows a permissions grid of functions with four checkbox columns and fills it from a DataTable.
 * InizializedGrid passes the table and column parameters to ControlTools, applies the background
 * color it returns, then clears any selection and unchecks every permission cell.
 */
namespace TorvaTor.Gui.Controls
{
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ucObjectParameter : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ucObjectParameter"/> class.
        /// </summary>
        public ucObjectParameter()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Inizializeds the grid.
        /// </summary>
        /// <param name="_listFunction">The _list function.</param>
        /// <param name="_parameterGrid">The _parameter grid.</param>
        public void InizializedGrid(DataTable _listFunction, string[] _parameterGrid)
        {
            Color _backgroudColor;
            // The color returned through the out parameter becomes the grid background, replacing
            // the designer's Control color.
            ControlTools.InizializeDataGrid(this.ListAllFunction, _listFunction, null, _parameterGrid, true, false, false, out _backgroudColor);
            this.ListAllFunction.BackgroundColor = _backgroudColor;
            this.ListAllFunction.ClearSelection();
            int i = 0;
            // In designer column order, indexes 2 to 5 are Lettura, Scrittura, Cancella and
            // Stampa; an empty table skips the loop.
            for (i = 0; i < this.ListAllFunction.Rows.Count; i++)
            {
                    this.ListAllFunction.Rows[i].Cells[2].Value = false;
                    this.ListAllFunction.Rows[i].Cells[3].Value = false;
                    this.ListAllFunction.Rows[i].Cells[4].Value = false;
                    this.ListAllFunction.Rows[i].Cells[5].Value = false;
            }
        }
    }
}
