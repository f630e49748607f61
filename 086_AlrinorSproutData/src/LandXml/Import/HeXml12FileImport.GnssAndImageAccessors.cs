using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math.Units;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using HexagonAtrMode = Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode;
using HexagonEdmMode = Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode;
using TpsAtrMode = Alrinor.Sprout.Dom.Tps.ATRMode;
using TpsEdmMode = Alrinor.Sprout.Dom.Tps.EDMMode;

namespace Alrinor.Sprout.Data.LandXml.Import
{

    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        #region Substitutions

        /// <summary>
        /// The bool comes straight from the position's own ConvertWGS84EllipsoidalToCartesian and
        /// is passed through unchanged. Its meaning is defined there, not here.
        /// </summary>
        private static bool ConvertWgs84EllipsoidalToCartesian(object position)
        {
            return ((IPosition)position).ConvertWGS84EllipsoidalToCartesian();
        }

        /// <summary>
        /// If the argument is null or is not a Point3, this throws before any coordinate is read,
        /// whether Point3 is a class or a struct.
        /// </summary>
        private static double GetPointX(object point)
        {
            return ((Point3)point).GetX();
        }

        /// <summary>
        /// DX, DY and DZ each have their own setter, so a full baseline vector takes three separate
        /// calls. Nothing here keeps the three components consistent with each other.
        /// </summary>
        private static void SetMeasurementDx(object measurement, double value)
        {
            ((IGNSSMeasurement)measurement).DX = value;
        }

        private static void SetMeasurementDy(object measurement, double value)
        {
            ((IGNSSMeasurement)measurement).DY = value;
        }

        private static double GetPointZ(object point)
        {
            return ((Point3)point).GetZ();
        }

        private static void SetMeasurementDz(object measurement, double value)
        {
            ((IGNSSMeasurement)measurement).DZ = value;
        }

        /// <summary>
        /// The satellite info stays typed as object, so it can be handed directly to
        /// ProcessSatelliteInfo without a cast.
        /// </summary>
        private static object GetSatelliteInfo(object gpsPosition)
        {
            return ((HexagonLandXMLSurveyGPSSetupGPSPosition)gpsPosition).SatelliteInfo;
        }

        /// <summary>
        /// Both arguments go unchanged to ProcessGNSSSatelliteInfo in this class. No cast happens
        /// here, so any type checking is left to that method.
        /// </summary>
        private static void ProcessSatelliteInfo(object position, object satelliteInfo)
        {
            ProcessGNSSSatelliteInfo(position, satelliteInfo);
        }

        /// <summary>
        /// The baseline works out its own satellite system in place and nothing is returned. Any
        /// result has to be read back from the baseline afterwards.
        /// </summary>
        private static void DetermineSystemUsed(object gnssBaseline)
        {
            ((IGNSSBaseline)gnssBaseline).DetermineSystemUsed();
        }

        /// <summary>
        /// Casting null to string gives null, so a null file name sets Name to null rather than
        /// throwing. A value that is not a string throws InvalidCastException.
        /// </summary>
        private static void SetImageName(object image, object imageFilename)
        {
            ((Image)image).Name = (string)imageFilename;
        }

        /// <summary>
        /// The fileFormat field is returned boxed as object, so a caller that needs its real type
        /// has to cast it back.
        /// </summary>
        private static object GetDocFileFormat(object a)
        {
            return ((DocFileRef)a).fileFormat;
        }

        private static object GetDocFileLocation(object a)
        {
            return ((DocFileRef)a).location;
        }

        private static object GetImageName(object a)
        {
            return ((Image)a).Name;
        }

        /// <summary>
        /// The invariant culture is returned as object so it can go straight into FormatString,
        /// ParseDouble or LogInfo, which cast it back to IFormatProvider. This keeps number text
        /// independent of the machine's locale: "1.5" parses as 1.5 even where the comma is the
        /// decimal separator.
        /// </summary>
        private static object GetInvariantCulture()
        {
            return CultureInfo.InvariantCulture;
        }

        /// <summary>
        /// Formats with exactly two arguments under the given provider. For example, the format
        /// "{0}_{1}" with "a" and 2 gives "a_2". A format that refers to {2} or higher throws
        /// FormatException because only two arguments exist.
        /// </summary>
        private static object FormatString(object a, object format, object arg0, object arg1)
        {
            return string.Format((IFormatProvider)a, (string)format, arg0, arg1);
        }

        /// <summary>
        /// Joins three segments with Path.Combine; on Windows, "C:\a", "b", "c.jpg" gives
        /// "C:\a\b\c.jpg". If a later segment is rooted, the earlier ones are dropped, and a null
        /// segment throws ArgumentNullException.
        /// </summary>
        private static object CombinePath(object a, object path2, object path3)
        {
            return Path.Combine((string)a, (string)path2, (string)path3);
        }

        private static object GetStringLineLayers(object a)
        {
            return ((HexagonLandXMLAlignments)a).RRStringLineLayers;
        }

        private static object GetLayerCentreLine(object a)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)a).centreLine;
        }

        private static object GetVertexName(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).RRVertexName;
        }

        /// <summary>
        /// This returns the connections block of a cross-section surface. GetVertexInterpolate,
        /// GetVertexLink and GetVertexContinue each cast their argument to that block's type, so
        /// the block has to be fetched here first and then passed to them.
        /// </summary>
        private static object GetVertexConnections(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).RRVertexConnections;
        }

        private static object GetCrossSectSurfName(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurf)a).name;
        }

        private static object GetVertexInterpolate(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)a).RRVertexInterpolate;
        }

        private static object GetVertexLink(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)a).RRVertexLink;
        }

        private static object GetVertexContinue(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignmentCrossSectCrossSectSurfRRVertexConnections)a).RRVertexContinue;
        }

        private static object GetAlignmentName(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignment)a).name;
        }

        private static object GetAlignmentDisplayAttributes(object a)
        {
            return ((HexagonLandXMLAlignmentsAlignment)a).DisplayAttributes;
        }

        private static object GetLayerName(object a)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)a).name;
        }

        private static object GetLayerExcluded(object a)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)a).excluded;
        }

        /// <summary>
        /// Removes leading and trailing white space. A null string throws NullReferenceException.
        /// </summary>
        private static object TrimString(object a)
        {
            return ((string)a).Trim();
        }

        /// <summary>
        /// Splits on any of the given characters and keeps empty entries, so "a,,b" split on ','
        /// gives "a", "" and "b". A null or empty separator array makes String.Split split on white
        /// space instead.
        /// </summary>
        private static object SplitString(object a, object separators)
        {
            return ((string)a).Split((char[])separators);
        }

        private static object GetLayerIncludedStringLines(object a)
        {
            return ((HexagonLandXMLAlignmentsRRStringLineLayer)a).inclStringlines;
        }

        /// <summary>
        /// The argument has to be a List&lt;FacilityPart&gt;. An array or any other collection of
        /// parts throws InvalidCastException.
        /// </summary>
        private static int GetFacilityPartCount(object a)
        {
            return ((List<FacilityPart>)a).Count;
        }

        private static object GetAlignments(object a)
        {
            return ((HexagonLandXMLAlignments)a).Alignment;
        }

        private static object GetTargetPointRef(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).targetPntRef;
        }

        /// <summary>
        /// Logs at Info level with one argument, formatted under the given provider. The argument
        /// is cast to string, so null passes through but any other non-string type throws
        /// InvalidCastException.
        /// </summary>
        private static void LogInfo(object a, object formatProvider, object message, object argument)
        {
            ((Logger)a).Info((IFormatProvider)formatProvider, (string)message, (string)argument);
        }

        /// <summary>
        /// Calls the measurement's TargetTechnicalPoint and returns the result as object.
        /// </summary>
        private static object GetTargetTechnicalPoint(object a)
        {
            return ((IMeasurement)a).TargetTechnicalPoint();
        }

        private static object GetCorrectionUniqueId(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).uniqueID;
        }

        private static object GetSetupUniqueId(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)a).uniqueID;
        }

        private static void SetReferenceRadius(object correction, double value)
        {
            ((ITPSCorrection)correction).ReferenceRadius = value;
        }

        /// <summary>
        /// The Is…Specified helpers read the flag paired with an optional schema value. The
        /// matching getter returns the raw field whatever the flag says, so a caller checks the
        /// flag first to tell an absent value from a real one.
        /// </summary>
        private static bool IsOffsetCentralMeridianSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).offsetCentralMeridianSpecified;
        }

        private static double GetOffsetCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).offsetCentralMeridian;
        }

        private static void SetOffsetCentralMeridian(object correction, double value)
        {
            ((ITPSCorrection)correction).OffsetCentralMeridian = value;
        }

        private static bool IsScaleFactorCentralMeridianSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridianSpecified;
        }

        private static double GetScaleFactorCentralMeridian(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).scaleFactorCentralMeridian;
        }

        private static void SetScaleFactorCentralMeridian(object correction, double value)
        {
            ((ITPSCorrection)correction).ScaleFactorCentralMeridian = value;
        }

        /// <summary>
        /// Unlike wet temperature and pressure, dry temperature is read here with no presence flag.
        /// </summary>
        private static double GetDryTemperature(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).dryTemperature;
        }

        /// <summary>
        /// The conversion comes from the ToTemperature extension with the given unit, so the
        /// direction and scale are whatever that extension defines for the unit.
        /// </summary>
        private static double ConvertTemperature(double a, TemperatureUnit unit)
        {
            return a.ToTemperature(unit);
        }

        private static void SetDryTemperature(object correction, double value)
        {
            ((ITPSCorrection)correction).DryTemperature = value;
        }

        private static bool IsWetTemperatureSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).wetTemperatureSpecified;
        }

        private static double GetWetTemperature(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).wetTemperature;
        }

        private static void SetWetTemperature(object correction, double value)
        {
            ((ITPSCorrection)correction).WetTemperature = value;
        }

        private static bool IsPressureSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).pressureSpecified;
        }

        private static double GetPressure(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).pressure;
        }

        /// <summary>
        /// As with temperature, the ToPressure extension defines what the unit means for the
        /// result.
        /// </summary>
        private static double ConvertPressure(double a, PressureUnit unit)
        {
            return a.ToPressure(unit);
        }

        private static void SetPressure(object correction, double value)
        {
            ((ITPSCorrection)correction).Pressure = value;
        }

        private static bool IsRefractionCoefficientSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).refractionCoefficientSpecified;
        }

        private static decimal GetRefractionCoefficient(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).refractionCoefficient;
        }

        /// <summary>
        /// An explicit decimal-to-double conversion that cannot overflow, because every decimal
        /// lies within double's range. Precision can still change: decimal 0.13 becomes the nearest
        /// double, which is not exactly 0.13.
        /// </summary>
        private static double DecimalToDouble(decimal value)
        {
            return (double)value;
        }

        /// <summary>
        /// Atmospheric ppm is read directly, with no paired presence flag among these helpers.
        /// </summary>
        private static double GetAtmosphericPpm(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).atmosphericPPM;
        }

        private static bool IsProjectionPpmSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).projectionPPMSpecified;
        }

        private static double GetProjectionPpm(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).projectionPPM;
        }

        private static bool IsHeightReductionPpmSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).heightReductionPPMSpecified;
        }

        private static double GetHeightReductionPpm(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).heightReductionPPM;
        }

        private static bool IsIndividualPpmSpecified(object a)
        {
            return ((HexagonLandXMLSurveyTPSCorrection)a).individualPPMSpecified;
        }

        /// <summary>
        /// Returns the length of a List&lt;double&gt;. Any other collection type throws
        /// InvalidCastException.
        /// </summary>
        private static int GetValueCount(object a)
        {
            return ((List<double>)a).Count;
        }

        private static void SetGeometricPpm(object correction, double value)
        {
            ((ITPSCorrection)correction).GeometricPPM = value;
        }

        private static object GetCorrectionRef(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).tpsCorrectionRef;
        }

        /// <summary>
        /// The correction is cast to ITPSCorrection, so null clears the measurement's correction
        /// and an object of any other type throws InvalidCastException.
        /// </summary>
        private static void SetCorrection(object measurement, object correction)
        {
            ((ITPSMeasurement)measurement).Correction = (ITPSCorrection)correction;
        }

        private static bool IsAtrModeSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).atrModeSpecified;
        }

        private static HexagonAtrMode GetAtrMode(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).atrMode;
        }

        /// <summary>
        /// The aliases at the top keep the two enums named ATRMode apart. The schema value is
        /// mapped to the domain value by ToAtrMode in this class.
        /// </summary>
        private static TpsAtrMode ToDomAtrMode(HexagonAtrMode hexagonAtrMode)
        {
            return ToAtrMode(hexagonAtrMode);
        }

        private static void SetAtrMode(object measurement, TpsAtrMode value)
        {
            ((ITPSInstrumentMeasurement)measurement).ATRMode = value;
        }

        private static bool IsEdmKindSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).edmKindSpecified;
        }

        private static EDMType GetEdmKind(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).edmKind;
        }

        /// <summary>
        /// The schema's EDMType becomes the domain EDMKind through ToEdmKind in this class.
        /// </summary>
        private static EDMKind ToDomEdmKind(EDMType hexagonEdmKind)
        {
            return ToEdmKind(hexagonEdmKind);
        }

        private static void SetEdmKind(object measurement, EDMKind value)
        {
            ((ITPSInstrumentMeasurement)measurement).EDMKind = value;
        }

        private static bool IsEdmModeSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).edmModeSpecified;
        }

        /// <summary>
        /// The two EDMMode enums are kept apart by aliases, and ToEdmMode does the mapping.
        /// </summary>
        private static TpsEdmMode ToDomEdmMode(HexagonEdmMode hexagonEdmMode)
        {
            return ToEdmMode(hexagonEdmMode);
        }

        private static void SetEdmMode(object measurement, TpsEdmMode value)
        {
            ((ITPSInstrumentMeasurement)measurement).EDMMode = value;
        }

        private static bool IsMeanFaceSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).meanFaceSpecified;
        }

        /// <summary>
        /// Mean face comes out as a bool, while SetFaceKind takes a FaceKind. These helpers do not
        /// turn one into the other.
        /// </summary>
        private static bool GetMeanFace(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupRawObservation)a).meanFace;
        }

        private static void SetFaceKind(object measurement, FaceKind value)
        {
            ((ITPSInstrumentMeasurement)measurement).FaceKind = value;
        }

        private static object GetTarget(object a)
        {
            return ((IMeasurement)a).Target;
        }

        /// <summary>
        /// NaN never equals itself, so a == double.NaN is always false. This check is the reliable
        /// test, for example for the result of 0.0 / 0.0.
        /// </summary>
        private static bool IsNaN(double a)
        {
            return double.IsNaN(a);
        }

        private static void SetHorizontalDistance(object measurement, double value)
        {
            ((ITPSMeasurement)measurement).HorizontalDistance = value;
        }

        private static void SetVerticalDistance(object measurement, double value)
        {
            ((ITPSMeasurement)measurement).VerticalDistance = value;
        }

        private static PointRole GetPointRole(object a)
        {
            return ((ITechnicalPoint)a).PointRole;
        }

        private static void SetPointRole(object point, PointRole value)
        {
            ((ITechnicalPoint)point).PointRole = value;
        }

        /// <summary>
        /// The setup application is returned as object. It can then be passed to the application
        /// setters below, which cast it to ITPSSetupApplication or TPSSetupApplication.
        /// </summary>
        private static object GetSetupApplication(object a)
        {
            return ((ITPSInstrumentSetup)a).SetupApplication;
        }

        private static bool IsTpsSetupMethodSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)a).tpsSetupMethodSpecified;
        }

        private static TPSSetupMethodType GetTpsSetupMethod(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)a).tpsSetupMethod;
        }

        /// <summary>
        /// This setter casts to the concrete TPSSetupApplication class, whereas SetSetupMethod
        /// casts to the ITPSSetupApplication interface. An application that only implements the
        /// interface throws InvalidCastException here.
        /// </summary>
        private static void SetApplicationSetupMethod(object application, TPSSetupMethod value)
        {
            ((TPSSetupApplication)application).SetupMethod = value;
        }

        private static TPSSetupMethod ToDomTpsSetupMethod(TPSSetupMethodType hexagonTpsSetupMethod)
        {
            return ToTpsSetupMethod(hexagonTpsSetupMethod);
        }

        private static void SetSetupMethod(object application, TPSSetupMethod value)
        {
            ((ITPSSetupApplication)application).SetupMethod = value;
        }

        /// <summary>
        /// TPSSetupNumerics.SetDeltaAngleRight updates the setup in place, so the setup has to be
        /// filled before this is called for the result to reflect its data.
        /// </summary>
        private static void SetDeltaAngleRight(object setup)
        {
            TPSSetupNumerics.SetDeltaAngleRight((ITPSInstrumentSetup)setup);
        }

        private static object GetTpsSetupResult(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetup)a).TPSSetupResult;
        }

        /// <summary>
        /// The item's runtime type decides which getters apply. The helpers below cast to
        /// resection, height-transfer, multiple-backsight or known-backsight results, and handing
        /// an item to a group of the wrong type throws InvalidCastException.
        /// </summary>
        private static object GetSetupResultItem(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)a).Item;
        }

        private static ResectionType GetResectionType(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).resectionType;
        }

        /// <summary>
        /// ToFreeStationSolutionKind in this class turns the schema's resection type into the
        /// domain solution kind.
        /// </summary>
        private static FreeStationSolutionKind ToDomFreeStationSolutionKind(ResectionType resectionType)
        {
            return ToFreeStationSolutionKind(resectionType);
        }

        private static void SetFreeStationSolutionKind(object application, FreeStationSolutionKind value)
        {
            ((ITPSSetupApplication)application).FreeStationSolutionKind = value;
        }

        private static bool IsHelmertHeightMethodSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).helmertHgtMethodSpecified;
        }

        private static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod GetHelmertHeightMethod(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).helmertHgtMethod;
        }

        /// <summary>
        /// The schema's Helmert height method becomes a domain height weighting through
        /// ToFreeStationHeightWeightingKind in this class.
        /// </summary>
        private static FreeStationHeightWeightingKind ToDomFreeStationHeightWeightingKind(HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod hexagonHelmertHgtMethod)
        {
            return ToFreeStationHeightWeightingKind(hexagonHelmertHgtMethod);
        }

        private static void SetFreeStationHeightWeightingKind(object application, FreeStationHeightWeightingKind value)
        {
            ((ITPSSetupApplication)application).FreeStationHeightWeightingKind = value;
        }

        private static double GetResectionCalcScale(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScale;
        }

        private static void SetScale(object application, double value)
        {
            ((ITPSSetupApplication)application).Scale = value;
        }

        /// <summary>
        /// The scale-used flag is read separately from calcScale. Deciding whether the scale is
        /// applied rests with the caller.
        /// </summary>
        private static bool GetResectionScaleUsed(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).scaleUsed;
        }

        private static SetupCalculationOptions GetSetupCalculationOptions(object a)
        {
            return ((ITPSSetupApplication)a).SetupCalculationOptions;
        }

        /// <summary>
        /// Options are read and written in separate calls, so changing them means getting the
        /// value, adjusting it and setting it back.
        /// </summary>
        private static void SetSetupCalculationOptions(object application, SetupCalculationOptions value)
        {
            ((ITPSSetupApplication)application).SetupCalculationOptions = value;
        }

        private static object GetResectionStationResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults;
        }

        /// <summary>
        /// The station standard deviations come back as object. To end up as numbers they need a
        /// conversion such as ParseDouble.
        /// </summary>
        private static object GetStdDevNorth(object a)
        {
            return ((StationResultsType)a).stdDevNorth;
        }

        /// <summary>
        /// Parses with the given provider and the default Float and AllowThousands styles. Under
        /// the invariant culture, "0.0012" gives 0.0012 and "1,234.5" gives 1234.5. Null throws
        /// ArgumentNullException, text that is not a number throws FormatException, and a value
        /// outside double's range gives infinity on .NET Core 3.0 and later.
        /// </summary>
        private static double ParseDouble(object a, object formatProvider)
        {
            return double.Parse((string)a, (IFormatProvider)formatProvider);
        }

        private static void SetSdNorthing(object application, double value)
        {
            ((ITPSSetupApplication)application).SdNorthing = value;
        }

        private static object GetStdDevEast(object a)
        {
            return ((StationResultsType)a).stdDevEast;
        }

        private static object GetStationStdDevHeight(object a)
        {
            return ((StationResultsType)a).stdDevHgt;
        }

        private static object GetResectionOrientationResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).OrientationResults;
        }

        /// <summary>
        /// Unlike the station results, the orientation standard deviation is already a double, so
        /// no parsing step is needed.
        /// </summary>
        private static double GetStdDevHzOrientation(object a)
        {
            return ((OrientationResultsType)a).stdDevHzOrientation;
        }

        private static void SetSdHorizontalAngle(object application, double value)
        {
            ((ITPSSetupApplication)application).SdHorizontalAngle = value;
        }

        private static object GetResectionBacksightResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).BacksightResults;
        }

        private static object GetHeightTransferHeightResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)a).HeightResults;
        }

        private static object GetHeightResultsStdDevHeight(object a)
        {
            return ((HeightResultsType)a).stdDevHgt;
        }

        private static object GetHeightTransferBacksightResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultHeightTransferResults)a).BacksightResults;
        }

        private static object GetBacksightId(object a)
        {
            return ((BacksightResultsType)a).id;
        }

        /// <summary>
        /// The multiple-backsight scale has a presence flag, unlike the resection calcScale read
        /// above.
        /// </summary>
        private static bool IsMultipleBacksightCalcScaleSpecified(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScaleSpecified;
        }

        private static double GetMultipleBacksightCalcScale(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScale;
        }

        private static bool GetMultipleBacksightUseHeightTransfer(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).useHgtTransfer;
        }

        private static object GetMultipleBacksightHeightResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).HeightResults;
        }

        /// <summary>
        /// The same SdHeight setter takes height standard deviations from height-transfer or
        /// multiple-backsight results, whichever the caller has.
        /// </summary>
        private static void SetSdHeight(object application, double value)
        {
            ((ITPSSetupApplication)application).SdHeight = value;
        }

        private static object GetMultipleBacksightOrientationResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).OrientationResults;
        }

        private static object GetMultipleBacksightBacksightResults(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).BacksightResults;
        }

        private static void SetDeltaHorizontalDistance(object observation, double value)
        {
            ((ITPSSetupObservation)observation).DeltaHorizontalDistance = value;
        }

        /// <summary>
        /// Known-backsight results carry deltaHgt directly as a double. The general backsight
        /// results return theirs as object.
        /// </summary>
        private static double GetKnownBacksightDeltaHeight(object a)
        {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)a).deltaHgt;
        }

        /// <summary>
        /// Both the horizontal-distance and height deltas of a backsight come back as object and
        /// need converting before they reach SetDeltaHorizontalDistance or SetDeltaHeight.
        /// </summary>
        private static object GetBacksightDeltaHzDist(object a)
        {
            return ((BacksightResultsType)a).deltaHzDist;
        }

        private static object GetBacksightDeltaHeight(object a)
        {
            return ((BacksightResultsType)a).deltaHgt;
        }

        private static void SetDeltaHeight(object observation, double value)
        {
            ((ITPSSetupObservation)observation).DeltaHeight = value;
        }

        /// <summary>
        /// The deltaHz flag separates a missing value from a real zero difference, because
        /// GetBacksightDeltaHz returns the raw field either way.
        /// </summary>
        private static bool IsBacksightDeltaHzSpecified(object a)
        {
            return ((BacksightResultsType)a).deltaHzSpecified;
        }

        private static double GetBacksightDeltaHz(object a)
        {
            return ((BacksightResultsType)a).deltaHz;
        }

        /// <summary>
        /// ToFreeStationTargetUsage in this class maps the schema's use kind to the domain target
        /// usage.
        /// </summary>
        private static FreeStationTargetUsage ToDomFreeStationTargetUsage(UseKind useKind)
        {
            return ToFreeStationTargetUsage(useKind);
        }

        private static void SetFreeStationTargetUsage(object observation, FreeStationTargetUsage value)
        {
            ((ITPSSetupObservation)observation).FreeStationTargetUsage = value;
        }
        #endregion
    }
}
