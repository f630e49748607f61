using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Vendor specific implementation derived from level import.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private void CreateLevelLineApplication(HexagonLandXMLSurveyLevelSetups hexagonLevelSetups)
        {
            var levelLineApplication = new LevelLineApplication();
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Name
            levelLineApplication.Name = hexagonLevelSetups.name;
#endif
#if OTHER_DOMAIN_VERSION // LevelMethodType.ToLevelLineMethod
            levelLineApplication.Method = hexagonLevelSetups.levelMethod.ToLevelLineMethod();
#endif
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Staff1
            levelLineApplication.Staff1 = hexagonLevelSetups.staff1;
#endif
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Staff2
            levelLineApplication.Staff2 = hexagonLevelSetups.staff2;
#endif

            var rangeMeasurementParameter = LevelSettings.CreateLevelLineParameter(levelSettings);
#if OTHER_DOMAIN_VERSION // LevelLineApplication.LevelLineParameter
            levelLineApplication.LevelLineParameter = rangeMeasurementParameter;
#endif
            // The balance method defaults to FromTotalActive for imported lines.
            levelLineApplication.Result = new LevelLineResult()
                                          {
                                              UsedBalanceMethod = LevelLineBalanceMethod.FromTotalActive,
                                          };

            // The staff correction from instrument details is copied onto the line parameter only
            // when exactly one instrument detail exists. With zero or several details no single
            // correction applies to the whole line, and each measurement picks its own through
            // levelCorrectionRef.
            if (LevelInstrumentDetails.Count == 1)
            {
                var levelInstrumentDetail = LevelInstrumentDetails.FirstOrDefault();

                var levelStaffCorrection = levelInstrumentDetail.Value.LevelStaffCorrection;
                if (levelStaffCorrection != null)
                {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.LevelLineParameter
                    ((ILevelLineParameter)levelLineApplication.LevelLineParameter).LevelStaffCorrection = levelStaffCorrection;
#endif
                }
            }

            if (hexagonLevelSetups.startDateTimeSpecified)
            {
                // The start time is tagged as local without conversion, matching how observation
                // timestamps are handled.
                levelLineApplication.DateTime = DateTime.SpecifyKind(hexagonLevelSetups.startDateTime, DateTimeKind.Local);
            }

            if (hexagonLevelSetups.dHeightTotalSpecified)
            {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.Height
                levelLineApplication.Height = hexagonLevelSetups.dHeightTotal.ToDistance(HeightUnit);
#endif
            }

            if (hexagonLevelSetups.dClosureSpecified)
            {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.BalanceMisclosure
                levelLineApplication.BalanceMisclosure.Length = hexagonLevelSetups.dClosure.ToDistance(LinearUnit);
#endif
            }

            if (hexagonLevelSetups.distanceSpecified)
            {
                levelLineApplication.Distance = hexagonLevelSetups.distance.ToDistance(LinearUnit);
            }

            if (hexagonLevelSetups.Items != null)
            {
                // ChoiceElement looks up the Start and End entries of the choice array by element
                // name. If an entry is absent or not a PointType, the reference becomes null and
                // the technical point is not set.
                var pntRef = (LandXmlFileExtensions.ChoiceElement(hexagonLevelSetups.Items, hexagonLevelSetups.ItemsElementName,
                    Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType.Start) as PointType)?.pntRef;

                var pntRef2 = (LandXmlFileExtensions.ChoiceElement(hexagonLevelSetups.Items, hexagonLevelSetups.ItemsElementName,
                    Alrinor.Sprout.Data.LandXml.HeXml.V19.ItemsChoiceType.End) as PointType)?.pntRef;

                if (!string.IsNullOrEmpty(pntRef))
                {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.StartTechnicalPoint
                    levelLineApplication.StartTechnicalPoint = GetTechnicalPoint(pntRef);
#endif
                }

                if (!string.IsNullOrEmpty(pntRef2))
                {
#if OTHER_DOMAIN_VERSION // LevelLineApplication.EndTechnicalPoint
                    levelLineApplication.EndTechnicalPoint = GetTechnicalPoint(pntRef2);
#endif
                }

                var hexagonLevelSetupsLevelSetups = hexagonLevelSetups.Items
                    .OfType<HexagonLandXMLSurveyLevelSetupsLevelSetup>().ToList();

                foreach (var hexagonLevelSetup in hexagonLevelSetupsLevelSetups)
                {
#if OTHER_DOMAIN_VERSION // CreateLevelSetup guarded
                    var levelSetup = CreateLevelSetup(hexagonLevelSetup, levelLineApplication);
#endif
                    // Setups that CreateLevelSetup rejects are dropped, so LevelSetups can hold
                    // fewer entries than the file has LevelSetup elements.
#if OTHER_DOMAIN_VERSION // levelSetup guarded above
                    if (levelSetup == null)
                    {
                        continue;
                    }
#endif

#if OTHER_DOMAIN_VERSION // levelSetup guarded above
                    levelLineApplication.LevelSetups.Add(levelSetup);
#endif
                }
            }

            // Post-processing runs before the line is stored. A later line with the same name
            // replaces the earlier one through AddOrUpdate.
            ProcessLevelLineApplication(levelLineApplication);
            LevelLineApplications.AddOrUpdate(hexagonLevelSetups.name, levelLineApplication);
        }

        private ILevelMeasurement CreateLevelMeasurement(HexagonLandXMLSurveyLevelSetupsLevelSetupLevelRawObservation hexagonLevelRawObservation,
            ILevelLineApplication leveLineApplication, Dictionary<string, ILevelTarget> levelTargets, out ILevelInstrumentInfo levelInstrumentInfo)
        {
            levelInstrumentInfo = null;

            if (hexagonLevelRawObservation == null)
            {
                return null;
            }

            ILevelMeasurement levelMeasurement;
            // A reduced measurement is created only when bReduced is both present and true; a
            // missing flag is treated as false.
            if (hexagonLevelRawObservation.bReducedSpecified && hexagonLevelRawObservation.bReduced)
            {
                levelMeasurement = new LevelReducedMeasurement();
            }
            else
            {
                levelMeasurement = new LevelMeasurement();
            }
            levelMeasurement.Kind = ToLevelMeasurementKind(hexagonLevelRawObservation.purpose);
            // The timestamp is tagged as local time without converting it; only its Kind changes,
            // not the clock value.
            levelMeasurement.DateTime = DateTime.SpecifyKind(hexagonLevelRawObservation.timeStamp, DateTimeKind.Local);

            if (hexagonLevelRawObservation.manualEnteredSpecified)
            {
                levelMeasurement.SourceKind = hexagonLevelRawObservation.manualEntered
                                                  ? LevelMeasurementSourceKind.InputManual
                                                  : LevelMeasurementSourceKind.Measured;
            }

            if (hexagonLevelRawObservation.measuredModeSpecified)
            {
                levelMeasurement.Mode = ToLevelMeasureMode(hexagonLevelRawObservation.measuredMode);
            }

            if (hexagonLevelRawObservation.staffReadingSpecified)
            {
                levelMeasurement.StaffReading = hexagonLevelRawObservation.staffReading.ToDistance(HeightUnit);
            }

            if (hexagonLevelRawObservation.horizDistanceSpecified)
            {
                levelMeasurement.HorizontalDistance =
                    hexagonLevelRawObservation.horizDistance.ToDistance(LinearUnit);
            }

            // Without a recorded observation deviation the quality provider fills in default
            // errors, so StandardDeviation is never left unset by this branch.
            if (hexagonLevelRawObservation.stdDevObsSpecified)
            {
                levelMeasurement.StandardDeviation =
                    hexagonLevelRawObservation.stdDevObs.ToDistance(HeightUnit);
            }
            else
            {
                dataContext.QualityProvider.ApplyDefaultErrors(levelMeasurement);
            }

            if (hexagonLevelRawObservation.stdDevMeanSpecified)
            {
                levelMeasurement.MeanStandardDeviation =
                    hexagonLevelRawObservation.stdDevMean.ToDistance(HeightUnit);
            }

            if (hexagonLevelRawObservation.spreadSpecified)
            {
                levelMeasurement.HeightSpread =
                    hexagonLevelRawObservation.spread.ToDistance(HeightUnit);
            }

            if (hexagonLevelRawObservation.numRepMeasurementsSpecified)
            {
                levelMeasurement.NumberOfMeasurements = hexagonLevelRawObservation.numRepMeasurements;
            }

            if (hexagonLevelRawObservation.azimuthSpecified)
            {
                levelMeasurement.Azimuth = hexagonLevelRawObservation.azimuth.ToAngle(AngularUnit);
            }

            ILevelStaffCorrection levelStaffCorrection = null;
            if (!string.IsNullOrEmpty(hexagonLevelRawObservation.levelCorrectionRef) &&
                LevelInstrumentDetails.TryGetValue(hexagonLevelRawObservation.levelCorrectionRef, out var levelInstrumentDetail))
            {
                levelMeasurement.ApplyEarthCurvatureCorrection = levelInstrumentDetail.ApplyEarthCurvature;
                levelStaffCorrection = levelInstrumentDetail.LevelStaffCorrection;
                levelInstrumentInfo = levelInstrumentDetail.LevelInstrumentInfo;
            }

            // Temperature is written onto the shared staff correction object taken from
            // LevelInstrumentDetails, not onto a copy, so a later observation with the same
            // reference overwrites the value seen through earlier measurements. The correction is
            // attached only when a temperature was recorded.
            if (hexagonLevelRawObservation.instTemperatureSpecified
                && (object)levelStaffCorrection != null)
            {
                levelStaffCorrection.Temperature = hexagonLevelRawObservation.instTemperature
                    .ToTemperature(TemperatureUnit);
                levelMeasurement.StaffCorrection = levelStaffCorrection;
            }

            // Every imported measurement starts out active.
            levelMeasurement.IsActive = true;

            if (hexagonLevelRawObservation.bStaffUpsideDownSpecified)
            {
                levelMeasurement.UpsideDownStaff = hexagonLevelRawObservation.bStaffUpsideDown;
            }

#if OTHER_DOMAIN_VERSION // GetLevelTarget guarded
            levelMeasurement.Target = GetLevelTarget(hexagonLevelRawObservation, leveLineApplication, levelTargets,
                        levelMeasurement);
#endif

            var offsetVals = hexagonLevelRawObservation.OffsetVals;
            if (offsetVals != null)
            {
                var offset = new Offset();

                if (offsetVals.offsetInOutSpecified)
                {
                    offset.Length = offsetVals.offsetInOut.ToDistance(LinearUnit);
                }

                if (offsetVals.offsetLeftRightSpecified)
                {
                    offset.Right = offsetVals.offsetLeftRight.ToDistance(LinearUnit);
                }

                if (offsetVals.offsetUpDownSpecified)
                {
                    offset.Up = offsetVals.offsetUpDown.ToDistance(HeightUnit);
                }

                levelMeasurement.Offset = offset;
            }

            var fieldNote = hexagonLevelRawObservation.FieldNote;
            // The field note lines are joined with the platform newline, so a note with two lines
            // gives one description containing one line break.
            if (fieldNote?.Text != null && fieldNote.Text.Length > 0)
            {
#pragma warning disable LEV001 // mark string literals as localizable
                levelMeasurement.Description = string.Join(Environment.NewLine, fieldNote.Text);
#pragma warning restore LEV001 // mark string literals as localizable
            }

            // Setout results are matched only for non-sight measurements whose target point
            // reference has an entry in LevelSetoutResults, so CreateLevelSetoutResults must run
            // before any measurement is created or no match is found. A match also overrides the
            // Kind set from the purpose field with User6.
            if (!levelMeasurement.IsSightMeasurement())
            {
                if (!string.IsNullOrEmpty(hexagonLevelRawObservation.TargetPoint?.pntRef))
                {
                    if (LevelSetoutResults.TryGetValue(hexagonLevelRawObservation.TargetPoint?.pntRef, out var levelSetoutResult))
                    {
                        levelMeasurement.Kind = LevelMeasurementKind.User6;
                        levelMeasurement.SetoutResult = levelSetoutResult;
                    }
                }
            }

            return levelMeasurement;
        }

        /// <summary>
        /// Builds the setout lookup keyed by point reference from both stakeout lists. Plain
        /// stakeouts are added first and level stakeouts second, so a level stakeout replaces a
        /// plain one that shares the same pntRef. Entries with an empty pntRef are skipped.
        /// </summary>
        private void CreateLevelSetoutResults()
        {
            if (rawHexagonLandXml?.ApplicationResults == null)
            {
                return;
            }

            if (rawHexagonLandXml?.ApplicationResults.ApplicationStakeout != null)
            {
                var applicationStakeouts = rawHexagonLandXml.ApplicationResults.ApplicationStakeout;

                foreach (var applicationStakeout in applicationStakeouts)
                {
                    var levelSetoutResult = CreateLevelSetoutResult(applicationStakeout);
                    if (levelSetoutResult != null && !string.IsNullOrEmpty(applicationStakeout.pntRef))
                    {
                        LevelSetoutResults.AddOrUpdate(applicationStakeout.pntRef, levelSetoutResult);
                    }
                }
            }

            // The early return only ends the level stakeout pass; plain stakeouts have already
            // been stored by this point.
            if (rawHexagonLandXml?.ApplicationResults.ApplicationLevelStakeout == null)
            {
                return;
            }

            var levelStakeouts = rawHexagonLandXml.ApplicationResults.ApplicationLevelStakeout;

            foreach (var levelStakeout in levelStakeouts)
            {
                var levelSetoutResult = CreateLevelSetoutResult(levelStakeout);
                if (levelSetoutResult != null && !string.IsNullOrEmpty(levelStakeout.pntRef))
                {
                    LevelSetoutResults.AddOrUpdate(levelStakeout.pntRef, levelSetoutResult);
                }
            }
        }

        /// <summary>
        /// A plain stakeout carries only a height delta. DeltaHorz and SitePressure are set to NaN
        /// to mark them as not measured.
        /// </summary>
        private ILevelSetoutResult CreateLevelSetoutResult(HexagonLandXMLApplicationResultsApplicationStakeout applicationStakeout)
        {
            if (applicationStakeout == null)
            {
                return null;
            }

            var levelSetoutResult = new LevelSetoutResult();
            levelSetoutResult.DeltaKind = SetoutResultDeltaKind.Coordinate;

#pragma warning disable LEV002 // add overridden properties as comment
#if OTHER_DOMAIN_VERSION // LevelSetoutResult.DeltaHorz
            levelSetoutResult.DeltaHorz = double.NaN;
#endif

            levelSetoutResult.DeltaHeight = applicationStakeout.StakedDHeight.ToDistance(HeightUnit);

#if OTHER_DOMAIN_VERSION // LevelSetoutResult.SitePressure
            levelSetoutResult.SitePressure = double.NaN;
#endif
#pragma warning restore LEV002 // add overridden properties as comment

            return levelSetoutResult;
        }

        /// <summary>
        /// The delta kind depends on which optional fields are present. A curved-surface height
        /// gives BacksightOut and takes priority over a marking distance, which gives BacksightIn.
        /// With neither field the kind stays Coordinate. Any missing value becomes NaN.
        /// </summary>
        private ILevelSetoutResult CreateLevelSetoutResult(HexagonLandXMLApplicationResultsApplicationLevelStakeout levelStakeout)
        {
            if (levelStakeout == null)
            {
                return null;
            }

            var deltaKind = SetoutResultDeltaKind.Coordinate;

            if (levelStakeout.LevelHeightOfCurvedSurfaceSpecified)
            {
                deltaKind = SetoutResultDeltaKind.BacksightOut;
            }
            else
            {
                if (levelStakeout.MarkingDistanceSpecified)
                {
                    deltaKind = SetoutResultDeltaKind.BacksightIn;
                }
            }

            var levelSetoutResult = new LevelSetoutResult();

            levelSetoutResult.DeltaKind = deltaKind;
#pragma warning disable LEV002 // add overridden properties as comment
#if OTHER_DOMAIN_VERSION // LevelSetoutResult.DeltaHorz
            levelSetoutResult.DeltaHorz =
                levelStakeout.MarkingDistanceSpecified
                    ? levelStakeout.MarkingDistance.ToDistance(LinearUnit)
                    : double.NaN;
#endif

            levelSetoutResult.DeltaHeight =
                levelStakeout.StakedHeightDiffSpecified
                    ? levelStakeout.StakedHeightDiff.ToDistance(HeightUnit)
                    : double.NaN;

            // SitePressure holds the curved-surface height, a distance in the height unit, not a
            // pressure.
#if OTHER_DOMAIN_VERSION // LevelSetoutResult.SitePressure
            levelSetoutResult.SitePressure = levelStakeout.LevelHeightOfCurvedSurfaceSpecified
                                             ? levelStakeout.LevelHeightOfCurvedSurface.ToDistance(HeightUnit)
                                             : double.NaN;
#endif
#pragma warning restore LEV002 // add overridden properties as comment

            return levelSetoutResult;
        }
    }
}
