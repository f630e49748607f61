/*
 * Exports a code table as a feature coding XML file with the ".fxl" extension, offered through MEF
 * as a code table export with name and version metadata. ExportCodeTable checks its arguments and
 * builds a fallback result. It then lets the XML file perform the export and returns that file's
 * result instead. An exception thrown during the export is stored on the fallback result. An audit
 * log entry is written only when data was exported and no exception was recorded.
 */
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.Properties;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Utility;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Alrinor.Sprout.Data.TrimbleXml.Export
{
	[Export(typeof(ICodeTableExport))]
	[PartMetadata("Name", "TrimbleFeatureCodingXml")]
	[PartMetadata("Version", 1)]
	internal sealed class TrimbleFeatureCodingXmlDataExport : IDataExport, IDataConnector, ICodeTableExport
	{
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
				return Resources.TrimbleXml_SupportedFileType_Name_FXL;
			}
		}

		public bool IsFixFilename
		{
			get
			{
				return false;
			}
		}

		public string Name
		{
			get
			{
				return "TrimbleFeatureCodingXml";
			}
		}

		public int OrderIndex
		{
			get
			{
				return 31;
			}
		}

		public DataExportFileOverwritingDescriptor OverwritingDescriptor
		{
			get
			{
				// The extension list comes from SupportedFileTypes, which holds only ".fxl".
				return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension((from e in this.SupportedFileTypes
				select e.PrimaryFileExtension).ToArray<string>());
			}
		}

		public string PredefinedFilename
		{
			get
			{
				return null;
			}
		}

		public SupportedFileType[] SupportedFileTypes
		{
			get
			{
				return new SupportedFileType[]
				{
					new SupportedFileType(Resources.TrimbleXml_SupportedFileType_Name_FXL, ".fxl")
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

		public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
		{
			// Catalogs cannot be exported in this format, so every call throws.
			throw new NotSupportedException();
		}

		public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}
			if (codeTable == null)
			{
				throw new ArgumentNullException("codeTable");
			}
			// This result is returned when the export throws, so the caller still gets the path,
			// the file name and the data format.
			ExportResult exportResult = new ExportResult(path, FileUtils.TryAddFileExtension(fileName, new string[]
			{
				".fxl"
			}))
			{
				DataFormat = "TrimbleFeatureCodingXml"
			};
			try
			{
				exportResult = TrimbleXmlFile.NewFeatureCodingXml(fileName, path).ExportCodeTable(codeTable, context);
			}
			catch (Exception exception)
			{
				exportResult.Exception = exception;
			}
			// A result that has an exception, or that exported no data, is returned without an
			// audit entry.
			if (exportResult.HasDataExported && exportResult.Exception == null)
			{
				ExportResult.CreateAuditLogEntry(context, exportResult);
			}
			return exportResult;
		}
	}
}
