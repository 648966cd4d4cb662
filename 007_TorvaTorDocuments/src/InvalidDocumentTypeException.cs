/*
 * Signals that a document's type cannot be recovered; any extra message follows the fixed text on
 * a new line.
 */
namespace TorvaTor.Documents
{
	using System;

	public class InvalidDocumentTypeException : DocumentException
	{
		private static String _message = "Impossible to recover document type.";

		public InvalidDocumentTypeException() : base(_message) { }

		public InvalidDocumentTypeException(String message) : base(_message + Environment.NewLine + message) { }
	}
}
