/*
 * Reports a parent-child pair that the type table forbids; the message names both file types,
 * ending e.g. 'Text (parent) and Log (child).'
 */
using System;

namespace TorvaTor.Documents
{
	public class DocumentImpossibleRelationException : DocumentException
	{
		private static String _message = "Impossible to establish the relationship between the following document types: ";

		public DocumentImpossibleRelationException(Document parent, Document child) : base(_message + parent.GetFileType().ToString() + " (parent) and " + child.GetFileType().ToString() + " (child).") { }

	}
}
