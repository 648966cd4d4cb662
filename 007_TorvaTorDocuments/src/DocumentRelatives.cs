/*
 * A Collection<Document> tagged as parents or children. Its membership checks use Document.Equals,
 * so they match documents by full path.
 */
namespace TorvaTor.Documents
{
	using System.Collections.ObjectModel;

	public class DocumentRelatives : Collection<Document>
	{
		private int _relationshipType;
		private Collection<Document> _collection;

		public DocumentRelatives(DocumentRelation value)
		{
			_relationshipType = (int)value;
			this._collection = new Collection<Document>();
		}

		public DocumentRelation GetRelationType()
		{
			return (DocumentRelation)_relationshipType;
		}
	}
}
