using System;
using System.IO;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Documents;
using TorvaTor.Gui;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// Opens order documents
    /// </summary>
    public static class DocumentOrderProvider
    {
        #region Member Variables

        /// <summary>
        /// Stays null until OrderOpener is assigned; while null, OrderOpenFile shows the licence
        /// message and returns Failed instead of opening a tab.
        /// </summary>
        private static Func<ComOrdersEntity, MscSubform> _orderOpener;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only, so callers can install or replace the opener but never read it back;
        /// assigning null brings back the licence message path.
        /// </summary>
        public static Func<ComOrdersEntity, MscSubform> OrderOpener { set => _orderOpener = value; }

        #endregion

        #region Methods

        /// <summary>
        /// Open a document specified from the parameters
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="checkForConversion">Check if we should convert the file</param>
        /// <returns></returns>
        public static DocumentOpeningResult OpenDocument(ComOrdersEntity document, bool checkForConversion = true)
        {
            // Verifica se le commesse sono presenti
            if (!FileTools.PathExists(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.ORDERS_PATH)))
                FileTools.DirectoryCreateStructure(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.ORDERS_PATH));

            // Se il file da aprire è presente richiama la funzione di apertura
            if (FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.ORDERS_PATH),
                document.OrderYear, document.OrderNumber, document.OrderFileName) != null &&
                File.Exists(FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.ORDERS_PATH),
                document.OrderYear, document.OrderNumber, document.OrderFileName)))
            {
                // Only reached when the combined path is non-null and the file exists on disk; the
                // order's own ID check still happens inside OrderOpenFile.
                return OrderOpenFile(document);
            }

            // Ritorna
            return DocumentOpeningResult.Failed;
        }

        /// <summary>
        /// Open an order in a tab
        /// </summary>
        /// <param name="order">Order</param>
        /// <returns>Operation result</returns>
        public static DocumentOpeningResult OrderOpenFile(ComOrdersEntity order)
        {
            //Controlla i dati essenziali
            if (order.ID <= 0) return DocumentOpeningResult.Failed;

            // Open the order
            if (_orderOpener != null)
            {
                // The tab caption is the resource format with the file name minus ".mord"; for
                // "A12.mord" the placeholder gets "A12". The opener is invoked from inside the
                // delegate handed to the form manager.
                FormManager.OpenChildFormInTab(string.Format(TorvaTor.Elvero.Resources.Properties.Resources.ORDER_TAB_CAPTION,
                    (order.OrderFileName).Replace(".mord", "")),
                    (out MscSubform f) => f = _orderOpener(order));

                // OK means only that the tab opening was requested, not that the opener produced a
                // usable form.
                return DocumentOpeningResult.OK;
            }

            // Licensing error
            try
            { throw new InvalidOperationException("You don't have the license to open this kind of file!"); }
            catch (InvalidOperationException ex) { MessageBox.Show(ex.Message); }

            // Both a missing opener and an ID of zero or less end here, so callers cannot tell a
            // licence problem from bad data by the result alone.
            return DocumentOpeningResult.Failed;
        }
        #endregion
    }
}
