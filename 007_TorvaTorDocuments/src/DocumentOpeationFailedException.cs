/*
 * Signals a failed document operation, where the operation name leads a fixed ending, e.g. 'File
 * moving operation is failed.'
 */
namespace TorvaTor.Documents
{
	using System;

	public class DocumentOpeationFailedException : DocumentException
	{
		private static String _message = " operation is failed.";

		public DocumentOpeationFailedException() : base("Generic document" + _message) { }

		public DocumentOpeationFailedException(String message) : base(message + _message) { }

	}
}
