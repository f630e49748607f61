/*
 * Picks the icon image key and text label shown for survey entities such as contours, level
 * measurements and targets, measurements, stereo pairs, technical points, TPS applications, images
 * and image observations. Most key methods reduce their entity to a technical point and then run a
 * fixed order of checks (deleted raw data, a linked setup observation, the staked flag, an
 * untriangulated TPS measurement) before falling back to the key for the point's role. Related
 * entities are found through the maps held by the shared queryCache rather than by walking the
 * model. The image observation label also collects the entities it was built from, and these are
 * stored with the cached representation as its dependencies. An empty string is returned wherever
 * no technical point can be resolved.
 */
using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;

namespace Alrinor.Sprout.Workspace
{
    /// <summary>
    /// Entity representation provider.
    /// </summary>
    public sealed partial class EntityRepresentationProvider
    {

        #region Private methods

        private string GetImageKeyForContour(IContour contour)
        {
            // The cut/fill map is checked before the comparison map, so a contour linked to both
            // gets a cut/fill key. A null map means the contour is not linked to that kind of map.
            var cutFillMap = this.queryCache.ContourToCutFillMap[contour];

            // Cut/Fill contour case
            if (cutFillMap != null)
            {
                // Level is compared for exact equality with the tolerances. If both tolerances
                // were equal, the cut marker would win here.
                if (contour.Level == cutFillMap.MaxCutTolerance)
                {
                    return Properties.Resources.CutMarkerImageKey;
                }

                if (contour.Level == cutFillMap.MaxFillTolerance)
                {
                    return Properties.Resources.FillMarkerImageKey;
                }

                return Properties.Resources.CutFillContourMarkerImageKey;
            }

            var comparisonMap = this.queryCache.ContourToComparisonMap[contour];

            // Comparison contour case
            if (comparisonMap != null)
            {
                // Fill is tested before cut here, the reverse of the cut/fill branch. When both
                // tolerances are equal, the comparison fill marker wins.
                if (contour.Level == comparisonMap.MaxFillTolerance)
                {
                    return Properties.Resources.ComparisonFillMarkerImageKey;
                }

                if (contour.Level == comparisonMap.MaxCutTolerance)
                {
                    return Properties.Resources.ComparisonCutMarkerImageKey;
                }

                return Properties.Resources.ComparisonContourMarkerImageKey;
            }

            return Properties.Resources.ContourMarkerImageKey;
        }

        private string GetImageKeyForGNSSPosition(IGNSSPosition gnssPosition)
        {
            // Delegates to the overload that takes the query cache explicitly.
            return GetImageKeyForGNSSPosition(this.queryCache, gnssPosition);
        }

        private string GetImageKeyForLevelMeasurement(ILevelMeasurement levelMeasurement, ILevelLineApplication levelLineApplication = null)
        {
            ITechnicalPoint levelMeasurementTP = levelMeasurement.TargetTechnicalPoint();

            // A measurement with no target point gets an empty key instead of an icon.
            if (levelMeasurementTP == null)
            {
                return string.Empty;
            }

            if (levelMeasurementTP is TechnicalPoint && levelLineApplication == null)
            {
                levelLineApplication = this.queryCache.TechnicalPointToLevelLineApplication[levelMeasurementTP].FirstOrDefault();
            }

            // A staked point is shown as a control point whatever its role.
            if (levelMeasurementTP.IsStaked())
            {
                return Properties.Resources.ControlPointImageKey;
            }
            else
            {
                return GetImageKeyForPointRole(levelMeasurementTP.PointRole);
            }
        }

        private string GetImageKeyForLevelTarget(ILevelTarget levelTarget, ILevelLineApplication levelLineApplication = null)
        {
            // The level target is read through ISetup to get the point it stands on.
            var levelTargetTP = ((ISetup)levelTarget).TechnicalPoint;

            if (levelTargetTP == null)
            {
                return string.Empty;
            }

            // Only a concrete TechnicalPoint is looked up, and only when the caller did not pass
            // an application. In that case the first level line application registered for the
            // point is used.
            if (levelTargetTP is TechnicalPoint && levelLineApplication == null)
            {
                levelLineApplication = this.queryCache.TechnicalPointToLevelLineApplication[levelTargetTP].FirstOrDefault();
            }

            if (levelLineApplication != null)
            {
                // The application can resolve a different target point for this target, and every
                // later check uses that resolved point.
                levelTargetTP = levelLineApplication.TargetTechnicalPoint(levelTarget);
            }

            if (levelTargetTP.IsStaked())
            {
                return Properties.Resources.ControlPointImageKey;
            }
            else
            {
                return GetImageKeyForPointRole(levelTargetTP.PointRole);
            }
        }

        private string GetImageKeyForMeasurement(IMeasurement measurement)
        {
            var measurementTP = measurement.TargetTechnicalPoint();
            var tpsMeasurement = measurement as ITPSMeasurement;

            // A TPS measurement without an offset whose point is not staked is shown as
            // untriangulated, before any of the technical point rules below apply.
            if (tpsMeasurement != null && tpsMeasurement.Offset == null && !measurementTP.IsStaked())
            {
                return Properties.Resources.UntriangulatedPointImageKey;
            }

            if (measurementTP != null)
            {
                return this.GetImageKeyForTechnicalPoint(measurementTP);
            }
            else
            {
                // Measurements with no target point get the generic measurement marker.
                return Properties.Resources.MeasurementMarkerImageKey;
            }
        }

        private string GetImageKeyForStereoPair(IStereoPair stereoPair)
        {
            // A null stereo pair, or one without a point, falls through to the stereo pair marker.
            var technicalPointValue = stereoPair is not null ? stereoPair.TechnicalPoint : default;

            if (technicalPointValue != null)
            {
                return this.GetImageKeyForTechnicalPoint(stereoPair.TechnicalPoint);
            }

            return Properties.Resources.StereoPairMarkerImageKey;
        }

        private string GetImageKeyForTechnicalPoint(ITechnicalPoint technicalPoint)
        {
            if (technicalPoint == null)
            {
                return string.Empty;
            }

            // Deleted raw data takes priority over every other state, including staked.
            if (technicalPoint.IsRawDataDeleted())
            {
                return Properties.Resources.RejectedImageKey;
            }

            // Only persistent points (Entity instances that are not transient) are looked up in
            // the cache maps, so transient points skip both the setup observation check and the
            // measurement check.
            bool isPersistent = technicalPoint is Entity && !technicalPoint.IsTransient();

            if (isPersistent)
            {
                // A point that is the target of a setup observation takes its icon from the first
                // such observation, and this is checked before the staked flag.
                var setup = this.queryCache.TargetTechnicalPointToSetupObservation[technicalPoint].FirstOrDefault();

                if (setup != null)
                {
                    return GetImageKeyForTPSSetupObservation(setup);
                }
            }

            // Technical points with staked = true
            if (technicalPoint.IsStaked())
            {
                return Properties.Resources.ControlPointImageKey;
            }

            if (isPersistent)
            {
                // The first measurement linked to the point decides this check. It must be a TPS
                // measurement with no offset to give the untriangulated key.
                var measurement = this.queryCache.TechnicalPointToMeasurement[technicalPoint].FirstOrDefault() as ITPSMeasurement;

                if (measurement != null && measurement.Offset == null)
                {
                    return Properties.Resources.UntriangulatedPointImageKey;
                }
            }

            // Fallback: the icon for the point's role, for example the same key
            // GetImageKeyForLevelTarget would use.
            return GetImageKeyForPointRole(technicalPoint.PointRole);
        }

        private string GetImageKeyForTPSMeasureForesightApplication(ITPSMeasureForesightApplication tpsMeasureForesightApplication)
        {
            // The key comes from the application's setup. An application with no setup gets an
            // empty key.
            var setup = tpsMeasureForesightApplication.Setup();

            if (setup != null)
            {
                return GetImageKeyForSetup(setup);
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetImageKeyForTPSSetsOfAnglesApplication(ITPSSetsOfAnglesApplication tpsSetsofAnglesApplication)
        {
            // Same rule as the foresight application: the setup key, or an empty string when there
            // is no setup.
            var setup = tpsSetsofAnglesApplication.Setup();

            if (setup != null)
            {
                return GetImageKeyForSetup(setup);
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetImageKeyForTraverseSetup(ITPSTraverseSetup tpsTraverseSetup)
        {
            // The traverse setup's icon is the icon of the point its instrument setup stands on.
            var instrumentSetup = tpsTraverseSetup.InstrumentSetup;

            if (instrumentSetup != null)
            {
                return this.GetImageKeyForTechnicalPoint(instrumentSetup.TechnicalPoint);
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetImageLabel(IImage image)
        {
            // the image names can be null, in this case the label is set to empty
            if (string.IsNullOrEmpty(image.Name))
            {
                return string.Empty;
            }

            return image.Name;
        }

        private string GetImageObservationLabel(IImageObservation imageObservation, out StringIdSet dependencies)
        {
            // Assigned first so that every early return leaves the out parameter set. A null value
            // means no dependencies were recorded.
            dependencies = null;

            ITechnicalPoint technicalPoint = imageObservation.SetupTechnicalPoint();

            if (technicalPoint == null)
            {
                return Resources.EntityLabel_ImageObservation;
            }

            ITechnicalPoint stereoPairTechnicalPoint = null;

            // Groups are visited in order. The first group whose application has no stereo pair
            // containing this observation, or whose pair has no point, returns the generic label
            // at once. Otherwise the point from the last group visited is kept. If no group has an
            // application, the stereo point stays null.
            foreach (var group in queryCache.ImageGroups.Where(item => item.StereoPairApplication != null))
            {
                // If the image observation is linked with other image observation as a stereo pair we should label this image observation with 'name1-name2' patter
                var stereoPair = group.StereoPairApplication.StereoPairs.FirstOrDefault(item => item.ImageObservations.Contains(imageObservation));

                if (stereoPair == null || stereoPair.TechnicalPoint == null)
                {
                    return Resources.EntityLabel_ImageObservation;
                }

                stereoPairTechnicalPoint = stereoPair.TechnicalPoint;
            }

            var abstractPoint = technicalPoint.AbstractPoint;
            var stereoPairAbstractPoint = stereoPairTechnicalPoint != null ? stereoPairTechnicalPoint.AbstractPoint : null;

            // The setup, the observation's point and the stereo pair point are recorded so that
            // the cached label depends on the entities it was built from.
            AddDependency(ref dependencies, imageObservation.InstrumentSetup());
            AddDependency(ref dependencies, technicalPoint);
            AddDependency(ref dependencies, stereoPairTechnicalPoint);

            // The label joins both point labels with a dash. For example, a setup point labelled
            // P1 and a stereo pair point labelled P2 give "P1-P2".
            return this.GetAbstractPointLabel(abstractPoint, ref dependencies) + "-" + this.GetAbstractPointLabel(stereoPairAbstractPoint, ref dependencies);
        }

        private EntityRepresentationCacheItem GetImageObservationRepresentation(IImageObservation imageObservation)
        {
            StringIdSet dependencies;
            EntityRepresentationCacheItem result = default;

            // The label is built first because it fills in the dependencies copied on the next
            // line.
            result.EntityRepresentation = new EntityRepresentation(GetImageObservationLabel(imageObservation, out dependencies), GetImageKeyForImageObservation());
            result.EntityDependencies = dependencies;

            return result;
        }

        private EntityRepresentationCacheItem GetImageRepresentation(IImage image)
        {
            // No dependencies are set, so the item keeps the default value for EntityDependencies.
            EntityRepresentationCacheItem result = default;

            result.EntityRepresentation = new EntityRepresentation(GetImageLabel(image), GetImageKeyForImage(image));

            return result;
        }

        #endregion Private methods
    }
}
