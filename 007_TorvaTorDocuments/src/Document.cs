/*
 * Wraps one file as a document that holds two relative lists, parents and children. AddParent and
 * AddChild call each other on the other document, so one call records a link on both sides.
 * DocumentTools' type table decides which pairs may link. Identity is the full path: Equals and
 * GetHashCode both use it, so the relative lists find a document by its path.
 */
namespace TorvaTor.Documents
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Tools;

	public class Document
	{
		/// <summary>
		/// Cached from the extension at construction and changed only by the DocumentType setter.
		/// GetFileType and the relation checks ignore it and read the extension again.
		/// </summary>
		private UInt32 _documentType;
		private readonly FileInfo _file;
		private readonly DocumentRelatives _parentDocuments;
		private readonly DocumentRelatives _childDocuments;

		/// <summary>
		/// A null file throws before anything else is set. Missing relative lists are created empty
		/// with the matching relation, and supplied lists are stored as given.
		/// </summary>
		public Document(FileInfo file, DocumentRelatives parentDocuments = null, DocumentRelatives childDocuments = null)
		{
			if (file != null)
			{
				this._file = file;
				this._documentType = (UInt32)DocumentTools.ToDocumentType(this._file.Extension);
			}
			else
			{
				throw new InvalidDocumentFileException();
			}

			if (childDocuments == null)
			{
				this._childDocuments = new DocumentRelatives(DocumentRelation.Children);
			}
			else
			{
				this._childDocuments = childDocuments;
			}

			if (parentDocuments == null)
			{
				this._parentDocuments = new DocumentRelatives(DocumentRelation.Parents);
			}
			else
			{
				this._parentDocuments = parentDocuments;
			}
		}

		#region Document reference management
		public DocumentRelatives GetParents()
		{
			return _parentDocuments;
		}

		public DocumentRelatives GetChildren()
		{
			return _childDocuments;
		}

		/// <summary>
		/// Add parent relationship
		/// </summary>
		public Boolean AddParent(Document document)
		{
			// Already there or trying to auto-relationship
			if (Equals(document) || IsFather(document))
			{
				return false;
			}

			// Impossible relation
			if (!DocumentTools.DocumentMayBeChildren(document, this))
			{
				// Checked by file type against the parent-to-children table. For example, an order
				// may take an offer as parent, but an offer taking an order as parent throws.
				throw new DocumentImpossibleRelationException(document, this);
			}

			// The link is recorded here before the call to the parent. The parent adds this
			// document as a child and calls AddParent back, which now finds IsFather true and
			// returns false. That return value is ignored here.
			_parentDocuments.Add(document);

			// Link two way relationship
			document.AddChild(this);

			return true;
		}

		public Boolean RemoveParent(Document document)
		{
			// Only this document's parent list changes; the other document's child list still
			// holds this one.
			return IsFather(document) && _parentDocuments.Remove(document);
		}

		public Boolean AddChild(Document document)
		{
			// Already there or trying to auto-relationship
			if (Equals(document) || IsChild(document))
			{
				return false;
			}

			// Impossible relation
			if (!DocumentTools.DocumentMayBeChildren(this, document))
			{
				throw new DocumentImpossibleRelationException(this, document);
			}

			// Recorded before the call to the child, so the child's AddParent links back and its
			// nested AddChild call stops at IsChild.
			_childDocuments.Add(document);

			// Link two way relationship
			document.AddParent(this);

			return true;
		}

		public Boolean RemoveChild(Document document)
		{
			return IsChild(document) && _childDocuments.Remove(document);
		}

		public Boolean IsFather(Document document)
		{
			// A document found in both lists counts as neither father nor child, so RemoveParent
			// and RemoveChild then return false.
			return !(_childDocuments.Contains(document)) && _parentDocuments.Contains(document);
		}

		public Boolean IsChild(Document document)
		{
			return !(_parentDocuments.Contains(document)) && _childDocuments.Contains(document);
		}
		#endregion

		#region Document File Management
		public DocumentTools.DocumentType GetFileType()
		{
			if (this._file != null)
			{
				return DocumentTools.ToDocumentType(this._file.Extension);
			}

			throw new InvalidDocumentTypeException();
		}

		public Boolean MoveTo(FileInfo newDocument)
		{
			// Unlike CopyTo, a failed move throws instead of returning false.
			if (FileTools.FileMoveToFile(this._file, newDocument, true, false, false))
			{
				return true;
			}
			throw new DocumentOpeationFailedException("File moving");
		}

		public Boolean MoveTo(String newDocumentPath)
		{
			return this.MoveTo(new FileInfo(newDocumentPath));
		}

		/// <returns>True if succeded, otherwise, false.</returns>
		public Boolean CopyTo(FileInfo newDocument)
		{
			return FileTools.FileCopyToFile(this._file, newDocument, true, false, false);
		}

		public Boolean CopyTo(String newDocumentPath)
		{
			return this.CopyTo(new FileInfo(newDocumentPath));
		}

		public Boolean Delete()
		{
			if (this._file != null)
			{
				return FileTools.FileRemove(_file, true);
			}
			throw new DocumentOpeationFailedException("File removal");
		}

		public override Boolean Equals(Object obj)
		{
			// String.Equals here is ordinal and case-sensitive, so paths that differ only in
			// letter case count as different documents.
			return obj is Document && (this._file != null && this._file.FullName.Equals(((Document)obj).FullName));
		}

		public override Int32 GetHashCode()
		{
			// The hash follows the full path, so documents that are equal by path hash the same.
			return this._file.FullName.GetHashCode();
		}

		public override String ToString()
		{
			return this.DocumentType.ToString() + " {" + this._file.FullName + "} - [" + this.GetHashCode().ToString() + "]";
		}
		#endregion

		public Boolean Exists
		{
			get
			{
				if (_file != null)
				{
					// FileInfo caches its state, so Refresh is needed to see outside changes. It
					// also updates what Size and the time properties read.
					_file.Refresh();
				}

				return (_file != null && _file.Exists);
			}
		}

		public DocumentTools.DocumentType DocumentType
		{
			get { return (DocumentTools.DocumentType)_documentType; }
			set { _documentType = (UInt32)value; }
		}

		public String FullName
		{
			get { return this._file.FullName; }
		}

		public String Name
		{
			get { return this._file.Name; }
		}

		public String Extension
		{
			get { return this._file.Extension; }
		}

		public Int64 Size
		{
			get
			{
				// No refresh here, so a missing file gives -1 as of the last read.
				if (_file.Exists)
				{
					return this._file.Length;
				}

				return -1;
			}
		}

		public DateTime? LastAccessTime
		{
			get
			{
				// Returns UTC times, or null when the cached state says the file is missing.
				if (_file != null && this._file.Exists)
				{
					return this._file.LastAccessTimeUtc;
				}

				return null;
			}
		}

		public DateTime? CreationTime
		{
			get
			{
				if (_file != null && this._file.Exists)
				{
					return this._file.CreationTimeUtc;
				}

				return null;
			}
		}

		public DateTime? LastWriteTime
		{
			get
			{
				if (_file != null && this._file.Exists)
				{
					return this._file.LastWriteTimeUtc;
				}

				return null;
			}
		}
	}
}
