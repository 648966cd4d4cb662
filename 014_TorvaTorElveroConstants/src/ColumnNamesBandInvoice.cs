/*
 * Holds the string keys that name the invoice band's columns. Several values differ from their
 * constant names (COL_TYPE_DOC_IMAGE is "TypeDoc"), so match on the value.
 */
namespace TorvaTor.Elvero.Constants
{
    public static class ColumnNamesBandInvoice
    {
        public const string ID = "ID";
        public const string COL_TYPE_DOC_IMAGE = "TypeDoc";
        public const string COL_STATE_IMAGE = "State";
        public const string DOCUMENT_TYPE = "Document Type";
        public const string DOCUMENT_NAME = "Document Name";
        public const string DOCUMENT_DATA = "Document Data";
        public const string ID_TYPE_DOC = "IDTypeDoc";
        public const string ID_STATE = "IDState";
    }
}
