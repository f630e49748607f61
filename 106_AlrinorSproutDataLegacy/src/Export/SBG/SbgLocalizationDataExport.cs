/*
 * Exports transformation sets from a data context into a single localization file through
 * SbgLocalizationFile, either every set in the catalog or a list passed in by the caller. Both
 * export methods record any exception on the ExportResult and write an audit log entry only when
 * data was exported without error. GetDataPrerequisites checks the filtered transformation sets
 * and reports informational or error notes about their projections and CSCS models.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;

#endregion

namespace Alrinor.Sprout.Data.Legacy.Export.SBG
{
    [SproutDataExport("SBGLocalizationLOK", 1)]
    internal sealed class SbgLocalizationDataExport : IDataExport, IDataConnector, ITransformationSetExport, IDataPrerequisiteContainer
    {
        #region Properties

        public string[] DependentFileExtensions
        {
            get { return null; }
        }

        public string DisplayName
        {
            get { return Alrinor.Sprout.Data.Legacy.Properties.Resources.SupportedFileTypeSBGLocalization_Name; }
        }

        public bool IsFixFilename
        {
            get { return false; }
        }

        public string Name
        {
            get { return SupportedFileTypes[0].UniqueId; }
        }

        public int OrderIndex
        {
            get { return 32; }
        }

        public DataExportFileOverwritingDescriptor OverwritingDescriptor
        {
            // Uses the same primary-extension list as ExportCatalog, so the overwrite check and
            // the written file agree on the final file name.
            get { return DataExportFileOverwritingDescriptor.CreateSingleFileTryAddFileExtension(SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray()); }
        }

        public string PredefinedFilename
        {
            get { return null; }
        }

        public SupportedFileType[] SupportedFileTypes
        {
            // A new single-entry array is built on every access, with the first entry of
            // FileUtils.LocalizationFileExtensions as the primary extension; Name and
            // OverwritingDescriptor both read from it.
            get { return new[] { new SupportedFileType(Alrinor.Sprout.Data.Legacy.Properties.Resources.SupportedFileTypeSBGLocalization_Name, FileUtils.LocalizationFileExtensions[0]) }; }
        }

        public bool SupportsMultithreading
        {
            get { return false; }
        }

        #endregion

        #region Methods

        public ExportResult ExportCatalog(string fileName, string folder, DataContext context)
        {
            // The adjusted name is used for both the result and the file, so the reported name
            // matches the name of the file that is written.
            fileName = fileName.TryAddFileExtension(SupportedFileTypes.Select(e => e.PrimaryFileExtension).ToArray());
            ExportResult result = new ExportResult(fileName, folder);
            result.DataFormat = Alrinor.Sprout.Data.Legacy.Properties.Resources.DataTransformationSet;
            ILegacyFile legacyFile = null;

            try
            {
                using(ICatalogOperationUnit unit = context.Catalog.BeginRead())
                {
                    // When the catalog holds no TransformationSet, the empty result is returned
                    // without creating a file; the finally block still clears the gatherer on this
                    // path. The read unit is disposed before the file is opened.
                    if(unit.Any(typeof(TransformationSet)) == false)
                        return result;
                }

                legacyFile = SbgLocalizationFile.New(fileName, folder);

                // This replaces the result built above; if Export throws, the earlier result is
                // kept and receives the exception.
                using(legacyFile)
                    result = legacyFile.Export(context);
            }
            catch(Exception exception)
            {
                result.Exception = exception;
            }
            finally
            {
                // Runs on every path, including the early return and failures, so the gatherer
                // never outlives this export.
                context.Catalog.Gatherer = null;
            }

            // A failed or empty export leaves no audit entry.
            if(result.HasDataExported && result.Exception == null)
                ExportResult.CreateAuditLogEntry(context, result);

            return result;
        }

        public ExportResult ExportTransformationSets(string path, IEnumerable<TransformationSet> transformationSets, DataContext context)
        {
            ExportResult result = new ExportResult(path) { DataFormat = Alrinor.Sprout.Data.Legacy.Properties.Resources.DataTransformationSet };

            try
            {
                // A null sequence yields the empty result without creating a file; otherwise the
                // sequence is copied to a list once before being handed to the file.
                if(transformationSets != null)
                    using(ILegacyFile file = SbgLocalizationFile.New(Path.GetFileName(path), Path.GetDirectoryName(path)))
                        result = file.ExportTransformationSets(transformationSets.ToList(), context);
            }
            catch(Exception exception)
            {
                result.Exception = exception;
            }

            if(result.HasDataExported && result.Exception == null)
                ExportResult.CreateAuditLogEntry(context, result);

            return result;
        }

        public IList<DataPrerequisite> GetDataPrerequisites(DataContext context)
        {
            List<DataPrerequisite> prerequisites = new List<DataPrerequisite>();

            // Only sets that pass the context filter count; with none left, the single
            // prerequisite asks for a master transformation set.
            List<TransformationSet> transformationSets = context.GetFiltered(context.QueryCache.TransformationSets).ToList();

            if(transformationSets.Count == 0)
                prerequisites.Add(new MasterTransformationSetDataPrerequisite());
            else
            {
                DataPrerequisite projectionDataPrerequisite = null;
                DataPrerequisite cscsModelDataPrerequisite = null;

                // Each helper is called only until it first returns a note, so each kind of note
                // is reported at most once. For example, with one UTM set and one unrecognised
                // set, the projection note comes from the second set.
                foreach(TransformationSet transformationSet in transformationSets)
                {
                    if(projectionDataPrerequisite == null)
                        projectionDataPrerequisite = GetProjectionDataPrerequisite(transformationSet);

                    if(cscsModelDataPrerequisite == null)
                        cscsModelDataPrerequisite = GetCscsModelDataPrerequisite(transformationSet);
                }

                // The projection note is raised to Error only when exactly one set is exported;
                // with two or more it stays Info.
                if(projectionDataPrerequisite != null ? transformationSets.Count == 1 : false)
                    projectionDataPrerequisite = new DataPrerequisite(projectionDataPrerequisite.Description, DataPrerequisiteLevel.Error);

                prerequisites.AddIfNotNull(projectionDataPrerequisite);
                prerequisites.AddIfNotNull(cscsModelDataPrerequisite);
            }

            return prerequisites;
        }

        /// <summary>
        /// The argument is cast to ITransformationSet, so any other object throws. A note is
        /// returned only when a CSCS model is present.
        /// </summary>
        private static DataPrerequisite GetCscsModelDataPrerequisite(object transformationSet)
        {
            if(((ITransformationSet)transformationSet).CscsModel != null)
                return new DataPrerequisite(Alrinor.Sprout.Data.Legacy.Properties.Resources.DataPrerequisite_CscsModel_Info, DataPrerequisiteLevel.Info);

            return null;
        }

        private static DataPrerequisite GetProjectionDataPrerequisite(object transformationSet)
        {
            // This note is returned whenever the projection cannot be found or is not one of the
            // recognised kinds; null means no note is needed.
            DataPrerequisite prerequisite = new DataPrerequisite(Alrinor.Sprout.Data.Legacy.Properties.Resources.DataPrerequisite_Projection_Info, DataPrerequisiteLevel.Info);

            // The set's own projection parameters are preferred; otherwise the projected
            // transformation's parameters are used, and only when they are ITwostep or IOnestep.
            IProjectionParam projection = ((ITransformationSet)transformationSet).Projection != null ? ((ITransformationSet)transformationSet).Projection.ProjectionParam : null;

            if(projection == null)
            {
                var projectedTransformation = ((ITransformationSet)transformationSet).ProjectedTransformation;

                if(projectedTransformation == null)
                    return prerequisite;

                var transformationParam = ((ITransformation)projectedTransformation).TransformationParam;

                if(transformationParam == null)
                    return prerequisite;

                ITwostep transform = ((ITransformation)projectedTransformation).TransformationParam as ITwostep;

                if(transform != null)
                    projection = transform.Projection;
                else
                {
                    IOnestep transformation = ((ITransformation)projectedTransformation).TransformationParam as IOnestep;

                    if(transformation != null)
                        projection = transformation.Projection;
                }

                if(projection == null)
                    return prerequisite;
            }

            // These projection kinds need no note.
            if(projection is ILambert
            || projection is ILambert2
            || projection is IMercator
            || projection is ITransverseMercator
            || projection is IUtm
            || projection is ICassiniSoldner
            || projection is IDoubleStereographic)
                return null;

            IObliqueMercator obliqueMercator = projection as IObliqueMercator;

            if(obliqueMercator != null)
            {
                // An oblique Mercator is accepted only when its angles are in arcseconds; any
                // other angle kind gets the note.
                if(obliqueMercator.AngleKind == AngleKind.Arcseconds)
                    return null;

                return prerequisite;
            }

            ICustomized customized = projection as ICustomized;

            if(customized != null)
            {
                CustomizedProjectionKind kind = customized.ProjectionKind;

                // Both ranges are inclusive and depend on the declared order of
                // CustomizedProjectionKind, so adding or reordering its members changes which
                // customized kinds are accepted. Customized kinds outside these ranges fall
                // through to the note.
                if((kind >= CustomizedProjectionKind.Mercator && kind <= CustomizedProjectionKind.ObliqueMercator)
                || (kind >= CustomizedProjectionKind.Lambert && kind <= CustomizedProjectionKind.LambertChTm95))
                    return null;
            }

            return prerequisite;
        }

        #endregion
    }
}
