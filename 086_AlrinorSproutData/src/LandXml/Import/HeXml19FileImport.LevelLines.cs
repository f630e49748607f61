using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Math;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Links sights of consecutive setups to shared turning points, averages their positions
        /// and then adjusts the whole line. Null input and lines without setups are left untouched
        /// and not adjusted.
        /// </summary>
        private static void ProcessLevelLineApplication(object levelLineApplication)
        {
            if (levelLineApplication == null)
            {
                return;
            }

            if (((ILevelLineApplication) levelLineApplication).LevelSetups.Count == 0)
            {
                return;
            }

            List<ILevelMeasurement> previousForeMeasurements = new List<ILevelMeasurement>();

            for (int i = 0; i < ((ILevelLineApplication) levelLineApplication).LevelSetups.Count; i++)
            {
                ILevelSetup levelSetup = ((ILevelLineApplication) levelLineApplication).LevelSetups[i];

                List<ILevelMeasurement> backMeasurements = new List<ILevelMeasurement>();
                List<ILevelMeasurement> foreMeasurements = new List<ILevelMeasurement>();

                foreach (var levelMeasurement in levelSetup.Measurements)
                {
#if OTHER_DOMAIN_VERSION // ILevelMeasurement.IsBackSight, ILevelMeasurement.IsForeSight
                    if (levelMeasurement.IsBackSight())
                    {
                        backMeasurements.Add(levelMeasurement);
                    }
                    else if (levelMeasurement.IsForeSight())
                    {
                        foreMeasurements.Add(levelMeasurement);
                    }
#endif
                }

                // Back sights of the first setup can only target the line's start point, so they
                // are tied to it rather than to a previous setup.
                if (i == 0)
                {
                    // Fore sights are held back until the next setup's back sights are known,
                    // because they share a turning point with those.
                    previousForeMeasurements.AddRange(foreMeasurements);
                    ProcessLevelMeasurements(backMeasurements,
                        ((ILevelLineApplication) levelLineApplication).StartPoint);

                    if (((ILevelLineApplication) levelLineApplication).LevelSetups.Count == 1)
                    {
                        previousForeMeasurements.Clear();
                        ProcessLevelMeasurements(foreMeasurements,
                            ((ILevelLineApplication) levelLineApplication).EndPoint);
                    }
                }
                else if (i < ((ILevelLineApplication) levelLineApplication).LevelSetups.Count - 1)
                {
                    // A turning point is observed twice: as a fore sight from the previous setup
                    // and as a back sight from this one. Processing both sets together lets them
                    // share one averaged point and one target.
                    ProcessLevelMeasurements(backMeasurements.Concat(previousForeMeasurements).ToList(), null);

                    previousForeMeasurements.Clear();
                    previousForeMeasurements.AddRange(foreMeasurements);
                }
                else
                {
                    // On the last setup the pending fore sights still pair with its back sights.
                    // Its own fore sights close on the end point, so nothing is carried over. With
                    // a single setup this branch never runs, so the first setup links its fore
                    // sights to the end point.
                    ProcessLevelMeasurements(backMeasurements.Concat(previousForeMeasurements).ToList(), null);

                    previousForeMeasurements.Clear();

                    ProcessLevelMeasurements(foreMeasurements,
                        ((ILevelLineApplication) levelLineApplication).EndPoint);
                }

                // Back-fore methods skip the per-setup step. All other methods also pass each
                // setup to ProcessLevelSetup after the linking.
#if OTHER_DOMAIN_VERSION // IsBackForeMethod missing, ProcessLevelSetup missing
                if (!IsBackForeMethod(((ILevelLineApplication) levelLineApplication).Method))
                {
                    ProcessLevelSetup(levelSetup);
                }
#endif
            }

            // Adjustment runs only after every setup has been linked, so it sees the final shared
            // targets.
            var levelLineAdjustment = new LevelLineAdjustment((ILevelLineApplication) levelLineApplication);
#if OTHER_DOMAIN_VERSION // LevelLineAdjustment.Adjust
            levelLineAdjustment.Adjust();
#endif
        }

        /// <summary>
        /// A start or end point that already has a levelled height wins outright, and its position
        /// is not averaged. Otherwise, with two or more sights, the first non-null technical point
        /// takes the averaged position of all of them.
        /// </summary>
        private static void ProcessLevelMeasurements(ICollection<ILevelMeasurement> levelMeasurements,
            object technicalPoint)
        {
            if (technicalPoint != null && ((ITechnicalPoint) technicalPoint).IsLevelMeasured())
            {
                UpdateTechnicalPoint(levelMeasurements, technicalPoint);
                return;
            }

            // A single sight has nothing to share or average with, so its target stays as it is.
            // This also covers an empty collection.
            if (levelMeasurements.Count <= 1)
            {
                return;
            }

            var levelMeasurementsTechnicalPoints =
                levelMeasurements.Select(lm => lm.Target.TechnicalPoint).Where(tp => tp != null).ToList();

            technicalPoint = levelMeasurementsTechnicalPoints.FirstOrDefault();

            if (technicalPoint == null)
            {
                return;
            }

            // If averaging fails, the first point keeps its own position but is still set as the
            // shared target.
#if OTHER_DOMAIN_VERSION // CS7036 There is no argument given that corresponds to the required parameter 
            using (var pointAveraging = new PointAveraging(100, 0.1, true))
            {
                IPosition averagePosition;
                IList<Alrinor.Sprout.Dom.Averaging.IAveragePoint> averagePoints;

                if (pointAveraging.CalculateAveragePosition(
                    levelMeasurementsTechnicalPoints.Select(tp => (TechnicalPoint)tp), out averagePosition,
                    out averagePoints))
                {
                    ((ITechnicalPoint) technicalPoint).Position.X = averagePosition.X;
                    ((ITechnicalPoint) technicalPoint).Position.Y = averagePosition.Y;
                    ((ITechnicalPoint) technicalPoint).Position.Z = averagePosition.Z;
                    ((ITechnicalPoint) technicalPoint).Position.CRS = averagePosition.CRS;
                    ((ITechnicalPoint) technicalPoint).Position.Quality = averagePosition.Quality;
                }
            }
#endif

            UpdateTechnicalPoint(levelMeasurements, technicalPoint);
        }

        /// <summary>
        /// Check, traverse and unknown purposes have no levelling role and map to None.
        /// </summary>
        private static LevelMeasurementKind ToLevelMeasurementKind(purposeType purpose)
        {
            switch (purpose)
            {
                case purposeType.normal:
                    return LevelMeasurementKind.StandingPoint;

                case purposeType.backsight:
                    return LevelMeasurementKind.Backwards;

                case purposeType.foresight:
                    return LevelMeasurementKind.Forwards;

                case purposeType.sideshot:
                    return LevelMeasurementKind.Intermediate;

                case purposeType.check:
                    return LevelMeasurementKind.None;

                case purposeType.traverse:
                    return LevelMeasurementKind.None;
                default:
                    return LevelMeasurementKind.None;
            }
        }

        /// <summary>
        /// Values with no counterpart map to Unknown instead of throwing.
        /// </summary>
        private static LevelMeasureMode ToLevelMeasureMode(LevelMeasModeType measuredMode)
        {
            switch (measuredMode)
            {
                case LevelMeasModeType.Single:
                    return LevelMeasureMode.Single;

                case LevelMeasModeType.Mean:
                    return LevelMeasureMode.Mean;

                case LevelMeasModeType.Mean_S:
                    return LevelMeasureMode.MeanS;

                case LevelMeasModeType.Median:
                    return LevelMeasureMode.Median;

                case LevelMeasModeType.RepSingle:
                    return LevelMeasureMode.RepSingle;
                default:
                    return LevelMeasureMode.Unknown;
            }
        }

        /// <summary>
        /// BF is the only value whose name changes, to BackFore. All others keep their names, and
        /// unmapped values become Unknown.
        /// </summary>
        private static LevelMethod ToLevelMethod(LevelMethodType levelMethod)
        {
            switch (levelMethod)
            {
                case LevelMethodType.BF:
                    return LevelMethod.BackFore;
                case LevelMethodType.BFFB:
                    return LevelMethod.BFFB;
                case LevelMethodType.BBFF:
                    return LevelMethod.BBFF;
                case LevelMethodType.BFBF:
                    return LevelMethod.BFBF;
                case LevelMethodType.ABF:
                    return LevelMethod.ABF;
                case LevelMethodType.ABFFB:
                    return LevelMethod.ABFFB;
                case LevelMethodType.AFBBF:
                    return LevelMethod.AFBBF;
                case LevelMethodType.SimBF:
                    return LevelMethod.SimBF;
                case LevelMethodType.SimBFFB:
                    return LevelMethod.SimBFFB;
                case LevelMethodType.UserDefined:
                    return LevelMethod.UserDefined;
                default:
                    return LevelMethod.Unknown;
            }
        }

        /// <summary>
        /// Each call creates a new LevelTarget, so only measurements passed in the same call share
        /// one target object.
        /// </summary>
        private static void UpdateTechnicalPoint(ICollection<ILevelMeasurement> levelMeasurements,
            object technicalPoint)
        {
            if (technicalPoint == null)
            {
                return;
            }

            var levelTarget = new LevelTarget()
            {
                TechnicalPoint = (ITechnicalPoint) technicalPoint
            };

            foreach (var levelMeasurement in levelMeasurements)
            {
                levelMeasurement.Target = levelTarget;
            }
        }

        /// <summary>
        /// Without a uniqueID no instrument info can be looked up, so an empty detail is returned
        /// and staff and curvature corrections are skipped.
        /// </summary>
        private LandXmlFileImport.LevelInstrumentDetail CreateLevelInstrumentDetail(
            HexagonLandXMLSurveyLevelCorrection hexagonLevelCorrection)
        {
            var levelInstrumentDetail = new LandXmlFileImport.LevelInstrumentDetail();

            if (string.IsNullOrEmpty(hexagonLevelCorrection.uniqueID))
            {
                return levelInstrumentDetail;
            }

            ILevelInstrumentInfo levelInstrumentInfo =
                GetOrCreateLevelInstrumentInfo(hexagonLevelCorrection.uniqueID);

            if (levelInstrumentInfo != null)
            {
                // NaN marks a collimation error the file did not give.
                double collimationError = double.NaN;

                if (hexagonLevelCorrection.collimationErrorSpecified)
                {
                    collimationError = hexagonLevelCorrection.collimationError.ToRawAngle(AngularUnit);
                }

                // The first value seen for an instrument is stored in the shared registry, and
                // later files or setups are compared against it.
                if (double.IsNaN(levelInstrumentInfo.CollimationError))
                {
                    levelInstrumentInfo.CollimationError = collimationError;
                    LevelInstrumentInfos.AddOrUpdate(hexagonLevelCorrection.uniqueID, levelInstrumentInfo);
                }

                // A different collimation error gets its own copy, so the registered instrument is
                // not changed and other details that use it are unaffected.
                if (!NumbericHelper.AlmostEqual(levelInstrumentInfo.CollimationError, collimationError))
                {
                    levelInstrumentInfo = new LevelInstrumentInfo((LevelInstrumentInfo) levelInstrumentInfo)
                    {
                        CollimationError = collimationError
                    };
                }

                levelInstrumentDetail.LevelInstrumentInfo = levelInstrumentInfo;
            }

            // A staff correction is built only when an expansion coefficient or a staff correction
            // is present in the file.
            if (hexagonLevelCorrection.expansionCoeffSpecified || hexagonLevelCorrection.staffCorrSpecified)
            {
                levelInstrumentDetail.LevelStaffCorrection = CreateLevelStaffCorrection(hexagonLevelCorrection);
            }

            if (hexagonLevelCorrection.earthCurvatureSpecified)
            {
                levelInstrumentDetail.ApplyEarthCurvature = hexagonLevelCorrection.earthCurvature;
            }

            return levelInstrumentDetail;
        }
    }
}
