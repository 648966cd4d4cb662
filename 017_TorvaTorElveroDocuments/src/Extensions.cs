using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Elvero.Documents
{
	public static class Extensions
	{
		public static TorvaTor.Documents.DocumentTools.DocumentType GetDocumentType(this ComPlantDocumentsEntity de)
		{
			if (de != null && !string.IsNullOrWhiteSpace(de.DocumentFileName))
			{
				// Everything from the last dot is passed, so "a.b.dwg" yields ".dwg"; a name
				// with no dot or whose last dot is its first character gives 0.
				var indexOfChar = de.DocumentFileName.LastIndexOf('.');
				if (indexOfChar > 0)
					return TorvaTor.Documents.DocumentTools.ToDocumentType(de.DocumentFileName.Substring(indexOfChar));
			}

			// 0 is the enum's zero value, returned for a null entity or an empty file name.
			return 0;
		}
	}
}
