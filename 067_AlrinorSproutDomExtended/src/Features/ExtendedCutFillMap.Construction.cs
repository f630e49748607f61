/*
 * Sets up every derived value of the map as a Lazy field, so the cache lookups and volume
 * computations run only when first read and then keep their result.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public sealed partial class ExtendedCutFillMap
    {
        /// <summary>
        /// A cut/fill map read without a perspective (as the reports do): the surfaces and the other maps come from the
        /// query cache, and the cut/fill convention of the adjusted volumes from the given project settings.
        /// </summary>
        public ExtendedCutFillMap(ICutFillMap cutFillMap, ITransformationSetProvider transformationSetProvider, IQueryCache queryCache, IProjectSettings projectSettings)
            : base((OrdinateProvider)null, transformationSetProvider)
        {
            // Only the map itself is required: settings fall back to defaults, and a null cache
            // makes the surfaces null and the name set empty.
            this.cutFillMap = cutFillMap ?? throw new ArgumentNullException(nameof(cutFillMap));
            this.projectSettings = projectSettings ?? new ProjectSettings();

            this.referenceSurface = new Lazy<ISurface>(() => string.IsNullOrEmpty(this.cutFillMap.ReferenceSurface) ? null : queryCache?.LibrarySurfaces.Find(this.cutFillMap.ReferenceSurface));
            this.targetSurface = new Lazy<ISurface>(() => string.IsNullOrEmpty(this.cutFillMap.TargetSurface) ? null : queryCache?.LibrarySurfaces.Find(this.cutFillMap.TargetSurface));
            // Holds the feature ids of all other cached maps, compared without regard to case; the
            // map itself is left out through IsIdentical.
            this.existingCutFillMapNames = new Lazy<System.Collections.Generic.HashSet<string>>(
                () => (queryCache?.CutFillMaps.Where(map => !this.cutFillMap.IsIdentical(map)).Select(map => map.FeatureId) ?? Enumerable.Empty<string>())
                    .ToHashSet(StringComparer.InvariantCultureIgnoreCase));

            // Read once here, so a later change to the project settings does not flip volumes
            // already set up.
            var swapped = this.projectSettings.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference;
            // With BelowReference, the adjusted cut is the source map's adjusted fill and the
            // other way round; the by-tolerance values swap the same way.
            this.adjustedCutVolume = new Lazy<double>(() => swapped ? this.cutFillMap.AdjustedFillVolume() : this.cutFillMap.AdjustedCutVolume());
            this.adjustedCutVolumeByTolerance = new Lazy<double>(() => swapped ? this.cutFillMap.AdjustedFillVolumeByTolerance() : this.cutFillMap.AdjustedCutVolumeByTolerance());
            this.adjustedFillVolume = new Lazy<double>(() => swapped ? this.cutFillMap.AdjustedCutVolume() : this.cutFillMap.AdjustedFillVolume());
            this.adjustedFillVolumeByTolerance = new Lazy<double>(() => swapped ? this.cutFillMap.AdjustedCutVolumeByTolerance() : this.cutFillMap.AdjustedFillVolumeByTolerance());

            TrySetValidationAggregator(this.cutFillMap);
        }
    }
}
