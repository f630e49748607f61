namespace Alrinor.Sprout.Workspace
{
    #region Usings

    using System;
    using System.Collections.Concurrent;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using Geometry.Contracts;
    using Geometry.Shapes;
    using Geomatics;
    using Geomatics.Contracts;
    using Extensions;
    using Dom;
    using Dom.Adjustment;
    using Dom.Features;
    using Dom.Gnss;
    using Dom.Infrastructure;
    using Dom.Level;
    using Dom.Level.Applications;
    using Dom.Project;
    using Dom.Tps;
    using Model;
    using Utility.Collections;
    using Properties;

    #endregion
    /// <summary>
    /// Provider for entity representations.
    /// </summary>
    /// <remarks>The methods of this instance are thread-safe.</remarks>
    public sealed partial class EntityRepresentationProvider
    {
        #region Public Methods and Operators
        /// <summary>
        /// Gets label for horizontal alignment segment.
        /// </summary>
        /// <param name="horizontalAlignmentSegment">The horizontal alignment segment</param>
        /// <returns>Label for horizontal alignment segment</returns>
        public string GetLabelForHorizontalAlignmentSegment(IHorizontalAlignmentSegment horizontalAlignmentSegment)
        {
            string result = string.Empty;
            // A segment without geometry, or with a shape not listed below, gives an empty label
            // instead of throwing.
            if (horizontalAlignmentSegment != null && horizontalAlignmentSegment.Geometry != null)
            {
                switch (horizontalAlignmentSegment.Geometry.Shape)
                {
                    case LineSegment _:
                        result = Resources.EntityLabel_Line;
                        break;

                    case Arc _:
                        result = Resources.EntityLabel_Curve;
                        break;

                    case Bloss _:
                        result = Resources.EntityLabel_Bloss;
                        break;

                    case Clothoid _:
                        result = Resources.EntityLabel_Clothoid;
                        break;

                    case CubicParabola _:
                        result = Resources.EntityLabel_CubicParbola;
                        break;

                    default:
                        result = string.Empty;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the localized display string for the specified meta-data object.
        /// </summary>
        /// <param name="metadataProvider">The object to get the object type name for.</param>
        /// <returns>The requested object name.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="metadataProvider"/> is null.</exception>
        public string GetObjectTypeName(object metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException("metadataProvider");
            }

            Type t = metadataProvider.GetType();

            return GetTypeResourceKey(t);
        }

        /// <summary>
        /// Returns an entity representation for technical point or ordinary point.
        /// </summary>
        /// <param name="point">The point</param>
        public EntityRepresentation GetPointRepresentation(IPoint2 point)
        {
            if (point == null)
            {
                return EntityRepresentation.Undefined;
            }

            var technicalPoint = point as ITechnicalPoint;

            string label;
            if (technicalPoint != null)
            {
                StringIdSet dependencies = null;
                // The dependency set is built only for the label call and then discarded; it
                // starts null because AddDependency creates it only when a usable Pid appears.
                label = GetAbstractPointLabel(technicalPoint.AbstractPoint, ref dependencies);
                return new EntityRepresentation(label, GetImageKeyForTechnicalPoint(technicalPoint));
            }

            // A point that is not a technical point has no label of its own, so it shows the
            // shared not-available text with the ordinary point icon.
            return new EntityRepresentation(NoneValue, GetImageKeyForPointRole(PointRole.Unknown));
        }

        /// <summary>
        /// Gets the representation of a given entity as label and image key.
        /// </summary>
        /// <param name="metadataProvider">The metadata provider whose represenation is required.</param>
        /// <returns>The entity representation to be used in UI controls.</returns>
        public EntityRepresentation GetRepresentation(IMetadataProvider metadataProvider)
        {
            if (metadataProvider == null)
            {
                throw new ArgumentNullException("metadataProvider");
            }

            var entity = metadataProvider as IEntity;
            if (entity != null)
            {
                return GetRepresentationInternal(metadataProvider).EntityRepresentation;
            }

            // Non-entity metadata providers are cached per type resource key, which is also their
            // image key. The label is the type key with "Lb" appended, for example "FooKey"
            // becomes "FooKeyLb".
            // With GetOrAdd the factory may run more than once under contention, but only one item
            // is kept.
            return entityRepresentationCache.GetOrAdd(GetTypeResourceKey(metadataProvider.GetType()), key => new EntityRepresentationCacheItem { EntityRepresentation = new EntityRepresentation($"{key}Lb", key) }).EntityRepresentation;
        }

        /// <summary>
        /// Returns the representation for the given level measurement.
        /// </summary>
        /// <param name="levelMeasurement">The level measurement</param>
        /// <param name="levelLineApplication">Level application</param>
        /// <returns>Entity representation</returns>
        public EntityRepresentation GetRepresentationForLevelMeasurement(ILevelMeasurement levelMeasurement, ILevelLineApplication levelLineApplication)
        {
            StringIdSet dependencies;
            return new EntityRepresentation(GetLevelMeasurementLabel(levelMeasurement, out dependencies, levelLineApplication), GetImageKeyForLevelMeasurement(levelMeasurement, levelLineApplication));
        }

        /// <summary>
        /// Returns the representation for the given level target.
        /// </summary>
        /// <param name="levelTarget">The level target</param>
        /// <param name="levelLineApplication">Level application</param>
        /// <returns>Entity representation</returns>
        public EntityRepresentation GetRepresentationForLevelTarget(ILevelTarget levelTarget, ILevelLineApplication levelLineApplication)
        {
            return new EntityRepresentation(GetLevelTargetLabel(levelTarget, levelLineApplication), GetImageKeyForLevelTarget(levelTarget, levelLineApplication));
        }

        /// <summary>
        /// Returns the representation for the given TPS measurement.
        /// </summary>
        /// <param name="measurement">TPS measurement</param>
        /// <param name="isTPSSetupObservation">Is this measurement observed for the tps setup?</param>
        /// <returns>Entity representation</returns>
        public EntityRepresentation GetRepresentationForTPSMeasurement(IMeasurement measurement, bool isTPSSetupObservation)
        {
            if (measurement == null)
            {
                throw new ArgumentNullException("measurement");
            }

            var representation = this.GetRepresentation(measurement);
            if (!isTPSSetupObservation)
            {
                return representation;
            }

            // For setup observations a staked technical target takes precedence over every other
            // icon, and the label always comes from the general representation computed above.
            var technicalPoint = measurement.TargetTechnicalPoint();
            if (technicalPoint != null && technicalPoint.IsStaked())
            {
                return new EntityRepresentation(representation.Label, GetImageKeyForTechnicalPoint(technicalPoint));
            }

            string imageKey;
            // Reflectorless measurements get their own setup icon; every other reflector falls
            // back to the standard one.
            if (measurement.Reflector().Equals(TPSReflector.Reflectorless))
            {
                imageKey = "CCTVLb";
            }
            else
            {
                imageKey = "CCTLb";
            }

            return new EntityRepresentation(representation.Label, imageKey);
        }
        #endregion

        #region Methods
        private static void AddDependency(ref StringIdSet dependencies, object metadataProvider)
        {
            // A non-null argument that is not Identifyable throws InvalidCastException here. A null
            // or blank id adds nothing and leaves the set null, so callers must allow dependencies
            // to stay null.
            var pid = metadataProvider != null ? ((Identifyable)metadataProvider).Id : null;
            if (!string.IsNullOrWhiteSpace(pid))
            {
                if (dependencies == null)
                {
                    dependencies = new StringIdSet();
                }

                dependencies.Add(pid);
            }
        }

        private static string FormatDateTime(DateTime dateTime)
        {
            // The format comes from the global settings, while the invariant culture keeps month
            // and day names the same in every UI language.
            return dateTime.ToString(Alrinor.Sprout.Math.MathTimeFormat.DateFormat, CultureInfo.InvariantCulture);
        }

        private static string GetGNSSAntennaLabel(object gnssAntenna)
        {
            // The argument must not be null, because GetType would throw. The label is the type's
            // resource key, not a localized string.
            return GetTypeResourceKey(gnssAntenna.GetType());
        }

        private static string GetGNSSMessageGroupLabel(object gnssMessageGroup)
        {
            return Resources.EntityLabel_GNSSMessageGroup;
        }

        private static string GetGNSSObstructionLabel(object gnssObstruction)
        {
            if (gnssObstruction == null)
            {
                return Resources.EntityLabel_GNSSObstruction;
            }
            else
            {
                var name = ((IGNSSObstruction)gnssObstruction).Name;
                // An empty name falls back to the generic obstruction label rather than showing an
                // empty string.
                if (name.IsNotNullOrEmpty())
                {
                    return name;
                }

                return Resources.EntityLabel_GNSSObstruction;
            }
        }

        private static string GetGNSSPlanningLabel(object gnssPlanning)
        {
            if (gnssPlanning != null)
            {
                var name = ((IGNSSPlanning)gnssPlanning).Name;
                if (name.IsNotNullOrEmpty())
                {
                    return name;
                }

                // An unnamed planning is labelled by its creation time, so two unnamed plannings
                // with the same time look identical.
                return FormatDateTime(((IGNSSPlanning)gnssPlanning).Created);
            }
            else
            {
                return Resources.EntityLabel_GNSSPlanning;
            }
        }

        private static string GetGNSSProcessingResultLabel(object gnssProcessingResult)
        {
            return GetTypeResourceKey(gnssProcessingResult.GetType());
        }

        /// <summary>
        /// Returns null: this product's adjustment results (beam survey, closure and cross-section
        /// results of another product are not among them) have no icon of their own.
        /// </summary>
        private static string GetImageKeyForAdjustmentResult(object adjustmentResult)
        {
            return null;
        }

        private static string GetImageKeyForCscsModel()
        {
            return Resources.CscsModelImageKey;
        }

        private static string GetImageKeyForEllipsoid()
        {
            return Resources.EllipsoidImageKey;
        }

        private static string GetImageKeyForFeature(object feature)
        {
            var alignment = feature as IAlignment;
            var scan = feature as IScan;

            // The order of these checks matters: a free-standing alignment (one not derived from a
            // string line) wins over every other
            // match, and a scan counts only once it has an MVS processing result. Otherwise a type
            // that implements several of these interfaces gets the first match in this list.
            if ((alignment != null) && !alignment.IsDerivedByStringLine())
            {
                return Resources.CenterLineImageKey;
            }
            else
            {
                if (scan != null && scan.MvsProcessingResult != null)
                {
                    return Resources.ScanEntityImageKey;
                }
                else
                {
                    if (feature is IArea)
                    {
                        return Resources.AreaImageKey;
                    }

                    if (feature is ILine)
                    {
                        return Resources.LineImageKey;
                    }

                    if (feature is ICutFillMap)
                    {
                        return Resources.CutFillMapImageKey;
                    }

                    // Comparison maps deliberately reuse the cut/fill map icon.
                    if (feature is IComparisonMap)
                    {
                        return Resources.CutFillMapImageKey;
                    }

                    if (feature is ISite)
                    {
                        return Resources.SiteImageKey;
                    }

                    if (feature is ISurface)
                    {
                        return Resources.SurfaceImageKey;
                    }

                    if (feature is ILabel)
                    {
                        return Resources.LabelImageKey;
                    }

                    if (feature is IBlockReference)
                    {
                        return Resources.BlockImageKey;
                    }
                }
            }

            // Features that match none of the checks above, including scans without a processing
            // result, get an empty key.
            return string.Empty;
        }

        private static string GetImageKeyForGeoidModel()
        {
            return Resources.GeoidModelImageKey;
        }

        private static string GetImageKeyForGNSSAntenna()
        {
            return Resources.GNSSAntennaImageKey;
        }

        private static string GetImageKeyForGNSSChain(object gnssChain)
        {
            // The argument must be a non-null IGNSSChain. This product's chain kinds all get the
            // generic chain icon.
            var chainKind = ((IGNSSChain)gnssChain).ChainKind;
            switch (chainKind)
            {
                default:
                    return Resources.GNSSChainImageKey;
            }
        }

        private static string GetImageKeyForGNSSMessageGroup()
        {
            return Resources.MessageGroupImageKey;
        }

        private static string GetImageKeyForGNSSPlanning()
        {
            return Resources.GNSSPlanningImageKey;
        }

        private static string GetImageKeyForGNSSProcessingResult()
        {
            return Resources.GNSSPositioningResultImageKey;
        }
        #endregion
    }
}
