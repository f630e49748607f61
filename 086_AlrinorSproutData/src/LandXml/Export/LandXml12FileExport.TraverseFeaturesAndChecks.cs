using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    ///     A landxml 1.2 file export implementation.
    /// </summary>
    internal partial class LandXml12FileExport : LandXmlFileExport
    {
        /// <summary>
        ///     Creates a traverse survey element for the given <paramref name="tpsTraverseApplication" />.
        /// </summary>
        /// <param name="tpsTraverseApplication">The traverse application used to create the traverse survey.</param>
        /// <returns>The created traverse survey.</returns>
        private Survey CreateTraversmiviLor(TPSTraverseApplication tpsTraverseApplication)
        {
            // Returns null when there is no application or no setups list, so the caller's list
            // can hold null entries for such jobs.
            if (tpsTraverseApplication?.TraverseSetups == null)
            {
                return null;
            }

            // A traverse without setups yields no survey rather than an empty one.
            if (tpsTraverseApplication.TraverseSetups.Count == 0)
            {
                return null;
            }

            var traversmiviLor = new Survey();

            var surveyHeader = new SurveyHeader { name = Properties.Resources.LfeLandXml12FileExportTraversmiviLorName };
            traversmiviLor.SurveyHeader = surveyHeader;

            var surveyFeatureDictionary = new Dictionary<string, string>();

            // The traverse id is the persistence key of the survey feature; without it the survey
            // is dropped after a debug log.
            if (string.IsNullOrEmpty(tpsTraverseApplication.TraverseId))
            {
                Logger.Debug(CultureInfo.InvariantCulture, Properties.Resources.LfeLandXml12FileExportTraverseCheckSetup,
                    tpsTraverseApplication.TraverseId);
                return null;
            }

            surveyFeatureDictionary.TryAdd(Properties.Resources.LfeDataSetGeneralPersistenceIdKey,
                tpsTraverseApplication.TraverseId);

            // DateTime.MinValue marks an unset creation time, so the setup date attribute is left
            // out instead of writing that value.
#if OTHER_DOMAIN_VERSION
            if (tpsTraverseApplication.CreatedAtLocalTime != DateTime.MinValue)
            {
                surveyFeatureDictionary.TryAdd(Properties.Resources.JsonFieldSetupDate,
                    tpsTraverseApplication.CreatedAtLocalTime.ToString(Info.ShortDateTimeFormat));
            }
#endif

            Alrinor.Sprout.Data.LandXml.V12.Feature surveyFeature = surveyFeatureDictionary.ToFeature(Properties.Resources.LfeJsonSurveyAttribute);

            // The order here is the order of child features in the output: configuration, stations
            // (as a reverse feature), then control points.
            var features = new List<Alrinor.Sprout.Data.LandXml.V12.Feature>
            {
                CreateTraverseConfigFeatureDictionary(tpsTraverseApplication).ToFeature(Properties.Resources.LfeJsonNameAttribute),
                CreateTraverseStationsFeatureDictionary(tpsTraverseApplication)
                    .ToReverseFeature(Properties.Resources.LfeJsonReverseNameAttribute),
                CreateTraverseControlPointsFeature(tpsTraverseApplication)
            };

            surveyFeature.Feature1 = features.ToArray();
            traversmiviLor.Items = new List<object> { surveyFeature }.ToArray();
            return traversmiviLor;
        }
        
        /// <summary>
        ///     Creates a list of Survey elements.
        /// </summary>
        /// <param name="workUnit">The catalog operation.</param>
        private IEnumerable<Survey> CreateTraversmiviLors(ICatalogOperationUnit workUnit)
        {
            // Each filtered traverse maps to one entry, which is null when CreateTraversmiviLor
            // rejects it.
            return DataContext.GetFiltered(workUnit.Get<TPSTraverseApplication>()).Select(CreateTraversmiviLor)
                .ToList();
        }

#if OTHER_DOMAIN_VERSION
        private IEnumerable<V12.Feature> IterateFeatures(FreeCode fc)
        {
#if OTHER_DOMAIN_VERSION
            return fc.CodeInstances.Select(c => c.ToFeature());
#endif
        }
#endif

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// A surface is taken only if valid and its SurfId is not yet in ProcessedSurfaces, so each
        /// surface is written once.
        /// </summary>
        private bool CheckSurface(Alrinor.Sprout.Dom.Features.Surface surface)
        {
#if OTHER_DOMAIN_VERSION
            return surface.IsValidSurf() && !ProcessedSurfaces.ContainsKey(surface.SurfId);
#endif
        }
#endif

        /// <summary>
        /// Returns true when the point has no usable height: either Z is NaN or, for a technical
        /// point, the height resolved through the ordinate and transformation providers is NaN.
        /// Other points with a numeric Z give false.
        /// </summary>
        private bool CheckPosition(IPoint3 point)
        {
            if (double.IsNaN(point.GetZ()))
            {
                return true;
            }

            if (point is ITechnicalPoint technicalPoint)
            {
#if OTHER_DOMAIN_VERSION
                return double.IsNaN(new ExtendedPosition(technicalPoint,
                    DataContext.OrdinateProvider,
                    DataContext.TransformationSetProvider).Height);
#endif
            }

            return true;
        }

        private bool CheckAlignment(IAlignment a)
        {
            return !ProcessedAlignments.Contains(a);
        }

        private bool CheckRoadElement(IRoadElement e)
        {
            // Road elements are checked against ProcessedSurfaces by Id, so they share the key
            // space of surfaces.
            return !ProcessedSurfaces.ContainsKey(e.Id);
        }

        private bool CheckTpsCorrection(ITPSCorrection tpsCorrection)
        {
            return !TPSCorrections.ContainsKey(tpsCorrection.Id());
        }
        
        /// <summary>
        /// Measurements that are not entities cannot be filtered by the data context and are always
        /// included.
        /// </summary>
        private bool CheckTPSMeasurement(TPSMeasurement m)
        {
            if (m is IEntity entityToCheck)
            {
                return DataContext.IsIncluded(entityToCheck);
            }

            return true;
        }
    }
}
