using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Elvero.Documents
{
	public static class Extensions
	{
		public static TorvaTor.Documents.DocumentTools.DocumentType GetDocumentType(this ComPlantDocumentsEntity de)
		{
			if (de != null && !string.IsNullOrWhiteSpace(de.DocumentFileName))
			{
				// Everything from the first dot is passed, so "a.b.dwg" yields ".b.dwg"; a name
				// with no dot or starting with a dot gives 0.
				var indexOfChar = de.DocumentFileName.IndexOf('.');
				if (indexOfChar > 0)
					return TorvaTor.Documents.DocumentTools.ToDocumentType(de.DocumentFileName.Substring(indexOfChar));
			}

			// 0 is the enum's zero value, returned for a null entity or an empty file name.
			return 0;
		}
	}
}
