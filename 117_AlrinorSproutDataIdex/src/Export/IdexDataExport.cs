/*
 * Exports a code table to a file of a single supported type and is registered through MEF as an
 * ICodeTableExport whose Name metadata matches the Name property. Only ExportCodeTable does work;
 * the catalog and object exports throw NotSupportedException. A code table export checks its
 * arguments, adds the file extension, writes through an IdexFile, records any failure on the
 * result rather than throwing, and writes an audit entry only after a successful export.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Alrinor.Sprout.Data.Idex.Base;
using Alrinor.Sprout.Data.Idex.Properties;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.Idex.Export
{
  [Export(typeof (ICodeTableExport))]
  [PartMetadata("Name", "TS02/06/09")]
  [PartMetadata("Version", 1)]
  public sealed class IdexDataExport : IDataExport, IDataConnector, ICodeTableExport
  {
    public string[] DependentFileExtensions
    {
      get
      {
        // Callers get null here, not an empty array.
        return null;
      }
    }

    public string DisplayName
    {
      get
      {
        return Resources.IdexFile_SupportedFileType;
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
        return "TS02/06/09";
      }
    }

    public int OrderIndex
    {
      get
      {
        return 47;
      }
    }

    public DataExportFileOverwritingDescriptor OverwritingDescriptor
    {
      get
      {
        // Describes one output file, to which the supported extension is added when missing.
        return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(new string[1]
        {
          Resources.IdexFile_SupportedFileExtension
        });
      }
    }

    public string PredefinedFilename
    {
      get
      {
        return string.Empty;
      }
    }

    public SupportedFileType[] SupportedFileTypes
    {
      get
      {
        // A new array is built on every call.
        return new SupportedFileType[1]
        {
          new SupportedFileType(Resources.IdexFile_SupportedFileType, Resources.IdexFile_SupportedFileExtension)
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
      throw new NotSupportedException();
    }

    public ExportResult ExportCodeTable(string fileName, string path, DataContext context, ICodeTable codeTable)
    {
      // Empty strings are also rejected, still as ArgumentNullException.
      if (string.IsNullOrEmpty(fileName))
        throw new ArgumentNullException("fileName");
      if (string.IsNullOrEmpty(path))
        throw new ArgumentNullException("path");
      if (context == null)
        throw new ArgumentNullException("context");
      if (codeTable == null)
        throw new ArgumentNullException("codeTable");
      fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(fileType => fileType.PrimaryFileExtension));
      // This result is built first so that a failure in IdexFile.New or Export is still reported
      // with its path and file name. On success it is replaced by the object Export returns, so
      // DataFormat set here does not carry over.
      ExportResult exportResult = new ExportResult(path, fileName);
      exportResult.DataFormat = "DATA_FORMAT";
      try
      {
        // The using block disposes the file even when Export throws.
        using (IdexFile idexFile = IdexFile.New(fileName, path))
          exportResult = idexFile.Export(codeTable, context);
      }
      catch (Exception ex)
      {
        // Exceptions are not rethrown, so callers must check Exception on the result.
        exportResult.Exception = ex;
      }
      // The audit entry needs both exported data and no exception.
      if (exportResult.HasDataExported && exportResult.Exception == null)
        ExportResult.CreateAuditLogEntry(context, exportResult);
      return exportResult;
    }

    public ExportResult ExportObjects(string fileName, string folder, DataContext context, IEnumerable<IDomainObject> entities)
    {
      throw new NotSupportedException();
    }
  }
}
