/*
 * Exports transformation sets to a Trimble JobXML (.jxl) file and reports what the export needs or
 * will note beforehand. The class is registered through MEF as an ITransformationSetExport.
 * ExportCatalog reads the filtered transformation sets from the catalog inside a read unit.
 * ExportTransformationSets instead takes a caller-supplied sequence and a full path. Both hand
 * their list to a new JobXML file object and write an audit log entry only when data was exported
 * and no exception was recorded. GetDataPrerequisites inspects the filtered sets from the query
 * cache and returns either one master-set notice or up to three notices, for projection, geoid
 * model and CSCS model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Extensions;

namespace Alrinor.Sprout.Data.TrimbleXml.Export
{
    /// <summary>
    /// The Name metadata matches the Name property and the DataFormat string set on every
    /// ExportResult below.
    /// </summary>
    [Export(typeof (ITransformationSetExport))]
    [PartMetadata("Name", "TrimbleJobXml")]
    [PartMetadata("Version", 1)]
    internal sealed class TrimbleJobXmlDataExport : IDataExport, IDataConnector, ITransformationSetExport, IDataPrerequisiteContainer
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
                return Resources.TrimbleXml_SupportedFileType_Name_JXL;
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
                return "TrimbleJobXml";
            }
        }

        public int OrderIndex
        {
            get
            {
                return 30;
            }
        }

        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            get
            {
                // Built from SupportedFileTypes, so the descriptor receives the single extension
                // ".jxl".
                return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(
                    SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray());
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
                // A new array is created on each call, so callers can't change a shared instance.
                return new SupportedFileType[] { new SupportedFileType(Resources.TrimbleXml_SupportedFileType_Name_JXL, ".jxl") };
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
            // An empty string is rejected with the same ArgumentNullException as null.
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(folder))
            {
                throw new ArgumentNullException("folder");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // This preset result is what gets returned when there is nothing to export or the
            // export throws, so it always carries the file name, folder and format.
            ExportResult exportResult = new ExportResult(fileName, folder)
                {
                    DataFormat =
                        "TrimbleJobXml"
                };
            try
            {
                ITrimbleXmlFile trimbleXmlFile = TrimbleXmlFile.NewJobXml(fileName, folder);
                List<TransformationSet> list;
                // The list is materialized inside the using block so the catalog read unit is
                // disposed before the file is written.
                using (var operationUnit = context.Catalog.BeginRead())
                {
                    list = context.GetFiltered(operationUnit.Get<TransformationSet>()).ToList();
                }
                // With no filtered sets, the file export is never called and the preset result is
                // returned.
                if (list.Count > 0)
                {
                    exportResult = trimbleXmlFile.ExportTransformationSets(list.ToList(), context);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are stored on the result instead of propagating. When the export call
                // throws, the stored exception goes on the preset result.
                exportResult.Exception = exception;
            }
            // Both conditions must hold, so a failed or empty export writes no audit entry.
            if (exportResult.HasDataExported && (exportResult.Exception == null))
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }
            return exportResult;
        }

        public ExportResult ExportTransformationSets(string path, IEnumerable<TransformationSet> transformationSets,
            DataContext context)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }

            if (transformationSets == null)
            {
                throw new ArgumentNullException("transformationSets");
            }

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            ExportResult exportResult = new ExportResult(path)
                {
                    DataFormat =
                        "TrimbleJobXml"
                };
            try
            {
                // The path is split into its name and directory. For example, "C:\jobs\a.jxl"
                // becomes "a.jxl" and "C:\jobs". Unlike ExportCatalog, the sets are not filtered
                // through the context, and the export runs even for an empty sequence.
                exportResult = TrimbleXmlFile.NewJobXml(Path.GetFileName(path), Path.GetDirectoryName(path))
                    .ExportTransformationSets(transformationSets.ToList(), context);
            }
            catch (Exception exception)
            {
                exportResult.Exception = exception;
            }
            if (exportResult.HasDataExported && (exportResult.Exception == null))
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }
            return exportResult;
        }

        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            List<DataPrerequisite> list = new List<DataPrerequisite>();

            // Filtering uses the context's query cache, not a catalog read unit as ExportCatalog
            // does.
            List<TransformationSet> activeTransformationSets = context.GetFiltered(context.QueryCache.TransformationSets).ToList();
            if (activeTransformationSets.Count == 0)
            {
                // Without any active set, only the master transformation set notice is returned.
                list.Add(new MasterTransformationSetDataPrerequisite());
            }
            else
            {
                DataPrerequisite projectionDataPrerequisite = null;
                DataPrerequisite cscsModelDataPrerequisite = null;
                DataPrerequisite geoidModelDataPrerequisite = null;

                // Each notice is taken from the first set that produces it. Later sets can only
                // fill the slots that are still null.
                foreach (TransformationSet activeTransformationSet in activeTransformationSets)
                {
                    if (projectionDataPrerequisite == null)
                    {
                        projectionDataPrerequisite = GetProjectionDataPrerequisite(activeTransformationSet);
                    }

                    if (geoidModelDataPrerequisite == null)
                    {
                        geoidModelDataPrerequisite = GetGeoidModelDataPrerequisite(activeTransformationSet);
                    }

                    if (cscsModelDataPrerequisite == null)
                    {
                        cscsModelDataPrerequisite = GetCscsModelDataPrerequisite(activeTransformationSet);
                    }
                }
                // The projection notice is raised to Warning level only when there is exactly one
                // active set. With one set, Info becomes Warning; with two or more, it stays Info.
                if ((projectionDataPrerequisite != null) && (activeTransformationSets.Count == 1))
                {
                    projectionDataPrerequisite = new DataPrerequisite(projectionDataPrerequisite.Description,
                        DataPrerequisiteLevel.Warning);
                }
                // The notices are added in the order projection, geoid, CSCS. Any null entries are
                // skipped.
                list.AddIfNotNull(projectionDataPrerequisite);
                list.AddIfNotNull(geoidModelDataPrerequisite);
                list.AddIfNotNull(cscsModelDataPrerequisite);
            }
            return list;
        }

        /// <summary>
        /// Returns an Info notice when the set has a CSCS model, and null otherwise.
        /// </summary>
        private static DataPrerequisite GetCscsModelDataPrerequisite(ITransformationSet transformationSet)
        {
            if (transformationSet.CscsModel == null)
            {
                return null;
            }
            return new DataPrerequisite(Resources.DataPrerequisite_CscsModel_Info, DataPrerequisiteLevel.Info);
        }

        /// <summary>
        /// Returns an Info notice when the set has a geoid model, and null otherwise.
        /// </summary>
        private static DataPrerequisite GetGeoidModelDataPrerequisite(ITransformationSet transformationSet)
        {
            if (transformationSet.GeoidModel == null)
            {
                return null;
            }
            return new DataPrerequisite(Resources.DataPrerequisite_GeoidModel_Info, DataPrerequisiteLevel.Info);
        }

        /// <summary>
        /// Returns null for the ten projection types listed below. Otherwise it returns an Info
        /// notice, including when the set has no projection parameters at all.
        /// </summary>
        private static DataPrerequisite GetProjectionDataPrerequisite(ITransformationSet transformationSet)
        {
            DataPrerequisite dataPrerequisite = new DataPrerequisite(Resources.DataPrerequisite_Projection_Info,
                DataPrerequisiteLevel.Info);

            IProjectionParam param = transformationSet.GetProjectionParam();
            if (param == null)
            {
                return dataPrerequisite;
            }
            // Adding a projection interface to this test suppresses the projection notice for sets
            // that use it.
            if (((param is IMercator) || (param is ITransverseMercator) || (param is ILambert)) || (((param is ILambert2) || (param is ICassiniSoldner)) || ((param is IDoubleStereographic) || (param is IUtm))) || (((param is IObliqueMercator) || (param is IPolarStereographic)) || (param is IRectifiedSkewedOrthometric)))
            {
                return null;
            }
            return dataPrerequisite;
        }
    }
}
