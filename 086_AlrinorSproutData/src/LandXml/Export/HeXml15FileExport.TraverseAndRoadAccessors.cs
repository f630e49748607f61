using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using System.Linq;
    using System.Runtime.Versioning;
    using AutoMapper;


    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
		/// <summary>
		/// All members here take the target or source as object and cast it to one concrete type. A
		/// wrong runtime type throws InvalidCastException rather than being skipped. A null target
		/// throws NullReferenceException when the member is assigned. A null value cast to string
		/// or to an array type passes through as null.
		/// </summary>
		internal static void SetApplicationVersionNumber(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.ApplicationType)a).ApplicationVersionNumber = ((string)b);
		}

		/// <summary>
		/// This reads the entity's own timestamp. GetApplicationDateTime reads the same-named
		/// member through IApplication, so pick the getter that matches the source type actually
		/// passed in.
		/// </summary>
		internal static System.DateTime GetApplicationEntityDateTime(object a)
		{
			return ((Alrinor.Sprout.Dom.ApplicationEntity)a).DateTime;
		}

#if OTHER_VERSION // another version of GetLastModified; the fuller one is built from HeXml15FileExport.RtkImageAndScanAccessors.cs
		/// <summary>
		/// This reads from Alrinor.Sprout.Model.Entity, not from an application type, so the source
		/// must derive from that class or the cast fails.
		/// </summary>
		internal static System.DateTime GetLastModified(object a)
		{
			return ((Alrinor.Sprout.Model.Entity)a).LastModified;
		}
#endif

		/// <summary>
		/// This setter assigns only the value. ApplicationType also carries Specified flags (see
		/// SetApplicationStartDateTimeSpecified), so set any matching flag separately where the
		/// serializer needs one.
		/// </summary>
		internal static void SetApplicationEndDateTime(object a, System.DateTime value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.ApplicationType)a).ApplicationEndDateTime = value;
		}

		/// <summary>
		/// This returns object so it can feed the object-typed setters directly. The setters cast
		/// to string, so the source member must hold a string or null.
		/// </summary>
		internal static object GetTraverseDescription(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Description;
		}

		internal static object GetTraverseOperator(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Operator;
		}

		internal static void SetTravObserver(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravObserver = ((string)b);
		}

		/// <summary>
		/// This casts to ITPSTraverseSetup, not to TPSTraverseApplication like the getters around
		/// it. The source must implement that interface.
		/// </summary>
		internal static object GetTraverseInstrumentSetup(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseSetup)a).InstrumentSetup;
		}

		internal static void SetTravTpsSetupId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravTPSSetupID = ((string)b);
		}

		internal static void SetTravStartAzimuthPointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthPointID = ((string)b);
		}

		internal static void SetTravEndStationId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndStationID = ((string)b);
		}

		internal static void SetTravEndAzimuthPointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthPointID = ((string)b);
		}

		/// <summary>
		/// The distance returned here is in the source's own linear unit. Pass it through
		/// ConvertToDistance before SetTravClosedTotalDist so the exported value has a consistent
		/// unit.
		/// </summary>
		internal static double GetTraverseTotalDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).TotalDistance;
		}

		/// <summary>
		/// The paired Specified flag decides whether TravClosedTotalDist is written at all. With
		/// the flag false, the assigned value is left out of the output. This pairing repeats for
		/// every *Specified setter in this file.
		/// </summary>
		internal static void SetTravClosedTotalDistSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDistSpecified = value;
		}

		/// <summary>
		/// This is a thin forwarder to the unit extension, so that a mapping can call it as a plain
		/// static method. The conversion rule lives entirely in Extensions.ToDistance.
		/// </summary>
		internal static double ConvertToDistance(double a, Alrinor.Sprout.Math.Units.LinearUnit b)
		{
			return Alrinor.Sprout.Math.Units.UnitExtensions.ToDistance(a, b);
		}

		internal static void SetTravClosedTotalDist(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedTotalDist = value;
		}

		/// <summary>
		/// Only flags are set for the start azimuth here. No setter for the start azimuth value is
		/// shown, so turning this flag on writes whatever the target already holds.
		/// </summary>
		internal static void SetTravStartAzimuthSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravStartAzimuthSpecified = value;
		}

		internal static void SetTravEndAzimuthSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuthSpecified = value;
		}

		internal static void SetTravEndAzimuth(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndAzimuth = value;
		}

		internal static object GetTraverseParameter(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseApplication)a).Parameter;
		}

		/// <summary>
		/// This returns object so the result can go straight into the object-typed
		/// TravHzAdjustMethod setter. Conversion.ToString must therefore yield a string, or that
		/// setter's cast fails.
		/// </summary>
		internal static object AdjustmentMethodToString(Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseAdjustmentMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTravHzAdjustMethod(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzAdjustMethod = ((string)b);
		}

		/// <summary>
		/// This reads from ITPSTraverseParameter, so the caller must first obtain the parameter
		/// object (GetTraverseParameter) rather than pass the application itself.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod GetAngleBalanceMethod(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.Applications.ITPSTraverseParameter)a).AngleBalanceMethod;
		}

		/// <summary>
		/// The balance-method text is shared by the angle and vertical adjust-method setters. The
		/// same enum value produces the same string in both fields.
		/// </summary>
		internal static object BalanceMethodToString(Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseBalanceMethod value)
		{
			return Conversion.ToString(value);
		}

		internal static void SetTravAnglAdjustMethod(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAnglAdjustMethod = ((string)b);
		}

		internal static void SetTravVertAdjustMethod(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVertAdjustMethod = ((string)b);
		}

		/// <summary>
		/// The Adjusted, Closed and Ended booleans each need their Specified flag set to true as
		/// well. Otherwise a false value and an absent value cannot be told apart in the file,
		/// because the element is dropped.
		/// </summary>
		internal static void SetTravAdjustedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjustedSpecified = value;
		}

		internal static void SetTravAdjusted(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAdjusted = value;
		}

		internal static void SetTravClosedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosedSpecified = value;
		}

		internal static void SetTravClosed(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravClosed = value;
		}

		internal static void SetTravEndedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEndedSpecified = value;
		}

		internal static void SetTravEnded(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravEnded = value;
		}

		internal static void SetTravPointRole(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravPointRole = ((string)b);
		}

		/// <summary>
		/// The angle is read through ITPSMeasurement and written as TravAllSetsMeanHz unchanged. No
		/// unit conversion happens on this path, unlike the total distance.
		/// </summary>
		internal static double GetHorizontalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).HorizontalAngle;
		}

		internal static void SetTravAllSetsMeanHzSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHzSpecified = value;
		}

		internal static void SetTravAllSetsMeanHz(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanHz = value;
		}

		internal static double GetVerticalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).VerticalAngle;
		}

		internal static void SetTravAllSetsMeanVertSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVertSpecified = value;
		}

		internal static void SetTravAllSetsMeanVert(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanVert = value;
		}

		internal static void SetTravAllSetsMeanDistSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDistSpecified = value;
		}

		/// <summary>
		/// The slope distance is copied as is. If the file needs a specific unit, convert it first,
		/// as the total distance does with ConvertToDistance.
		/// </summary>
		internal static double GetSlopeDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)a).SlopeDistance;
		}

		internal static void SetTravAllSetsMeanDist(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravAllSetsMeanDist = value;
		}

		/// <summary>
		/// The standard deviations come only from TPSReducedMeasurement, a concrete class. A plain
		/// ITPSMeasurement that is not reduced fails this cast, so guard the type before calling.
		/// </summary>
		internal static double GetSdHorizontalAngle(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement)a).SdHorizontalAngle;
		}

		internal static void SetTravHzArcStdDevSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDevSpecified = value;
		}

		internal static void SetTravHzArcStdDev(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravHzArcStdDev = value;
		}

		internal static void SetTravVStdDevSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDevSpecified = value;
		}

		internal static void SetTravVStdDev(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravVStdDev = value;
		}

		internal static double GetSdSlopeDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Tps.TPSReducedMeasurement)a).SdSlopeDistance;
		}

		internal static void SetTravDistStdDevSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDevSpecified = value;
		}

		internal static void SetTravDistStdDev(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravDistStdDev = value;
		}

		/// <summary>
		/// The source must be exactly List&lt;IMeasurement&gt;. Other collection types fail the
		/// cast. The count is an int, while SetTravNumberSets expects a string, so the number has
		/// to be formatted in between. For example, 3 sets become "3".
		/// </summary>
		internal static int GetMeasurementCount(object a)
		{
			return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.IMeasurement>)a).Count;
		}

		internal static void SetTravNumberSets(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationTraverse)a).TravNumberSets = ((string)b);
		}

		internal static void SetAlignmentName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignment)a).name = ((string)b);
		}

		internal static void SetAlignmentDisplayAttributes(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignment)a).DisplayAttributes = ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)b);
		}

		/// <summary>
		/// The source here is a HashSet, so an alignment already present is counted only once. The
		/// exported count can be lower than the number of alignments added.
		/// </summary>
		internal static int GetAlignmentCount(object a)
		{
			return ((System.Collections.Generic.HashSet<Alrinor.Sprout.Dom.Infrastructure.IAlignment>)a).Count;
		}

		/// <summary>
		/// This replaces the whole Alignment array on the target. Any alignments assigned earlier
		/// are lost, not appended.
		/// </summary>
		internal static void SetAlignments(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignments)a).Alignment = ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignment[])b);
		}

		/// <summary>
		/// ToArray produces a new array. Changes made to the list after this call do not reach the
		/// exported layers.
		/// </summary>
		internal static object StringLineLayersToArray(object a)
		{
			return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer>)a).ToArray();
		}

		/// <summary>
		/// Like SetAlignments, this overwrites the previous RRStringLineLayers array as a whole.
		/// </summary>
		internal static void SetStringLineLayers(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignments)a).RRStringLineLayers = ((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer[])b);
		}

		internal static void SetLineColor(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)a).lineColor = ((string)b);
		}

		internal static void SetLineStyle(object a, Alrinor.Sprout.Data.LandXml.HeXml.V15.LineStyleType value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsAlignmentDisplayAttributes)a).lineStyle = value;
		}

		internal static object GetSurfaceElementName(object a)
		{
			return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)a).Name;
		}

		internal static void SetStringLineLayerName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)a).name = ((string)b);
		}

		/// <summary>
		/// A sorted value is only written out when SetStringLineLayerSortedSpecified is also set to
		/// true.
		/// </summary>
		internal static void SetStringLineLayerSorted(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)a).sorted = value;
		}

		internal static void SetStringLineLayerSortedSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)a).sortedSpecified = value;
		}

		internal static object GetSurfaceElementLocatedBy(object a)
		{
			return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)a).LocatedBy;
		}

		internal static void SetStringLineLayerCentreLine(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLAlignmentsRRStringLineLayer)a).centreLine = ((string)b);
		}

		internal static object GetRoadElementFeature(object a)
		{
			return ((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)a).Feature;
		}

		/// <summary>
		/// This wraps the extension method so it can be called with an object. The component must
		/// implement IRoadElementComponent.
		/// </summary>
		internal static bool IsExcludedFromSurface(object a)
		{
			return Alrinor.Sprout.Dom.RoadElementComponentExtensions.ExcludeFromSurface((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)a);
		}

		internal static object GetTechnicalPoint(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IPointSurveyResult)a).TechnicalPoint;
		}

		internal static void SetRRPointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRPointID = ((string)b);
		}

		internal static void SetApplicationName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.ApplicationType)a).ApplicationName = ((string)b);
		}

		internal static System.DateTime GetApplicationDateTime(object a)
		{
			return ((Alrinor.Sprout.Dom.IApplication)a).DateTime;
		}

		/// <summary>
		/// The grade is written without a Specified flag in this file. Unlike height, radius and
		/// chainage, it is always assigned once the setter runs.
		/// </summary>
		internal static double GetCenterlineGrade(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineGrade;
		}

		internal static void SetRRCentreLineGrade(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCentreLineGrade = value;
		}

		internal static void SetRRCentreLineHeightSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCentreLineHeightSpecified = value;
		}

		internal static double GetCenterlineHeight(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineHeight;
		}

		internal static void SetRRCentreLineHeight(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCentreLineHeight = value;
		}

		/// <summary>
		/// The offset getter returns double, but SetRROffsetCentreLine takes a string. The value
		/// must be formatted between the two, and the text format then becomes part of the file
		/// content.
		/// </summary>
		internal static double GetCenterlineOffset(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineOffset;
		}

		internal static void SetRROffsetCentreLine(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RROffsetCentreLine = ((string)b);
		}

		/// <summary>
		/// Only the Specified flag for the radius is shown. No radius value setter appears here, so
		/// the flag controls whatever the target already holds.
		/// </summary>
		internal static double GetCenterlineRadius(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineRadius;
		}

		internal static void SetRRCentreLineRadiusSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCentreLineRadiusSpecified = value;
		}

		internal static double GetCenterlineTangent(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineTangent;
		}

		/// <summary>
		/// The segment kind becomes text through the base class's RoadRunner conversion. Any
		/// SegmentKind that conversion does not handle determines what ends up in RRCentreLineType.
		/// </summary>
		internal static Alrinor.Sprout.Dom.Stakeout.Applications.SegmentKind GetCenterlineType(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CenterlineType;
		}

		internal static object CenterlineTypeToString(Alrinor.Sprout.Dom.Stakeout.Applications.SegmentKind segmentKind)
		{
			return LandXml12FileExport.ToRoadRunnerCenterlineType(segmentKind);
		}

		internal static void SetRRCentreLineType(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCentreLineType = ((string)b);
		}

		internal static double GetChainageIncrement(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).ChainageIncrement;
		}

		internal static void SetRRChainageIncrement(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRChainageIncrement = value;
		}

		internal static double GetCurrentChainage(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CurrentChainage;
		}

		internal static void SetRRCurrentChainageSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCurrentChainageSpecified = value;
		}

		internal static object GetCurrentDesignPosition(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).CurrentDesignPosition;
		}

		/// <summary>
		/// Check these position predicates before reading X and Y, so that easting and north are
		/// only marked as specified when the position has grid XY values.
		/// </summary>
		internal static bool PositionIsLocalGrid(object a)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.IsLocalGrid((Alrinor.Sprout.Dom.IPosition)a);
		}

		internal static bool PositionHasXY(object a)
		{
			return Alrinor.Sprout.Dom.PositionExtensions.HasXY((Alrinor.Sprout.Dom.IPosition)a);
		}

		internal static void SetRRCurrentDesignEastingSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCurrentDesignEastingSpecified = value;
		}

		/// <summary>
		/// Y is what goes into the easting setter and X into the north setter. Keep that pairing,
		/// because swapping these calls mirrors the stakeout design position.
		/// </summary>
		internal static double GetPositionY(object a)
		{
			return ((Alrinor.Sprout.Dom.IPosition)a).Y;
		}

		internal static void SetRRCurrentDesignEasting(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCurrentDesignEasting = value;
		}

		internal static double GetPositionX(object a)
		{
			return ((Alrinor.Sprout.Dom.IPosition)a).X;
		}

		/// <summary>
		/// No north Specified setter is shown next to the easting one. The north value is assigned
		/// without a separate flag here.
		/// </summary>
		internal static void SetRRCurrentDesignNorth(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCurrentDesignNorth = value;
		}

		internal static void SetRRCurrentDesignHeightSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRCurrentDesignHeightSpecified = value;
		}

		internal static double GetDefinedChainage(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).DefinedChainage;
		}

		internal static void SetRRStakeDefinedChainage(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRStakeDefinedChainage = value;
		}

		internal static void SetRoadVerticalAlignmentSquareOffsetSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadVerticalAlignmentSquareOffsetSpecified = value;
		}

		/// <summary>
		/// These vertical-alignment getters have no setter of their own in this file. The
		/// square-offset and actual-height Specified flags are on the RoadRunnerRoad target, not on
		/// RoadRunnerCommon.
		/// </summary>
		internal static double GetVerticalAlignmentOffset(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).VerticalAlignmentOffset;
		}

		internal static double GetLengthOnVerticalAlignment(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).LengthOnVerticalAlignment;
		}

		internal static double GetHeightAtEndOfVerticalAlignment(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).HeightAtEndOfVerticalAlignment;
		}

		internal static void SetRoadActualHeightSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualHeightSpecified = value;
		}

		internal static double GetDeltaHeightCenterline(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaHeightCenterline;
		}

		internal static void SetRRHeightDiffCentreLineSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRHeightDiffCentreLineSpecified = value;
		}

		internal static void SetRRHeightDiffCentreLine(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRHeightDiffCentreLine = value;
		}

		internal static double GetDeltaChainageToHorizontalTangentPoint(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaChainageToHorizontalTangentPoint;
		}

		internal static void SetRRNearestTangentPointSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRNearestTangentPointSpecified = value;
		}

		internal static void SetRRNearestTangentPoint(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRNearestTangentPoint = value;
		}

		internal static double GetDeltaChainageToVerticalTangentPoint(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).DeltaChainageToVerticalTangentPoint;
		}

		internal static void SetRRNearestVerticalTangentPointSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRNearestVerticalTangentPointSpecified = value;
		}

		internal static void SetRRNearestVerticalTangentPoint(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRNearestVerticalTangentPoint = value;
		}

		/// <summary>
		/// The road-specific fields go to
		/// HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad. The shared stakeout fields go
		/// to RoadRunnerCommon, and passing the wrong target type fails the cast.
		/// </summary>
		internal static double GetPerpendicularSlopeDistance(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).PerpendicularSlopeDistance;
		}

		internal static void SetRoadSquareSlopeDistSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDistSpecified = value;
		}

		internal static void SetRoadSquareSlopeDist(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadSquareSlopeDist = value;
		}

		/// <summary>
		/// The reference-feature offset has only a Specified flag setter for RRStakeCheckOffset
		/// here. No value setter for it is shown.
		/// </summary>
		internal static double GetHorizontalOffsetReferenceFeature(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).HorizontalOffsetReferenceFeature;
		}

		internal static void SetRRStakeCheckOffsetSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRStakeCheckOffsetSpecified = value;
		}

		internal static void SetRRStakeCheckHeightDiffSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRStakeCheckHeightDiffSpecified = value;
		}

		internal static void SetRRStakeCheckHeightDiff(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRStakeCheckHeightDiff = value;
		}

		/// <summary>
		/// The source member is spelled ActualOffsetAngletoAlignment, and the target uses
		/// RoadActualAngletoAlignment. These names must match the generated members exactly.
		/// </summary>
		internal static double GetActualOffsetAngleToAlignment(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).ActualOffsetAngletoAlignment;
		}

		internal static void SetRoadActualAngleToAlignmentSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignmentSpecified = value;
		}

		internal static void SetRoadActualAngleToAlignment(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadActualAngletoAlignment = value;
		}

		internal static void SetRoadDefinedAngleToAlignmentSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignmentSpecified = value;
		}

		internal static double GetDefinedOffsetAngleToAlignment(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).DefinedOffsetAngletoAlignment;
		}

		internal static void SetRoadDefinedAngleToAlignment(object a, double value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadDefinedAngleToAlignment = value;
		}

		internal static Alrinor.Sprout.Dom.Stakeout.Applications.OffsetDirectionKind GetOffsetDirection(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult)a).OffsetDirection;
		}

		/// <summary>
		/// The offset direction passes through the base class's RoadRunner conversion before it is
		/// stored as a string in RROffsetDirectionMethod.
		/// </summary>
		internal static object OffsetDirectionToString(Alrinor.Sprout.Dom.Stakeout.Applications.OffsetDirectionKind offsetDirectionMethod)
		{
			return LandXml12FileExport.ToRoadRunnerOffSetDirectionKind(offsetDirectionMethod);
		}

		internal static void SetRROffsetDirectionMethod(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RROffsetDirectionMethod = ((string)b);
		}

		/// <summary>
		/// This returns the stakeout parameter as object. GetRoadJobName then casts it to
		/// IStakeoutRoadParameter, so non-road stakeout parameters fail at that second cast.
		/// </summary>
		internal static object GetStakeoutParameter(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutApplication)a).Parameter;
		}

		internal static object GetRoadJobName(object a)
		{
			return ((Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadParameter)a).RoadJobName;
		}

		internal static void SetRRRoadJobName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RRRoadJobName = ((string)b);
		}

		internal static void SetRRLayerName(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon)a).RRLayerName = ((string)b);
		}

		internal static void SetRefLineMeasPointId(object a, object b)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationReflineMeasure)a).RefLineMeasPointID = ((string)b);
		}

		/// <summary>
		/// Only the start time's Specified flag is set here. No start value setter is shown, while
		/// the end time has a value setter and no flag setter.
		/// </summary>
		internal static void SetApplicationStartDateTimeSpecified(object a, bool value)
		{
			((Alrinor.Sprout.Data.LandXml.HeXml.V15.ApplicationType)a).ApplicationStartDateTimeSpecified = value;
		}
	}
}
