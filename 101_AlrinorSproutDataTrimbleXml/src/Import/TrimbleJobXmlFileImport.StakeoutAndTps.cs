/*
 * Turns parsed Trimble JobXML records for total-station (TPS) work and stakeout into Sprout domain
 * objects. Each result is kept in a dictionary keyed by record ID, so that later records can find
 * the objects they refer to. Atmosphere, instrument and target records become corrections,
 * instrument infos and targets. Station records then link to those, and point records join a
 * station setup, a target and an optional correction into a measurement; backsight measurements
 * also feed the station's setup application. Round residual records group one setup's measurements
 * into a sets-of-angles application, and stakeout results are queued in a list until
 * PutStakeoutApplications writes them. Order matters: a lookup only succeeds if the referenced
 * record was processed earlier, and a failed lookup returns silently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Data.TrimbleXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using NLog;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    /// <summary>
    /// TrimbleXmlFileImport
    /// </summary>
    /// <seealso cref="TrimbleXmlFile" />
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        #region Methods        

        /// <summary>
        /// Builds one PointStakeoutResult from a staked point, its design and the stakeout record,
        /// wraps it in its own StakeoutApplication and queues it for PutStakeoutApplications. If
        /// any argument is null, the point is skipped and is not flagged as staked.
        /// </summary>
        private void ProcessStakeoutApplication(
            TechnicalPoint technicalPoint,
            PointDesign pointDesign,
            Stakeout stakeout)
        {
            if (technicalPoint == null || pointDesign == null || stakeout == null)
            {
                return;
            }

            // ensure point is used for Staking out
            technicalPoint.PointFlags |= TechnicalPointFlags.Staked;
            // The result keeps only the design's name, not a reference to the PointDesign object.
            var stakeoutResult = new PointStakeoutResult
            {
                TechnicalPoint = technicalPoint,
                DesignPointId = pointDesign.Name
            };

            // Only the first polarType item is read and any further ones are ignored. Each
            // distance is assigned only when its Specified flag is set, so a missing value keeps
            // the result's initial value instead of becoming zero.
            polarType firstPolarType = stakeout.Items.OfType<polarType>().FirstOrDefault();
            if (firstPolarType != null)
            {
                if (firstPolarType.VerticalDistanceSpecified)
                {
                    stakeoutResult.VerticalDistance = firstPolarType.VerticalDistance.ToDistance(LinearUnit.Meter);
                }

                if (firstPolarType.HorizontalDistanceSpecified)
                {
                    stakeoutResult.HorizontalDistance = firstPolarType.HorizontalDistance.ToDistance(LinearUnit.Meter);
                }
            }

            // FirstOrDefault gives null when the record has no grid delta item, and that null is
            // passed on as it is.
            gridDeltaType gridDelta = stakeout.Items.OfType<gridDeltaType>().FirstOrDefault();
            ProcessGridDeltas(gridDelta, technicalPoint, stakeoutResult);

            if (pointDesign.AzimuthSpecified)
            {
                // The design azimuth is read in grads.
                stakeoutResult.Azimuth = pointDesign.Azimuth.ToAngle(AngularUnit.Grads);
            }

            if (pointDesign.OffsetSpecified)
            {
                stakeoutResult.HeightOffset = pointDesign.Offset.ToDistance(LinearUnit.Meter);
                // A positive offset means Cut; zero or a negative offset means Fill. For example,
                // 0.25 gives Cut, while -0.10 and 0.0 both give Fill.
                stakeoutResult.CutFill = stakeoutResult.HeightOffset > 0.0 ? CutFillKind.Cut : CutFillKind.Fill;
            }

            // Each staked point gets its own application holding a single result, stamped with the
            // point's timestamp.
            var stakeoutApplication = new StakeoutApplication { DataSource = this.dataSource, DateTime = technicalPoint.DateTime };
            stakeoutApplication.Results.Add(stakeoutResult);

            this.stakeoutApplications.Add(stakeoutApplication);
        }

        /// <summary>
        /// Writes every queued stakeout application to the unit. Call it after all
        /// ProcessStakeoutApplication calls are done; the list is not cleared here.
        /// </summary>
        private void PutStakeoutApplications(ICatalogOperationUnit unit)
        {
            foreach (StakeoutApplication application in this.stakeoutApplications)
            {
                unit.Put(application, true);
            }
        }

        /// <summary>
        /// Returns null for station types that map to Unknown. Such a setup then has no setup
        /// application, so CreateTpsInstrumentMeasurement skips all of its backsight handling.
        /// </summary>
        private static ITPSSetupApplication CreateTpsSetupApplication(stationType stationType)
        {
            TPSSetupMethod setupMethod = ToTpsSetupMethod(stationType);
            return setupMethod == TPSSetupMethod.Unknown ? null : new TPSSetupApplication { SetupMethod = setupMethod };
        }

        /// <summary>
        /// Acts only when the measurement's source and target technical points compare equal. The
        /// target setup then gets a new TechnicalPoint built from that point, so source and target
        /// no longer share one object. Measurements with different points, or with a null target,
        /// are left unchanged.
        /// </summary>
        private static void EnsureMeasurementIsValid(IMeasurement measurement)
        {
            if (measurement.SourceTechnicalPoint() != measurement.TargetTechnicalPoint())
            {
                return;
            }

            // The measurement source and target points are equal.
            ISetup target = measurement.Target;
            if (target != null)
            {
                target.TechnicalPoint = new TechnicalPoint(measurement.TargetTechnicalPoint());
            }
        }

        /// <summary>
        /// StationSetup and StationSetupPlus both map to StationSetupPlus, and standard and Helmert
        /// resections both map to Resection. Reference-line, elevation, scan and any other station
        /// types give Unknown.
        /// </summary>
        private static TPSSetupMethod ToTpsSetupMethod(stationType stationType)
        {
            switch (stationType)
            {
                case stationType.StationSetup:
                    return TPSSetupMethod.StationSetupPlus;
                case stationType.StationSetupPlus:
                    return TPSSetupMethod.StationSetupPlus;
                case stationType.StandardResection:
                    return TPSSetupMethod.Resection;
                case stationType.HelmertResection:
                    return TPSSetupMethod.Resection;
                case stationType.ReflineStationSetup:
                    return TPSSetupMethod.Unknown;
                case stationType.StationElevationSetup:
                    return TPSSetupMethod.Unknown;
                case stationType.ScanStation:
                    return TPSSetupMethod.Unknown;
                default:
                    return TPSSetupMethod.Unknown;
            }
        }

        /// <summary>
        /// Compass and Transit map to their rule; any other value means no traverse adjustment.
        /// </summary>
        private static TPSTraverseAdjustmentMethod ToTpsTraverseAdjustmentMethod(adjustmentMethodType adjustmentMethod)
        {
            switch (adjustmentMethod)
            {
                case adjustmentMethodType.Compass:
                    return TPSTraverseAdjustmentMethod.CompassRule;
                case adjustmentMethodType.Transit:
                    return TPSTraverseAdjustmentMethod.TransitRule;
                default:
                    return TPSTraverseAdjustmentMethod.None;
            }
        }

        /// <summary>
        /// A value not listed here gives Default, which differs from the explicit None that
        /// errorDistributionType.None maps to.
        /// </summary>
        private static TPSTraverseBalanceMethod ToTpsTraverseBalanceMethod(errorDistributionType angularErrorDistribution)
        {
            switch (angularErrorDistribution)
            {
                case errorDistributionType.ProportionalToDistance:
                    return TPSTraverseBalanceMethod.ByDistance;
                case errorDistributionType.EqualProportions:
                    return TPSTraverseBalanceMethod.Equally;
                case errorDistributionType.None:
                    return TPSTraverseBalanceMethod.None;
                default:
                    return TPSTraverseBalanceMethod.Default;
            }
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// Records without an ID are ignored. The correction starts from TPSCorrection.Default, and
        /// then the timestamp, pressure (millibar), dry temperature (Celsius), PPM and refraction
        /// coefficient from the record overwrite it. It is stored by atmosphere ID;
        /// CreateTpsInstrumentSetup later finds it through the station's AtmosphereID.
        /// </summary>
        private void CreateTpsCorrection(AtmosphereRecord atmosphereRecord)
        {
            string atmosphereRecordId = atmosphereRecord?.ID;
            if (string.IsNullOrEmpty(atmosphereRecordId))
            {
                return;
            }

            var tpsCorrection = new TPSCorrection(TPSCorrection.Default)
            {
                Created = atmosphereRecord.TimeStamp ,
                Pressure = atmosphereRecord.Pressure.ToPressure(PressureUnit.Millibar),
                DryTemperature = atmosphereRecord.Temperature.ToTemperature(TemperatureUnit.Celsius),
                AtmosphericPPM = atmosphereRecord.PPM.ToDouble(),
                RefractionCoefficient = atmosphereRecord.RefractionCoefficient
            };

            this.tpsCorrectionByUniqueId.AddOrUpdate(atmosphereRecordId, tpsCorrection);
        }

        /// <summary>
        /// Records without an ID are ignored. The model is used as the name when the user-defined
        /// name is null or empty, and both angle precisions are read in grads. The info is stored
        /// by ID so that a station's InstrumentID can find it.
        /// </summary>
        private void CreateTpsInstrumentInfo(instrumentRecWithIDType instrumentRecWithIdType)
        {
            string instrumentRecWithIdTypeId = instrumentRecWithIdType?.ID;
            if (string.IsNullOrEmpty(instrumentRecWithIdTypeId))
            {
                return;
            }

            var tpsInstrumentInfo = new TPSInstrumentInfo
            {
                Name = string.IsNullOrEmpty(instrumentRecWithIdType.UserDefinedName) ? instrumentRecWithIdType.Model : instrumentRecWithIdType.UserDefinedName,
                Family = instrumentRecWithIdType.Type,
                SerialNumber = instrumentRecWithIdType.Serial,
                Created = instrumentRecWithIdType.TimeStamp,
                HorizontalAngleAccuracy = instrumentRecWithIdType.HorizontalAnglePrecision.ToAngle(AngularUnit.Grads),
                VerticalAngleAccuracy = instrumentRecWithIdType.VerticalAnglePrecision.ToAngle(AngularUnit.Grads)
            };
            this.tpsInstrumentInfoByUniqueId.AddOrUpdate(instrumentRecWithIdTypeId, tpsInstrumentInfo);
        }

        /// <summary>
        /// Builds a measurement from a point record. The station record must have been processed
        /// before, and so must the target record. The correction is optional and stays null when
        /// the station had none. If the point ID is missing, the station is unknown or the target
        /// is unknown, nothing is created.
        /// </summary>
        private void CreateTpsInstrumentMeasurement(PointRecord pointRecord, TechnicalPoint technicalPoint)
        {
            if (technicalPoint == null || pointRecord == null)
            {
                return;
            }

            string pointRecordId = pointRecord.ID;
            if (string.IsNullOrEmpty(pointRecordId))
            {
                return;
            }

            string stationRecordId = pointRecord.StationID;
            if (string.IsNullOrEmpty(stationRecordId) || !this.tpsInstrumentSetupByUniqueId.TryGetValue(stationRecordId, out var source))
            {
                return;
            }

            this.tpsCorrectionByStationRecordUniqueId.TryGetValue(stationRecordId, out var correction);

            string targetRecordIdId = pointRecord.TargetID;
            if (string.IsNullOrEmpty(targetRecordIdId) || !this.tpsTargetByUniqueId.TryGetValue(targetRecordIdId, out var tpsTargetSetting))
            {
                return;
            }

            // Each measurement gets its own TPSTarget built from the shared target setting, so it
            // can carry its own technical point while reusing the setting's reflector.
            var tpsTarget = new TPSTarget(tpsTargetSetting) { TechnicalPoint = technicalPoint, Reflector = tpsTargetSetting.Reflector };

            if (technicalPoint.PointRole == PointRole.Unknown)
            {
                // A role is only assigned while the point's role is still Unknown. The reflector
                // name is compared with the UnknownPrism enum name because CreateTpsTarget names
                // reflectors after PrismType.ToString().
                technicalPoint.PointRole = string.Equals(tpsTarget.Reflector.Name, prismType.UnknownPrism.ToString()) ? PointRole.MeasuredWithUnknownReflector : PointRole.Measured;
            }

            var tpsInstrumentMeasurement = new TPSInstrumentMeasurement
            {
                DateTime = pointRecord.TimeStamp,
                DataSource = this.dataSource,
                Source = source,
                Target = tpsTarget,
                Correction = correction
            };

            // Circle readings take priority over MTA readings, and MTA readings set the face to
            // Measuring. If neither is present, the angles and the distance stay NaN and the face
            // stays One.
            double horAngle = double.NaN;
            double verAngle = double.NaN;
            double slopeDistance = double.NaN;
            FaceKind faceKind = FaceKind.One;
            if (pointRecord.Circle != null)
            {
                horAngle = pointRecord.Circle.HorizontalCircle.ToAngle(AngularUnit.Grads);
                verAngle = pointRecord.Circle.VerticalCircle.ToAngle(AngularUnit.Grads);
                slopeDistance = pointRecord.Circle.EDMDistance.ToDistance(LinearUnit.Meter);
                faceKind = pointRecord.Circle.Face == faceType.Face2 ? FaceKind.Two : faceKind;
            }
            else
            {
                if (pointRecord.MTA != null)
                {
                    horAngle = pointRecord.MTA.HorizontalCircle.ToAngle(AngularUnit.Grads);
                    verAngle = pointRecord.MTA.VerticalCircle.ToAngle(AngularUnit.Grads);
                    slopeDistance = pointRecord.MTA.EDMDistance.ToDistance(LinearUnit.Meter);
                    faceKind = FaceKind.Measuring;
                }
            }
            tpsInstrumentMeasurement.HorizontalAngle = horAngle;
            tpsInstrumentMeasurement.VerticalAngle = verAngle;
            tpsInstrumentMeasurement.SlopeDistance = slopeDistance;
            tpsInstrumentMeasurement.FaceKind = faceKind;
            // Horizontal and vertical distances are only set when the calculation reports success;
            // otherwise they keep their initial values.
            if (tpsInstrumentMeasurement.CalculateHorizontalAndVerticalDistance(out double horDistance, out double verDistance))
            {
                tpsInstrumentMeasurement.HorizontalDistance = horDistance;
                tpsInstrumentMeasurement.VerticalDistance = verDistance;
            }

            // The measurement is stored under the point ID before the backsight handling below.
            // Because of that, CreateTpsSetsOfAnglesApplication can find it by ObservationID even
            // when the backsight branch returns early.
            this.tpsInstrumentMeasurementByUniqueId.AddOrUpdate(pointRecordId, tpsInstrumentMeasurement);

            // Apply the 'class' of the measurement to it's target.
            if (pointRecord.Classification == classificationType.BackSight && source.SetupApplication != null)
            {
                // Only apply 'DeltaAngleRight' if we didn't measure the reference object.
                if (source.SetupApplication.SetupObservations.Count == 0)
                {
                    // Only a backsight taken while the setup has no observations yet sets
                    // DeltaAngleRight, as the negated horizontal angle. A face-two reading is
                    // first converted to face one. For example, a face-one reading of 100 gon
                    // gives -100 gon.
                    if (tpsInstrumentMeasurement.IsFace2())
                    {
                        source.DeltaAngleRight = -Numerics.HorizontalAngleToFaceOne(tpsInstrumentMeasurement.HorizontalAngle);
                    }
                    else
                    {
                        source.DeltaAngleRight = -tpsInstrumentMeasurement.HorizontalAngle;
                    }
                }

                // Ignore the measurement with StationSetup/ReflineSetup (StationSetup node should contain all info) but keep the corresponding station reference as some process task require it.
                TPSSetupMethod setupMethod = source.SetupApplication.SetupMethod;
                // For StationSetupPlus and ReflineSetup, once one observation exists, further
                // backsights are not added as observations. They remain available in the
                // measurement dictionary.
                if ((setupMethod == TPSSetupMethod.StationSetupPlus || 
                     setupMethod == TPSSetupMethod.ReflineSetup) && 
                     source.SetupApplication.SetupObservations.Count == 1)
                {
                    return;
                }

                // Resection methods mark the target usage as StationUnknown; every other method
                // uses None.
                var tpsSetupObservation = new TPSSetupObservation
                {
                    Measurement = tpsInstrumentMeasurement,
                    FreeStationTargetUsage = setupMethod == TPSSetupMethod.ResectionWithTargetHeight || setupMethod == TPSSetupMethod.Resection ? FreeStationTargetUsage.StationUnknown : FreeStationTargetUsage.None
                };

                source.SetupApplication.SetupObservations.Add(tpsSetupObservation);
                // The observation is also indexed by the measurement's target point ID. The list
                // for that ID is created on first use and then appended to.
                this.tpsSetupObservationsBySourcePointName.GetOrAdd(tpsInstrumentMeasurement.TargetPointId(), _ => new List<TPSSetupObservation>()).Add(tpsSetupObservation);
            }
        }

        /// <summary>
        /// Needs both a station ID and a station name. A technical point found by name is marked as
        /// a station point. The correction is not put on the setup; it is stored under the station
        /// ID for CreateTpsInstrumentMeasurement to pick up. The instrument info is only attached
        /// if its record was processed earlier.
        /// </summary>
        private void CreateTpsInstrumentSetup(StationRecord stationRecord)
        {
            string stationRecordId = stationRecord?.ID;
            if (string.IsNullOrEmpty(stationRecordId) || string.IsNullOrEmpty(stationRecord.StationName))
            {
                return;
            }

            // Associate an existing technical point with this setup.
            if (technicalPointsByName.TryGetValue(stationRecord.StationName, out TechnicalPoint technicalPoint))
            {
                technicalPoint.PointRole = PointRole.MeasuredAsStationPoint;
            }

            var tpsInstrumentSetup = new TPSInstrumentSetup
            {
                DateTime = stationRecord.TimeStamp,
                DataSource = this.dataSource,
                TechnicalPoint = technicalPoint,
                InstrumentHeight = stationRecord.TheodoliteHeight.ToDistance(LinearUnit.Meter),
                AppliedHorizontalDistanceScale = stationRecord.ScaleFactor,
                SetupApplication = CreateTpsSetupApplication(stationRecord.StationType)
            };

            string instrumentInfoId = stationRecord.InstrumentID;
            if (!string.IsNullOrEmpty(instrumentInfoId) && this.tpsInstrumentInfoByUniqueId.TryGetValue(instrumentInfoId, out TPSInstrumentInfo instrumentInfo))
            {
                tpsInstrumentSetup.InstrumentInfo = instrumentInfo;
            }

            string tpsCorrectionId = stationRecord.AtmosphereID;
            if (!string.IsNullOrEmpty(tpsCorrectionId) && this.tpsCorrectionByUniqueId.TryGetValue(tpsCorrectionId, out TPSCorrection correction))
            {
                this.tpsCorrectionByStationRecordUniqueId.AddOrUpdate(stationRecordId, correction);
            }

            if (tpsInstrumentSetup.SetupApplication != null)
            {
                // The setup application takes the station's timestamp.
                tpsInstrumentSetup.SetupApplication.DateTime = stationRecord.TimeStamp;
            }

            // The setup is stored by station ID. A setup whose point was not found by name is kept
            // with a null technical point and is also listed by station name as unresolved.
            this.tpsInstrumentSetupByUniqueId.AddOrUpdate(stationRecordId, tpsInstrumentSetup);

            // Keep track of unresolved instrument setups.
            if (technicalPoint == null)
            {
                this.unresolvedTpsInstrumentSetupByName.AddOrUpdate(stationRecord.StationName, tpsInstrumentSetup);
            }
        }

        /// <summary>
        /// Only residual items that have both Round and ObservationID specified are used. The first
        /// matched measurement whose setup has no sets-of-angles application yet picks that setup.
        /// A measurement from a different setup, or one with an Undefined or Measuring face, aborts
        /// the whole method, and nothing already gathered gets assigned. Unknown observation IDs,
        /// and setups that already have an application, are skipped.
        /// </summary>
        private void CreateTpsSetsOfAnglesApplication(RoundsMeanTurnedAngleResiduals roundsMeanTurnedAngleResiduals)
        {
            if (roundsMeanTurnedAngleResiduals?.Items == null || roundsMeanTurnedAngleResiduals.Items.Length == 0)
            {
                return;
            }

            TPSInstrumentSetup instrumentSetup = null;
            TPSSetsOfAnglesApplication setsOfAnglesApplication = null;

            MeanTurnedAngleResiduals[] measurements = roundsMeanTurnedAngleResiduals.Items.OfType<MeanTurnedAngleResiduals>().Where(r => r.RoundSpecified && r.ObservationIDSpecified).ToArray();
            foreach (MeanTurnedAngleResiduals meanTurnedAngleResiduals in measurements)
            {
                string tpsInstrumentMeasurementName = meanTurnedAngleResiduals.ObservationID;
                if (!string.IsNullOrEmpty(tpsInstrumentMeasurementName) && this.tpsInstrumentMeasurementByUniqueId.TryGetValue(tpsInstrumentMeasurementName, out TPSInstrumentMeasurement tpsInstrumentMeasurement))
                {
                    if (tpsInstrumentMeasurement.FaceKind == FaceKind.Undefined || tpsInstrumentMeasurement.FaceKind == FaceKind.Measuring)
                    {
                        return;
                    }

                    var source = tpsInstrumentMeasurement.Source as TPSInstrumentSetup;
                    if (source != null && source.SetsOfAnglesApplication == null)
                    {
                        if (instrumentSetup == null)
                        {
                            instrumentSetup = source;
                            setsOfAnglesApplication = new TPSSetsOfAnglesApplication
                            {
                                DateTime = roundsMeanTurnedAngleResiduals.TimeStamp,
                                Parameter = new TPSSetsOfAnglesParameter
                                {
                                    Method = TPSSetsOfAnglesMethod.OwnStationOnly
                                }
                            };
                        }
                        else if (instrumentSetup != source)
                        {
                            return;
                        }
                        // Rounds are numbered from 1 in the file but slots start at 0, so round 1
                        // goes to slot 0 and round 3 to slot 2.
                        setsOfAnglesApplication.AddOrReplaceMeasurement(meanTurnedAngleResiduals.Round.ToInt() - 1, tpsInstrumentMeasurement);
                    }
                }
            }

            // The application is assigned only if at least one measurement was collected. All
            // observations and targets are activated before TryCalculate runs, and its result is
            // not checked here.
            if (instrumentSetup != null)
            {
                instrumentSetup.SetsOfAnglesApplication = setsOfAnglesApplication;

                foreach (ITPSSetsOfAngles set in setsOfAnglesApplication.Sets)
                {
                    foreach (ITPSSetsOfAnglesObservation observation in set.Observations)
                    {
                        observation.IsActive = true;
                    }
                }

                foreach (ITPSSetsOfAnglesTarget target in setsOfAnglesApplication.Targets)
                {
                    target.IsActive = true;
                }

                var setsOfAngles = new SetsOfAngles(setsOfAnglesApplication, TPSSetsOfAnglesMethod.OwnStationOnly);
                setsOfAngles.TryCalculate();
            }
        }

        /// <summary>
        /// Records without an ID are ignored. The reflector is fetched or created by prism type
        /// name and prism constant, and the reflector height is read in meters. The target is
        /// stored by target ID so that point records can find it through TargetID.
        /// </summary>
        private void CreateTpsTarget(TargetRecord targetRecord)
        {
            string targetRecordId = targetRecord?.ID;
            if (string.IsNullOrEmpty(targetRecordId))
            {
                return;
            }

            var tpsTarget = new TPSTarget
            {
                DateTime = targetRecord.TimeStamp,
                DataSource = this.dataSource,
                ReflectorHeight = targetRecord.TargetHeight.ToDistance(LinearUnit.Meter),
                Reflector = GetOrCreateTpsReflector(targetRecord.PrismType.ToString(), targetRecord.PrismConstant)
            };

            this.tpsTargetByUniqueId.AddOrUpdate(targetRecordId, tpsTarget);
        }

        #endregion
    }
}
