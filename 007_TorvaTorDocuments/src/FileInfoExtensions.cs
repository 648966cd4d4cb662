/*
 * Gives the document type of a FileInfo's extension, and Unknown for a null FileInfo instead of
 * throwing.
 */
namespace TorvaTor.Documents
{
	using System.IO;

	public static class FileInfoExtensions
	{
		public static DocumentTools.DocumentType GetDocumentType(this FileInfo fi)
		{
			if (fi == null) { return DocumentTools.DocumentType.Unknown; }

			return DocumentTools.ToDocumentType(fi.Extension);
		}
	}
}
