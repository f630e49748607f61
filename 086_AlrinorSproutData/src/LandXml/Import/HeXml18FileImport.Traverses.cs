using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility.Collections;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Class for operations related with Hex land XML 18 file import.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Processes the TPS traverse stations.
        /// </summary>
        /// <param name="tpsTraverseApplication">The TPS traverse application.</param>
        /// <param name="hexagonTraverseResults">The hexagon TraverseResults.</param>
        private void ProcessTPSTraverseStations(ITPSTraverseApplication tpsTraverseApplication, HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults)
        {
            #region Input Validations

            if (tpsTraverseApplication == null)
                return;

            #endregion Input Validations

            TPSInstrumentSetup currentTPSInstrumentSetup = null;
            ITPSTraverseSetup currentTPSTraverseSetup;
            ITPSMeasurement currentTPSMeasurement;
            TPSReducedMeasurement foresight;
            List<IMeasurement> forsightMeasurements;
            ITPSMeasurement tpsInstrumentMeasurement;
            TechnicalPoint technicalPoint;

            #region Station Processing

            //Identify instrument setup
            if (!string.IsNullOrEmpty(hexagonTraverseResults.TravTPSSetupID))
                TPSInstrumentSetups.TryGetValue(hexagonTraverseResults.TravTPSSetupID, out currentTPSInstrumentSetup);

            #endregion Station Processing

            #region Measurement Processing

            technicalPoint = GetTechnicalPoint(hexagonTraverseResults.TravStartControlID);
            // Results whose start control does not resolve to a point are skipped.
            if (technicalPoint == null)
                return;

#if OTHER_DOMAIN_VERSION
            if (ReferencedMeasurements.TryGetValue(hexagonTraverseResults.TravStartControlID, out tpsInstrumentMeasurement))
            {
                //If instrument setup is null, try to find it from the measurement source
                if (currentTPSInstrumentSetup == null)
                {
                    // Falls back to the setup that produced the referenced measurement when the
                    // file names no setup or its ID is not in the known setups.
                    currentTPSInstrumentSetup = (tpsInstrumentMeasurement as IMeasurement).Source as TPSInstrumentSetup;
                }
            }
#endif

            // Without a setup no station can be placed, so the result is dropped.
            if (currentTPSInstrumentSetup == null)
                return;

            #endregion Measurement Processing

            #region Traverse Station

            //Create new traverse station if instrument setup is different from the last one
            currentTPSTraverseSetup = tpsTraverseApplication.TraverseSetups.LastOrDefault();
            // Results from one setup in a row add to the same traverse station; a station is
            // started only when the setup differs from the last station's.
#if OTHER_DOMAIN_VERSION
            if (currentTPSTraverseSetup == null ||
               !currentTPSTraverseSetup.Instrument.Equals(currentTPSInstrumentSetup))
            {
                var tpsTraverseSetup = new TPSTraverseSetup { Instrument = currentTPSInstrumentSetup };
                tpsTraverseApplication.TraverseSetups.Add(tpsTraverseSetup);
                currentTPSTraverseSetup = tpsTraverseSetup;
            }
#endif

            #endregion Traverse Station

            #region CurrentTPS Measurement

            // TravLegNumber is parsed with the invariant culture so a decimal point reads the same
            // on every machine; a text that is not a number throws here.
            if (Convert.ToDouble(hexagonTraverseResults.TravLegNumber, CultureInfo.InvariantCulture) <= 0)
            {
                // For leg number zero or below, the referenced measurement is used as is, with no
                // foresight built, and may be null if the start control had no referenced
                // measurement.
#if OTHER_DOMAIN_VERSION
                currentTPSMeasurement = tpsInstrumentMeasurement;
#endif
            }
            else
            {
                // A stored point is copied before its role is changed, so the shared point stays
                // unchanged; a transient point is already owned by this import and is edited in
                // place.
#if OTHER_DOMAIN_VERSION
                var startControlPoint = technicalPoint;
                if (!technicalPoint.IsTransient)
                {
                    technicalPoint = new TechnicalPoint(technicalPoint);
                    technicalPoint.DataSource = DataSource;
                }
                technicalPoint.Role = PointRole.TraversePoint;
#endif

                #region Station Forsights Processing

                foresight = new TPSReducedMeasurement();
                foresight.Source = currentTPSInstrumentSetup;
#if OTHER_DOMAIN_VERSION
                foresight.Instrument = currentTPSInstrumentSetup.Instrument;
                foresight.Target = new TPSTarget { Point = technicalPoint };
#endif
                foresight.DataSource = DataSource;

#if OTHER_DOMAIN_VERSION
                if (tpsInstrumentMeasurement != null)
                {
#if OTHER_DOMAIN_VERSION
                    foresight.CrossHairShift = tpsInstrumentMeasurement.CrossHairShift;
                    foresight.ReflectorHeight = tpsInstrumentMeasurement.ReflectorHeight;
#endif
                    foresight.DateTime = tpsInstrumentMeasurement.DateTime;

                    //The referenced measurement is replaced by the foresight
                    for (var measurementIndex = 0; measurementIndex < Measurements.Count; measurementIndex++)
                    {
#if OTHER_DOMAIN_VERSION
                        if (tpsInstrumentMeasurement != Measurements[measurementIndex])
                            continue;
#endif

                        // The slot is nulled, not removed, so indices held elsewhere stay valid
                        // and the count is unchanged; the foresight now carries this observation,
                        // so it is no longer kept as a separate measurement.
#if OTHER_DOMAIN_VERSION
                        Measurements[measurementIndex] = null;
#endif
                        break;
                    }
                }
#endif

                //Process circle data if available
                if (hexagonTraverseResults.TravHorizontalAngleSpecified)
                {
                    foresight.HorizontalAngle = hexagonTraverseResults.TravHorizontalAngle.ToAngle(AngularUnit);
                }
                else if (hexagonTraverseResults.TravHorizontalDirectionSpecified)
                {
                    // With no horizontal angle given, the angle is derived from the direction
                    // minus the setup orientation, e.g. a direction of 120 with an orientation of
                    // 20 gives 100, in the file's angular unit.
#if OTHER_DOMAIN_VERSION
                    foresight.HorizontalAngle =
                        (hexagonTraverseResults.TravHorizontalDirection - currentTPSInstrumentSetup.Orientation).ToAngle(AngularUnit);
#endif
                }

                //Process vertical data if available
                if (hexagonTraverseResults.TravZenithSpecified)
                {
                    foresight.VerticalAngle = hexagonTraverseResults.TravZenith.ToAngle(AngularUnit);
                }

                //Process distance data if available
                if (hexagonTraverseResults.TravSlopeDistanceSpecified)
                {
                    foresight.SlopeDistance = hexagonTraverseResults.TravSlopeDistance.ToDistance(LinearUnit);
                }

                if (hexagonTraverseResults.TravHorizontalDirectionStdDevSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    foresight.HorizontalAngleStandardDeviation = hexagonTraverseResults.TravHorizontalDirectionStdDev.ToAngle(AngularUnit);
#endif
                }

                if (hexagonTraverseResults.TravZenithStdDevSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    foresight.VerticalAngleStandardDeviation = hexagonTraverseResults.TravZenithStdDev.ToAngle(AngularUnit);
#endif
                }

                if (hexagonTraverseResults.TravDistStdDevSpecified)
                {
#if OTHER_DOMAIN_VERSION
                    foresight.DistanceStandardDeviation = hexagonTraverseResults.TravDistStdDev.ToDistance(LinearUnit);
#endif
                }

                //if there are traverse forsights
                if (groupedMeasurements.TryGetValue(currentTPSInstrumentSetup, out forsightMeasurements))
                {
                    if (forsightMeasurements.Any())
                    {
                        // Only measurements from the same setup that aim at this traverse point
                        // are attached, and the referenced measurement is left out because its
                        // values are already copied above.
#if OTHER_DOMAIN_VERSION
                        foresight.Measurements.AddRange(
                            forsightMeasurements.Where(m => m != tpsInstrumentMeasurement &&
                                                            (m.Target as TPSTarget)?.Point == startControlPoint)
                            );
#endif
                    }
                }

                currentTPSMeasurement = foresight;

                #endregion Station Forsights Processing
            }

            #endregion CurrentTPS Measurement

            #region Traverse station setup

            //The first sighting of a station is the backsight, the next one the foresight
#if OTHER_DOMAIN_VERSION
            if (currentTPSTraverseSetup.Backsight == null)
                currentTPSTraverseSetup.Backsight = currentTPSMeasurement;
            else
                currentTPSTraverseSetup.Foresight = currentTPSMeasurement;
#endif

            #endregion Traverse station setup
        }

        /// <summary>
        /// Processes the unadjusted traverse.
        /// </summary>
        /// <param name="hexagonTraverseResults">The hexagon TraverseResults.</param>
        /// <param name="traverseResult">The traverse result.</param>
        private void ProcessUnadjustedTraverse(HexagonLandXMLApplicationResultsApplicationTraverse hexagonTraverseResults, ITPSTraverseResult traverseResult)
        {
            if (hexagonTraverseResults.TravUnadjustAngMiscSpecified)
            {
                // The angular misclosure is kept as a raw angle, while the direction error below
                // is a normalised angle.
#if OTHER_DOMAIN_VERSION
                traverseResult.AngularClosureWithResidual =
                     hexagonTraverseResults.TravUnadjustAngMisc.ToRawAngle(AngularUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustDircErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.DirectionClosureResidual =
                     hexagonTraverseResults.TravUnadjustDircError.ToAngle(AngularUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustLgthErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.LinearClosureWithResidual =
                    hexagonTraverseResults.TravUnadjustLgthError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustEastErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.EastClosureResidual =
                    hexagonTraverseResults.TravUnadjustEastError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustNorthErrorSpecified)
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.NorthClosureResidual =
                    hexagonTraverseResults.TravUnadjustNorthError.ToDistance(LinearUnit);
#endif
            }

            if (hexagonTraverseResults.TravUnadjustElevErrorSpecified)
            {
                // Height error uses the height unit, not the linear unit used for the plan errors.
#if OTHER_DOMAIN_VERSION
                traverseResult.HeightClosureResidual =
                    hexagonTraverseResults.TravUnadjustElevError.ToLinear(HeightUnit);
#endif
            }

            double horizontalPrecision;
            // Precisions are given as ratios in text; they are stored only when the text parses,
            // otherwise the result keeps its current value.
            if (TryParseDivision(hexagonTraverseResults.TravUnadjustHorizPrecision, out horizontalPrecision))
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.HorizontalPrecision = horizontalPrecision;
#endif
            }

            double verticalPrecision;
            if (TryParseDivision(hexagonTraverseResults.TravUnadjustVertPrecision, out verticalPrecision))
            {
#if OTHER_DOMAIN_VERSION
                traverseResult.VerticalPrecision = verticalPrecision;
#endif
            }
        }

        /// <summary>
        /// Puts the TPS survey.
        /// </summary>
        /// <param name="unit">The unit.</param>
        private void PutTPSSurvey(ICatalogOperationUnit unit)
        {
            // Measurements are stored before the traverse applications, which reference them.
            PutTPSMeasurements(unit);
            PutTPSTraverseApplications(unit);
        }

        /// <summary>
        /// Verify and fill gaps to create a so called "classic station" where it's necessary to add
        /// the previous station foresight and the next
        /// </summary>
        /// <param name="traverseApplication">The traverse application.</param>
        private void VerifyAndFillGaps(ITPSTraverseApplication traverseApplication)
        {
            #region Input Validations

            // A null application or one with no stations has nothing to fill.
            if (traverseApplication == null || !traverseApplication.TraverseSetups.Any())
                return;

            #endregion Input Validations

            // Stations are read in list order, so "previous" and "next" are the neighbouring
            // entries; the first station has no previous and the last has no next.
            for (var traverseStationIndex = 0; traverseStationIndex < traverseApplication.TraverseSetups.Count; traverseStationIndex++)
            {
                var traverseStation = traverseApplication.TraverseSetups[traverseStationIndex];

                ITPSTraverseSetup previousTPSTraverseSetup = null;
                ITPSTraverseSetup nextTPSTraverseSetup;

                //Get bonded traverse stations from current index
                if (traverseStationIndex > 0)
                    previousTPSTraverseSetup = traverseApplication.TraverseSetups[traverseStationIndex - 1];

                nextTPSTraverseSetup = traverseStationIndex < traverseApplication.TraverseSetups.Count - 1 ? traverseApplication.TraverseSetups[traverseStationIndex + 1] : null;

                //a missing backsight is taken from the measurements to the previous station
#if OTHER_DOMAIN_VERSION
                if (traverseStation.Backsight == null &&
                    previousTPSTraverseSetup != null &&
                    groupedMeasurements.TryGetValue(traverseStation.Instrument, out List<IMeasurement> backsightMeasurements) &&
                    backsightMeasurements.Any())
                {
                    // A single measurement from the setup is taken as the backsight whatever its
                    // target; with several, only those aimed at the previous station's setup are
                    // reduced into one.
                    if (backsightMeasurements.Count <= 1)
                        traverseStation.Backsight = backsightMeasurements.FirstOrDefault() as ITPSMeasurement;
                    else
                        traverseStation.Backsight =
                            TPSReducedNumerics.ReduceMeasurements((from m in backsightMeasurements
                                                                   where m.Target == previousTPSTraverseSetup.Instrument
                                                                   select m).ToList());
                }
#endif

                //a missing foresight is taken from the measurements to the next station
#if OTHER_DOMAIN_VERSION
                if (traverseStation.Foresight == null &&
                    nextTPSTraverseSetup != null &&
                    groupedMeasurements.TryGetValue(traverseStation.Instrument, out List<IMeasurement> tpsMeasurements) &&
                    tpsMeasurements.Any())
                {
                    // Several measurements are narrowed to those aimed at the next station's setup
                    // and reduced into one; a single one is used directly whatever its target.
                    if (tpsMeasurements.Count > 1)
                        traverseStation.Foresight =
                             (ITPSMeasurement)TPSReducedNumerics.ReduceMeasurements((from m in tpsMeasurements
                                                                                    where m.Target == nextTPSTraverseSetup.Instrument
                                                                                    select m).ToList());
                    else
                        traverseStation.Foresight =
                            tpsMeasurements.FirstOrDefault() as ITPSMeasurement;
                }
#endif
            }
        }

        #endregion Private Methods
    }
}
