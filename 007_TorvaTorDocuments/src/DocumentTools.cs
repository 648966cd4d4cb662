namespace TorvaTor.Documents
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using Tools;

	/// <summary>
	/// Utilities for generic working with files.
	/// </summary>
	public static class DocumentTools
	{
		public enum DocumentType
		{
			/// <summary>
			/// Has no Description, so ToExtension gives it an empty array; it is also the result
			/// when no extension matches.
			/// </summary>
			Unknown = 0,

			[Description(".mofl .morl .dwl .dwl2 .mwspl .mwupl")]
			MasterChefLockFile = 1,

			[Description(".bak .bak_1 .bak_2 .bak_3 .bak_4 .bak_5 .bak1 .bak2 .bak3 .bak4 .bak5 .original")]
			BackupFiles = 2,

			[Description(".db .lnk .dmp .dump")]
			WindowsFiles = 3,

			[Description(".zip .7z .rar .tmp .part .arj .tar .gz .bzip")]
			ArchiveFiles = 4,

			[Description(".moff")]
			MasterChefOffer = 10,

			[Description(".dwg")]
			MasterChefDrawing = 11,

			[Description(".mord")]
			MasterChefOrder = 12,

			[Description(".dgb")]
			MasterChefOldSketch = 13,

			[Description(".whsp")]
			MasterChefWarehouseStore = 14,

			[Description(".whup")]
			MasterChefWarehouseUnload = 15,

			[Description(".frx")]
			ReportLayout = 16,

			[Description(".minv")]
			MasterChefInvoice = 17,

			[Description(".mnt")]
			MaintenanceFile = 20,

			[Description(".rvt")]
			RevitProject = 30,

			[Description(".mc")]
			MasterChefOldDatabase = 900,

			[Description(".mdb")]
			MasterChefOldOffer = 901,

			[Description(".qx")]
			QuotEluxOffer = 902,

			[Description(".ini .conf .xml")]
			SettingFile = 500,

			[Description(".jpg .jpeg .png")]
			Image = 501,

			[Description(".log .err")]
			Log = 502,

			[Description(".pdf")]
			Pdf = 503,

			[Description(".txt")]
			Text = 504,

			[Description(".xls .xlsx")]
			OfficeSpreadSheet = 506,

			[Description(".doc .docx .rtf")]
			OfficeDocument = 507,

			[Description(".dwt")]
			CadTemplateFile = 600,

			[Description(".rvt")]
			RevitTemplateFile = 700,

			/// <summary>
			/// FileInfo.Extension keeps only the part after the last dot, '.ini', so this type is
			/// found only when '.map.ini' itself is passed in.
			/// </summary>
			[Description(".map.ini")]
			RevitParameterMap = 701,

			[Description(".rfa")]
			RevitDrawing = 702,

			[Description(".dxb .dxf .dwf")]
			CadImageFile = 601,

			// The names 016 and 017 use for the types above: same values, and the same Description,
			// since ToExtension looks the attribute up by the name ToString gives.
			[Description(".moff")]
			Offer = MasterChefOffer,
			[Description(".moff")]
			darchive = MasterChefOffer,
			[Description(".dwg")]
			Drawing = MasterChefDrawing,
			[Description(".dwg")]
			dwg = MasterChefDrawing,
			[Description(".mord")]
			Order = MasterChefOrder,
			[Description(".mord")]
			orders = MasterChefOrder,
			[Description(".dgb")]
			Sketch = MasterChefOldSketch,
			[Description(".dgb")]
			HandSketch = MasterChefOldSketch,
			[Description(".mnt")]
			serviceContract = MaintenanceFile,
			[Description(".rvt")]
			cad = RevitProject,
			[Description(".jpg .jpeg .png")]
			img = Image,
			[Description(".pdf")]
			pdf = Pdf,
		}

		/// <summary>
		/// Flag values combine, so SelfLock | ThirdPartyLock (3) marks both.
		/// </summary>
		[Flags]
		public enum LockType
		{
			Unknown = 0,
			SelfLock = 1,
			ThirdPartyLock = 2,
		}

		/// <summary>
		/// Maps a document extension to its lock file extension, e.g. '.mord' to '.morl'. The
		/// lookup uses the default comparer, which is case-sensitive.
		/// </summary>
		private static readonly Dictionary<String, String> _documentLockExtensions = new Dictionary<string, string>()
				{
					{".moff", ".mofl"},
					{".mord", ".morl"},
					{".mwsp", ".mwspl"},
					{".mwup", ".mwupl"},
					{".mnto", ".mntol"}
				};
		/// <summary>
		/// Maps each parent type to the types it may hold as children. A type that is not a key can
		/// have no children, and each check looks at one pair only.
		/// </summary>
		private static readonly Dictionary<DocumentType, List<DocumentType>> _documentChildren = new Dictionary<DocumentType, List<DocumentType>>()
				{
					{
						DocumentType.MasterChefOffer,
						new List<DocumentType>()
						{
							DocumentType.MasterChefOrder,
							DocumentType.OfficeDocument,
							DocumentType.OfficeSpreadSheet,
							DocumentType.Pdf,
						}
					},
					{
						DocumentType.MasterChefDrawing,
						new List<DocumentType>()
						{
							DocumentType.MasterChefOffer,
							DocumentType.OfficeSpreadSheet,
							DocumentType.Pdf,
							DocumentType.Image,
						}
					},
					{
						DocumentType.RevitProject,
						new List<DocumentType>()
						{
							DocumentType.MasterChefOffer,
							DocumentType.OfficeSpreadSheet,
							DocumentType.Pdf,
							DocumentType.Image,
						}
					},
					{
						DocumentType.MasterChefOrder,
						new List<DocumentType>()
						{
							DocumentType.MasterChefWarehouseStore,
							DocumentType.MasterChefWarehouseUnload,
							DocumentType.OfficeSpreadSheet,
							DocumentType.Pdf,
						}
					},
					{
						DocumentType.MaintenanceFile,
						new List<DocumentType>()
						{
							DocumentType.OfficeDocument,
							DocumentType.OfficeSpreadSheet,
							DocumentType.Pdf
						}
					},
				};
		/// <summary>
		/// Maps a document type to the type of template it starts from; offers and maintenance
		/// files use their own type.
		/// </summary>
		private static readonly Dictionary<DocumentType, DocumentType> _documentTemplates = new Dictionary<DocumentType, DocumentType>()
				{
					{DocumentType.MasterChefDrawing, DocumentType.CadTemplateFile},
					{DocumentType.MasterChefOffer, DocumentType.MasterChefOffer},
					{DocumentType.MaintenanceFile, DocumentType.MaintenanceFile},
					{DocumentType.RevitProject, DocumentType.RevitTemplateFile},
				};

		/// <summary>
		/// Generate a backup copy of any file.
		/// <remarks>
		/// The file is saved to the same directory in the original file, with format: filename.ext.bak[backupNumber].
		/// </remarks>
		/// </summary>
		/// <param name="originalFilePath">The source full path of the file to be copied.</param>
		/// <param name="maxBackupNumber">The high limit of how many copies of the file are saved, before it is reused and overwritten.</param>
		/// <param name="doBackup">True if really should do the backup, false otherwise.
		/// This is just a trick for not to mess the program code in the calling methods.
		/// The verification status should be returned by the user configuration or a method call.</param>
		public static void BackupFile(String originalFilePath, Int32 maxBackupNumber, Boolean doBackup)
		{
			if (!(doBackup && FileTools.PathExists(originalFilePath))) { return; }

			Int32 nextFreeBackupNumber;
			// Sorting by LastWriteTime puts the most recently written copy last, and that copy's
			// number drives the next one.
			List<FileInfo> backupFiles = FileTools.GetFilesFromFolder(Path.GetDirectoryName(originalFilePath), Path.GetFileName(originalFilePath) + ".bak*", FileRetrievementMode.FilesOnly);
			if (backupFiles.Any())
			{
				backupFiles = backupFiles.OrderBy(r => r.LastWriteTime).ToList();
			}

			// The next number is the newest copy's last character plus one, wrapped modulo
			// maxBackupNumber + 1. With a limit of 3 and .bak3 newest, (3 + 1) % 4 = 0, which
			// becomes 1 below. Only one trailing digit is read, so .bak12 counts as 2.
			if (backupFiles.Count >= maxBackupNumber)
			{
				nextFreeBackupNumber = (backupFiles.Last().Name[backupFiles.Last().Name.Length - 1].ToString(CultureInfo.InvariantCulture).ToInt() + 1) % (maxBackupNumber+1);
			}
			else
			{
				if (backupFiles.Count > 0)
				{
					nextFreeBackupNumber = backupFiles.Last().Name[backupFiles.Last().Name.Length - 1].ToString(CultureInfo.InvariantCulture).ToInt() + 1;
				}
				else
				{
					nextFreeBackupNumber = 1;
				}
			}
			// Zero comes only from the wrap, and numbering starts at 1. With maxBackupNumber 0
			// every call lands here and rewrites .bak1.
			if (nextFreeBackupNumber == 0)
			{
				nextFreeBackupNumber = 1;
			}

			try
			{
				FileTools.FileCopyToFile(originalFilePath, originalFilePath + ".bak" + nextFreeBackupNumber.ToString(), true, false, false);

				FileInfo sourceFile = new FileInfo(originalFilePath + ".bak" + nextFreeBackupNumber.ToString());
				// Stamping the current time makes this copy the newest, so the next call reads its
				// number. Any failure in the copy or the stamp is swallowed, so the caller is not
				// told.
				sourceFile.LastWriteTime = DateTime.Now;
			}
			catch
			{
			}
		}

		public static Dictionary<String, String> DocumentLockExtensions
		{
			get { return _documentLockExtensions; }
		}

		private static String[] _documentWorkTypes = null;
		/// <summary>
		/// Built on first read from the extensions of every type that may have children ('.moff',
		/// '.dwg', '.rvt', '.mord', '.mnt'). Later reads return the same array.
		/// </summary>
		public static String[] DocumentWorkTypes
		{
			get
			{
				if (_documentWorkTypes == null)
				{
					List<String> finalExtensions = new List<string>();

					for (int i = 0; i < _documentChildren.Keys.Count; i++)
					{
						finalExtensions.AddRange(_documentChildren.Keys.ElementAt(i).ToExtension());
					}

					_documentWorkTypes = finalExtensions.ToArray();
				}
				return _documentWorkTypes;
			}
		}

		private static String[] _documentsHiddenTypes = null;
		/// <summary>
		/// Built on first read from the lock, log, backup, setting, old database, old offer,
		/// system, archive and report layout extensions. Later reads return the same array.
		/// </summary>
		public static String[] DocumentsHiddenTypes
		{
			get
			{
				if (_documentsHiddenTypes == null)
				{
					List<String> finalExtensions = new List<string>();
					finalExtensions.AddRange(DocumentType.MasterChefLockFile.ToExtension());
					finalExtensions.AddRange(DocumentType.Log.ToExtension());
					finalExtensions.AddRange(DocumentType.BackupFiles.ToExtension());
					finalExtensions.AddRange(DocumentType.SettingFile.ToExtension());
					finalExtensions.AddRange(DocumentType.MasterChefOldDatabase.ToExtension());
					finalExtensions.AddRange(DocumentType.MasterChefOldOffer.ToExtension());

					finalExtensions.AddRange(DocumentType.WindowsFiles.ToExtension());
					finalExtensions.AddRange(DocumentType.ArchiveFiles.ToExtension());
					finalExtensions.AddRange(DocumentType.ReportLayout.ToExtension());

					_documentsHiddenTypes = finalExtensions.ToArray();
				}

				return _documentsHiddenTypes;
			}
		}

		public static Boolean DocumentMayBeChildren(Document documentParent, Document documentChild)
		{
			// Both types come from the file extensions, not the cached DocumentType. A parent type
			// without a table entry gives false, e.g. a Pdf can never be a parent.
			return _documentChildren.ContainsKey(documentParent.GetFileType()) && _documentChildren[documentParent.GetFileType()].Contains(documentChild.GetFileType());
		}

		public static Boolean TryGetDocumentTemplate(DocumentTools.DocumentType documentType, out DocumentTools.DocumentType templateType)
		{
			return _documentTemplates.TryGetValue(documentType, out templateType);
		}

		public static Boolean TryGetDocumentTemplate(String extension, out DocumentTools.DocumentType templateType)
		{
			return _documentTemplates.TryGetValue(ToDocumentType(extension.Replace(".", String.Empty)), out templateType);
		}

		/// <summary>
		/// Determinates every extension that mathes a certain type of Document Type
		/// </summary>
		/// <param name="val">Document Type to be matched</param>
		/// <returns>Array of extensions in the the form ".ext"</returns>
		public static String[] ToExtension(this DocumentTools.DocumentType val)
		{
			try
			{
				// Looks up the field named by ToString. An undefined value such as (DocumentType)5
				// formats as '5', so GetField finds no field and the catch returns an empty array.
				DescriptionAttribute[] attributes = (DescriptionAttribute[])val.GetType().GetField(val.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
				return attributes.Length > 0 ? attributes[0].Description.Split(' ') : new String[] { };
			}
			catch (Exception)
			{
				return new String[] { };
			}
		}

		public static DocumentTools.DocumentType ToDocumentType(String extension)
		{
			if (extension != null && !extension.Equals(String.Empty))
			{
				// 'pdf' and '.pdf' both match Pdf.
				if (extension[0] != '.')
				{
					extension = '.' + extension;
				}

				// Values are tried in ascending order and the first list holding the extension
				// wins, ignoring case. With no match, FirstOrDefault yields 0, which is Unknown.
				return Enum.GetValues(typeof(DocumentTools.DocumentType))
						   .Cast<DocumentTools.DocumentType>()
						   .FirstOrDefault(type => type.ToExtension()
														   .Contains(extension, StringComparer.OrdinalIgnoreCase));
			}

			return DocumentTools.DocumentType.Unknown;
		}
	}
}
