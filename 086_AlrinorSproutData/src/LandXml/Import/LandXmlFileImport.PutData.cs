using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///   Import a Landxml To Sprout
    /// </summary>
    internal partial class LandXmlFileImport
    {
        /// <summary>
        ///   Puts the alignments.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutAlignments(ICatalogOperationUnit unit)
        {
            foreach (KeyValuePair<string, IList<Alignment>> keyValuePair in Alignments)
            {
                // Names are made unique only within one key's list; the same name may repeat under
                // different keys.
                var stringIdSet = new StringIdSet();

                foreach (var alignment in keyValuePair.Value)
                {
                    // The name is checked before it is added, so the first occurrence keeps its
                    // plain name and later ones get a number.
#if OTHER_DOMAIN_VERSION
                    alignment.Name = NumberedNameBuilder.AppendNumberIfNameExits(alignment.Name, stringIdSet);
#endif
#if OTHER_DOMAIN_VERSION
                    stringIdSet.Add(alignment.Name);
#endif

                    Put(unit, DataSource, alignment);
                }
            }

            AlignmentGroups.ForEach(alignmentGroup => Put(unit, DataSource, alignmentGroup));
        }

        /// <summary>
        ///   Puts the areas.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutAreas(ICatalogOperationUnit unit)
        {
            if (Areas == null)
            {
                return;
            }

            foreach (Area area in Areas.Values)
            {
                Put(unit, DataSource, area);
            }
        }

        /// <summary>
        ///   Puts the code look up table.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutCodeLookupTable(ICatalogOperationUnit unit)
        {
            if (unit == null)
            {
                return;
            }

            // Nothing is merged or stored when the import added no codes.
#if OTHER_DOMAIN_VERSION
            if (!CodeTableBuilder.HasChanges())
            {
                return;
            }
#endif

            CodeTableBuilder.Build();
            // The built table is merged into the project lookup table under this file's data
            // source before being stored.
#if OTHER_DOMAIN_VERSION
            codeLookupTable.Merge(DataSource, CodeTableBuilder, true);
#endif
            Put(unit, codeLookupTable);
        }

        /// <summary>
        ///   Puts the cogo applications.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutCogoApplications(ICatalogOperationUnit unit)
        {
            if (CogoApplications.Count == 0)
            {
                return;
            }

            foreach (var item in CogoApplications.Values)
            {
                Put(unit, DataSource, item);
            }
        }

        /// <summary>
        ///   Puts the coordinate system.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutCoordinateSystem(ICatalogOperationUnit unit)
        {
            if (null == TransformationSet)
            {
                return;
            }

            if (!TransformationSet.IsValid())
            {
                return;
            }

            // Model files are resolved and imported before the comparison, so an existing set is
            // matched against the corrected components.
            ProcessCoordinateSystemComponents(unit);

            var existingTransformationSet = TransformationSetComparer.GetExistingTransformationSet(
              existingTransformationSets,
              TransformationSet);
            // A matching stored set is reused with this file added as a data source, avoiding a
            // duplicate set.
            if (null != existingTransformationSet)
            {
#if OTHER_DOMAIN_VERSION
                existingTransformationSet.AddDataSource(DataSource);
#endif
                unit.Put((TransformationSet)existingTransformationSet, true);
            }
            else
            {
                // A new set gets names that differ from the stored sets, and keeps any origin
                // already recorded.
                TransformationSet.EnsureUniqueNames(existingTransformationSets);
#if OTHER_DOMAIN_VERSION
                TransformationSet.AddDataSource(DataSource);
#endif
#if OTHER_DOMAIN_VERSION
                if (TransformationSet.OriginDataSource == null)
                {
                    TransformationSet.OriginDataSource = DataSource;
                }
#endif
                unit.Put(TransformationSet, true);
            }
        }

        /// <summary>
        ///   Puts the CSCS model.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutCSCSModel(ICatalogOperationUnit unit)
        {
            // TransformationSet may be null here, so the null-conditional guards the read; a null
            // model or empty file name means there is nothing to import.
            var cscsModel = TransformationSet?.CscsModel as CscsModel;
            string fileName = cscsModel == null ? null : cscsModel.FileName;
            string correctedFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The stored name may be relative or point at another machine; try it as given, then
            // beside the imported file, then the manager's closest known model.
            if (!File.Exists(fileName))
            {
                correctedFileName = Path.Combine(this.FilePath, fileName);
                if (!File.Exists(correctedFileName))
                {
                    // Second attempt uses a plain backslash join, which still resolves when
                    // Path.Combine returns the name unchanged because it is rooted.
                    correctedFileName = this.FilePath + @"\" + fileName;
                    if (!File.Exists(correctedFileName))
                    {
#if OTHER_DOMAIN_VERSION
                        correctedFileName = CscsModelManager.ApproximateCscsModelName(cscsModel.FileName);
#endif
                    }

                    // If no candidate exists the model is dropped from the set rather than left
                    // pointing at a missing file.
                    if (string.IsNullOrEmpty(correctedFileName) || !File.Exists(correctedFileName))
                    {
                        Logger.Info(CultureInfo.InvariantCulture, " Removed CSCS model {0} as the file could not be found", fileName);
                        TransformationSet.CscsModel = null;
                        return;
                    }
                }

                // Both the local name and the model's own name must be updated so the import and
                // the stored set refer to the found file.
                fileName = correctedFileName;
                cscsModel.FileName = correctedFileName;
            }

            // ImportCscsModel may replace cscsModel through ref; only on success is the returned
            // instance attached to the set.
#if OTHER_DOMAIN_VERSION
            if (!CscsModelManager.ImportCscsModel(unit, fileName, ref cscsModel))
            {
                return;
            }
#endif
            TransformationSet.CscsModel = cscsModel;
        }

        /// <summary>
        /// Puts the free codes.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutFreeCodes(ICatalogOperationUnit unit)
        {
            foreach (FreeCode freeCode in FreeCodes)
            {
                Put(unit, DataSource, freeCode);
            }
        }

        /// <summary>
        ///   Puts the geoid model.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutGeoidModel(ICatalogOperationUnit unit)
        {
            // Unlike PutCSCSModel, TransformationSet is dereferenced directly, so this must only
            // be called when a set is present.
            var geoidModel = TransformationSet.GeoidModel as GeoidModel;
            string fileName = null == geoidModel ? null : geoidModel.FileName;
            string correctedFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // Same search order as the CSCS model: as given, beside the imported file, then the
            // configured height model path.
            if (!File.Exists(fileName))
            {
                correctedFileName = Path.Combine(this.FilePath, fileName);
                if (!File.Exists(correctedFileName))
                {
                    correctedFileName = this.FilePath + @"\" + fileName;
                    if (!File.Exists(correctedFileName))
                    {
#if OTHER_DOMAIN_VERSION
                        correctedFileName = GeoidModelManager.GetHeightModelFilePath(geoidModel.FileName);
#endif
                    }

                    // No file found means the height model is removed from the set and nothing is
                    // imported.
                    if (string.IsNullOrEmpty(correctedFileName) || !File.Exists(correctedFileName))
                    {
                        Logger.Info(CultureInfo.InvariantCulture, " Removed height model {0} as the default height model hasn't been set", fileName);
                        TransformationSet.GeoidModel = null;
                        return;
                    }
                }

                fileName = correctedFileName;
                geoidModel.FileName = correctedFileName;
            }

            // The manager may swap geoidModel through ref; the set keeps the old one when import
            // fails.
#if OTHER_DOMAIN_VERSION
            if (!GeoidModelManager.ImportGeoidModel(unit, fileName, ref geoidModel))
            {
                return;
            }
#endif
            TransformationSet.GeoidModel = geoidModel;
        }

        /// <summary>
        ///   Puts the GNSS baseline.
        /// </summary>
        /// <param name="unit">The unit.</param>
        protected void PutGNSSBaselines(ICatalogOperationUnit unit)
        {
            foreach (GNSSBaseline baseline in GNSSBaselines.OfType<GNSSBaseline>())
            {
#if OTHER_DOMAIN_VERSION
                ITechnicalPoint point = baseline.End as ITechnicalPoint;
#endif
                // Baselines whose end point qualifies for PPP measurement info are skipped here
                // and not stored as baselines.
#if OTHER_DOMAIN_VERSION
                if (CanCreateGNSSPppMeasurementInfo(point))
                {
                    continue;
                }
#endif

#if OTHER_DOMAIN_VERSION
                baseline.Initialize();
#endif
                Put(unit, DataSource, baseline);
            }
        }
    }
}
