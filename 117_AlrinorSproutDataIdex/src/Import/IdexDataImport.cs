/*
 * Detects and imports IDEX files as code tables through MEF. CheckFile treats a file as IDEX only
 * when GetIdexFileAuthor can parse its FFC section, and then reports the file's name, owner, size
 * and timestamp. ImportCodeTable opens the file as an IdexFile and hands the import to it,
 * catching any failure into the result. Only the overload that takes an explicit code table
 * imports anything; the other import entry points throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using Alrinor.Sprout.Data.Idex.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using NLog;
using Conversion = Alrinor.Sprout.Data.Idex.Base.Conversion;

namespace Alrinor.Sprout.Data.Idex.Import
{
	/// <summary>
	/// Exported only under ICodeTableImport, so MEF finds this part as a code-table importer; the
	/// metadata gives its name and version.
	/// </summary>
	[Export(typeof(ICodeTableImport))]
	[PartMetadata("Name", "TS02/06/09")]
	[PartMetadata("Version", 1)]
	internal sealed class IdexDataImport : IDataImport, IDataConnector, ICodeTableImport
	{
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		public string[] DependentFileExtensions
		{
			get
			{
				return null;
			}
		}

		public string DisplayName
		{
			get
			{
				return Properties.Resources.IdexFile_DataFormat;
			}
		}

		public string Name
		{
			get
			{
				return string.Empty;
			}
		}

		public int OrderIndex
		{
			get
			{
				return 116;
			}
		}

		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				return new SupportedFileType[1]
				{
					new SupportedFileType(Properties.Resources.IdexFile_SupportedFileType, Properties.Resources.IdexFile_SupportedFileExtension)
				};
			}
		}

		public bool SupportsMultithreading
		{
			get
			{
				return false;
			}
		}

		public CheckFileResult CheckFile(string fullPath)
		{
			if (fullPath == null)
			{
				throw new ArgumentNullException("fullPath");
			}
			// An empty path, or one that names no existing file, returns an unrecognized "unknown"
			// result instead of throwing.
			if (string.IsNullOrEmpty(fullPath) || !File.Exists(fullPath))
			{
				return new CheckFileResult(this, Properties.Resources.IdexFile_GetDetails_Unknown, false);
			}
			FileInfo fileInfo = new FileInfo(fullPath);
			string author;
			// Recognition depends on the FFC section parsing; the author may still be the unknown
			// placeholder when it returns true.
			if (!GetIdexFileAuthor(fileInfo, out author))
			{
				return new CheckFileResult(this, Properties.Resources.IdexFile_GetDetails_Unknown, false);
			}
			// Size and timestamp are formatted by the shared display converters so they match
			// other importers' details.
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
					"FileName",
					fileInfo.Name
				},
				{
					"File Owner",
					author
				},
				{
					"File Size",
					FileSizeConverter.ToDisplayString(fileInfo.Length)
				},
				{
					"Timestamp",
					DateTimeFormatter.Default.ToString(fileInfo.LastWriteTime)
				}
			};
			return new CheckFileResult(this, Properties.Resources.IdexFile_DataFormat)
			{
				FileDetails = dictionary
			};
		}

		public ImportResult Import(string fileName, DataContext context)
		{
			throw new NotSupportedException();
		}

		public ImportResult ImportCodeTable(string fileName, DataContext context)
		{
			throw new NotSupportedException();
		}

		public ImportResult ImportCodeTable(string fileName, ICodeTable codeTable, DataContext context)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if ((object)codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}
			if ((object)context == null)
			{
				throw new ArgumentNullException("context");
			}
			// Built before opening so that an exception thrown while opening or importing can
			// still be attached to a result that names the source file.
			ImportResult result = new ImportResult
			{
				DataSource = new DataSource
				{
					Name = Path.GetFileNameWithoutExtension(fileName),
					OriginalFilename = fileName,
					DataFormat = "IDEX"
				}
			};
			try
			{
				using (IdexFile idexFile = IdexFile.Open(fileName))
				{
					// On success this replaces the pre-built result, so its DataSource is whatever
					// IdexFile supplies.
					result = idexFile.ImportCodeTable(codeTable, context);
				}
			}
			catch (Exception value)
			{
				// Failures are not rethrown; callers must check result.Exception.
				result.Exception = value;
			}
			// The audit log gets an entry only when data arrived and no exception was recorded.
			if (result.HasDataImported && result.Exception == null)
			{
				ImportResult.CreateAuditLogEntry(context.Catalog, result);
			}
			return result;
		}

		/// <summary>
		/// Casts the argument to FileInfo, so a non-null object of another type throws
		/// InvalidCastException. Returns false for null, a missing file or an unparsable FFC
		/// section; author starts as the unknown placeholder.
		/// </summary>
		private static bool GetIdexFileAuthor(object fileInfo, out string author)
		{
			author = Properties.Resources.IdexFile_GetDetails_Unknown;
			if (fileInfo == null)
			{
				return false;
			}
			FileInfo file = (FileInfo)fileInfo;
			if (!file.Exists)
			{
				return false;
			}
			using (StreamReader streamReader = new StreamReader(file.OpenRead()))
			{
				try
				{
					Dictionary<string, object> g;
					// Both sections are read with ',' and ';' as the separator characters.
					if (!Conversion.TryGetIdexSection(streamReader, "FFC", out g, false, ',', ';'))
					{
						return false;
					}
					object value;
					// The first author candidate is field FEI of entry 1002 in FFC.
					if (g.TryGetValue("1002", out value))
					{
						Dictionary<string, object> dictionary = value as Dictionary<string, object>;
						object fieldValue;
						if (dictionary != null && dictionary.TryGetValue("FEI", out fieldValue))
						{
							author = fieldValue.ToString();
						}
					}
					Dictionary<string, object> g2;
					// FFM is optional; when its entry 2 has an FEI field, that value overrides the
					// FFC author.
					if (Conversion.TryGetIdexSection(streamReader, "FFM", out g2, false, ',', ';'))
					{
						object value2;
						if (g2.TryGetValue("2", out value2))
						{
							Dictionary<string, object> dictionary2 = value2 as Dictionary<string, object>;
							object fieldValue2;
							if (dictionary2 != null && dictionary2.TryGetValue("FEI", out fieldValue2))
							{
								author = fieldValue2.ToString();
							}
						}
					}
				}
				catch (IOException ex)
				{
					// An IOException from either section read is only logged, and execution falls
					// through to return true with whatever author was set.
					Logger.Error("Error read idex file {0}:{1}.", file.FullName, ex.Message);
				}
			}
			return true;
		}
	}
}
