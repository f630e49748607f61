using HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult;
using HexagonLandXMLApplicationResultsApplicationTraverse = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLApplicationResultsApplicationTraverse;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod;
using HexagonLandXMLSurveyInstrumentSetupTPSSetupResult = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult;
using HeightResultsType = Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightResultsType;
using BacksightResultsType = Alrinor.Sprout.Data.LandXml.HeXml.V18.BacksightResultsType;
using StationResultsType = Alrinor.Sprout.Data.LandXml.HeXml.V18.StationResultsType;
using ResectionType = Alrinor.Sprout.Data.LandXml.HeXml.V18.ResectionType;
using HexagonLandXMLSurveyLevelSetups = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelSetups;
using HexagonLandXMLSurveyLevelCorrection = Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLSurveyLevelCorrection;
using GenAppPhysicalQuantityTypes = Alrinor.Sprout.Data.LandXml.HeXml.V18.GenAppPhysicalQuantityTypes;
using GenAppValueTypes = Alrinor.Sprout.Data.LandXml.HeXml.V18.GenAppValueTypes;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using System;
using System.Collections.Generic;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Every helper takes the target as object and casts it to the concrete type. A wrong type
        /// throws InvalidCastException at the cast, so callers must pass the exact export or source
        /// type named in each method. This setter controls whether XmlSerializer writes calcScale
        /// at all. Without it set to true, a value stored by SetResectionCalcScale is left out of
        /// the file.
        /// </summary>
        internal static void
            SetResectionCalcScaleSpecified(object a, bool value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScaleSpecified = value;
        }

        /// <summary>
        /// This value is only written when SetResectionCalcScaleSpecified has set the flag to true.
        /// Setting the value alone is not enough.
        /// </summary>
        internal static void
            SetResectionCalcScale(object a, double value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScale = value;
        }

        internal static void
            SetResectionScaleUsed(object a, bool value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).scaleUsed = value;
        }

        /// <summary>
        /// The cast accepts null, so passing null clears HeightResults rather than throwing.
        /// </summary>
        internal static void
            SetResectionHeightResults(object a, object b) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).HeightResults =
                (HeightResultsType)b;
        }

        /// <summary>
        /// The argument must be a BacksightResultsType array, not a List. A List fails the cast.
        /// </summary>
        internal static void
            SetResectionBacksightResults(object a, object b) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).BacksightResults =
                (BacksightResultsType[])b;
        }

        internal static void
            SetResectionStationResults(object a, object b) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults =
                (StationResultsType)b;
        }

        /// <summary>
        /// The return value can be null when no StationResults has been assigned yet.
        /// </summary>
        internal static object
            GetResectionStationResults(object a) {
            return ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults;
        }

        internal static FreeStationSolutionKind
            GetFreeStationSolutionKind(object a) {
            return ((ITPSSetupApplication)a).FreeStationSolutionKind;
        }

        /// <summary>
        /// This wraps ToResectionType so callers can pass it as a converter. The mapping itself
        /// lives in ToResectionType.
        /// </summary>
        internal static ResectionType
            ConvertToResectionType(
                FreeStationSolutionKind freeStationSolutionKind) {
            return ToResectionType(freeStationSolutionKind);
        }

        internal static TPSSetupMethod
            GetSetupMethod(object a) {
            return ((ITPSSetupApplication)a).SetupMethod;
        }

        internal static void
            SetResectionType(object a, ResectionType value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).resectionType =
                value;
        }

        /// <summary>
        /// helmertHgtMethod is only written when this flag is true. Set it together with
        /// SetHelmertHgtMethod, otherwise the chosen method is dropped from the output.
        /// </summary>
        internal static void
            SetHelmertHgtMethodSpecified(object a, bool value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a)
                .helmertHgtMethodSpecified = value;
        }

        internal static FreeStationHeightWeightingKind
            GetFreeStationHeightWeightingKind(object a) {
            return ((ITPSSetupApplication)a).FreeStationHeightWeightingKind;
        }

        /// <summary>
        /// This returns the export enum produced by ToFreeStationHeightWeightingKind, despite the
        /// name of that called method.
        /// </summary>
        internal static HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod
            ConvertToHelmertHgtMethod(
                FreeStationHeightWeightingKind freeStationHeightWeightingKind) {
            return ToFreeStationHeightWeightingKind(freeStationHeightWeightingKind);
        }

        internal static void
            SetHelmertHgtMethod(object a,
                HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod
                    value) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a)
                .helmertHgtMethod = value;
        }

        /// <summary>
        /// b must be a string or null. A boxed non-string value throws at the cast instead of being
        /// converted.
        /// </summary>
        internal static void
            SetSetupResultUniqueId(object a, object b) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)a).uniqueID = (string)b;
        }

        /// <summary>
        /// Item is assigned without a cast, so the caller must choose an object type the serializer
        /// accepts for this element.
        /// </summary>
        internal static void
            SetSetupResultItem(object a, object b) {
            ((HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)a).Item = b;
        }

        internal static object
            GetApplicationInformation(object a) {
            return ((DataContext)a).ApplicationInformation;
        }

        internal static object
            GetProductName(object a) {
            return ((ApplicationInformation)a).ProductName;
        }

        internal static object
            GetVersion(object a) {
            return ((ApplicationInformation)a).Version;
        }

        /// <summary>
        /// This reads ApplicationEntity.DateTime, while GetLastModified reads Entity.LastModified.
        /// The two can differ for the same object.
        /// </summary>
        internal static DateTime
            GetApplicationDateTime(object a) {
            return ((ApplicationEntity)a).DateTime;
        }

        internal static DateTime
            GetLastModified(object a) {
            return ((Entity)a).LastModified;
        }

        internal static object
            GetTraverseId(object a) {
            return ((TPSTraverseApplication)a).TraverseId;
        }

        internal static void
            SetTravId(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravID = (string)b;
        }

        internal static object
            GetTraverseDescription(object a) {
            return ((TPSTraverseApplication)a).Description;
        }

        internal static void
            SetTravDesc(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDesc = (string)b;
        }

        internal static object
            GetTraverseOperator(object a) {
            return ((TPSTraverseApplication)a).Operator;
        }

        internal static void
            SetTravObserver(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravObserver = (string)b;
        }

        internal static void
            SetTravTpsSetupId(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravTPSSetupID =
                (string)b;
        }

        internal static void
            SetTravStartStationId(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartStationID =
                (string)b;
        }

        internal static void
            SetTravEndStationId(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndStationID = (string)b;
        }

        internal static double
            GetTraverseTotalDistance(object a) {
            return ((TPSTraverseApplication)a).TotalDistance;
        }

        /// <summary>
        /// The first argument is the raw value and the second is the unit it is converted with
        /// through ToDistance.
        /// </summary>
        internal static double
            ConvertToDistance(double a, LinearUnit b) {
            return a.ToDistance(b);
        }

        internal static void
            SetTravClosedTotalDist(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDist = value;
        }

        /// <summary>
        /// TravStartAzimuth has no setter here. Setting only this flag writes whatever start
        /// azimuth the object already holds.
        /// </summary>
        internal static void
            SetTravStartAzimuthSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthSpecified =
                value;
        }

        /// <summary>
        /// Set this flag to true only after SetTravEndAzimuth. Without the flag the end azimuth is
        /// not written.
        /// </summary>
        internal static void
            SetTravEndAzimuthSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthSpecified =
                value;
        }

        internal static void
            SetTravEndAzimuth(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuth = value;
        }

        internal static object
            GetTraverseParameter(object a) {
            return ((TPSTraverseApplication)a).Parameter;
        }

        /// <summary>
        /// This returns the string as object so it can feed the object-typed setters, such as
        /// SetTravAnglAdjustMethod.
        /// </summary>
        internal static object
            AdjustmentMethodToString(TPSTraverseAdjustmentMethod value) {
            return Conversion.ToString(value);
        }

        internal static TPSTraverseBalanceMethod
            GetAngleBalanceMethod(object a) {
            return ((ITPSTraverseParameter)a).AngleBalanceMethod;
        }

        internal static object
            BalanceMethodToString(TPSTraverseBalanceMethod value) {
            return Conversion.ToString(value);
        }

        /// <summary>
        /// b must already be a string, for example the result of BalanceMethodToString. Passing the
        /// enum itself fails the cast.
        /// </summary>
        internal static void
            SetTravAnglAdjustMethod(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAnglAdjustMethod = (string)b;
        }

        /// <summary>
        /// TravAdjusted is only written when this flag is true. Set it together with
        /// SetTravAdjusted.
        /// </summary>
        internal static void
            SetTravAdjustedSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjustedSpecified =
                value;
        }

        internal static void
            SetTravAdjusted(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjusted = value;
        }

        internal static object
            GetTraverseResult(object a) {
            return ((TPSTraverseApplication)a).Result;
        }

        internal static void
            SetTravClosed(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed = value;
        }

        /// <summary>
        /// TravEnded is only written when this flag is true. Note that TravClosed has no such flag.
        /// </summary>
        internal static void
            SetTravEndedSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndedSpecified = value;
        }

        internal static void
            SetTravEnded(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEnded = value;
        }

        internal static void
            SetTravPointRole(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointRole = (string)b;
        }

        internal static void
            SetTravPointId(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointID = (string)b;
        }

        internal static double
            GetHorizontalAngle(object a) {
            return ((ITPSMeasurement)a).HorizontalAngle;
        }

        internal static void
            SetTravAllSetsMeanHz(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHz = value;
        }

        /// <summary>
        /// Azimuth is called as a method on the measurement, unlike the angle and distance
        /// properties read alongside it.
        /// </summary>
        internal static double
            GetAzimuth(object a) {
            return ((ITPSMeasurement)a).Azimuth();
        }

        internal static void
            SetTravAllSetsMeanAzimuth(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanAzimuth =
                value;
        }

        internal static double
            GetVerticalAngle(object a) {
            return ((ITPSMeasurement)a).VerticalAngle;
        }

        /// <summary>
        /// The mean vertical angle is only written when this flag is true. Set it together with
        /// SetTravAllSetsMeanVert.
        /// </summary>
        internal static void
            SetTravAllSetsMeanVertSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVertSpecified =
                value;
        }

        internal static void
            SetTravAllSetsMeanVert(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVert = value;
        }

#if OTHER_VERSION // another version of GetSlopeDistance; the fuller one is built from HeXml18FileExport.RefLineAndRoadAccessors.cs
        internal static double
            GetSlopeDistance(object a) {
            return ((ITPSMeasurement)a).SlopeDistance;
        }
#endif

        /// <summary>
        /// The mean distance is only written when this flag is true. Set it together with
        /// SetTravAllSetsMeanDist.
        /// </summary>
        internal static void
            SetTravAllSetsMeanDistSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDistSpecified
                = value;
        }

        internal static void
            SetTravAllSetsMeanDist(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDist = value;
        }

        /// <summary>
        /// The three standard-deviation getters need a TPSReducedMeasurement. A plain
        /// ITPSMeasurement that is not of that type fails the cast.
        /// </summary>
        internal static double
            GetSdHorizontalAngle(object a) {
            return ((TPSReducedMeasurement)a).SdHorizontalAngle;
        }

        internal static void
            SetTravHzArcStdDev(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDev = value;
        }

        /// <summary>
        /// No matching value setter for the vertical standard deviation appears here. This only
        /// toggles whether that field is emitted.
        /// </summary>
        internal static void
            SetTravVStdDevSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDevSpecified = value;
        }

        internal static double
            GetSdVerticalAngle(object a) {
            return ((TPSReducedMeasurement)a).SdVerticalAngle;
        }

        internal static double
            GetSdSlopeDistance(object a) {
            return ((TPSReducedMeasurement)a).SdSlopeDistance;
        }

        /// <summary>
        /// The distance standard deviation is only written when this flag is true. Set it together
        /// with SetTravDistStdDev.
        /// </summary>
        internal static void
            SetTravDistStdDevSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDevSpecified =
                value;
        }

        internal static void
            SetTravDistStdDev(object a, double value) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDev = value;
        }

        /// <summary>
        /// The argument must be exactly a List&lt;IMeasurement&gt;. Other collections, or lists of
        /// a derived element type, fail the cast. An empty list returns 0.
        /// </summary>
        internal static int
            GetMeasurementCount(object a) {
            return ((List<IMeasurement>)a).Count;
        }

        /// <summary>
        /// TravNumberSets is a string field, so the count from GetMeasurementCount must be turned
        /// into a string before it is passed here.
        /// </summary>
        internal static void
            SetTravNumberSets(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationTraverse)a).TravNumberSets = (string)b;
        }

        internal static void
            SetGenericResultName(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)a).name =
                (string)b;
        }

        /// <summary>
        /// physicalQuantityType is only written when this flag is true. Set it together with
        /// SetGenericResultPhysicalQuantityType.
        /// </summary>
        internal static void
            SetGenericResultPhysicalQuantityTypeSpecified(object a, bool value) {
            ((HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)a)
                .physicalQuantityTypeSpecified = value;
        }

        /// <summary>
        /// This reads back an id already on the level setups element, so call it only after that id
        /// has been assigned.
        /// </summary>
        internal static object
            GetLevelSetupsUniqueId(object a) {
            return ((HexagonLandXMLSurveyLevelSetups)a).uniqueID;
        }

        internal static object
            GetLevelLineParameter(object a) {
            return ((ILevelLineApplication)a).Parameter;
        }

        internal static LevelLineBalanceMethod
            GetLevelLineBalanceMethod(object a) {
            return ((ILevelLineParameter)a).BalanceMethod;
        }

        internal static void
            SetGenericResultPhysicalQuantityType(object a, GenAppPhysicalQuantityTypes value) {
            ((HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)a)
                .physicalQuantityType = value;
        }

        internal static void
            SetGenericResultValueType(object a, GenAppValueTypes value) {
            ((HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)a).valueType =
                value;
        }

        internal static void
            SetGenericResultValue(object a, object b) {
            ((HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult)a).value =
                (string)b;
        }

        internal static bool
            GetUseLevelLineTolerance(object a) {
            return ((ILevelLineParameter)a).UseLevelLineTolerance;
        }

        internal static double
            GetMaxLevelLineTolerance(object a) {
            return ((ILevelLineParameter)a).MaxLevelLineTolerance;
        }

        /// <summary>
        /// ToArray copies the list. Results added to the list afterwards do not appear in the
        /// returned array, so call this after the last entry is added.
        /// </summary>
        internal static object
            GenericResultsToArray(object a) {
            return ((List<HexagonLandXMLApplicationResultsApplicationGenericGenericApplResult>)a)
                .ToArray();
        }

        internal static void
            SetLevelCorrectionUniqueId(object a, object b) {
            ((HexagonLandXMLSurveyLevelCorrection)a).uniqueID = (string)b;
        }

        internal static void
            SetLevelCorrectionInstrumentDetailsId(object a, object b) {
            ((HexagonLandXMLSurveyLevelCorrection)a).instrumentDetailsID = (string)b;
        }

        internal static double
            GetCollimationError(object a) {
            return ((ILevelInstrumentInfo)a).CollimationError;
        }

        /// <summary>
        /// The collimation error is only written when this flag is true. Set it together with
        /// SetCollimationError.
        /// </summary>
        internal static void
            SetCollimationErrorSpecified(object a, bool value) {
            ((HexagonLandXMLSurveyLevelCorrection)a).collimationErrorSpecified = value;
        }

        internal static void
            SetCollimationError(object a, double value) {
            ((HexagonLandXMLSurveyLevelCorrection)a).collimationError = value;
        }

        internal static double
            GetCalibrationTemperature(object a) {
            return ((ILevelStaffCorrection)a).CalibrationTemperature;
        }

        /// <summary>
        /// No Specified flag is set here for the calibration temperature, unlike the collimation
        /// error and the expansion coefficient.
        /// </summary>
        internal static void
            SetCalibrationTemperature(object a, double value) {
            ((HexagonLandXMLSurveyLevelCorrection)a).calibrationTemperature = value;
        }

        internal static double
            GetExpansionCoefficient(object a) {
            return ((ILevelStaffCorrection)a).ExpansionCoefficient;
        }

        /// <summary>
        /// The expansion coefficient is only written when this flag is true. Set it together with
        /// SetExpansionCoeff.
        /// </summary>
        internal static void
            SetExpansionCoeffSpecified(object a, bool value) {
            ((HexagonLandXMLSurveyLevelCorrection)a).expansionCoeffSpecified = value;
        }

        internal static void
            SetExpansionCoeff(object a, double value) {
            ((HexagonLandXMLSurveyLevelCorrection)a).expansionCoeff = value;
        }
    }
}
