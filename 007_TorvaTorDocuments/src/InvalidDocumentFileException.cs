/*
 * Raised by Document's constructor for a null file; any extra message follows the fixed text on a
 * new line.
 */
namespace TorvaTor.Documents
{
	using System;

	public class InvalidDocumentFileException : DocumentException
	{
		private static String _message = "Document has an invalid (inexisting) source file.";

		public InvalidDocumentFileException() : base(_message) { }

		public InvalidDocumentFileException(String message) : base(_message + Environment.NewLine + message) { }
	}
}
