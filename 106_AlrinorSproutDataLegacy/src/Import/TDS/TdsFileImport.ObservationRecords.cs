/*
 * Turns parsed TDS observation, traverse, repeat-foresight and resection records into TPS
 * measurements and then writes them to a catalog unit. Each handler finds the instrument setup
 * registered under the record's occupied point and builds the measurement through
 * CreateTpsInstrumentMeasurement. It silently drops the record when a point id is empty, no setup
 * is registered or the result is invalid. Setups must already be in tpsInstrumentSetupsByPointId
 * before records that reference them are processed. Traverse records add foresight points to
 * technicalPointsByPointId, which resection records then depend on, so record order matters.
 * PutTpsMeasurements runs over the accumulated tpsMeasurements list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.Tds;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Import.TDS
{
    internal sealed partial class TdsFileImport : TdsFile
    {
        /// <summary>
        /// Fills every collection before validating the file name, so the containers exist even
        /// when construction goes on to throw.
        /// </summary>
        public TdsFileImport(string fileName)
        {
            abstractPoints = new Dictionary<string, AbstractPoint>();
            technicalPoints = new List<TechnicalPoint>();
            technicalPointsByPointId = new Dictionary<string, TechnicalPoint>();
            stakeoutApplications = new List<StakeoutApplication>();
            gnssBaselines = new List<GNSSBaseline>();
            tpsCorrection = new TPSCorrection(TPSCorrection.Default);
            tpsInstrumentSetups = new List<TPSInstrumentSetup>();
            tpsInstrumentSetupsByPointId = new Dictionary<string, TPSInstrumentSetup>();
            tpsMeasurements = new List<TPSMeasurement>();
            // Reflectors are held in a collection keyed by reflector name with
            // TPSReflectorComparer, so the resection handler can obtain a reflector through
            // GetOrAdd.
            tpsReflectors = new DistinctValueCollection<string, TPSReflector>(reflector => reflector.Name, TPSReflectorComparer.Instance);
            modifiedExistingEntities = new EntitySet<Entity>();

            // An empty name is rejected too, and it is reported as ArgumentNullException just like
            // null.
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException(nameof(fileName));
            }

            this.fileName = fileName;
        }

        /// <summary>
        /// Builds a measurement from the occupied setup toward the foresight point. Valid results
        /// go into tpsMeasurements, and a resection backsight is also linked to its setup
        /// observation.
        /// </summary>
        private void ProcessDataRecord(ObservationRecord observationRecord)
        {
            if (observationRecord == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(observationRecord.OccupyPoint) || String.IsNullOrEmpty(observationRecord.ForesightPoint))
            {
                return;
            }

            if (!tpsInstrumentSetupsByPointId.TryGetValue(observationRecord.OccupyPoint, out TPSInstrumentSetup tpsInstrumentSetup))
            {
                return;
            }

            // The last reflector height is reused only when this setup is the same object as
            // lastProcessedTpsInstrumentSetup. For example, two records from station A both use
            // A's last height, but a record from station B that follows A's records gets 0. These
            // fields are not updated in this file.
            TPSInstrumentMeasurement tpsInstrumentMeasurement = CreateTpsInstrumentMeasurement(
                tpsInstrumentSetup, observationRecord.ForesightPoint,
                observationRecord.AngleLeft.ToAngle(angularUnit),
                observationRecord.AngleRight.ToAngle(angularUnit),
                observationRecord.Zenith.ToAngle(angularUnit),
                observationRecord.SlopeDistance.ToDistance(linearUnit),
                observationRecord.HorizontalDistance.ToDistance(linearUnit),
                observationRecord.ChangeElevation.ToDistance(linearUnit),
                ReferenceEquals(lastProcessedTpsInstrumentSetup, tpsInstrumentSetup) ? lastProcessedReflectorHeight : 0,
                observationRecord.Description);

            if (tpsInstrumentMeasurement == null || !tpsInstrumentMeasurement.IsValid)
            {
                return;
            }

            // For a backsight on a resection setup, only the first setup observation is checked.
            // It receives this measurement when its target point id equals the measurement's
            // target id, and other observations stay untouched.
            if (observationRecord.IsBacksight && tpsInstrumentSetup.SetupApplication != null &&
                tpsInstrumentSetup.SetupApplication.SetupMethod == TPSSetupMethod.Resection)
            {
                ITPSSetupObservation referencePoint = ((ITPSSetupApplication)tpsInstrumentSetup.SetupApplication).SetupObservations.FirstOrDefault();

                if (referencePoint != null)
                {
                    string referencePointId = referencePoint.TargetSource != null
                        ? ((ITechnicalPoint)referencePoint.TargetSource).PointId()
                        : null;

                    if (String.Equals(referencePointId, tpsInstrumentMeasurement.TargetPointId()))
                    {
                        referencePoint.Measurement = tpsInstrumentMeasurement;
                    }
                }
            }

            // A linked backsight is still added here as well, so the same measurement object is
            // both the setup observation's measurement and an entry in tpsMeasurements.
            tpsMeasurements.Add(tpsInstrumentMeasurement);
        }

        /// <summary>
        /// Works like the observation handler, and it also indexes the foresight target point by
        /// its id so that later ResectionRecord lines can resolve it.
        /// </summary>
        private void ProcessDataRecord(TraverseRecord traverseRecord)
        {
            if (traverseRecord == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(traverseRecord.OccupyPoint) || String.IsNullOrEmpty(traverseRecord.ForesightPoint))
            {
                return;
            }

            if (!tpsInstrumentSetupsByPointId.TryGetValue(traverseRecord.OccupyPoint, out TPSInstrumentSetup tpsInstrumentSetup))
            {
                return;
            }

            TPSInstrumentMeasurement tpsInstrumentMeasurement = CreateTpsInstrumentMeasurement(
                tpsInstrumentSetup, traverseRecord.ForesightPoint,
                traverseRecord.AngleLeft.ToAngle(angularUnit),
                traverseRecord.AngleRight.ToAngle(angularUnit),
                traverseRecord.Zenith.ToAngle(angularUnit),
                traverseRecord.SlopeDistance.ToDistance(linearUnit),
                traverseRecord.HorizontalDistance.ToDistance(linearUnit),
                traverseRecord.ChangeElevation.ToDistance(linearUnit),
                ReferenceEquals(lastProcessedTpsInstrumentSetup, tpsInstrumentSetup) ? lastProcessedReflectorHeight : 0,
                traverseRecord.Description);

            if (tpsInstrumentMeasurement != null && tpsInstrumentMeasurement.IsValid)
            {
                tpsMeasurements.Add(tpsInstrumentMeasurement);
            }

            // This indexing runs whether or not the measurement was valid, and AddOrUpdate lets a
            // later traverse to the same foresight id replace the earlier point.
            if (tpsInstrumentMeasurement.TargetTechnicalPoint() is TechnicalPoint technicalPoint)
            {
                technicalPointsByPointId.AddOrUpdate(traverseRecord.ForesightPoint, technicalPoint);
            }
        }

        /// <summary>
        /// A repeat foresight carries only the right angle, the zenith and the slope distance, so
        /// angle left, horizontal distance and elevation change are passed as NaN.
        /// </summary>
        private void ProcessDataRecord(RepeatForesight repeatForesight)
        {
            if (repeatForesight == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(repeatForesight.OccupiedPoint) || String.IsNullOrEmpty(repeatForesight.ForesightPoint))
            {
                return;
            }

            if (!tpsInstrumentSetupsByPointId.TryGetValue(repeatForesight.OccupiedPoint, out TPSInstrumentSetup tpsInstrumentSetup))
            {
                return;
            }

            // Unlike the other handlers, the reflector height comes from the record's rod height
            // rather than from the last processed setup.
            TPSInstrumentMeasurement tpsInstrumentMeasurement = CreateTpsInstrumentMeasurement(
                tpsInstrumentSetup, repeatForesight.ForesightPoint, double.NaN,
                repeatForesight.AngleRight.ToAngle(angularUnit),
                repeatForesight.ZenithAngle.ToAngle(angularUnit),
                repeatForesight.SlopeDistance.ToDistance(linearUnit),
                double.NaN, double.NaN,
                repeatForesight.HeightOfRodAtTheForesight.ToDistance(linearUnit), repeatForesight.Description);

            if (tpsInstrumentMeasurement == null || !tpsInstrumentMeasurement.IsValid)
            {
                return;
            }

            tpsMeasurements.Add(tpsInstrumentMeasurement);
        }

        /// <summary>
        /// Resection records have no setup to look up. Instead they resolve a point that a traverse
        /// record indexed earlier and queue a setup observation for it.
        /// </summary>
        private void ProcessDataRecord(ResectionRecord resectionRecord)
        {
            if (resectionRecord == null)
            {
                return;
            }

            if (String.IsNullOrEmpty(resectionRecord.PointNumber))
            {
                return;
            }

            if (!technicalPointsByPointId.TryGetValue(resectionRecord.PointNumber, out TechnicalPoint technicalPoint))
            {
                return;
            }

            // The target is a copy of the indexed point with an unknown role. Its reflector has an
            // empty name and zero height, and GetOrAdd provides it so that repeated resection
            // records share a single reflector entry.
            TPSInstrumentMeasurement tpsInstrumentMeasurement = new TPSInstrumentMeasurement
            {
                DataSource = DataSource,
                HorizontalAngle = resectionRecord.CircularReading.ToAngle(angularUnit),
                VerticalAngle = resectionRecord.Zenith.ToAngle(angularUnit),
                SlopeDistance = resectionRecord.SlopeDistance.ToDistance(linearUnit),
                Target = new TPSTarget
                {
                    DataSource = DataSource,
                    Reflector = tpsReflectors.GetOrAdd(new TPSReflector(String.Empty, 0.0, DataSource)),
                    TechnicalPoint = new TechnicalPoint(technicalPoint)
                    {
                        PointRole = PointRole.Unknown,
                        DataSource = DataSource,
                    }
                },
                Correction = tpsCorrection
            };

            // The face is taken from the zenith compared against π (180° in radians). A zenith of
            // 95° gives face one, 265° gives face two, and a missing (NaN) zenith defaults to face
            // one.
            tpsInstrumentMeasurement.FaceKind = (double.IsNaN(tpsInstrumentMeasurement.VerticalAngle) ||
                                                    tpsInstrumentMeasurement.VerticalAngle <= System.Math.PI)
                ? Dom.Tps.FaceKind.One
                : Dom.Tps.FaceKind.Two;

            // The list is created on the first resection record, so null means no resection record
            // has been seen.
            if (resectionSetupObservations == null)
            {
                resectionSetupObservations = new List<TPSSetupObservation>();
            }

            // TargetSource is the indexed point itself, not the copy held by the measurement's
            // target, and the target is used for both position and height.
            resectionSetupObservations.Add(new TPSSetupObservation
            {
                Measurement = tpsInstrumentMeasurement,
                TargetSource = technicalPoint,
                FreeStationTargetUsage = FreeStationTargetUsage.PositionAndHeight
            });
        }

        /// <summary>
        /// Gives each queued measurement a target position where possible, then writes it to the
        /// catalog unit.
        /// </summary>
        private void PutTpsMeasurements(ICatalogOperationUnit catalogOperationUnit)
        {
            IPosition position = null;

            foreach (TPSMeasurement tpsMeasurement in tpsMeasurements)
            {
                ITechnicalPoint targetPoint = tpsMeasurement.TargetTechnicalPoint();

                // A target that already has XY is only verified, and only when the measurement's
                // target position is valid. Otherwise a position is computed from the measurement
                // and assigned only when the calculation succeeds.
                if (targetPoint.Position != null && targetPoint.HasXY())
                {
                    if (tpsMeasurement.TargetPosition().IsValid)
                    {
                        tpsMeasurement.VerifyTargetPoint();
                    }
                }
                else if (tpsMeasurement.CalculateTargetPosition(out position))
                {
                    targetPoint.Position = position;
                }

                // Every measurement is put, including those whose target position could be neither
                // verified nor computed.
                catalogOperationUnit.Put(tpsMeasurement, true);
            }
        }
    }
}
