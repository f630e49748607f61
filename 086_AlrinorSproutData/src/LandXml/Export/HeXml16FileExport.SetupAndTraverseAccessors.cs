/*
 * Copies values from the survey domain model (TPS setup and traverse applications, measurements,
 * position quality, alignments, road survey results and application information) into the V16
 * LandXml serialization classes, one member at a time. Most helpers take their source or target as
 * a plain object, cast it to one concrete type and read or write a single member. A wrongly typed
 * argument therefore throws InvalidCastException, and a null target throws NullReferenceException
 * at the member access. A caller reads with a Get method, converts where needed with a Convert or
 * ToString helper, then writes with a Set method. The helpers keep no state of their own; only the
 * objects passed in change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using System.Xml.Serialization;
using System.Xml.Schema;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
	internal sealed partial class HeXml16FileExport : LandXml12FileExport
	{
		/// <summary>
		/// Writes deltaHgt on a known-backsight result exactly as given, with no unit conversion in
		/// this helper.
		/// </summary>
		internal static void SetKnownBacksightDeltaHeight(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultKnownBacksightResults)a).deltaHgt = value;
		}

		/// <summary>
		/// Reads Scale from any object implementing ITPSSetupApplication. The multiple-backsight
		/// and resection result types are distinct classes, so each has its own calcScale setter
		/// below and one cast cannot serve both.
		/// </summary>
		internal static double GetSetupScale(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).Scale;
		}

		/// <summary>
		/// Under the XmlSerializer convention, a member paired with a bool named with the Specified
		/// suffix is written only when that bool is true. calcScale therefore stays out of the
		/// output until this flag is true. The two calls are independent field assignments, so
		/// their order does not matter.
		/// </summary>
		internal static void SetMultipleBacksightCalcScaleSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScaleSpecified = value;
		}

		internal static void SetMultipleBacksightCalcScale(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).calcScale = value;
		}

		/// <summary>
		/// Returns SetupCalculationOptions with its own type rather than as object, so no cast is
		/// needed on the caller's side.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Tps.Applications.SetupCalculationOptions GetSetupCalculationOptions(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).SetupCalculationOptions;
		}

		/// <summary>
		/// scaleUsed is a field of its own; setting it does not touch calcScaleSpecified.
		/// </summary>
		internal static void SetMultipleBacksightScaleUsed(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).scaleUsed = value;
		}

		/// <summary>
		/// calcHgt is a string field, so b must already be text. A boxed double such as 12.5 throws
		/// InvalidCastException at the cast, while "12.5" or null is stored as is.
		/// </summary>
		internal static void SetHeightResultsCalcHeight(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HeightResultsType)a).calcHgt = (string)b;
		}

		/// <summary>
		/// Reads SdHorizontalAngle as a double. SetOrientationStdDevHz also takes a double, so no
		/// formatting step is needed between them.
		/// </summary>
		internal static double GetSetupSdHorizontalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).SdHorizontalAngle;
		}

		/// <summary>
		/// Writes stdDevHzOrientation on the OrientationResultsType instance that
		/// SetMultipleBacksightOrientationResults or SetResectionOrientationResults attaches to a
		/// result.
		/// </summary>
		internal static void SetOrientationStdDevHz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.OrientationResultsType)a).stdDevHzOrientation = value;
		}

		/// <summary>
		/// b must be an OrientationResultsType or a subclass; null passes the cast and is stored.
		/// </summary>
		internal static void SetMultipleBacksightOrientationResults(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).OrientationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V16.OrientationResultsType)b;
		}

		/// <summary>
		/// b must be an array whose element type is BacksightResultsType or derived from it, since
		/// C# array covariance lets a derived-element array pass this cast. A List of results must
		/// be converted with ToArray first.
		/// </summary>
		internal static void SetMultipleBacksightBacksightResults(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultMultipleBacksightResults)a).BacksightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V16.BacksightResultsType[])b;
		}

		/// <summary>
		/// Same Specified convention: calcScale on a resection result is written only once this
		/// flag is true.
		/// </summary>
		internal static void SetResectionCalcScaleSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScaleSpecified = value;
		}

		/// <summary>
		/// The resection result is a different class from the multiple-backsight result, so the two
		/// calcScale setters cannot be swapped for each other.
		/// </summary>
		internal static void SetResectionCalcScale(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).calcScale = value;
		}

		internal static void SetResectionScaleUsed(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).scaleUsed = value;
		}

		internal static void SetResectionOrientationResults(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).OrientationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V16.OrientationResultsType)b;
		}

		internal static void SetResectionBacksightResults(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).BacksightResults = (Alrinor.Sprout.Data.LandXml.HeXml.V16.BacksightResultsType[])b;
		}

		/// <summary>
		/// Reads SdNorthing as a double. StationResultsType stores stdDevNorth as a string, so this
		/// value must be formatted before SetStationStdDevNorth, for example 0.003 becoming
		/// "0.003".
		/// </summary>
		internal static double GetSetupSdNorthing(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).SdNorthing;
		}

		/// <summary>
		/// Reads SdEasting as a double from the setup application; like SdNorthing, it is not
		/// converted here.
		/// </summary>
		internal static double GetSetupSdEasting(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).SdEasting;
		}

		/// <summary>
		/// Attaches a StationResultsType to a resection result. GetResectionStationResults reads
		/// the same field back, so the instance set here is the one the std-dev setters then fill.
		/// </summary>
		internal static void SetResectionStationResults(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults = (Alrinor.Sprout.Data.LandXml.HeXml.V16.StationResultsType)b;
		}

		/// <summary>
		/// b must be a string; passing the double from GetSetupSdNorthing directly, boxed, throws
		/// InvalidCastException.
		/// </summary>
		internal static void SetStationStdDevNorth(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.StationResultsType)a).stdDevNorth = (string)b;
		}

		/// <summary>
		/// Returns the object currently in StationResults, typed as object, so it can go straight
		/// to SetStationStdDevNorth or SetStationStdDevHeight. Those setters modify a field through
		/// a cast, which only compiles for a reference type. Their changes therefore land on the
		/// same instance the resection result holds.
		/// </summary>
		internal static object GetResectionStationResults(object a)
		{
			return ((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).StationResults;
		}

		internal static void SetStationStdDevHeight(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.StationResultsType)a).stdDevHgt = (string)b;
		}

		/// <summary>
		/// Reads FreeStationSolutionKind, which ConvertToResectionType turns into the schema
		/// ResectionType accepted by SetResectionType.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind GetFreeStationSolutionKind(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).FreeStationSolutionKind;
		}

		/// <summary>
		/// Delegates the whole mapping to ToResectionType; no case is handled in this wrapper.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V16.ResectionType ConvertToResectionType(Alrinor.Sprout.Dom.Tps.Applications.FreeStationSolutionKind freeStationSolutionKind)
		{
			return ToResectionType(freeStationSolutionKind);
		}

		internal static void SetResectionType(object a, Alrinor.Sprout.Data.LandXml.HeXml.V16.ResectionType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).resectionType = value;
		}

		/// <summary>
		/// Returns SetupMethod from the setup application without any mapping to a schema value.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Tps.Applications.TPSSetupMethod GetSetupMethod(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).SetupMethod;
		}

		/// <summary>
		/// The value stored by SetResectionHelmertHeightMethod is written only when this flag is
		/// true.
		/// </summary>
		internal static void SetResectionHelmertHeightMethodSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).helmertHgtMethodSpecified = value;
		}

		internal static Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind GetFreeStationHeightWeightingKind(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSSetupApplication)a).FreeStationHeightWeightingKind;
		}

		/// <summary>
		/// The mapping itself lives in ToFreeStationHeightWeightingKind. Its result has the schema
		/// type that SetResectionHelmertHeightMethod expects.
		/// </summary>
		internal static Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod ConvertToHelmertHeightMethod(Alrinor.Sprout.Dom.Tps.Applications.FreeStationHeightWeightingKind freeStationHeightWeightingKind)
		{
			return ToFreeStationHeightWeightingKind(freeStationHeightWeightingKind);
		}

		internal static void SetResectionHelmertHeightMethod(object a, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResultsHelmertHgtMethod value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResultResectionResults)a).helmertHgtMethod = value;
		}

		/// <summary>
		/// Item is assigned b without any cast, so this helper accepts any object, null included.
		/// Which result class ends up there depends only on what the caller passes.
		/// </summary>
		internal static void SetSetupResultItem(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSSetupResult)a).Item = b;
		}

		/// <summary>
		/// Reads ApplicationInformation from a DataContext. GetProductName and
		/// GetApplicationVersion cast their argument to ApplicationInformation, so the value must
		/// be of that type when passed on.
		/// </summary>
		internal static object GetApplicationInformation(object a)
		{
			return ((DataContext)a).ApplicationInformation;
		}

		/// <summary>
		/// Takes no argument and returns LandXmlFile.GetGenericApplicationInformation as object.
		/// Passed to GetProductName or GetApplicationVersion, it meets the same
		/// ApplicationInformation cast.
		/// </summary>
		internal static object GetGenericApplicationInfo()
		{
			return LandXmlFile.GetGenericApplicationInformation();
		}

		/// <summary>
		/// ProductName is returned as object so it fits SetApplicationName, whose cast accepts only
		/// a string or null.
		/// </summary>
		internal static object GetProductName(object a)
		{
			return ((ApplicationInformation)a).ProductName;
		}

		internal static void SetApplicationName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.ApplicationType)a).ApplicationName = (string)b;
		}

		/// <summary>
		/// ApplicationNumber is a string field, so a numeric value must arrive already formatted as
		/// text.
		/// </summary>
		internal static void SetApplicationNumber(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.ApplicationType)a).ApplicationNumber = (string)b;
		}

		/// <summary>
		/// Version is returned as object. Unless it is already a string, it must be turned into one
		/// before SetApplicationVersionNumber, whose cast accepts only a string or null.
		/// </summary>
		internal static object GetApplicationVersion(object a)
		{
			return ((ApplicationInformation)a).Version;
		}

		internal static void SetApplicationVersionNumber(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.ApplicationType)a).ApplicationVersionNumber = (string)b;
		}

		/// <summary>
		/// DateTime is a struct, so the returned value is a copy; no time zone or Kind conversion
		/// happens here.
		/// </summary>
		internal static System.DateTime GetApplicationEntityDateTime(object a)
		{
			return ((Alrinor.Sprout.Dom.ApplicationEntity)a).DateTime;
		}

		internal static void SetApplicationStartDateTime(object a, System.DateTime value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.ApplicationType)a).ApplicationStartDateTime = value;
		}

		/// <summary>
		/// The cast to Entity accepts any subclass, so any entity object can supply LastModified.
		/// </summary>
		internal static System.DateTime GetEntityLastModified(object a)
		{
			return ((Alrinor.Sprout.Model.Entity)a).LastModified;
		}

		internal static void SetApplicationEndDateTime(object a, System.DateTime value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.ApplicationType)a).ApplicationEndDateTime = value;
		}

		/// <summary>
		/// The traverse getters cast to TPSTraverseApplication, so only that class or a subclass is
		/// accepted.
		/// </summary>
		internal static object GetTraverseId(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).TraverseId;
		}

		internal static object GetTraverseDescription(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Description;
		}

		internal static void SetTraverseDescription(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDesc = (string)b;
		}

		internal static object GetTraverseOperator(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Operator;
		}

		internal static void SetTraverseObserver(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravObserver = (string)b;
		}

		/// <summary>
		/// This getter casts to ITPSTraverseSetup, not TPSTraverseApplication, so it expects a
		/// different kind of source object than the traverse getters around it.
		/// </summary>
		internal static object GetTraverseInstrumentSetup(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)a).InstrumentSetup;
		}

		/// <summary>
		/// TravTPSSetupID, like the start, end and azimuth point IDs below, is a string field. An
		/// ID object must be turned into text first or the cast throws.
		/// </summary>
		internal static void SetTraverseSetupId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravTPSSetupID = (string)b;
		}

		internal static void SetTraverseStartStationId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartStationID = (string)b;
		}

		internal static void SetTraverseStartAzimuthPointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthPointID = (string)b;
		}

		internal static void SetTraverseEndStationId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndStationID = (string)b;
		}

		/// <summary>
		/// Reads TotalDistance as a plain double with no unit attached. Any conversion is left to
		/// the caller, for which ConvertToDistance is available.
		/// </summary>
		internal static double GetTraverseTotalDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).TotalDistance;
		}

		/// <summary>
		/// TravClosedTotalDist is written only when this flag is true.
		/// </summary>
		internal static void SetTraverseClosedTotalDistSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDistSpecified = value;
		}

		/// <summary>
		/// Thin wrapper over UnitExtensions.ToDistance with the arguments in the same order, value
		/// first and unit second; it adds no checks.
		/// </summary>
		internal static double ConvertToDistance(double a, Alrinor.Sprout.Math.Units.LinearUnit b)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(a, b);
		}

		internal static void SetTraverseClosedTotalDist(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDist = value;
		}

		internal static void SetTraverseStartAzimuthSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthSpecified = value;
		}

		/// <summary>
		/// SetTraverseEndAzimuth stores the number; this flag decides whether it is written.
		/// </summary>
		internal static void SetTraverseEndAzimuthSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthSpecified = value;
		}

		internal static void SetTraverseEndAzimuth(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuth = value;
		}

		/// <summary>
		/// Parameter is returned as object. GetAngleBalanceMethod reads it through
		/// ITPSTraverseParameter, so it must implement that interface to be read there.
		/// </summary>
		internal static object GetTraverseParameter(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Parameter;
		}

		/// <summary>
		/// The Conversion.ToString result is returned as object so it can go straight into
		/// SetTraverseHzAdjustMethod, whose cast requires a string.
		/// </summary>
		internal static object AdjustmentMethodToString(Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTraverseHzAdjustMethod(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzAdjustMethod = (string)b;
		}

		internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod GetAngleBalanceMethod(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)a).AngleBalanceMethod;
		}

		/// <summary>
		/// Same pattern for the balance method; which Conversion.ToString overload runs is chosen
		/// by the enum type of value.
		/// </summary>
		internal static object BalanceMethodToString(Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTraverseAdjustedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjustedSpecified = value;
		}

		/// <summary>
		/// The value and its Specified flag are separate calls. Setting TravAdjusted alone leaves
		/// it out of the output, so an explicit false needs both calls.
		/// </summary>
		internal static void SetTraverseAdjusted(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjusted = value;
		}

		internal static object GetTraverseResult(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Result;
		}

		internal static void SetTraverseClosedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedSpecified = value;
		}

		/// <summary>
		/// TravClosed and TravEnded follow the same pattern: the value is written only with its
		/// Specified flag true.
		/// </summary>
		internal static void SetTraverseClosed(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed = value;
		}

		internal static void SetTraverseEndedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndedSpecified = value;
		}

		internal static void SetTraverseEnded(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEnded = value;
		}

		/// <summary>
		/// TravPointRole and TravPointID are strings, so b must be text or null.
		/// </summary>
		internal static void SetTraversePointRole(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointRole = (string)b;
		}

		internal static void SetTraversePointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointID = (string)b;
		}

		/// <summary>
		/// HorizontalAngle, VerticalAngle and SlopeDistance are read through the ITPSMeasurement
		/// interface, so any implementing object works. The all-sets mean setters take doubles, so
		/// no formatting is needed on this path.
		/// </summary>
		internal static double GetMeasurementHorizontalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).HorizontalAngle;
		}

		/// <summary>
		/// TravAllSetsMeanHz is written only when this flag is true.
		/// </summary>
		internal static void SetTraverseAllSetsMeanHzSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHzSpecified = value;
		}

		internal static void SetTraverseAllSetsMeanHz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHz = value;
		}

		internal static void SetTraverseAllSetsMeanAzimuth(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanAzimuth = value;
		}

		internal static void SetTraverseAllSetsMeanVertSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVertSpecified = value;
		}

		internal static double GetMeasurementVerticalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).VerticalAngle;
		}

		internal static void SetTraverseAllSetsMeanVert(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVert = value;
		}

		internal static void SetTraverseAllSetsMeanDistSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDistSpecified = value;
		}

		internal static double GetMeasurementSlopeDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).SlopeDistance;
		}

		internal static void SetTraverseAllSetsMeanDist(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDist = value;
		}

		/// <summary>
		/// The Sd getters cast to the class TPSReducedMeasurement, not to ITPSMeasurement. A
		/// measurement that only implements the interface throws InvalidCastException here.
		/// </summary>
		internal static double GetReducedSdHorizontalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement)a).SdHorizontalAngle;
		}

		internal static void SetTraverseHzArcStdDevSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDevSpecified = value;
		}

		internal static double GetReducedSdVerticalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement)a).SdVerticalAngle;
		}

		internal static void SetTraverseVStdDevSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDevSpecified = value;
		}

		/// <summary>
		/// TravVStdDev is written only after SetTraverseVStdDevSpecified has set its flag to true.
		/// </summary>
		internal static void SetTraverseVStdDev(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDev = value;
		}

		internal static double GetReducedSdSlopeDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement)a).SdSlopeDistance;
		}

		/// <summary>
		/// The cast requires exactly List&lt;IMeasurement&gt;. Generic lists are not covariant, so
		/// a list typed on any other element type, or an array, throws InvalidCastException.
		/// </summary>
		internal static int GetMeasurementCount(object a)
		{
			return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.IMeasurement>)a).Count;
		}

		/// <summary>
		/// TravNumberSets is a string, so a count from GetMeasurementCount must be formatted first:
		/// 3 becomes "3", while the boxed int 3 throws InvalidCastException.
		/// </summary>
		internal static void SetTraverseNumberSets(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravNumberSets = (string)b;
		}

		/// <summary>
		/// Quality is returned as object; the Q getters below cast it to IQuality.
		/// </summary>
		internal static object GetPositionQuality(object a)
		{
			return ((Alrinor.Sprout.Dom.IPosition)a).Quality;
		}

		internal static void SetPointQualityMeanErrorSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).MeanErrorSpecified = value;
		}

		/// <summary>
		/// Six getters read Q11, Q12, Q13, Q22, Q23 and Q33 from an IQuality, each as a double that
		/// the matching setters accept without formatting.
		/// </summary>
		internal static double GetQualityQ11(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q11;
		}

		internal static void SetPointQualityQxxSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).QxxSpecified = value;
		}

		internal static double GetQualityQ12(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q12;
		}

		/// <summary>
		/// Qxy needs two calls: this one stores the number, and SetPointQualityQxySpecified lets it
		/// be written.
		/// </summary>
		internal static void SetPointQualityQxy(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qxy = value;
		}

		internal static void SetPointQualityQxySpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).QxySpecified = value;
		}

		internal static double GetQualityQ13(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q13;
		}

		internal static void SetPointQualityQxz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qxz = value;
		}

		internal static double GetQualityQ22(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q22;
		}

		internal static double GetQualityQ23(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q23;
		}

		internal static void SetPointQualityQyz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qyz = value;
		}

		internal static double GetQualityQ33(object a)
		{
			return ((Alrinor.Sprout.Dom.IQuality)a).Q33;
		}

		internal static void SetPointQualityQzz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).Qzz = value;
		}

		/// <summary>
		/// Qzz follows the same rule and is written only with this flag true.
		/// </summary>
		internal static void SetPointQualityQzzSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).QzzSpecified = value;
		}

		/// <summary>
		/// CQPos, CQHeight and CQ3D are doubles stored as given. CQHeight also has its own
		/// Specified flag, set by SetPointQualityCQHeightSpecified.
		/// </summary>
		internal static void SetPointQualityCQPos(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).CQPos = value;
		}

		internal static void SetPointQualityCQHeightSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).CQHeightSpecified = value;
		}

		internal static void SetPointQualityCQHeight(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).CQHeight = value;
		}

		internal static void SetPointQualityCQ3D(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPointPointQuality)a).CQ3D = value;
		}

		internal static void SetAlignmentName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment)a).name = (string)b;
		}

		internal static void SetAlignmentDisplayAttributes(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment)a).DisplayAttributes = (Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)b;
		}

		/// <summary>
		/// This is the Count of a HashSet, so an alignment added twice is counted once under the
		/// set's equality comparer. A List or array passed here throws InvalidCastException.
		/// </summary>
		internal static int GetAlignmentCount(object a)
		{
			return ((System.Collections.Generic.HashSet<Alrinor.Sprout.Dom.Infrastructure.IAlignment>)a).Count;
		}

		internal static void SetAlignmentsName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignments)a).name = (string)b;
		}

		/// <summary>
		/// b must be an array; a List must be turned into one first, as StringLineLayersToArray
		/// does for string line layers.
		/// </summary>
		internal static void SetAlignmentsAlignment(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignments)a).Alignment = (Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignment[])b;
		}

		/// <summary>
		/// List.ToArray copies the list into a new array, so layers added to the list afterwards do
		/// not appear in it; an empty list gives an empty array.
		/// </summary>
		internal static object StringLineLayersToArray(object a)
		{
			return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsRRStringLineLayer>)a).ToArray();
		}

		/// <summary>
		/// lineName, lineColor and lineWidth are all strings, so a colour or width value must be
		/// formatted as text before it is passed.
		/// </summary>
		internal static void SetDisplayLineName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)a).lineName = (string)b;
		}

		internal static void SetDisplayLineColor(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)a).lineColor = (string)b;
		}

		internal static void SetDisplayLineWidth(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)a).lineWidth = (string)b;
		}

		internal static void SetStringLineLayerName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsRRStringLineLayer)a).name = (string)b;
		}

		internal static void SetStringLineLayerSorted(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsRRStringLineLayer)a).sorted = value;
		}

		/// <summary>
		/// sorted is written only when sortedSpecified is true, so writing an explicit false takes
		/// both setters.
		/// </summary>
		internal static void SetStringLineLayerSortedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLAlignmentsRRStringLineLayer)a).sortedSpecified = value;
		}

		/// <summary>
		/// LocatedBy is read through ISurfaceElement, whereas IsExcludedFromSurface needs
		/// IRoadElementComponent. The object must implement whichever interface the helper casts
		/// to.
		/// </summary>
		internal static object GetSurfaceElementLocatedBy(object a)
		{
			return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)a).LocatedBy;
		}

		/// <summary>
		/// Calls the ExcludeFromSurface extension as a static method on the cast component and
		/// returns its bool unchanged.
		/// </summary>
		internal static bool IsExcludedFromSurface(object a)
		{
			return Alrinor.Sprout.Dom.RoadElementComponentExtensions.ExcludeFromSurface((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)a);
		}

		internal static object GetTechnicalPoint(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointSurveyResult)a).TechnicalPoint;
		}

		/// <summary>
		/// Reads DateTime through IApplication, unlike GetApplicationEntityDateTime, which casts to
		/// ApplicationEntity. An object that is only one of these types works with only one helper.
		/// </summary>
		internal static System.DateTime GetApplicationDateTime(object a)
		{
			return ((Alrinor.Sprout.Dom.IApplication)a).DateTime;
		}

		/// <summary>
		/// CenterlineGrade is a plain double; SetCentreLineGrade stores whatever double it is
		/// given, converted through ConvertToSlopeInUnit or not.
		/// </summary>
		internal static double GetCenterlineGrade(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineGrade;
		}

		/// <summary>
		/// The centre-line grade, height and radius each have a Specified flag on RoadRunnerCommon,
		/// and a value is written only when its flag is true.
		/// </summary>
		internal static void SetCentreLineGradeSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.RoadRunnerCommon)a).RRCentreLineGradeSpecified = value;
		}

		/// <summary>
		/// Thin wrapper over UnitExtensions.ToSlopeInUnit, value first and unit second, with no
		/// checks added.
		/// </summary>
		internal static double ConvertToSlopeInUnit(double a, Alrinor.Sprout.Math.Units.SlopeUnit b)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToSlopeInUnit(a, b);
		}

		internal static void SetCentreLineGrade(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.RoadRunnerCommon)a).RRCentreLineGrade = value;
		}

		internal static double GetCenterlineHeight(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineHeight;
		}

		internal static void SetCentreLineHeightSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.RoadRunnerCommon)a).RRCentreLineHeightSpecified = value;
		}

		internal static void SetCentreLineHeight(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.RoadRunnerCommon)a).RRCentreLineHeight = value;
		}

		/// <summary>
		/// The domain members spell Centerline and the schema members spell CentreLine, so search
		/// for both spellings when tracing a value.
		/// </summary>
		internal static double GetCenterlineOffset(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineOffset;
		}

		/// <summary>
		/// Reads CenterlineRadius through IRoadSurveyResult as a double, like the other centre-line
		/// getters.
		/// </summary>
		internal static double GetCenterlineRadius(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineRadius;
		}

		internal static void SetCentreLineRadiusSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V16.RoadRunnerCommon)a).RRCentreLineRadiusSpecified = value;
		}
	}
}
