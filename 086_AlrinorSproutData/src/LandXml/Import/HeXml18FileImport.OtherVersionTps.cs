/*
 * Extends the LandXml 1.2 total-station import with the extra fields this format version carries.
 * Each override first calls the base import and then overwrites or adds values: correction ppm
 * terms, ATR, EDM and inclination data on raw observations, backsight deltas, reflector constants
 * and setup results. ImportTpsInstrumentSetup checks the runtime type of the setup result item and
 * hands it to one private helper per result kind. Most helpers set a fixed setup method and copy
 * standard deviations into the setup application. All lookups by id go through the SpatialIndex
 * carried in the import hints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Schema;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Contracts.Tps;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// File import for LandXml18 files.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Methods

        /// <inheritdoc />
        /// <summary>
        /// Imports a tps correction
        /// </summary>
        /// <param name="hexagonTpsCorrection">The hexagon tps correction.</param>
        /// <param name="spatialIndex">The spatial index.</param>
        /// <returns>The imported tps correction</returns>
        protected override ITPSCorrection ImportTpsCorrection(HexagonLandXMLSurveyTPSCorrection hexagonTpsCorrection, SpatialIndex spatialIndex)
        {
            // The base import builds the correction. Pressure and refraction coefficient are then
            // always overwritten, while the other values are replaced only when the file marks
            // them as specified.
            ITPSCorrection tpsCorrection = base.ImportTpsCorrection(hexagonTpsCorrection, spatialIndex);

            // The stored pressure number is interpreted in hectopascal when it is converted.
            tpsCorrection.Pressure = hexagonTpsCorrection.pressure.ToPressure(PressureUnit.Hectopascal);
            tpsCorrection.RefractionCoefficient = (double)hexagonTpsCorrection.refractionCoefficient;

            // When the flag is not set, AtmosphericPPM keeps the value from the base import, and
            // that value is also what goes into the geometric combination below.
            if (hexagonTpsCorrection.atmosphericPPMSpecified)
            {
                tpsCorrection.AtmosphericPPM = hexagonTpsCorrection.atmosphericPPM;
            }

            // Projection ppm is read without a specified check, but height reduction falls back to
            // 0 when the file does not carry it.
            double projectionPpm = hexagonTpsCorrection.projectionPPM;
            double heightReductionPpm = hexagonTpsCorrection.heightReductionPPMSpecified ? hexagonTpsCorrection.heightReductionPPM : 0;

            // GeometricPPM is recomputed only when the individual ppm flag is set; otherwise it
            // keeps the base value. The three terms are always passed in the order atmospheric,
            // projection, height reduction.
            if (hexagonTpsCorrection.individualPPMSpecified)
            {
                var items = new List<double>();
                items.Add(tpsCorrection.AtmosphericPPM);
                items.Add(projectionPpm);
                items.Add(heightReductionPpm);
                tpsCorrection.GeometricPPM = PPM.Combine(items.ToArray());
            }

            return tpsCorrection;
        }

        /// <inheritdoc />
        /// <summary>
        /// Imports a raw observation
        /// </summary>
        /// <param name="hexagonInstrumentSetupRawObservation">The hexagon instrument setup raw observation.</param>
        /// <param name="importHints">The import hints.</param>
        /// <returns>The imported raw observation</returns>
        protected override ITPSMeasurement ImportRawObservation(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonInstrumentSetupRawObservation, ImportHints importHints)
        {
            // The correction is imported through the override above, so the version-specific ppm
            // handling applies. It is assigned after the base call, so it replaces any correction
            // the base import put on the measurement.
            ITPSCorrection tpsCorrection = this.ImportTpsCorrection(hexagonInstrumentSetupRawObservation.tpsCorrectionRef, importHints.SpatialIndex);

            ITPSMeasurement tpsMeasurement = base.ImportRawObservation(hexagonInstrumentSetupRawObservation, importHints);

            tpsMeasurement.Correction = tpsCorrection;

            // Each optional enum below is converted only when its specified flag is set; otherwise
            // the value from the base import stays.
            if (hexagonInstrumentSetupRawObservation.atrModeSpecified)
            {
                tpsMeasurement.ATRMode = ToAtrMode(hexagonInstrumentSetupRawObservation.atrMode);
            }
            if (hexagonInstrumentSetupRawObservation.edmKindSpecified)
            {
                tpsMeasurement.EDMKind = ToEdmKind(hexagonInstrumentSetupRawObservation.edmKind);
            }

            if (hexagonInstrumentSetupRawObservation.edmModeSpecified)
            {
                tpsMeasurement.EDMMode = ToEdmMode(hexagonInstrumentSetupRawObservation.edmMode);
            }

            // An inclination is built when at least one axis is present. Both values and both
            // flags are passed so the helper can tell which axis is valid. For example, if only
            // the length axis is specified, the cross value is passed with a false flag.
            if (hexagonInstrumentSetupRawObservation.inclinationLengthSpecified || hexagonInstrumentSetupRawObservation.inclinationCrossSpecified)
            {
                tpsMeasurement.Inclination = ImportInclination( hexagonInstrumentSetupRawObservation.inclinationLength, hexagonInstrumentSetupRawObservation.inclinationLengthSpecified, hexagonInstrumentSetupRawObservation.inclinationCross, hexagonInstrumentSetupRawObservation.inclinationCrossSpecified );
            }

            // Only an explicit true marks the observation as measured in both faces; false or a
            // missing value leaves the face set by the base import.
            if (hexagonInstrumentSetupRawObservation.meanFaceSpecified && hexagonInstrumentSetupRawObservation.meanFace)
            {
                tpsMeasurement.ObservationFace = ObservationFace.FaceBoth;
            }

            // Copies the distances the base import computed onto the target. This must run after
            // the base call, which fills HorizontalDistance and VerticalDistance.
            tpsMeasurement.Target.HorizontalDistance = tpsMeasurement.HorizontalDistance;
            tpsMeasurement.Target.VerticalDistance = tpsMeasurement.VerticalDistance;
            tpsMeasurement.Target.TargetTechnicalPoint().PointRole = PointRole.TargetHeight;

            return tpsMeasurement;
        }

        /// <inheritdoc />
        /// <summary>
        /// Imports a tps instrument setup
        /// </summary>
        /// <param name="hexagonSetup">The hexagon setup.</param>
        /// <param name="importHints">The import hints.</param>
        /// <returns>The imported tps instrument setup</returns>
        protected override ITPSInstrumentSetup ImportTpsInstrumentSetup(HexagonLandXMLSurveyInstrumentSetup hexagonSetup, ImportHints importHints)
        {
            // The base import creates the setup. Its application object is fetched once, and every
            // helper below except the known-backsight one writes into it.
            ITPSInstrumentSetup instrumentSetup = base.ImportTpsInstrumentSetup( hexagonSetup, importHints );
            ITPSSetupApplication application = instrumentSetup.SetupApplication;

            // The file's setup method is applied first, but the orientate, height-transfer and
            // multiple-backsight helpers always overwrite it with a fixed method. The resection
            // helper overwrites it only for free and sub types. So it survives for known
            // backsight, for other resection types and for unmatched result kinds.
            if ( hexagonSetup.tpsSetupMethodSpecified )
            {
                TPSSetupMethodType hexagonTpsSetupMethod = hexagonSetup.tpsSetupMethod;
                application.SetupMethod = ToTpsSetupMethod( hexagonTpsSetupMethod );
            }

            // This runs before any result-specific details, whatever the result kind.
            TPSSetupNumerics.SetDeltaAngleRight( instrumentSetup );

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResult setupResult = hexagonSetup.TPSSetupResult;
            // Item is typed as object, so the result kind is found by type tests in this fixed
            // order. The first match imports its details and returns.
            object result = setupResult.Item;

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults orientateObjectResults = result as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults;

            if ( orientateObjectResults != null )     // normal BackView
            {
                // A Helmert3D is created only when none exists. ImportOrientateDetails casts the
                // parameter to Helmert3D, so any existing parameter must already be of that type.
                if ( application.TransformationParam == null )
                {
                    application.TransformationParam = new Helmert3D();
                }

                this.ImportOrientateDetails( orientateObjectResults, importHints, application );

                return instrumentSetup;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults = result as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;

            // A free station is imported from resection results; the helper sets the setup method
            // from the resection type.
            if ( resectionResults != null )		// Free Station
            {
                this.ImportFreeStationResectionDetails( resectionResults, importHints, ref application);
                return instrumentSetup;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults = result as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults;

            if ( heightTransferResults != null )	// Height Transfer
            {
                this.ImportHeightTransferDetails( heightTransferResults, importHints, ref application);
                return instrumentSetup;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults = result as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults;

            if ( multipleBacksightResults != null )	// Multiple Backsight
            {
                this.ImportMultipleBacksightDetails( multipleBacksightResults, importHints, application);
                return instrumentSetup;
            }

            HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults = result as HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults;

            if ( knownBacksightResults != null )	// Known Backsight
            {
                // Known backsight leaves the application untouched and only updates the setup
                // observation found by id.
                this.ImportKnownBacksightDetails( knownBacksightResults, importHints );
                return instrumentSetup;
            }

            // No result kind matched, or Item was null. The setup is returned with only the base
            // values, the file's setup method and the delta angle applied.
            return instrumentSetup;
        }

        /// <summary>
        /// Orientates the object.
        /// </summary>
        /// <param name="orientateObjectResults">The orientate object results.</param>
        /// <param name="importHints">The import hints.</param>
        /// <param name="application">The application.</param>
        private void ImportOrientateDetails(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults orientateObjectResults, ImportHints importHints, ITPSSetupApplication application)
        {
            // An orientation result always becomes an azimuth-only resection. The scale solution
            // is enabled only when the file reports that the scale was used.
            application.SetupMethod = TPSSetupMethod.ResectionAziOnly;
            application.SetupCalculationOptions = orientateObjectResults.scaleUsed ? SetupCalculationOptions.ScaleSolutionEnabled : SetupCalculationOptions.Default;

            Helmert3D transformationParam = ((Helmert3D)application.TransformationParam);
            // The transformation is treated as a turn-and-scale model. Only the X and Y shifts
            // come from the file, and the third standard deviation component of shift and rotation
            // is fixed at 0.
            transformationParam.ModelKind = TransformationModelKind.TurnScale;

            transformationParam.ShiftX = orientateObjectResults.shiftdX;
            transformationParam.ShiftY = orientateObjectResults.shiftdY;

            transformationParam.StandardDeviationShift = new Vector3D( orientateObjectResults.stdDevShiftdX, orientateObjectResults.stdDevShiftdY, 0 );

            transformationParam.RotationOriginY = orientateObjectResults.rotationOriginalY;
            // For the rotation origin, only Y is copied as a value, while its standard deviation
            // takes X and Z from the file and sets Y to 0.
            transformationParam.StandardDeviationRotationOrigin = new Vector3D( orientateObjectResults.stdDevRotationOriginalX, 0, orientateObjectResults.stdDevRotationOriginalZ );

            transformationParam.RotationX = orientateObjectResults.rotationX;
            transformationParam.RotationY = orientateObjectResults.rotationY;
            transformationParam.RotationZ = orientateObjectResults.rotationZ;

            transformationParam.StandardDeviationRotation = new Vector3D( orientateObjectResults.stdDevRotationX, orientateObjectResults.stdDevRotationY, 0 );

            transformationParam.Scale = orientateObjectResults.scale;
            transformationParam.StandardDeviationScale = orientateObjectResults.stdDevScale;

            // Station deviations arrive as strings and are parsed with the import format provider.
            // double.Parse throws on null or non-numeric text, which stops the whole setup import.
            if ( orientateObjectResults.StationResults != null )
            {
                StationResultsType stationResults = orientateObjectResults.StationResults;
                string stdDevnorth = stationResults.stdDevNorth;		// w erg steht std(/)Nord dh. in Pos 8 wirde ein '/'-Zeichen auftauchen daher ist dieser Fall gesondert abzuhandeln
                application.SdNorthing = double.Parse( stdDevnorth, importHints.FormatProvider );

                string stdDeveast = stationResults.stdDevEast;     // w erg steht std(/)Ost dh. in Pos 8 wirde ein '/'-Zeichen auftauchen daher ist dieser Fall gesondert abzuhandeln
                application.SdEasting = double.Parse( stdDeveast, importHints.FormatProvider );
            }

            // The horizontal orientation standard deviation is copied only when orientation
            // results are present.
            if ( orientateObjectResults.OrientationResults != null )
            {
                OrientationResultsType orientationResult = orientateObjectResults.OrientationResults;
                application.SdHorizontalAngle = orientationResult.stdDevHzOrientation;
            }
        }

        /// <summary>
        /// Imports the details of a free station resection result.
        /// </summary>
        /// <param name="resectionResults">The resection results.</param>
        /// <param name="importHints">The import hints.</param>
        /// <param name="application">The application.</param>
        private void ImportFreeStationResectionDetails(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults resectionResults, ImportHints importHints, ref ITPSSetupApplication application)
        {
            // Only the free and sub resection types change the setup method. Any other type keeps
            // the method set earlier from the file or by the base import.
            ResectionType resectionType = resectionResults.resectionType;
            if (resectionType == ResectionType.free)
            {
                application.SetupMethod = TPSSetupMethod.FreeStation;
            }
            else if (resectionType == ResectionType.sub)
            {
                application.SetupMethod = TPSSetupMethod.RemoteInstrumentStation;
            }

            if (resectionResults.helmertHgtMethodSpecified)
            {
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod = resectionResults.helmertHgtMethod;
                application.FreeStationHeightWeightingKind = ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
            }

            // Scale and the scale option are set together, and only when a calculated scale is
            // present. A file with scaleUsed but no calcScale leaves both unchanged.
            if (resectionResults.calcScaleSpecified)
            {
                application.Scale = resectionResults.calcScale;
                application.SetupCalculationOptions = resectionResults.scaleUsed ? SetupCalculationOptions.ScaleSolutionEnabled : SetupCalculationOptions.Default;
            }

            if ( resectionResults.StationResults != null )
            {
                StationResultsType stationResults = resectionResults.StationResults;
                // Unlike the orientation case, resection results also supply a height deviation,
                // parsed the same way as northing and easting.
                application.SdHeight = double.Parse( stationResults.stdDevHgt, importHints.FormatProvider );
                string stdDevnorth = stationResults.stdDevNorth;		// w erg steht std(/)Nord dh. in Pos 8 wirde ein '/'-Zeichen auftauchen daher ist dieser Fall gesondert abzuhandeln
                application.SdNorthing = double.Parse( stdDevnorth, importHints.FormatProvider );
                string stdDeveast = stationResults.stdDevEast;			// w erg steht std(/)hOST dh. in Pos 8 wirde ein '/'-Zeichen auftauchen daher ist dieser Fall gesondert abzuhandeln
                application.SdEasting = double.Parse( stdDeveast, importHints.FormatProvider );
            }

            if ( resectionResults.OrientationResults != null )
            {
                OrientationResultsType orientationResults = resectionResults.OrientationResults;
                application.SdHorizontalAngle = orientationResults.stdDevHzOrientation;
            }
        }

        /// <summary>
        /// Imports the details of a height transfer result.
        /// </summary>
        /// <param name="heightTransferResults">The height transfer results.</param>
        /// <param name="importHints">The import hints.</param>
        /// <param name="application">The application.</param>
        private void ImportHeightTransferDetails(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults heightTransferResults, ImportHints importHints, ref ITPSSetupApplication application)
        {
            // Height transfer always fixes the setup method, whatever the file's own method field
            // said.
            application.SetupMethod = TPSSetupMethod.HeightTransfer;

            if ( heightTransferResults.HeightResults != null )
            {
                HeightResultsType heightResults = heightTransferResults.HeightResults;
                object stdDevhgt = heightResults.stdDevHgt;
                application.SdHeight = Convert.ToDouble( stdDevhgt, importHints.FormatProvider );
            }
        }

        /// <summary>
        /// Imports the details of a multiple backsight result.
        /// </summary>
        /// <param name="multipleBacksightResults">The multiple backsight results.</param>
        /// <param name="importHints">The import hints.</param>
        /// <param name="application">The application.</param>
        private void ImportMultipleBacksightDetails(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults multipleBacksightResults, ImportHints importHints, ITPSSetupApplication application)
        {
            // Multiple backsight results always map to resection with orientation.
            application.SetupMethod = TPSSetupMethod.ResectionAndOrientation;

            // As with resection, scale and the scale option change together only when a calculated
            // scale is specified.
            if ( multipleBacksightResults.calcScaleSpecified )
            {
                application.Scale = multipleBacksightResults.calcScale;
                application.SetupCalculationOptions = multipleBacksightResults.scaleUsed ? SetupCalculationOptions.ScaleSolutionEnabled : SetupCalculationOptions.Default;
            }

            if ( multipleBacksightResults.HeightResults != null )
            {
                HeightResultsType heightResults = multipleBacksightResults.HeightResults;
                object stdDevhgt = heightResults.stdDevHgt;
                // Same conversion as for height transfer: a missing value becomes 0 and strings
                // use the import format provider.
                application.SdHeight = Convert.ToDouble( stdDevhgt, importHints.FormatProvider );
            }

            // Only the horizontal orientation deviation is taken; multiple backsight results
            // supply no northing or easting deviations here.
            if ( multipleBacksightResults.OrientationResults != null )
            {
                OrientationResultsType orientationResults = multipleBacksightResults.OrientationResults;
                application.SdHorizontalAngle = orientationResults.stdDevHzOrientation;
            }
        }

        /// <summary>
        /// Imports the details of a known backsight result.
        /// </summary>
        /// <param name="knownBacksightResults">The known backsight results.</param>
        /// <param name="importHints">The import hints.</param>
        private void ImportKnownBacksightDetails(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults knownBacksightResults, ImportHints importHints)
        {
            // The observation is found by the result's idRef and changed in place. Horizontal
            // distance and height deltas are always written, while the slope delta is written only
            // when flagged.
            var observation = importHints.SpatialIndex.GetById<ITPSSetupObservation>(knownBacksightResults.idRef);

            observation.DeltaHorizontalDistance = knownBacksightResults.deltaHzDist;
            observation.DeltaHeight = knownBacksightResults.deltaHgt;

            if ( knownBacksightResults.deltaSlopeDistSpecified )
            {
                observation.DeltaSlopeDistance = knownBacksightResults.deltaSlopeDist;
            }
        }

        /// <summary>
        /// Converts a hexagon backsight result type into an equivalent observation.
        /// </summary>
        /// <param name="hexagonBacksightResults">The hexagon backsight results.</param>
        /// <param name="spatialIndex">The spatial index.</param>
        /// <returns>The Observation.</returns>
        protected override ITPSSetupObservation ImportBacksightResults(BacksightResultsType hexagonBacksightResults, SpatialIndex spatialIndex)
        {
            // The base import creates the observation, and the deltas are then layered on top of
            // it.
            ITPSSetupObservation observation = base.ImportBacksightResults( hexagonBacksightResults, spatialIndex );

            // A horizontal distance delta of exactly 0 counts as absent, so the base value is
            // kept. A file value that is truly zero therefore cannot overwrite it.
            if ( hexagonBacksightResults.deltaHzDist != 0 )
            {
                observation.DeltaHorizontalDistance = hexagonBacksightResults.deltaHzDist;
            }

            if ( hexagonBacksightResults.deltaHgtSpecified )
            {
                observation.DeltaHeight = hexagonBacksightResults.deltaHgt;
            }

            if ( hexagonBacksightResults.deltaHzSpecified )
            {
                observation.DeltaAzimuth = hexagonBacksightResults.deltaHz;
            }

            // The slope distance delta has no specified check and is always written from the file.
            observation.DeltaSlopeDistance = hexagonBacksightResults.deltaSlopeDist;

            observation.FreeStationTargetUsage = ToFreeStationTargetUsage( hexagonBacksightResults.useKind );

            // The target source is looked up by the backsight's own id, not by a reference id as
            // in ImportKnownBacksightDetails.
            observation.TargetSource = spatialIndex.GetById<ITechnicalPoint>(hexagonBacksightResults.id);

            return observation;
        }

        /// <inheritdoc />
        /// <summary>
        /// Imports a reflector
        /// </summary>
        /// <param name="hexagonReflector">The hexagon setup observation.</param>
        /// <param name="spatialIndex">The spatial index.</param>
        /// <returns>The imported reflector</returns>
        protected override TPSReflector ImportReflector(HexagonLandXMLSurveyInstrumentSetupRawObservation hexagonReflector, SpatialIndex spatialIndex)
        {
            // The base import creates the reflector. The file's constant is applied only when
            // flagged, and a non-empty reflector name replaces the base name.
            TPSReflector tpsReflector = base.ImportReflector(hexagonReflector, spatialIndex);

            if (hexagonReflector.reflectorConstantSpecified)
            {
                tpsReflector.ReflectorConstant = hexagonReflector.reflectorConstant;
            }

            if (string.IsNullOrEmpty(hexagonReflector.reflectorName) == false)
            {
                tpsReflector.Name = hexagonReflector.reflectorName;

                if (string.IsNullOrEmpty(tpsReflector.Name) == false)
                {
                    ////reflectorConstant nur einlesen wenn es nicht im Refectorname steht z.B. "0000 FlachPrisma MGA Default" oder "0020 Graf Mini-Reflektor"
                    if (tpsReflector.ReflectorConstant == 0)
                    {
                        //versucht Reflektorkonstante aus den ersten 4 Ziffern des Namen herzuleiten
                        string namePrefix = tpsReflector.Name.Length >= 4 ? tpsReflector.Name.Substring(0, 4) : tpsReflector.Name;
                        // This fallback runs whenever the constant is still 0, whether it came
                        // from the file or from the base import. Names shorter than four
                        // characters are used whole. For example, a name starting "0017" gives
                        // prefix "0017", which parses as 17. The out value is stored without
                        // checking the TryToDouble result.
                        namePrefix.TryToDouble(out double reflectorConstant);
                        tpsReflector.ReflectorConstant = reflectorConstant;
                    }
                }
            }

            return tpsReflector;
        }

        #endregion
    }
}
