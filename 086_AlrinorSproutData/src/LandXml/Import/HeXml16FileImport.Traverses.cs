namespace Alrinor.Sprout.Data.LandXml.Import {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Tps;
    using Alrinor.Sprout.Dom.Tps.Applications;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;

    internal sealed partial class HeXml16FileImport : LandXml12FileImport {
        /// <summary>
        /// Gives the target a measured reflector, replacing it only when the raw observation brings
        /// a target height or reflector name that differs from what the target already has.
        /// </summary>
        private void ProcessTPSTarget(ITPSTarget target, HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonRawObservation) {
#if OTHER_DOMAIN_VERSION
            if (target.MeasuredReflector == null) {
                target.MeasuredReflector = new TPSReflector();
            }
#endif
            double defaultHeight = double.NaN;
            if (hexagonRawObservation.targetHeightSpecified) {
                defaultHeight = (double) hexagonRawObservation.targetHeight.ToDistance(this.LinearUnit);
            }
            string reflectorName = string.Empty;
            if (!string.IsNullOrEmpty(hexagonRawObservation.reflectorName)) {
                reflectorName = hexagonRawObservation.reflectorName;
            }
            else if (hexagonRawObservation.EDMTypeSpecified && (hexagonRawObservation.EDMType == EDMType.reflectorless)) {
                // With no reflector name but a reflectorless EDM type, the shared reflectorless
                // name is used so such targets resolve to one reflector.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                reflectorName = TPSReflector.Reflectorless;
#endif
            }
            // Nothing to change when the height is absent or already equal and the name is absent
            // or already equal; a NaN height means no height was given.
#if OTHER_DOMAIN_VERSION
            if ((double.IsNaN(defaultHeight) || (target.ReflectorHeight == defaultHeight)) && (string.IsNullOrEmpty(reflectorName) || string.Equals(target.MeasuredReflector.Name, reflectorName))) {
                return;
            }
#endif
#if OTHER_DOMAIN_VERSION
            target.MeasuredReflector = this.GetOrCreateTPSReflector(reflectorName, defaultHeight);
#endif
        }

        /// <summary>
        /// Adds one traverse station to the application, opening a new traverse setup whenever the
        /// instrument setup differs from that of the last setup in the list.
        /// </summary>
        private void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults) {
            if (tpsTraverseApplication == null) {
                return;
            }
            TPSInstrumentSetup tpsInstrumentSetup = null;
            if (!string.IsNullOrEmpty(hexagonTraverseResults.TravStationID)) {
                this.TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.TravStationID, out tpsInstrumentSetup);
            }
            TechnicalPoint technicalPoint = this.GetTechnicalPoint(hexagonTraverseResults.TravPointID);
            if (technicalPoint == null) {
                return;
            }
            ITPSMeasurement tpsInstrumentMeasurement = null;
            // The setup of the referenced measurement is used only when no setup was found by
            // station ID.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            if (this.ReferencedMeasurements.TryGetValue(hexagonTraverseResults.TravPointID, out tpsInstrumentMeasurement) && (tpsInstrumentSetup == null)) {
#if OTHER_DOMAIN_VERSION
                tpsInstrumentSetup = tpsInstrumentMeasurement.Setup as TPSInstrumentSetup;
#endif
            }
#endif
            if (tpsInstrumentSetup == null) {
                return;
            }
            ITPSTraverseSetup backsight = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            // Consecutive results from the same instrument setup share one traverse setup; the
            // first gives its backsight and a later one its foresight.
            if ((backsight == null) || !backsight.InstrumentSetup.Equals(tpsInstrumentSetup)) {
                TPSTraverseSetup traverseSetup = new TPSTraverseSetup { InstrumentSetup = tpsInstrumentSetup };
                tpsTraverseApplication.TraverseSetups.Add(traverseSetup);
                backsight = traverseSetup;
            }
            ITPSMeasurement stationMeasurement;
            // Any non-empty number-of-sets string sorts after the empty string, so this branch
            // runs whenever sets were reported; a null value compares lower and falls to the raw
            // measurement.
            if (string.Compare(hexagonTraverseResults.TravNumberOfSets, string.Empty) > 0) {
                // A point that is not new is copied rather than changed, so the traverse station
                // role is only set on the copy.
#if OTHER_DOMAIN_VERSION
                if (!technicalPoint.IsNew) {
                    technicalPoint = new TechnicalPoint(technicalPoint) { DataSource = this.DataSource };
                }
#endif
                technicalPoint.PointRole = PointRole.TraverseStation;
                TPSReducedMeasurement reducedMeasurement = new TPSReducedMeasurement {
#if OTHER_DOMAIN_VERSION
                    Setup = tpsInstrumentSetup,
#endif
#if OTHER_DOMAIN_VERSION
                    TimeStamp = tpsInstrumentSetup.TimeStamp,
#endif
                    Target = new TPSTarget { TechnicalPoint = technicalPoint },
                    DataSource = this.DataSource
                };
                if (tpsInstrumentMeasurement != null) {
                    reducedMeasurement.Target = tpsInstrumentMeasurement.Target;
                    reducedMeasurement.Correction = tpsInstrumentMeasurement.Correction;
#if OTHER_DOMAIN_VERSION
                    reducedMeasurement.TimeStamp = tpsInstrumentMeasurement.TimeStamp;
#endif
                    // The raw measurement is replaced by the reduced one; its slot is set to null
                    // rather than removed so the other indices in Measurements keep their
                    // positions.
                    for (int i = 0; i < this.Measurements.Count; ++i) {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                        if (ReferenceEquals(tpsInstrumentMeasurement, this.Measurements[i])) {
                            this.Measurements[i] = null;
                            break;
                        }
#endif
                    }
                }
                if (hexagonTraverseResults.TravAllSetsMeanHzSpecified) {
                    reducedMeasurement.HorizontalAngle = hexagonTraverseResults.TravAllSetsMeanHz.ToAngle(this.AngularUnit);
                }
                else if (hexagonTraverseResults.TravAllSetsMeanAzimuthSpecified) {
                    // Without a mean horizontal reading, the mean azimuth less the setup
                    // orientation gives it; for example an azimuth of 100 with an orientation of
                    // 30 gives 70.
#if OTHER_DOMAIN_VERSION
                    reducedMeasurement.HorizontalAngle = (hexagonTraverseResults.TravAllSetsMeanAzimuth - tpsInstrumentSetup.Orientation).ToAngle(this.AngularUnit);
#endif
                }
                if (hexagonTraverseResults.TravAllSetsMeanVSpecified) {
                    reducedMeasurement.VerticalAngle = hexagonTraverseResults.TravAllSetsMeanV.ToAngle(this.AngularUnit);
                }
                if (hexagonTraverseResults.TravAllSetsMeanSlopeDistSpecified) {
                    reducedMeasurement.SlopeDistance = hexagonTraverseResults.TravAllSetsMeanSlopeDist.ToDistance(this.LinearUnit);
                }
                if (hexagonTraverseResults.TravHzArcStdDevSpecified) {
#if OTHER_DOMAIN_VERSION
                    reducedMeasurement.HorizontalAngleError = hexagonTraverseResults.TravHzArcStdDev.ToAngle(this.AngularUnit);
#endif
                }
                if (hexagonTraverseResults.TravVArcStdDevSpecified) {
#if OTHER_DOMAIN_VERSION
                    reducedMeasurement.VerticalAngleError = hexagonTraverseResults.TravVArcStdDev.ToAngle(this.AngularUnit);
#endif
                }
                if (hexagonTraverseResults.TravSlopeDistStdDevSpecified) {
#if OTHER_DOMAIN_VERSION
                    reducedMeasurement.SlopeDistanceError = hexagonTraverseResults.TravSlopeDistStdDev.ToDistance(this.LinearUnit);
#endif
                }
                List<IMeasurement> setupMeasurements;
                if (this.groupedMeasurements.TryGetValue(tpsInstrumentSetup, out setupMeasurements) && setupMeasurements.Any()) {
                    // Only the grouped measurements aimed at the same target as the referenced
                    // measurement are kept; with no referenced measurement none are added.
                    reducedMeasurement.Measurements.AddRange(setupMeasurements.Where(setupMeasurement => (tpsInstrumentMeasurement != null) && ReferenceEquals(setupMeasurement.Target, tpsInstrumentMeasurement.Target)));
                }
                stationMeasurement = reducedMeasurement;
            }
            else {
                // Without sets the raw referenced measurement is used, which may be null.
                stationMeasurement = tpsInstrumentMeasurement;
            }
            // The first measurement at a setup becomes the backsight and every later one
            // overwrites the foresight.
            if (backsight.Backsight == null) {
                backsight.Backsight = stationMeasurement;
            }
            else {
                backsight.Foresight = stationMeasurement;
            }
        }

        /// <summary>
        /// Copies the misclosures, errors and relative accuracies of the unadjusted traverse,
        /// leaving each result value untouched when the file does not give it.
        /// </summary>
        private void ProcessUnadjustedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult) {
            if (hexagonTraverseResults.TravUnadjustAngMiscSpecified) {
                traverseResult.AngularMisclosure = hexagonTraverseResults.TravUnadjustAngMisc.ToRawAngle(this.AngularUnit);
            }
            if (hexagonTraverseResults.TravUnadjustAngErrSpecified) {
#if OTHER_DOMAIN_VERSION
                traverseResult.AngularError = hexagonTraverseResults.TravUnadjustAngErr.ToRawAngle(this.AngularUnit);
#endif
            }
            if (hexagonTraverseResults.TravUnadjustLgthErrorSpecified) {
#if OTHER_DOMAIN_VERSION
                traverseResult.DistanceMisclosure = hexagonTraverseResults.TravUnadjustLgthError.ToDistance(this.LinearUnit);
#endif
            }
            if (hexagonTraverseResults.TravUnadjustHzDistErrorSpecified) {
#if OTHER_DOMAIN_VERSION
                traverseResult.HorizontalDistanceMisclosure = hexagonTraverseResults.TravUnadjustHzDistError.ToDistance(this.LinearUnit);
#endif
            }
            if (this.HasValidUnadjustedTraverseDistance(hexagonTraverseResults)) {
#if OTHER_DOMAIN_VERSION
                traverseResult.Distance = hexagonTraverseResults.TravUnadjustLgth.ToDistance(this.LinearUnit);
#endif
            }
            if (this.HasValidUnadjustedTraverseHeightError(hexagonTraverseResults)) {
                // The height error is converted with the height unit, not the linear unit used for
                // the other distances.
                traverseResult.HeightError = hexagonTraverseResults.TravUnadjustHgtErr.ToDistance(this.HeightUnit);
            }
            // The relative accuracies are written as divisions and are set only when they parse.
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjust1DAcc, out double heightRelativeError)) {
#if OTHER_DOMAIN_VERSION
                traverseResult.HeightRelativeError = heightRelativeError;
#endif
            }
            if (LandXmlFileImport.TryParseDivision(hexagonTraverseResults.TravUnadjust2DAcc, out double relativeError)) {
#if OTHER_DOMAIN_VERSION
                traverseResult.RelativeError = relativeError;
#endif
            }
        }

        /// <summary>
        /// Measurements are put before traverse applications, since the applications refer to those
        /// measurements.
        /// </summary>
        private void PutTPSSurvey(ICatalogOperationUnit unit) {
            this.PutTPSMeasurements(unit);
            this.PutTPSTraverseApplications(unit);
        }
    }
}
