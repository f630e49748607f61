using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {

        /// <summary>
        /// Builds the known-backsight block from the first backsighted observation. Returns null
        /// when there are no setup observations, so the element is left out.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults CreateHexagonTPSSetupKnownBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {            
            var tpsSetupObservations = tpsSetupApplication.SetupObservations; 

            if (tpsSetupObservations.Any())
            {
                // FirstOrDefault yields null when observations exist but none is backsighted; the
                // property reads below assume at least one backsighted observation.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Backsighted
                var firstBacksightObservation = tpsSetupObservations.FirstOrDefault(item => item.Backsighted);
#endif
                var setupResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults();

                // The slope distance of the backsight is what is exported as the misclosure value.
#if OTHER_DOMAIN_VERSION // firstBacksightObservation guarded above
                if (firstBacksightObservation.SlopeDistance.IsValid())
                {
                    setupResults.misclosure = firstBacksightObservation.SlopeDistance.ToDistanceInUnit(LinearUnit);
                }
#endif

#if OTHER_DOMAIN_VERSION // firstBacksightObservation guarded above
                if (!double.IsNaN(firstBacksightObservation.DeltaHeight))
                {
                    setupResults.deltaHgt = firstBacksightObservation.DeltaHeight.ToDistanceInUnit(LinearUnit);
                }
#endif

                // Only this optional value has a Specified flag; without setting it the serializer
                // omits deltaSlopeDist even when a value was assigned.
#if OTHER_DOMAIN_VERSION // firstBacksightObservation guarded above
                if (!double.IsNaN(firstBacksightObservation.DeltaSlopeDistance))
                {
                    setupResults.deltaSlopeDist = firstBacksightObservation.DeltaSlopeDistance.ToDistanceInUnit(LinearUnit);
                    setupResults.deltaSlopeDistSpecified = true;
                }
#endif
                
                return setupResults;
            }

            return null;
        }

        /// <summary>
        /// Builds the multiple-backsight block. Returns null when there are no setup observations,
        /// even though the result object is already created.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults CreateHexagonTPSSetupMultipleBacksightResults(ITPSSetupApplication tpsSetupApplication)
        {            
            var tpsSetupObservations = tpsSetupApplication.SetupObservations; 
            var setupResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults();
            
            if (tpsSetupObservations.Any())
            {
                // Scale, the statistics mode and the extended-statistics switch are written
                // together, only when a valid scale exists.
                if (tpsSetupApplication.Scale.IsValid())
                {
                    setupResults.unweightedStats = true;
                    setupResults.scale = tpsSetupApplication.Scale;                
                    // True only when the DoNotUseExtendedStatistics bit is set, regardless of
                    // other option bits.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.OptionsFlags
                    setupResults.disableExtendedStats = (tpsSetupApplication.OptionsFlags & TPSOptionFlags.DoNotUseExtendedStatistics) == TPSOptionFlags.DoNotUseExtendedStatistics;
#endif
                }

                // A height standard deviation marks the height as pegged; the height itself may
                // still be missing.
                if (!double.IsNaN(tpsSetupApplication.SdHeight))
                {
                    // A cast rather than "as": a Result that is not an IPosition throws here,
                    // while a null Result falls through to the not-available text.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.Result
                    var centerPoint = (IPosition)tpsSetupApplication.Result;
#endif
                    setupResults.isHeightPegged = true;

                    // Invariant culture keeps the decimal point fixed, e.g. 0.0015 stays "0.0015"
                    // and never "0,0015" on a comma-decimal machine.
                    var heightStdDev = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
#if OTHER_DOMAIN_VERSION // IPosition.HasHeight, IPosition.Height
                    var height = centerPoint != null && centerPoint.HasHeight()
                                     ? centerPoint.Height.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture)
                                     : NotAvailableString;
#endif

                    setupResults.peggedPosition = new HeightResultsType
                    {
                        heightStdDev = heightStdDev,
#if OTHER_DOMAIN_VERSION // height guarded above
                        Item = height
#endif
                    };
                }
                    
                // Always written; a missing horizontal-angle deviation is exported as 0.0 rather
                // than left out.
                setupResults.peggedOrientation = new OrientationResultsType
                {
                    hzDirStdDev = tpsSetupApplication.SdHorizontalAngle.IsValid() ? tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit) : 0.0
                };

                // Only backsighted observations appear; an empty array results when none are
                // backsighted.
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Backsighted
                setupResults.BacksightResults = (from tpsSetupObservation in tpsSetupObservations
                                                 where tpsSetupObservation.Backsighted
                                                 select
                                                     CreateBacksightResultsType(tpsSetupObservation)).ToArray();
#endif
                return setupResults;
            }

            return null;
        }
            
        /// <summary>
        /// Builds the orientation-to-object block. Returns null when there are no setup
        /// observations.
        /// </summary>
        private HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults CreateHexagonTPSSetupOrientateObjectResults(ITPSSetupApplication tpsSetupApplication)
        {
            var tpsSetupObservations = tpsSetupApplication.SetupObservations; 
            var setupResults = new HexagonLandXMLSurveyInstrumentSetupTPSSetupResultOrientateObjectResults();

            if (tpsSetupObservations.Any())
            {
                if (tpsSetupApplication.Scale.IsValid())
                {
                    // Unlike the multiple-backsight case, scale is not copied from the application
                    // here; it comes from the transformation below.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.OptionsFlags
                    setupResults.disableExtendedStats = (tpsSetupApplication.OptionsFlags & TPSOptionFlags.DoNotUseExtendedStatistics) == TPSOptionFlags.DoNotUseExtendedStatistics;
#endif
                }

                // Shift, rotation and scale fields are only filled when the orientation is a 3D
                // Helmert transformation; otherwise they keep their defaults.
#if OTHER_DOMAIN_VERSION // ITPSSetupApplication.Orientation
                var transformation = tpsSetupApplication.Orientation as IHelmert3D;
#endif
#if OTHER_DOMAIN_VERSION // transformation guarded above
                if (transformation != null)
                {
                    setupResults.shiftdX = transformation.Shift.X.ToDistanceInUnit(LinearUnit);
                    setupResults.shiftdY = transformation.Shift.Y.ToDistanceInUnit(LinearUnit);
                    setupResults.shiftdZ = transformation.Shift.Z.ToDistanceInUnit(LinearUnit);

                    var stdDevShift = transformation.StandardDeviationShift;
                    // The deviations of each vector are written all together or not at all,
                    // depending on the vector as a whole being NaN.
                    if (!stdDevShift.IsNaN)
                    {
                        setupResults.stdDevShiftdX = transformation.StandardDeviationShift.X.ToDistanceInUnit(LinearUnit);
                        setupResults.stdDevShiftdY = transformation.StandardDeviationShift.Y.ToDistanceInUnit(LinearUnit);
                        setupResults.stdDevShiftdZ = transformation.StandardDeviationShift.Z.ToDistanceInUnit(LinearUnit);
                    }

                    setupResults.rotationOriginX = transformation.RotationOrigin.X.ToDistanceInUnit(LinearUnit);
                    setupResults.rotationOriginY = transformation.RotationOrigin.Y.ToDistanceInUnit(LinearUnit);
                    setupResults.rotationOriginZ = transformation.RotationOrigin.Z.ToDistanceInUnit(LinearUnit);

                    var stdRotationOrigin = transformation.StandardDeviationRotationOrigin;
                    if (!stdRotationOrigin.IsNaN)
                    {
                        setupResults.stdDevRotationOriginX = transformation.StandardDeviationRotationOrigin.X.ToDistanceInUnit(LinearUnit);
                        setupResults.stdDevRotationOriginY = transformation.StandardDeviationRotationOrigin.Y.ToDistanceInUnit(LinearUnit);
                        setupResults.stdDevRotationOriginZ = transformation.StandardDeviationRotationOrigin.Z.ToDistanceInUnit(LinearUnit);
                    }

                    // The rotations use the raw angle conversion, while their standard deviations
                    // use ToAngleInUnit.
                    setupResults.rotationdX = transformation.Rotation.X.ToRawAngleInUnit(AngularUnit);
                    setupResults.rotationdY = transformation.Rotation.Y.ToRawAngleInUnit(AngularUnit);
                    setupResults.rotationdZ = transformation.Rotation.Z.ToRawAngleInUnit(AngularUnit);

                    var stdDevRotation = transformation.StandardDeviationRotation;
                    if (!stdDevRotation.IsNaN)
                    {
                        setupResults.stdDevRotationdX = transformation.StandardDeviationRotation.X.ToAngleInUnit(AngularUnit);
                        setupResults.stdDevRotationdY = transformation.StandardDeviationRotation.Y.ToAngleInUnit(AngularUnit);
                        setupResults.stdDevRotationdZ = transformation.StandardDeviationRotation.Z.ToAngleInUnit(AngularUnit);
                    }

                    setupResults.scale = transformation.Scale;
                    if (!double.IsNaN(transformation.StandardDeviationScale))
                    {
                        setupResults.stdDevScale = transformation.StandardDeviationScale;
                    }
                }
#endif
                
                setupResults.PeggedOrientationResults = new OrientationResultsType {hzDirStdDev =
                                                                         tpsSetupApplication.SdHorizontalAngle.IsValid()
                                                                             ? tpsSetupApplication.SdHorizontalAngle.ToAngleInUnit(AngularUnit)
                                                                             : 0.0
                };
                
#if OTHER_DOMAIN_VERSION // ITPSSetupObservation.Backsighted
                setupResults.BacksightResults = (from tpsSetupObservation in tpsSetupObservations
                                                 where tpsSetupObservation.Backsighted
                                                 select CreateBacksightResultsType(tpsSetupObservation)).ToArray();
#endif

                // The pegged point is written when both horizontal deviations exist or the height
                // deviation is valid; each coordinate is then checked on its own, so absent ones
                // stay null.
                if ((!double.IsNaN(tpsSetupApplication.SdNorthing) && !double.IsNaN(tpsSetupApplication.SdEasting)) || tpsSetupApplication.SdHeight.IsValid())
                {
                    setupResults.PeggedPointResults = new StationResultsType();

                    if (tpsSetupApplication.SdNorthing.IsValid())
                    {
                        setupResults.PeggedPointResults.stationNorthing = tpsSetupApplication.SdNorthing.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }

                    if (tpsSetupApplication.SdEasting.IsValid())
                    {
                        setupResults.PeggedPointResults.stationEasting = tpsSetupApplication.SdEasting.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }

                    if (!double.IsNaN(tpsSetupApplication.SdHeight))
                    {
                        // The height standard deviation is exported in the stationAHD field.
                        setupResults.PeggedPointResults.stationAHD = tpsSetupApplication.SdHeight.ToDistanceInUnit(LinearUnit).ToString(CultureInfo.InvariantCulture);
                    }
                }
                
                return setupResults;
            }

            return null;
        }
    }
}
