using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Dom.Gnss;

using ATRMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using EDMKind = Alrinor.Sprout.Dom.Tps.EDMKind;
using LevelSetupResult = Alrinor.Sprout.Dom.Level.LevelSetupResult;
using ApplicationStakeout = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationStakeout;
using ApplicationLevelStakeout = Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLApplicationResultsApplicationLevelStakeout;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Handles the import of HE-XML files.
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Private Methods

        private void CreateLevelSetoutResults()
        {
            ApplicationStakeout[] appStakeouts = this.rawHexagonLandXml?.ApplicationResults?.ApplicationStakeout;
            for (int i = 0; appStakeouts != null && i < appStakeouts.Length; i++)
            {
                ApplicationStakeout appStakeout = appStakeouts[i];

                Debug.Assert(appStakeout != null);
                var result = this.CreateLevelSetoutResult(appStakeout);

                // Results without a point reference are skipped, because the reference is the key
                // in LevelSetoutResults.
                if (result == null || string.IsNullOrEmpty(appStakeout.ApplicationLevelStakeout.pntRef))
                {
                    continue;
                }

                // AddOrUpdate lets a later entry for the same point replace an earlier one.
                this.LevelSetoutResults.AddOrUpdate(appStakeout.ApplicationLevelStakeout.pntRef, result);
            }

            // Level stakeouts are added after the general stakeouts, so for a shared point
            // reference the level stakeout result wins.
            ApplicationLevelStakeout[] appLevelStakeouts = this.rawHexagonLandXml?.ApplicationResults?.ApplicationLevelStakeout;
            for (int i = 0; appLevelStakeouts != null && i < appLevelStakeouts.Length; i++)
            {
                ApplicationLevelStakeout appLevelStakeout = appLevelStakeouts[i];

                Debug.Assert(appLevelStakeout != null);
                var result = this.CreateLevelSetoutResult(appLevelStakeout);

                if (result == null || string.IsNullOrEmpty(appLevelStakeout.pntRef))
                {
                    continue;
                }

                this.LevelSetoutResults.AddOrUpdate(appLevelStakeout.pntRef, result);
            }
        }

        private ILevelSetoutResult CreateLevelSetoutResult(ApplicationStakeout applicationStakeout)
        {
            if (applicationStakeout == null)
            {
                return null;
            }

            var levelSetoutResult = new LevelSetoutResult();

            levelSetoutResult.DeltaKind = SetoutResultDeltaKind.StakingResult;

            // A general stakeout carries only a height difference, so the horizontal delta and
            // target height stay NaN to mark them as absent.
#if OTHER_DOMAIN_VERSION // LevelSetoutResult.DeltaHorizontal stands in no part
            levelSetoutResult.DeltaHorizontal = double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // HexagonLandXMLApplicationResultsApplicationStakeout.stakedDeltaHeightDiff: a HeXML element of another schema generation
            levelSetoutResult.DeltaHeight = ((ILinearDistance)applicationStakeout.stakedDeltaHeightDiff).ToDistance(this.HeightUnit);
#endif

#if OTHER_DOMAIN_VERSION // LevelSetoutResult.TargetHeight stands in no part
            levelSetoutResult.TargetHeight = double.NaN;
#endif
            return levelSetoutResult;
        }

        private ILevelSetoutResult CreateLevelSetoutResult(ApplicationLevelStakeout levelStakeout)
        {
            if (levelStakeout == null)
            {
                return null;
            }

            SetoutResultDeltaKind kind;
            if (levelStakeout.StakedDeltaHeightDiffSpecified || levelStakeout.StakedDistDiffSpecified)
            {
                // When only a height difference is given, the kind is StakePoint; when a distance
                // difference is given, with or without a height, the kind is TotalDistance.
                kind = levelStakeout.StakedDistDiffSpecified ? SetoutResultDeltaKind.TotalDistance : SetoutResultDeltaKind.StakePoint;
            }
            else
            {
                kind = SetoutResultDeltaKind.StakingResult;
            }

            var levelSetoutResult = new LevelSetoutResult();

            levelSetoutResult.DeltaKind = kind;

            // Missing optional values are NaN rather than zero, so a true zero difference can be
            // told apart from an absent one.
#if OTHER_DOMAIN_VERSION // LevelSetoutResult.DeltaHorizontal stands in no part
            levelSetoutResult.DeltaHorizontal = levelStakeout.StakedDistDiffSpecified ? ((ILinearDistance)levelStakeout.StakedDistDiff).ToDistance(this.LinearUnit) : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // ILinearDistance (no part)
            levelSetoutResult.DeltaHeight = levelStakeout.StakedDeltaHeightDiffSpecified ? ((ILinearDistance)levelStakeout.StakedDeltaHeightDiff).ToDistance(this.HeightUnit) : double.NaN;
#endif

#if OTHER_DOMAIN_VERSION // LevelSetoutResult.TargetHeight stands in no part
            levelSetoutResult.TargetHeight = levelStakeout.targetHeightSpecified ? levelStakeout.targetHeight.ToDistance(this.HeightUnit) : double.NaN;
#endif

            return levelSetoutResult;
        }

#if OTHER_DOMAIN_VERSION // whole CreateLevelSetup(HexagonLandXMLSurveyLevelSetupsLevelSetup, ILevelLineApplication): its result needs statements guarded for missing domain members
        private ILevelSetup CreateLevelSetup(HexagonLandXMLSurveyLevelSetupsLevelSetup hexagonLevelSetup, ILevelLineApplication leveLineApplication)
        {
            if (hexagonLevelSetup == null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // LevelSetup.UniqueId stands in no part
            var levelSetup = new LevelSetup { UniqueId = hexagonLevelSetup.uniqueID };
#endif
#if OTHER_DOMAIN_VERSION // LevelSetup.SetupResult stands in no part
            levelSetup.SetupResult = new LevelSetupResult();
#endif
            if (hexagonLevelSetup.timeStampSpecified)
            {
                // The file's time is taken as local time without conversion.
#if OTHER_DOMAIN_VERSION // LevelSetup.TimeStamp stands in no part
                levelSetup.TimeStamp = DateTime.SpecifyKind(hexagonLevelSetup.timeStamp, DateTimeKind.Local);
#endif
            }
#if OTHER_DOMAIN_VERSION // LevelSetup.SetupResult stands in no part
            var hexagonLevelSetupResult = (ILevelSetupResult)levelSetup.SetupResult;
#endif
            if (hexagonLevelSetup.StandardErrorOfUnitWeightSpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.StandardError stands in no part
                hexagonLevelSetupResult.StandardError = hexagonLevelSetup.StandardErrorOfUnitWeight.ToDistance(this.HeightUnit);
#endif
            }
            if (hexagonLevelSetup.stationDistSpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.Distance stands in no part
                hexagonLevelSetupResult.Distance = hexagonLevelSetup.stationDist.ToDistance(this.LinearUnit);
#endif
            }
            if (hexagonLevelSetup.ForeSightStationSetupBalancingDistanceSpecified)
            {
#if OTHER_DOMAIN_VERSION // needs hexagonLevelSetupResult (guarded above)
                hexagonLevelSetupResult.StationDistance = hexagonLevelSetup.ForeSightStationSetupBalancingDistance.ToDistance(this.LinearUnit);
#endif
            }
            if (hexagonLevelSetup.totalDistSpecified)
            {
#if OTHER_DOMAIN_VERSION // needs hexagonLevelSetupResult (guarded above)
                hexagonLevelSetupResult.TotalDistance = hexagonLevelSetup.totalDist.ToDistance(this.LinearUnit);
#endif
            }
            if (hexagonLevelSetup.BackSightStationSetupBalancingDistanceSpecified)
            {
#if OTHER_DOMAIN_VERSION // needs hexagonLevelSetupResult (guarded above)
                hexagonLevelSetupResult.StationDistanceBalance = hexagonLevelSetup.BackSightStationSetupBalancingDistance.ToDistance(this.LinearUnit);
#endif
            }
            if (hexagonLevelSetup.totalDeltaHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.TotalHeightDifference stands in no part
                hexagonLevelSetupResult.TotalHeightDifference = hexagonLevelSetup.totalDeltaHeight.ToDistance(this.HeightUnit);
#endif
            }
            if (hexagonLevelSetup.checkHzAccuracySpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.Error stands in no part
                hexagonLevelSetupResult.Error = hexagonLevelSetup.checkHzAccuracy.ToDistance(this.HeightUnit);
#endif
            }
            if (hexagonLevelSetup.checkStationSpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.Misclosure stands in no part
                hexagonLevelSetupResult.Misclosure = hexagonLevelSetup.checkStation.ToDistance(this.HeightUnit);
#endif
            }
            if (hexagonLevelSetup.checkAllStationsSpecified)
            {
#if OTHER_DOMAIN_VERSION // ILevelSetupResult.AccumulatedError stands in no part
                hexagonLevelSetupResult.AccumulatedError = hexagonLevelSetup.checkAllStations.ToDistance(this.HeightUnit);
#endif
            }
            if (hexagonLevelSetup.deltaHeightSpecified)
            {
#if OTHER_DOMAIN_VERSION // needs hexagonLevelSetupResult (guarded above)
                hexagonLevelSetupResult.HeightDifference = hexagonLevelSetup.deltaHeight.ToDistance(this.HeightUnit);
#endif
            }

            PointType pointType = hexagonLevelSetup.LevelStationSetupPointInstalled;
            if (!string.IsNullOrEmpty(pointType?.pntRef))
            {
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
                levelSetup.TechnicalPoint = this.GetTechnicalPoint(pointType.pntRef);
#endif
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.Name, LevelSetup.UniqueId stand in no part
                if (!string.IsNullOrEmpty(levelSetup.TechnicalPoint?.Name))
                {
                    // The setup's id is replaced by the installed station's name when one
                    // resolves, so the uniqueID from the file is only a fallback.
                    levelSetup.UniqueId = levelSetup.TechnicalPoint.Name;
                }
#endif
            }

            HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation[] rawObservations = hexagonLevelSetup.LevelRawObservation;
            // A setup with no raw observations is still returned, with its results but without
            // measurements or instrument info.
            if (rawObservations == null)
            {
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
                return levelSetup;
#endif
            }

            var levelTargets = new Dictionary<string, ILevelTarget>();
            foreach (HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation rawObservation in rawObservations)
            {
                ILevelInstrumentInfo instrumentInfo;
                ILevelMeasurement levelMeasurement = this.CreateLevelMeasurement(rawObservation, leveLineApplication, levelTargets, out instrumentInfo);
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
                this.ProcessLevelMeasurement(levelMeasurement, levelSetup);
#endif
                // The instrument info from the first observation that is processed is kept; later
                // observations do not overwrite it.
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
                if (levelSetup.InstrumentInfo == null)
                {
                    levelSetup.InstrumentInfo = instrumentInfo;
                }
#endif
            }
#if OTHER_DOMAIN_VERSION // needs levelSetup (guarded above)
            return levelSetup;
#endif
        }
#endif

        private ILevelStaffCorrection CreateLevelStaffCorrection(HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
        {
            // A correction is created only when at least one of scale or temperature is present;
            // otherwise null means no staff correction.
            if (hexagonLevelCorrection != null && (hexagonLevelCorrection.staffScaleSpecified || hexagonLevelCorrection.calibrationTemperatureSpecified))
            {
                var result = new LevelStaffCorrection();
                if (hexagonLevelCorrection.staffScaleSpecified)
                {
#if OTHER_DOMAIN_VERSION // LevelStaffCorrection.Scale stands in no part
                    result.Scale = hexagonLevelCorrection.staffScale;
#endif
                }
                if (hexagonLevelCorrection.calibrationTemperatureSpecified)
                {
                    result.Temperature = hexagonLevelCorrection.calibrationTemperature.ToTemperature(this.TemperatureUnit);
                }
                return result;
            }
            return null;
        }

        private ISetup GetLevelTarget(HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation, ILevelLineApplication leveLineApplication, Dictionary<string, ILevelTarget> levelTargets, ILevelMeasurement levelMeasurement)
        {
            PointType pointType = hexagonLevelRawObservation.TargetPoint;
            if (string.IsNullOrEmpty(pointType?.pntRef))
            {
                return null;
            }
            
            ITechnicalPoint technicalPoint;
            if (levelMeasurement.Kind != LevelMeasurementKind.DeltaHeight)
            {
                technicalPoint = this.GetTechnicalPoint(pointType.pntRef);
                // Falls back to an existing virtual point when no real technical point matches the
                // reference.
                if (technicalPoint == null)
                {
                    technicalPoint = this.GetVirtualTechnicalPoint(pointType.pntRef);
                }
            }
            else 
            {
                // For delta-height measurements the target is always a virtual point, so it never
                // resolves to a real technical point, even if one with this reference exists.
                technicalPoint = this.GetOrCreateVirtualTechnicalPoint(pointType.pntRef);
            }

            if (levelMeasurement.IsSightMeasurement())
            {
                ILevelTarget levelTarget;
                // A sight to a point already targeted within this setup reuses the same target
                // object, so repeated readings share one target.
                if (levelTargets.TryGetValue(pointType.pntRef, out levelTarget))
                {
                    return levelTarget;
                }

                // The previous setup is the last one already added to the line; this setup is not
                // yet part of LevelSetups while its observations are processed.
                ILevelSetup previousLevelSetup = leveLineApplication.LevelSetups.LastOrDefault();
                // On the first setup, only a backsight to the line's start point keeps the real
                // technical point; any other sight becomes a virtual point.
                if (previousLevelSetup == null)
                {
                    if (!levelMeasurement.IsBacksightMeasurement())
                    {
                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(pointType.pntRef);
                    }
                    else if (!ReferenceEquals(leveLineApplication.StartPoint, technicalPoint))
                    {
                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(pointType.pntRef);
                    }
                }
                else
                {
                    if (levelMeasurement.IsBacksightMeasurement())
                    {
                        // A backsight on a later setup links to the previous setup's foresight on
                        // the same point, returning that existing target so both setups share it.
#if OTHER_DOMAIN_VERSION // ILevelMeasurement.IsForeSightMeasurement stands in no part
                        IMeasurement previousTarget = previousLevelSetup.Measurements.FirstOrDefault(lm => lm.IsForeSightMeasurement() && ReferenceEquals(lm.Target?.TechnicalPoint, technicalPoint));
#endif
#if OTHER_DOMAIN_VERSION // needs previousTarget (guarded above)
                        if (previousTarget != null)
                        {
                            return previousTarget.Target;
                        }
#endif
                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(pointType.pntRef);
                    }
                    else if (!ReferenceEquals(leveLineApplication.EndPoint, technicalPoint))
                    {
                        technicalPoint = this.GetOrCreateVirtualTechnicalPoint(pointType.pntRef);
                    }
                }
      
            }

            // A new target is created only when the measurement has none yet; if it already has
            // one, null is returned and the caller must keep the existing target.
            if (levelMeasurement.Target == null)
            { 
                var result = new LevelTarget
                {
                    TechnicalPoint = technicalPoint
                };
                // Only sight targets are registered by reference; Add throws on a duplicate key,
                // which the lookup above prevents for sights.
                if (levelMeasurement.IsSightMeasurement())
                {
                    levelTargets.Add(pointType.pntRef, result);
                }
                return result;
            }
            return null;
        }

        private static ATRMode ToAtrMode(HeXml.V17.ATRMode hexagonAtrMode)
        {
            switch (hexagonAtrMode)
            {
                case HeXml.V17.ATRMode.ATRon:
                    return ATRMode.Enabled;
                case HeXml.V17.ATRMode.ATRoff:
                    return ATRMode.Disabled;
                case HeXml.V17.ATRMode.ATRlock:
                    return ATRMode.Lock;
                // Any other tracking mode value maps to Unknown instead of throwing.
                default:
                    return ATRMode.Unknown;
            }
        }

        private static EDMKind ToEdmKind(HeXml.V17.EDMType hexagonEdmKind)
        {
            switch (hexagonEdmKind)
            {
                case HeXml.V17.EDMType.reflector:
                    return EDMKind.Prism;
                case HeXml.V17.EDMType.reflectorless:
                    // Reflectorless distance measurement maps to the Tape kind.
                    return EDMKind.Tape;
                case HeXml.V17.EDMType.longRange:
                    return EDMKind.LongRange;
                case HeXml.V17.EDMType.unknown:
                    return EDMKind.Unknown;
                case HeXml.V17.EDMType.none:
                    return EDMKind.NoMeasurement;
                default:
                    return EDMKind.Unknown;
            }
        }

        #endregion
    }
}
