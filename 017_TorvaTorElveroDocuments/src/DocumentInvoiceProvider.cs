/*
 * Opens a stored invoice in a GUI tab, but only when its file is found on disk. OpenDocument
 * builds the invoice folder from the configured invoices path and a subfolder chosen by invoice
 * type, and creates that folder if it is missing. It then looks for the file under year and number
 * subfolders and hands the invoice to InvoiceOpenFile. InvoiceOpenFile works only after
 * InvoiceOpener has been assigned; until then it shows a message and returns Failed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Documents;
using TorvaTor.Gui;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using InvoiceType = TorvaTor.Databases.Constants.FieldConstrains.InvoiceType;

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// Opens invoice documents
    /// </summary>
    public static class DocumentInvoiceProvider
    {
        #region Member Variables

        /// <summary>
        /// Shared by all callers. It stays null until InvoiceOpener is assigned, and
        /// InvoiceOpenFile reads it on every call.
        /// </summary>
        private static Func<ComInvoicesEntity, MscSubform> _invoiceOpener;

        #endregion

        #region Properties

        public static Func<ComInvoicesEntity, MscSubform> InvoiceOpener { set => _invoiceOpener = value; }

        #endregion

        #region Methods

        /// <summary>
        /// Open a document specified from the parameters
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="checkForConversion">Check if we should convert the file</param>
        /// <returns></returns>
        public static DocumentOpeningResult OpenDocument(ComInvoicesEntity document, bool checkForConversion = true)
        {
            // The invoice type is cast to long to look up its progressive record, and that
            // record's TableAddField1 names the subfolder for this type.
            string invoiceType = DefaultProviders.LocalProvider.ApplicationTables.GetProgressiveInvoice((long)document.InvoiceType).TableAddField1;

            // The file is expected at invoices path, type folder, year, number and file name, in
            // that order.
            string localPath = FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.INVOICES_PATH), invoiceType);
            string invoiceYear = document.InvoiceYear;
            string invoiceNumber = document.InvoiceNumber;
            
            // Verifica se le cartelle delle fatture/ddt interne sono presenti
            if (!FileTools.PathExists(localPath))
                FileTools.DirectoryCreateStructure(localPath);

            // Se il file da aprire è presente richiama la funzione di apertura
            if (FileTools.PathsCombine(localPath, invoiceYear, 
                invoiceNumber, document.InvoiceFileName) != null &&
                File.Exists(FileTools.PathsCombine(localPath, invoiceYear,
                invoiceNumber, document.InvoiceFileName)))
            {
                // The result of InvoiceOpenFile is returned unchanged; a missing file gives Failed
                // without calling it.
                return InvoiceOpenFile(document);
            }

            // Ritorna
            return DocumentOpeningResult.Failed;
        }
        
        /// <summary>
        /// Open an invoice in a tab
        /// </summary>
        /// <param name="invoice">Invoice</param>
        /// <returns>Operation result</returns>
        public static DocumentOpeningResult InvoiceOpenFile(ComInvoicesEntity invoice)
        {
            //Controlla i dati essenziali
            if (invoice.ID <= 0) return DocumentOpeningResult.Failed;

            // Apre il documento
            if (_invoiceOpener != null)
            {
                // An invoice type that no case below matches keeps this empty caption, so
                // string.Format produces an empty tab title.
                string tabCaption = "";
                switch(invoice.InvoiceType)
                {
                    case InvoiceType.Invoice:
                    tabCaption = TorvaTor.Elvero.Resources.Properties.Resources.INVOICE_TAB_CAPTION;
                    break;
                    case InvoiceType.CreditNote:
                    tabCaption = TorvaTor.Elvero.Resources.Properties.Resources.CREDIT_NOTE_TAB_CAPTION;
                    break;
                    case InvoiceType.DebitNote:
                    tabCaption = TorvaTor.Elvero.Resources.Properties.Resources.DEBIT_NOTE_TAB_CAPTION;
                    break;
                    case InvoiceType.Proforma:
                    tabCaption = TorvaTor.Elvero.Resources.Properties.Resources.PRO_FORMA_TAB_CAPTION;
                    break;
                    case InvoiceType.TransportDocument:
                    tabCaption = TorvaTor.Elvero.Resources.Properties.Resources.TD_TAB_CAPTION;
                    break;
                }
                // The ".minv" extension is removed from the file name, and the remaining name is
                // inserted into the caption. The lambda calls the opener only when FormManager
                // invokes it to create the subform.
                FormManager.OpenChildFormInTab(string.Format(tabCaption,
                    (invoice.InvoiceFileName).Replace(".minv", "")),
                    (out MscSubform f) => f = _invoiceOpener(invoice));

                return DocumentOpeningResult.OK;
            }

            // Eccezione di licenza
            try
            { throw new InvalidOperationException("You don't have the license to open this kind of file!"); }
            catch (InvalidOperationException ex) { MessageBox.Show(ex.Message); }

            // Reached only when no opener is set. The exception is thrown and caught at once, just
            // to show its message in a message box.
            return DocumentOpeningResult.Failed;
        }
        #endregion
    }
}
