/*
 * Wraps an ICutFillMap so that its cut and fill figures follow the project's cut/fill convention:
 * when the definition kind is BelowReference, every cut value is read from the underlying fill
 * value and the other way round. Project settings come from the ProjectPerspective when it has
 * current settings, otherwise from a default ProjectSettings. Surfaces, the other maps' names and
 * the adjusted volumes are computed lazily on first read and then cached. The class also provides
 * one validation rule, which rejects an empty FeatureId or one already used by another cut/fill
 * map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

using Alrinor.Sprout.Dom.Extended.Properties;

using Alrinor.Sprout.ComponentModel.Validation;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public sealed partial class ExtendedCutFillMap : ExtendedDomainObject, IValidationRuleProvider
    {
        /// <summary>
        /// The four adjusted volumes are evaluated once on first access, so a definition kind
        /// changed after that is not reflected in them, unlike the plain area and volume
        /// properties.
        /// </summary>
        private readonly Lazy<double> adjustedCutVolume;
        private readonly Lazy<double> adjustedCutVolumeByTolerance;
        private readonly Lazy<double> adjustedFillVolume;
        private readonly Lazy<double> adjustedFillVolumeByTolerance;
        /// <summary>
        /// The wrapped map; all raw values come from it and the factor setters write back to it.
        /// </summary>
        private readonly ICutFillMap cutFillMap;
        /// <summary>
        /// FeatureIds of every other cut/fill map in the query cache, excluding this map itself.
        /// </summary>
        private readonly Lazy<HashSet<string>> existingCutFillMapNames;
        /// <summary>
        /// Never null after construction, because the constructor falls back to a default instance.
        /// </summary>
        private readonly IProjectSettings projectSettings;
        /// <summary>
        /// Stays null when the map has no reference surface name, or when the library lookup finds
        /// none.
        /// </summary>
        private readonly Lazy<ISurface> referenceSurface;
        private readonly Lazy<ISurface> targetSurface;



        /// <summary>
        /// Throws ArgumentNullException for a null map, before any lazy value is set up.
        /// </summary>
        public ExtendedCutFillMap(ICutFillMap cutFillMap, IPerspective perspective) : base(perspective)
        {
            if (cutFillMap == null)
            {
                throw new ArgumentNullException(nameof(cutFillMap));
            }

            this.cutFillMap = cutFillMap;

            // Uses the project's current settings only when both the perspective and its current
            // settings are available.
            if (Perspective is ProjectPerspective projectPerspective && projectPerspective.ProjectSettings?.Current != null)
            {
                this.projectSettings = projectPerspective.ProjectSettings.Current;
            }
            else
            {
                this.projectSettings = new ProjectSettings();
            }

            this.referenceSurface = new Lazy<ISurface>(() =>
            {
                if (string.IsNullOrEmpty(this.cutFillMap.ReferenceSurface))
                {
                    return null;
                }

                return Perspective.QueryCache.LibrarySurfaces.Find(this.cutFillMap.ReferenceSurface);
            });
            this.targetSurface = new Lazy<ISurface>(() =>
            {
                if (string.IsNullOrEmpty(this.cutFillMap.TargetSurface))
                {
                    return null;
                }

                return Perspective.QueryCache.LibrarySurfaces.Find(this.cutFillMap.TargetSurface);
            });

            // Names are compared with InvariantCultureIgnoreCase, so "Map1" and "MAP1" count as
            // the same name.
            existingCutFillMapNames = new Lazy<HashSet<string>>(
                () => Perspective
                .QueryCache
                .CutFillMaps
                .Where(set => !this.cutFillMap.IsIdentical(set))
                .Select(mapping => mapping.FeatureId)
                .ToHashSet(StringComparer.InvariantCultureIgnoreCase));

            // Unlike the area properties, these lazies read ProjectSettings.Current from the
            // perspective at the moment they are evaluated, and outside a ProjectPerspective they
            // yield double.NaN.
            adjustedCutVolume = new Lazy<double>(() =>
            {
                var projectPerspective = Perspective as ProjectPerspective;

                // With BelowReference, the adjusted cut comes from the map's adjusted fill; if
                // Current is null, the comparison is false and the plain adjusted cut is used.
                return projectPerspective != null
                    ? projectPerspective.ProjectSettings.Current?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference
                        ? this.cutFillMap.AdjustedFillVolume()
                        : this.cutFillMap.AdjustedCutVolume()
                    : double.NaN;
            });
            adjustedCutVolumeByTolerance = new Lazy<double>(() =>
            {
                var projectPerspective = Perspective as ProjectPerspective;

                return projectPerspective != null
                    ? projectPerspective.ProjectSettings.Current?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference
                        ? this.cutFillMap.AdjustedFillVolumeByTolerance()
                        : this.cutFillMap.AdjustedCutVolumeByTolerance()
                    : double.NaN;
            });
            adjustedFillVolume = new Lazy<double>(() =>
            {
                var projectPerspective = Perspective as ProjectPerspective;

                return projectPerspective != null
                    ? projectPerspective.ProjectSettings.Current?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference
                        ? this.cutFillMap.AdjustedCutVolume()
                        : this.cutFillMap.AdjustedFillVolume()
                    : double.NaN;
            });
            adjustedFillVolumeByTolerance = new Lazy<double>(() =>
            {
                var projectPerspective = Perspective as ProjectPerspective;

                return projectPerspective != null
                    ? projectPerspective.ProjectSettings.Current?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference
                        ? this.cutFillMap.AdjustedCutVolumeByTolerance()
                        : this.cutFillMap.AdjustedFillVolumeByTolerance()
                    : double.NaN;
            });

            // Registered last, after every field it might rely on has been set.
            TrySetValidationAggregator(this.cutFillMap);
        }

        public double AdjustedCutVolume => adjustedCutVolume.Value;

        public double AdjustedCutVolumeByTolerance => adjustedCutVolumeByTolerance.Value;

        public double AdjustedFillVolume => adjustedFillVolume.Value;

        public double AdjustedFillVolumeByTolerance => adjustedFillVolumeByTolerance.Value;

        /// <summary>
        /// Swaps cut and fill under BelowReference: for a map with CutArea 120 and FillArea 80,
        /// CutArea returns 80 and FillArea returns 120.
        /// </summary>
        public double CutArea => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.FillArea : cutFillMap.CutArea;

        public double CutAreaByTolerance => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.FillAreaByTolerance : cutFillMap.CutAreaByTolerance;

        public double CutFactor
        {
            // The getter mirrors the setter: under BelowReference both use the map's FillFactor.
            get => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.FillFactor : cutFillMap.CutFactor;
            set
            {
                // Outside a project the value is dropped without any error, so the factor stays
                // unchanged.
                if (Perspective is not ProjectPerspective)
                {
                    return;
                }

                // Reads the cached settings chosen in the constructor, not the perspective's
                // settings at the time of the call.
                var current = this.projectSettings.CutFillDefinitionKind;

                if (current == CutFillDefinitionKind.BelowReference)
                {
                    cutFillMap.FillFactor = value;
                }
                else
                {
                    cutFillMap.CutFactor = value;
                }
            }
        }

        public double CutVolume => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.FillVolume : cutFillMap.CutVolume;

        public double CutVolumeByTolerance => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.FillVolumeByTolerance : cutFillMap.CutVolumeByTolerance;

        public double FillArea => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.CutArea : cutFillMap.FillArea;

        public double FillAreaByTolerance => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.CutAreaByTolerance : cutFillMap.FillAreaByTolerance;

        public double FillFactor
        {
            get => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.CutFactor : cutFillMap.FillFactor;
            set
            {
                if (Perspective is not ProjectPerspective)
                {
                    return;
                }

                // Under BelowReference the displayed fill factor is stored as the map's CutFactor,
                // keeping get and set symmetric.
                var current = projectSettings.CutFillDefinitionKind;

                if (current == CutFillDefinitionKind.BelowReference)
                {
                    cutFillMap.CutFactor = value;
                }
                else
                {
                    cutFillMap.FillFactor = value;
                }
            }
        }

        /// <summary>
        /// Same swap as CutVolume: the fill volume shown under BelowReference is the map's raw cut
        /// volume.
        /// </summary>
        public double FillVolume => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.CutVolume : cutFillMap.FillVolume;

        public double FillVolumeByTolerance => projectSettings?.CutFillDefinitionKind == CutFillDefinitionKind.BelowReference ? cutFillMap.CutVolumeByTolerance : cutFillMap.FillVolumeByTolerance;

        /// <summary>
        /// The first read triggers the library lookup, and its result, null included, is kept.
        /// </summary>
        public ISurface ReferenceSurface => referenceSurface?.Value;
        public ISurface TargetSurface => targetSurface?.Value;

        IEnumerable<ValidationRuleContainer> IValidationRuleProvider.GetValidationRules()
        {
            // Points the rule at the FeatureId of the wrapped map, so any error is reported on
            // that property.
            var cutFillMapProperty = new ValidationTargetPath(ObjectPath.Create<ExtendedCutFillMap, ICutFillMap>(e => e.cutFillMap));

            cutFillMapProperty.AddProperty("FeatureId");

            // The rule reports its result as a string, where an empty string means the name is
            // valid.
            yield return new ValidationRuleContainer(this, (Func<string>)ValidateName, cutFillMapProperty);
        }

        private bool IsNameUnique()
        {
            // Counts as unique when there is no query cache to check against, so validation passes
            // in that case. The name set is built on the first check and then reused.
            return Perspective?.QueryCache is null
                || existingCutFillMapNames is null
                || !existingCutFillMapNames.Value.Contains(this.cutFillMap.FeatureId);
        }

        private string ValidateName()
        {
            // A null or empty FeatureId fails at once, so the name set is never built for it.
            if (string.IsNullOrEmpty(this.cutFillMap.FeatureId) || !IsNameUnique())
            {
                return Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
            }

            // An empty string marks the name as valid.
            return string.Empty;
        }
    }
}
