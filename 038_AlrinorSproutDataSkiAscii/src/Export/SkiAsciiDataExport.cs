/*
 * Exports a catalog to a SkiAscii file through the platform's data export contracts. ExportCatalog
 * first opens a read operation and returns an empty result if the catalog holds no technical
 * points or GNSS baselines; otherwise it creates a new SkiAscii file and lets that file perform
 * the export. Exceptions are captured in the result, not thrown, and an audit entry is written
 * only after a successful export. GetDataPrerequisites requires a master transformation set only
 * for project-local output.
 */
using Alrinor.Sprout.Data.SkiAscii.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Data.SkiAscii.Export
{
    /// <summary>
    /// A data export writing the catalog to a SkiAscii file.
    /// </summary>
    [SproutDataExportAttribute("SkiAscii", 1)]
    internal sealed class SkiAsciiDataExport : IDataExport, IDataConnector, IDataPrerequisiteContainer
    {
        /// <summary>
        /// These types decide whether anything is exported; each is mapped to its DOM type through
        /// TypeMetadataProvider before the catalog is queried.
        /// </summary>
        private static readonly List<Type> ExportableTypes = new List<Type> { typeof(ITechnicalPoint), typeof(Dom.Gnss.IGNSSBaseline) };

        /// <inheritdoc />
        public string[] DependentFileExtensions
        {
            get
            {
                return null;
            }
        }

        /// <inheritdoc />
        public string DisplayName
        {
            get
            {
                return Properties.Resources.SupportedFileTypeExportSkiAscii;
            }
        }

        /// <inheritdoc />
        public bool IsFixFilename
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public string Name
        {
            get
            {
                return Properties.Resources.DataMapping_SkiAscii;
            }
        }

        /// <inheritdoc />
        public int OrderIndex
        {
            get
            {
                return 39;
            }
        }

        /// <inheritdoc />
        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get
            {
                return DataExportFileOverwritingDescriptor.SingleFile;
            }
        }

        /// <inheritdoc />
        public string PredefinedFilename
        {
            get
            {
                return null;
            }
        }

        /// <inheritdoc />
        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                return new SupportedFileType[] { new SupportedFileType(Properties.Resources.SupportedFileTypeImportSkiAscii, Properties.Resources.SupportedFileExtensionSkiAscii) };
            }
        }

        /// <inheritdoc />
        public bool SupportsMultithreading
        {
            get
            {
                return false;
            }
        }

        /// <inheritdoc />
        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // The result is built before the try block so that a failure can still be reported
            // with its folder and file name.
            var result = new ExportResult(folder, fileName);
            result.DataFormat = Properties.Resources.DataMapping_SkiAscii;

            try
            {
                // Check whether any objects exist within the current catalog workfile.
                using (var operation = ((ICatalogOperationUnitProvider)context.Catalog).BeginRead())
                {
                    // If the catalog does not implement ICatalogOperationUnitProvider, the cast
                    // throws and the catch below records the exception. The read operation is
                    // disposed before the file is created, so the check and the export do not
                    // share an operation.
                    if (!operation.Any(ExportableTypes.Select(TypeMetadataProvider.Instance.GetMetadataForType).Select(m => m.DomType).ToArray()))
                    {
                        // No exportable objects available!
                        return result;
                    }
                }

                // Export the current catalog.
                using (var file = SkiAsciiFile.New(fileName, folder))
                {
                    // The file's own result replaces the one created above.
                    result = file.Export(context);
                }
            }
            catch (Exception ex)
            {
                // Callers must inspect Exception, since failures never propagate out of this
                // method.
                result.Exception = ex;
            }

            // The early return for an empty catalog, or a failed export, therefore never produces
            // an audit entry.
            if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

            return result;
        }

        /// <inheritdoc />
        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            var retval = new List<DataPrerequisite>();

            // When Options is null or is not ISkiAsciiExportOptions, the null-conditional
            // comparison is false and an empty list is returned.
            if ((context.Options as ISkiAsciiExportOptions)?.Kind == SkiAsciiFileKind.ProjectLocal)
            {
                retval.Add(new MasterTransformationSetDataPrerequisite());
            }

            return retval;
        }
    }
}
