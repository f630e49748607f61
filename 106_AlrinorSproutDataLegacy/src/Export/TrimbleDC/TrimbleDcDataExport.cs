/*
 * Exports transformation sets from a data context into a single .dc file, either every set in the
 * catalog or a given list, and hands the actual writing to the legacy file object returned by
 * TrimbleDcFile.New. Both export paths store any exception on the returned ExportResult instead of
 * throwing it. They add an audit log entry only when data was written and no exception was
 * recorded. GetDataPrerequisites checks the filtered transformation sets for a master set, a
 * projection whose type is not in a fixed list, a geoid model and a CSCS model. It reports each as
 * a DataPrerequisite.
 */
#region usings
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
#endregion

namespace Alrinor.Sprout.Data.Legacy.Export.TrimbleDC
{

    #region TrimbleDcDataExport
    [SproutDataExportAttribute("TrimbleDC", 1)]
    internal sealed class TrimbleDcDataExport : IDataExport, IDataConnector, ITransformationSetExport, IDataPrerequisiteContainer
	{

        public string DisplayName { get { return Alrinor.Sprout.Data.Legacy.Properties.Resources.SupportedFileTypeTrimbleDC_Name; } }
        public string Name { get { return "TrimbleDC"; } }
        public int OrderIndex { get { return 29; } }
        public string PredefinedFilename { get { return null; } }
        public string[] DependentFileExtensions { get { return null; } }
        public bool IsFixFilename { get { return false; } }

        /// <summary>
        /// Built from the same extension list that ExportCatalog uses when naming the file, so the
        /// overwrite check and the written file agree on the extension.
        /// </summary>
        public DataExportFileOverwritingDescriptor OverwritingDescriptor { get { return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray()); } }

        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // The extension is settled before the ExportResult is created, so the result reports
            // the name with the extension.
            fileName = FileUtils.TryAddFileExtension(fileName, SupportedFileTypes.Select(e => e.PrimaryFileExtension));

            ExportResult exportResult = new ExportResult(fileName, folder);
            exportResult.DataFormat = Name;
            try
            {
                // The read unit is disposed before the file is opened. If the catalog holds no
                // TransformationSet, the result comes back with nothing exported and no file is
                // created.
                using (var operationUnit = context.Catalog.BeginRead())
                {
                    if (!operationUnit.Any(typeof(TransformationSet)))
                    {
                        return exportResult;
                    }
                }
                // The legacy file does the export and is disposed afterwards. Its return value
                // replaces the result prepared above.
                using (ILegacyFile legacyFile = TrimbleDcFile.New(fileName, folder))
                {
                    exportResult = legacyFile.Export(context) as ExportResult;
                }
            }
            catch (Exception ex)
            {
                // Failures are reported through the result rather than rethrown, so callers must
                // inspect Exception.
                exportResult.Exception = ex;
            }
            finally
            {
                // Runs on every path, including the early return and a failure, so the catalog's
                // Gatherer is always cleared after a catalog export.
                context.Catalog.Gatherer = null;
            }

            // The audit entry is written only for an export that wrote data and recorded no
            // exception.
            if (exportResult.HasDataExported && exportResult.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, exportResult);
            }
            return exportResult;
        }

        public SupportedFileType[] SupportedFileTypes
        {
            get
            {
                // A new array is built on each access. Its single entry carries the "*.dc"
                // pattern, which is also the source of the primary extension used for file naming.
                return new SupportedFileType[] { new SupportedFileType(Alrinor.Sprout.Data.Legacy.Properties.Resources.SupportedFileTypeTrimbleDC_Name, "*.dc")};
            }
        }

      
        public bool SupportsMultithreading { get { return false; } }

        /// <summary>
        /// Unlike ExportCatalog, no extension is added here. The path is split into its file name
        /// and directory for TrimbleDcFile.New.
        /// </summary>
        public ExportResult ExportTransformationSets(string path, IEnumerable<TransformationSet> transformationSets, DataContext context)
        {
            var result = new ExportResult(path) { DataFormat = Name };

            try
            {
                // A null list leaves the initial result unchanged, so nothing is exported and no
                // audit entry is written.
                if (transformationSets != null)
                {
                    using (ILegacyFile dxFile = TrimbleDcFile.New(System.IO.Path.GetFileName(path), System.IO.Path.GetDirectoryName(path)))
                    {
                        
                        // The sequence is turned into a list once before it is handed to the
                        // legacy file.
                        result = dxFile.ExportTransformationSets(transformationSets.ToList(), context) as ExportResult;
                    }
                }
            }
            catch (Exception ex)
            { 
                result.Exception = ex; 
            }
             // Same audit rule as in ExportCatalog: the entry is written only if data was exported
             // without an exception.
             if (result.HasDataExported && result.Exception == null)
            {
                ExportResult.CreateAuditLogEntry(context, result);
            }

             return result;
        }


        /// <summary>
        /// When no transformation set passes the context filter, the only prerequisite returned is
        /// a MasterTransformationSetDataPrerequisite.
        /// </summary>
        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            var prerequisites = new List<DataPrerequisite>();

            var queriedTransformationSets = context.GetFiltered<TransformationSet>(context.QueryCache.TransformationSets).ToList();

            if (queriedTransformationSets.Count == 0)
            {
                prerequisites.Add(new MasterTransformationSetDataPrerequisite());
            }
            else
            {
                DataPrerequisite projectionPrerequisite = null;
                DataPrerequisite cscsPrerequisite = null;
                DataPrerequisite geoidPrerequisite = null;
                // Each kind of prerequisite is taken from the first set that yields one, so the
                // result holds at most one of each kind.
                foreach (var transformationSet in queriedTransformationSets)
                {
                    if (projectionPrerequisite == null)
                    {
                        projectionPrerequisite = GetProjectionDataPrerequisite(transformationSet);
                    }
                    if (geoidPrerequisite == null)
                    {
                        geoidPrerequisite = GetGeoidModelDataPrerequisite(transformationSet);
                    }
                    if (cscsPrerequisite == null)
                    {
                        cscsPrerequisite = GetCscsModelDataPrerequisite(transformationSet);
                    }
                }

                // The projection prerequisite is raised to Error only when exactly one set was
                // queried. For example, a single set with an unlisted projection gives Error,
                // while two sets where one is unlisted keep the Info level.
                if (projectionPrerequisite != null && queriedTransformationSets.Count == 1)
                {
                    projectionPrerequisite = new DataPrerequisite(projectionPrerequisite.Description, DataPrerequisiteLevel.Error);
                }
                // AddIfNotNull skips kinds that no set produced, keeping the order projection,
                // geoid, CSCS.
                prerequisites.AddIfNotNull(projectionPrerequisite);
                prerequisites.AddIfNotNull(geoidPrerequisite);
                prerequisites.AddIfNotNull(cscsPrerequisite);
            }

            return prerequisites;
        }

       
        /// <summary>
        /// Reports Info when the set has a CscsModel. The argument is cast to TransformationSet, so
        /// any other object would throw InvalidCastException.
        /// </summary>
        private static DataPrerequisite GetCscsModelDataPrerequisite(object transformationSet)
        {
            if (((TransformationSet)transformationSet).CscsModel != null)
            {
                return new DataPrerequisite(Alrinor.Sprout.Data.Legacy.Properties.Resources.DataPrerequisite_CscsModel_Info, DataPrerequisiteLevel.Info);
            }
            return null;
        }
        /// <summary>
        /// Reports Info when the set has a GeoidModel. Like the CSCS check, it casts the argument
        /// to TransformationSet.
        /// </summary>
        private static DataPrerequisite GetGeoidModelDataPrerequisite(object transformationSet)
        {
            if (((TransformationSet)transformationSet).GeoidModel != null )
            {
                return new DataPrerequisite(Alrinor.Sprout.Data.Legacy.Properties.Resources.DataPrerequisite_GeoidModel_Info, DataPrerequisiteLevel.Info);
            }
            return null;
        }
        /// <summary>
        /// Returns the Info prerequisite when no projection can be found or its type is not in the
        /// accepted list, and null when it is accepted.
        /// </summary>
        private static DataPrerequisite GetProjectionDataPrerequisite(object transformationSet)
        {
            var prerequisite = new DataPrerequisite(Alrinor.Sprout.Data.Legacy.Properties.Resources.DataPrerequisite_Projection_Info, DataPrerequisiteLevel.Info);
            IProjectionParam projection = null;
 
            // The projection is first read from the set's Projection. Only if that gives none does
            // the code look at the parameters of ProjectedTransformation.
            var projectedTransformation = ((TransformationSet)transformationSet).Projection;
            if (projectedTransformation != null)
            {
                projection = projectedTransformation.ProjectionParam;
            }

            if (projection == null)
            {
                var transformation = ((TransformationSet)transformationSet).ProjectedTransformation;
                var transformationParam = transformation != null ? ((ITransformation)transformation).TransformationParam : null;
                if (transformationParam != null)
                {
                    // A two-step parameter is tried first; a one-step parameter is tried only when
                    // the parameter is not two-step.
                    var twostep = ((ITransformation)((TransformationSet)transformationSet).ProjectedTransformation).TransformationParam as ITwostep;
                    if (twostep != null)
                    {
                        projection = twostep.Projection;
                    }
                    else
                    {
                        var oneStep = ((ITransformation)((TransformationSet)transformationSet).ProjectedTransformation).TransformationParam as IOnestep;
                        if (oneStep != null)
                        {
                            projection = oneStep.Projection;
                        }
                    }
                }
            }

            // With no projection from either source, the set still gets the Info prerequisite.
            if (projection == null)
            {
                return prerequisite;
            }

            // Any of these projection interfaces counts as accepted, so no prerequisite is
            // produced.
            if (projection is IMercator || projection is ITransverseMercator || projection is ILambert
                || projection is ICassiniSoldner || projection is IDoubleStereographic
                || projection is IObliqueMercator || projection is IPolarStereographic
                || projection is IUtm || projection is IRectifiedSkewedOrthometric
                || projection is ILambert2)
            {
                return null;
            }

            // A projection that matched none of the interfaces and is not ICustomized is treated
            // as unaccepted.
            var customized = projection as ICustomized;
            if (customized == null)
            {
                return prerequisite;
            }
            var kind = customized.ProjectionKind;
            // Only the listed customized kinds are accepted. Every other CustomizedProjectionKind
            // falls to default and gets the Info prerequisite.
            switch (kind)
            {
                case CustomizedProjectionKind.Lambert2:
                case CustomizedProjectionKind.MercatorWorld1sp:
                case CustomizedProjectionKind.MercatorWorld2sp:
                case CustomizedProjectionKind.ObliqueMercatorHotine:
                case CustomizedProjectionKind.RectifiedSkewedOrthometric:
                case CustomizedProjectionKind.TransverseMercator1sp:
                case CustomizedProjectionKind.TransverseMercator2sp:
                    return null;
                default:
                    return prerequisite;
            }
        }
    }
    #endregion // DataExport
}
