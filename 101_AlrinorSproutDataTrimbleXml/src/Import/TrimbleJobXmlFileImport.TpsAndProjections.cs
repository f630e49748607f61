/*
 * Turns parsed job XML records about total-station traverses, back bearings, residuals and points
 * into domain objects kept in dictionaries shared across this partial class, then writes the
 * collected measurements and traverse applications to a catalog unit. Traverse applications are
 * built from station lists by matching each station against measurements already gathered in
 * tpsInstrumentMeasurementByUniqueId and the target names held in backBearings, so those must be
 * filled first. Closure records and technical points later refine the stored applications, and
 * closure records look up parameters made from adjustment records by ID. The coordinate-system
 * helpers build projection and ellipsoid parameters from projection and ellipsoid records,
 * returning null when required fields are absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using DenmarkAreaType = Alrinor.Sprout.Data.TrimbleXml.JobXml.denmarkAreaType;
using ellipsoidRecType = Alrinor.Sprout.Data.TrimbleXml.JobXml.ellipsoidRecType;
using Projection = Alrinor.Sprout.Data.TrimbleXml.JobXml.Projection;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    internal partial class TrimbleJobXmlFileImport
        : TrimbleXmlFile
    {
        #region Private methods

        /// <summary>
        /// Builds one traverse application from a definition record and stores it under the
        /// record's ID. Any station that cannot be fully resolved abandons the whole traverse, so
        /// nothing partial is stored.
        /// </summary>
        private void 
            CreateTpsTraverseApplication(TraverseDefinitionRecord traverseDefinitionRecord, DataContext dataContext)
        {
            string traverseDefinitionRecordId = traverseDefinitionRecord.ID;
            // Records without an ID or stations, or flagged as deleted, produce no application.
            if (string.IsNullOrEmpty(traverseDefinitionRecordId) ||
                traverseDefinitionRecord.ListOfStations == null ||
                traverseDefinitionRecord.ListOfStations.Length == 0 ||
                (traverseDefinitionRecord.DeletedSpecified && traverseDefinitionRecord.Deleted == booleanType.@true))
            {
                return;
            }

            TPSTraverseApplication traverseApplication = new TPSTraverseApplication
                ();
            traverseApplication.DataSource = dataSource;
            traverseApplication.DateTime = traverseDefinitionRecord.TimeStamp;
            traverseApplication.TraverseId = traverseDefinitionRecord.TraverseName;
            // Note lines are joined with newlines into one description; no notes leave it null.
            traverseApplication.Description = traverseDefinitionRecord.Notes?.Items != null
                ? string.Join(System.Environment.NewLine, traverseDefinitionRecord.Notes?.Items)
                : null;
            // Starts from the traverse parameter derived from the context's TPS settings, or from
            // default settings when the context has none.
            traverseApplication.Parameter = TPSSettings
                .CreateTraverseParameter
                (dataContext.TPSSettings ?? new TPSSettings());

            TPSTraverseApplication application = traverseApplication;
            // The start azimuth is used only when the keyed-in flag is both present and true.
            if (traverseDefinitionRecord.BacksightAzimuthKeyedInSpecified && 
                (traverseDefinitionRecord.BacksightAzimuthKeyedIn == booleanType.@true))
            {
                application.UseStartAzimuth = true;
            }

            // Groups setup-based measurements by their setup and orders the groups by setup time,
            // so each group holds every measurement taken from one instrument station.
            var instrumentSetups = tpsInstrumentMeasurementByUniqueId.Values
                .Where( m => m.Source is TPSInstrumentSetup ).GroupBy(m => m.Source).OrderBy( g => g.Key.DateTime ).ToList();
            var addedInstruments = new List<IGrouping<ISetup, TPSInstrumentMeasurement>>();

            // Declared outside the loop so that the lambdas below read the current station.
            StationForResectionOrBackBearingDataRecord item = null;

            // Keeps a setup group from being added to addedInstruments more than once when several
            // stations resolve to the same setup.
            var usedTpsInstrumentSetups = new IdentitySet<ISetup>();
            for (int i = 0; i < traverseDefinitionRecord.ListOfStations.Length; i++)
            {
                item = traverseDefinitionRecord.ListOfStations[i];
                // A station with an empty reference ends the whole import of this traverse, not
                // just this station.
                if (string.IsNullOrEmpty(item.Value))
                {
                    return;
                }

                // Finds the setup whose measurements include one whose Id equals the station
                // reference, looking first in all setups and then in those already matched.
                var gr_item = instrumentSetups.FirstOrDefault(gr => gr.Any(m => string.Equals(m.Id, item.Value))) ??
                              addedInstruments.FirstOrDefault(gr => gr.Any(m => string.Equals(m.Id, item.Value)));
                if (gr_item == null) return;
                if (!usedTpsInstrumentSetups.Contains(gr_item.Key))
                {
                    addedInstruments.Add(gr_item);
                    usedTpsInstrumentSetups.Add(gr_item.Key);
                }

                var tpsInstrumentSetup = gr_item.Key as TPSInstrumentSetup;
                if (tpsInstrumentSetup == null)
                {
                    return;
                }

                ITPSMeasurement backsight = null;
                ITPSMeasurement foresight = null;
                // Prefers the reduced measurements from a sets-of-angles application; the raw
                // measurements of the group are only used as a fallback below. Target point IDs
                // have the form dataSource.Id + "." + StationRecordID + "_" + BackTargetName,
                // where the back bearing is keyed by traverse ID plus a station index: the
                // backsight uses index i-1 and the foresight i-2. For example, station i = 3 of
                // traverse T1 reads keys "T1.2" and "T1.1".
                if (tpsInstrumentSetup.SetsOfAnglesApplication != null)
                {
                    backsight = tpsInstrumentSetup.SetsOfAnglesApplication.Targets.FirstOrDefault( (target) => target.Reduced.Target?.PointId() == 
                        dataSource.Id + "." + backBearings[traverseDefinitionRecord.ID + "." + (i - 1)].StationRecordID + "_" + backBearings[traverseDefinitionRecord.ID + "." + (i - 1)].BackTargetName)?.Reduced;
                    foresight = tpsInstrumentSetup.SetsOfAnglesApplication.Targets.FirstOrDefault( (target) => target.Reduced.Target?.PointId() == 
                        dataSource.Id + "." + backBearings[traverseDefinitionRecord.ID + "." + (i - 2)].StationRecordID + "_" + backBearings[traverseDefinitionRecord.ID + "." + (i - 2)].BackTargetName)?.Reduced;
                }

                if (backsight == null)
                {
                    backsight = gr_item.FirstOrDefault((m) => m.Target?.PointId() == 
                        dataSource.Id + "." + backBearings[traverseDefinitionRecord.ID + "." + (i - 1)].StationRecordID + "_" + backBearings[traverseDefinitionRecord.ID + "." + (i - 1)].BackTargetName);
                }

                if (foresight == null)
                {
                    foresight = gr_item.FirstOrDefault((m) => m.Target?.PointId() == 
                        dataSource.Id + "." + backBearings[traverseDefinitionRecord.ID + "." + (i - 2)].StationRecordID + "_" + backBearings[traverseDefinitionRecord.ID + "." + (i - 2)].BackTargetName);
                }

                // Both sightings are required for a traverse setup; missing either abandons the
                // traverse.
                if (backsight == null || foresight == null)
                {
                    return;
                }

                var setup = new TPSTraverseSetup
                {
                    InstrumentSetup = tpsInstrumentSetup,
                    Backsight = backsight,
                    Foresight = foresight
                };
                application.TraverseSetups.Add
                    (setup);
            }

            if (application.TraverseSetups.Count == 0)
            {
                return;
            }

            // Keyed by definition ID so that a later closure record's TraverseDefinitionID can
            // find this application.
            tpsTraverseApplicationByUniqueId.AddOrUpdate(traverseDefinitionRecordId, application);
        }

        /// <summary>
        /// Converts an adjustment record into a traverse parameter and stores it by record ID,
        /// where closure records find it via TraverseAdjustmentRecordID.
        /// </summary>
        private void 
            CreateTpsTraverseParameter(TraverseAdjustmentRecord traverseAdjustmentRecord, DataContext dataContext)
        {
            string traverseAdjustmentRecordId = traverseAdjustmentRecord.ID;
            if (string.IsNullOrEmpty(traverseAdjustmentRecordId))
            {
                return;
            }

            // Other parameter values come from the context's TPS settings or defaults; only the
            // three methods below are taken from the record.
            TPSTraverseParameter traverseParameter = TPSSettings.CreateTraverseParameter(dataContext.TPSSettings ??
                new TPSSettings
                ());

            // Each method that the record leaves unspecified becomes None.
            traverseParameter.AdjustmentMethod = traverseAdjustmentRecord.AdjustmentMethodSpecified
                ? ToTpsTraverseAdjustmentMethod(traverseAdjustmentRecord.AdjustmentMethod)
                : TPSTraverseAdjustmentMethod.None;

            traverseParameter.AngleBalanceMethod = traverseAdjustmentRecord.AngularErrorDistributionSpecified
                ? ToTpsTraverseBalanceMethod(traverseAdjustmentRecord.AngularErrorDistribution)
                : TPSTraverseBalanceMethod.None;

            traverseParameter.HeightBalanceMethod = traverseAdjustmentRecord.ElevationErrorDistributionSpecified
                ? ToTpsTraverseBalanceMethod(traverseAdjustmentRecord.ElevationErrorDistribution)
                : TPSTraverseBalanceMethod.None;

            tpsTraverseParameterByUniqueId.AddOrUpdate(traverseAdjustmentRecordId, traverseParameter);
        }

        /// <summary>
        /// Returns null for an unnamed reflector; otherwise hands a reflector made from name,
        /// constant and data source to tpsReflectors.GetOrAdd and returns what that yields.
        /// </summary>
        private TPSReflector 
            GetOrCreateTpsReflector(string reflectorName, double reflectorConstant)
        {
            return reflectorName == null
                ? null
                : tpsReflectors.GetOrAdd
                (new TPSReflector
                    (reflectorName, reflectorConstant, dataSource));
        }

        /// <summary>
        /// Writes every collected measurement to the unit, validating each one first.
        /// </summary>
        private void PutTpsMeasurements(ICatalogOperationUnit unit)
        {
            foreach (var tpsInstrumentMeasurement in tpsInstrumentMeasurementByUniqueId.Values)
            {
                EnsureMeasurementIsValid(tpsInstrumentMeasurement);

                var targetPosition = tpsInstrumentMeasurement.TargetPosition();
                // Target points are checked only when the target position exists and is on a local
                // grid.
                if (targetPosition != null && targetPosition.IsLocalGrid())
                {
                    tpsInstrumentMeasurement.VerifyTargetPoint();
                }

                unit.Put(dataSource, tpsInstrumentMeasurement);
            }
        }

        private void PutTpsTraverseApplications(ICatalogOperationUnit unit)
        {
            foreach (var traverseApplication in tpsTraverseApplicationByUniqueId.Values)
            {
                unit.Put(dataSource, traverseApplication);
            }
        }

        /// <summary>
        /// Applies the orientation correction and its standard error from a back bearing to the
        /// setup registered under the bearing's station record ID; unknown or empty IDs are
        /// ignored.
        /// </summary>
        private void 
            UpdateTpsInstrumentSetup(BackBearingRecord backBearingRecord)
        {
            string deviceId = backBearingRecord?.StationRecordID;
            if (string.IsNullOrEmpty(deviceId) ||
                !tpsInstrumentSetupByUniqueId.TryGetValue(deviceId, out TPSInstrumentSetup instrumentSetup))
            {
                return;
            }

            instrumentSetup.OrientationAzimuth = backBearingRecord.OrientationCorrection.ToAngle();
            instrumentSetup.SdOrientationAzimuth = backBearingRecord.OrientationCorrectionStandardError.ToAngle();
        }

        /// <summary>
        /// Copies residuals onto the setup observations that use the referenced measurements. Items
        /// that are not residual records, unknown observation IDs and setups without setup
        /// observations are skipped.
        /// </summary>
        private void 
            UpdateTpsInstrumentSetup(StationResiduals stationResiduals)
        {
            if (stationResiduals?.Items == null || (stationResiduals.Items.Length == 0))
            {
                return;
            }

            foreach (ResidualsRecord residualsRecord in stationResiduals.Items.OfType<ResidualsRecord>())
            {
                TPSInstrumentMeasurement tpsInstrumentMeasurement;

                string observationId = residualsRecord.ObservationID;
                if (string.IsNullOrEmpty(observationId) ||
                    !tpsInstrumentMeasurementByUniqueId.TryGetValue(observationId,
                        out tpsInstrumentMeasurement))
                {
                    continue;
                }

                if (!(tpsInstrumentMeasurement.Source is TPSInstrumentSetup instrumentSetup) ||
                    (instrumentSetup.SetupApplication == null ||
                     instrumentSetup.SetupApplication.SetupObservations.Count == 0))
                {
                    continue;
                }

                // Matches the observation whose measurement is this same measurement object.
                ITPSSetupObservation setupObservation =
                    instrumentSetup.SetupApplication.SetupObservations.FirstOrDefault
                    (so => so.Measurement == tpsInstrumentMeasurement);
                if (setupObservation == null)
                {
                    continue;
                }

                // Grid and angle residuals are applied independently, so a record with only one of
                // them updates only those deltas.
                if (residualsRecord.GridResidual != null)
                {
                    setupObservation.DeltaNorthing = residualsRecord.GridResidual.DeltaNorth.ToDistance();
                    setupObservation.DeltaEasting = residualsRecord.GridResidual.DeltaEast.ToDistance();
                    setupObservation.DeltaHeight = residualsRecord.GridResidual.DeltaElevation.ToDistance();
                }

                if (residualsRecord.AngleResidual != null)
                {
                    setupObservation.DeltaAzimuth = residualsRecord.AngleResidual.HorizontalCircle.ToAngle();
                    setupObservation.DeltaSlopeDistance = residualsRecord.AngleResidual.SlopeDistance.ToDistance();
                }
            }
        }

        /// <summary>
        /// Merges a closure record into the traverse application named by its definition ID;
        /// unknown IDs are ignored.
        /// </summary>
        private void 
            UpdateTpsTraverseApplication(TraverseClosureRecord traverseClosureRecord)
        {
            string traverseClosureRecordDefinitionId = traverseClosureRecord?.TraverseDefinitionID;
            if (string.IsNullOrEmpty(traverseClosureRecordDefinitionId) ||
                !tpsTraverseApplicationByUniqueId.TryGetValue(traverseClosureRecordDefinitionId,
                    out TPSTraverseApplication traverseApplication))
            {
                return;
            }

            string traverseClosureRecordAdjustmentId = traverseClosureRecord?.TraverseAdjustmentRecordID;
            if (!string.IsNullOrEmpty(traverseClosureRecordAdjustmentId) &&
                tpsTraverseParameterByUniqueId.TryGetValue(traverseClosureRecordAdjustmentId,
                    out TPSTraverseParameter traverseParameter))
            {
                // With no parameter yet, the stored parameter object itself is adopted; otherwise
                // only its three methods are copied, so the other values of the existing parameter
                // are kept.
                if (traverseApplication.Parameter == null)
                {
                    traverseApplication.Parameter = traverseParameter;
                }
                else
                {
                    traverseApplication.Parameter.AdjustmentMethod = traverseParameter.AdjustmentMethod;
                    traverseApplication.Parameter.AngleBalanceMethod = traverseParameter.AngleBalanceMethod;
                    traverseApplication.Parameter.HeightBalanceMethod = traverseParameter.HeightBalanceMethod;
                }
            }

            if (traverseClosureRecord.TraverseLengthSpecified)
            {
                traverseApplication.TotalDistance = traverseClosureRecord.TraverseLength;
            }

            // Only the first closure record for an application sets the result; later ones leave
            // it unchanged. Azimuth and height misclosures are converted, while length, north and
            // east errors are assigned as read.
            if (traverseApplication.Result == null)
            {
                traverseApplication.Result = new TPSTraverseResult
                {
                    AngularMisclosure = traverseClosureRecord.AzimuthMisclose.ToAngle(),
                    LengthError = traverseClosureRecord.DistanceMisclose,
                    NorthError = traverseClosureRecord.DeltaNorth,
                    EastError = traverseClosureRecord.DeltaEast,
                    HeightError = traverseClosureRecord.DeltaElevation.ToDistance()
                };
            }
        }

        /// <summary>
        /// Links a technical point to each traverse setup, in any stored application, whose point
        /// ID matches it, and marks the point as traversed.
        /// </summary>
        private void 
            UpdateTpsTraverseApplication(TechnicalPoint technicalPoint)
        {
            foreach (TPSTraverseApplication tpsTraverseApplication in tpsTraverseApplicationByUniqueId.Values)
            {
                foreach (ITPSTraverseSetup tpsTraverseSetup in tpsTraverseApplication.TraverseSetups.Where
                (ts => ts.InstrumentSetup != null))
                {
                    if (string.Equals(tpsTraverseSetup.PointId(), technicalPoint.PointId()))
                    {
                        technicalPoint.PointRole = PointRole.TraversedPoint;
                        tpsTraverseSetup.InstrumentSetup.TechnicalPoint = technicalPoint;
                    }
                }
            }
        }

        /// <summary>
        /// Completes an instrument setup that was waiting, by point name, for its station point:
        /// assigns the point as the device point and, when available, copies resection standard
        /// errors onto the setup application.
        /// </summary>
        private void 
            UpdateUnresolvedTpsInstrumentSetup(PointRecord pointRecord, TechnicalPoint technicalPoint)
        {
            if (pointRecord == null || technicalPoint == null)
            {
                return;
            }

            TPSInstrumentSetup tpsInstrumentSetup;
            if (!unresolvedTpsInstrumentSetupByName.TryGetValue(pointRecord.Name, out tpsInstrumentSetup))
            {
                return;
            }

            technicalPoint.PointRole = PointRole.Device;
            tpsInstrumentSetup.TechnicalPoint = technicalPoint;

            if (tpsInstrumentSetup.SetupApplication != null &&
                pointRecord.ResectionStandardErrors != null)
            {
                tpsInstrumentSetup.SetupApplication.SdNorthing =
                    pointRecord.ResectionStandardErrors.NorthStandardError.ToDistance();
                tpsInstrumentSetup.SetupApplication.SdEasting =
                    pointRecord.ResectionStandardErrors.EastStandardError.ToDistance();
                tpsInstrumentSetup.SetupApplication.SdHeight =
                    pointRecord.ResectionStandardErrors.ElevationStandardError.ToDistance();
            }

            // Removing the name means that each waiting setup is resolved only once; a later point
            // with the same name finds no entry.
            unresolvedTpsInstrumentSetupByName.Remove(pointRecord.Name);
        }

        #endregion
        
        #region Private methods and properties (Coordinate Systems)

        /// <summary>
        /// Maps the Danish area of a projection record to a customized projection kind; a missing
        /// area returns null.
        /// </summary>
        private static Customized CreateCustomizedProjectionDenmark
            (Projection projection)
        {
            if (!projection.AreaSpecified)
            {
                return null;
            }

            Customized customizedProjection = new Customized
                ();
            switch (projection.Area)
            {
                case DenmarkAreaType.Zeeland:
                    customizedProjection.ProjectionKind =
                        CustomizedProjectionKind.DenmarkSjelland;
                    break;
                case DenmarkAreaType.Jutland:
                    customizedProjection.ProjectionKind = CustomizedProjectionKind.DenmarkJylland;
                    break;
                case DenmarkAreaType.Bornholm:
                    customizedProjection.ProjectionKind = CustomizedProjectionKind.DenmarkBornholm;
                    break;
                case DenmarkAreaType.None:
                    break;
            }

            // Area None, or any area not handled above, leaves the kind unchanged, and a kind
            // still Undefined yields null.
            return customizedProjection.ProjectionKind != CustomizedProjectionKind.Undefined
                ? customizedProjection
                : null;
        }

        /// <summary>
        /// Builds double stereographic parameters only when false easting, false northing and both
        /// central angles are present; the angles are read as decimal degrees.
        /// </summary>
        private static ProjectionParam CreateDoubleStereographic(Projection projection)
        {
            if (projection == null ||
                !projection.FalseEastingSpecified ||
                !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified ||
                !projection.CentralLatitudeSpecified)
            {
                return null;
            }

            // A missing scale defaults to 1.0.
            return new DoubleStereographic
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0
            };
        }

        /// <summary>
        /// Builds an ellipsoid from radius and flattening, returning null if either is missing.
        /// </summary>
        private static Ellipsoid CreateEllipsoid(ellipsoidRecType ellipsoidRecType)
        {
            if (ellipsoidRecType == null ||
                !ellipsoidRecType.EarthRadiusSpecified ||
                !ellipsoidRecType.FlatteningSpecified)
            {
                return null;
            }

            Ellipsoid ellipsoid = new Ellipsoid
                (Alrinor.Sprout.Workspace.Properties.Resources.New_Ellipsoid_Name)
            {
                SemiMajorAxis = ellipsoidRecType.EarthRadius.ToDistance(),
                Flattening = ellipsoidRecType.Flattening.ToDouble(),
            };

            // Returns a known ellipsoid whose semi-major axis matches to four decimal places and
            // whose flattening matches to EllipsoidFlatteningComparerFractionalDigits places; only
            // when none matches is the new, generically named ellipsoid returned.
            return EllipsoidManager.Instance.GetEllipsoids().FirstOrDefault(e =>
                ellipsoid.SemiMajorAxis.AlmostEqualInDecimalPlaces(e.SemiMajorAxis, 4) &&
                ellipsoid.Flattening.AlmostEqualInDecimalPlaces(e.Flattening,
                    EllipsoidFlatteningComparerFractionalDigits)) ?? ellipsoid;
        }

        /// <summary>
        /// Builds Lambert parameters under the same required fields as the double stereographic
        /// case, with scale again defaulting to 1.0.
        /// </summary>
        private static ProjectionParam CreateLambert(Projection projection)
        {
            if (projection == null ||
                !projection.FalseEastingSpecified ||
                !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified ||
                !projection.CentralLatitudeSpecified)
            {
                return null;
            }

            // Phi and Phi0 are both set from the central latitude, so the standard parallel equals
            // the latitude of origin.
            return new Lambert
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Phi = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0
            };
        }

        #endregion
    }
}
