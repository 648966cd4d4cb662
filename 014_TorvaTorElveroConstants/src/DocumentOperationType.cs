/*
 * Lists the operations offered on a document, numbered implicitly from zero, so NoOperation is the
 * default value.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum DocumentOperationType
    {
        NoOperation,
        CreateRevision,
        EditDocumentProperties,
        ShowEditAccess,
        ExportDoc,
        DeleteDoc,
        OpenParentFolder,
        CopyDoc,
        PasteDoc,
        Refresh,
        OpenDocument
    }
}
