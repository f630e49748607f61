/*
 * Copies stakeout and road survey results from the domain model into HeXml 1.5 result objects
 * through static helpers that each do one step. Getters read one property from a result, stakeout
 * parameter or coordinate reference system interface. Setters write one property on a
 * RefLineCommon, RoadRunnerCommon, reference-line stakeout or road-runner road object. The
 * converters and tests delegate to shared helpers. No method keeps state or touches a class field,
 * so calls can come in any order. The exception is that an optional value and its Specified flag
 * are set by two separate calls.
 */
using System;

using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using NLog;

using ApplicationType = Alrinor.Sprout.Data.LandXml.HeXml.V15.ApplicationType;
using CoordSysKind = Alrinor.Sprout.Data.LandXml.HeXml.V15.CoordSysKind;
using GeodeticDatumKind = Alrinor.Sprout.Data.LandXml.HeXml.V15.GeodeticDatumKind;
using HeightKindType = Alrinor.Sprout.Data.LandXml.HeXml.V15.HeightKindType;
using RefLineCommon = Alrinor.Sprout.Data.LandXml.HeXml.V15.RefLineCommon;
using RoadRunnerCommon = Alrinor.Sprout.Data.LandXml.HeXml.V15.RoadRunnerCommon;
using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;
using ICoordinateReferenceSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;
using IPointStakeoutResult = Alrinor.Sprout.Dom.Stakeout.Applications.IPointStakeoutResult;
using IRoadReferenceDTMSurveyResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceDTMSurveyResult;
using IRoadReferenceLinmiviLorResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadReferenceLinmiviLorResult;
using IReferenceLineStakeoutResult = Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLineStakeoutResult;
using IReferenceLinmiviLorResult = Alrinor.Sprout.Dom.Stakeout.Applications.IReferenceLinmiviLorResult;
using IRoadStringlinmiviLorResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadStringlinmiviLorResult;
using IRoadXSlopmiviLorResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadXSlopmiviLorResult;
using IRoadSurveyResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSurveyResult;
using IRoadSlopmiviLorResult = Alrinor.Sprout.Dom.Stakeout.Applications.IRoadSlopmiviLorResult;
using HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad = Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad;
using IStakeoutRoadXSlopeParameter = Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadXSlopeParameter;
using IStakeoutRoadStringlineParameter = Alrinor.Sprout.Dom.Stakeout.Applications.IStakeoutRoadStringlineParameter;
using HexagonLandXMLApplicationResultsApplicationRefLineStakeout = Alrinor.Sprout.Data.LandXml.HeXml.V15.HexagonLandXMLApplicationResultsApplicationRefLineStakeout;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// HeXml file exporter implementation for HeXml version 1.5.
    /// </summary>
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Stores the DateTime exactly as passed. Nothing here converts time zones or normalizes
        /// DateTimeKind, so the caller decides whether a local or UTC instant ends up in the
        /// application record.
        /// </summary>
        internal static void SetApplicationStartDateTime(ApplicationType application, DateTime value)
        {
            application.ApplicationStartDateTime = value;
        }

        /// <summary>
        /// The identifier comes back typed as object, so the caller must cast or convert it before
        /// writing it anywhere typed. Passing a null result throws NullReferenceException, as it
        /// does for every getter here.
        /// </summary>
        internal static object GetDesignPointId(IPointStakeoutResult result)
        {
            return result.DesignPointId;
        }

        /// <summary>
        /// Returns the design position as object. The caller has to cast it to the real position
        /// type before reading any coordinate from it.
        /// </summary>
        internal static object GetDesignPosition(IPointStakeoutResult result)
        {
            return result.DesignPosition;
        }

        /// <summary>
        /// Returns the domain CoordinateSystemKind, which the alias at the top pins to the Dom
        /// namespace. SetRefLineCoordSysKind takes the schema CoordSysKind instead, so the value
        /// goes through ConvertToCoordSysKind first.
        /// </summary>
        internal static CoordinateSystemKind GetCoordinateSystem(ICoordinateReferenceSystem crs)
        {
            return crs.CoordinateSystem;
        }

        /// <summary>
        /// The Specified flag is kept apart from the value. SetRefLineCoordSysKind does not touch
        /// it, so writing a coordinate system kind takes both calls. Clearing the flag leaves the
        /// old value sitting in the object.
        /// </summary>
        internal static void SetRefLineCoordSysKindSpecified(RefLineCommon refLine, bool value)
        {
            refLine.RefLineCoordSysKindSpecified = value;
        }

        /// <summary>
        /// Maps the domain enum to the schema enum by delegating to ToCoordSysKind. That method
        /// decides which members correspond and what happens to a member with no counterpart.
        /// </summary>
        internal static CoordSysKind ConvertToCoordSysKind(CoordinateSystemKind coordinateSystemKind)
        {
            return ToCoordSysKind(coordinateSystemKind);
        }

        internal static void SetRefLineCoordSysKind(RefLineCommon refLine, CoordSysKind value)
        {
            refLine.RefLineCoordSysKind = value;
        }

        /// <summary>
        /// The return type is written out in full because the GeodeticDatumKind alias at the top
        /// names the schema enum. The domain and schema enums share that simple name.
        /// </summary>
        internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeodeticDatum(ICoordinateReferenceSystem crs)
        {
            return crs.GeodeticDatum;
        }

        internal static void SetRefLineDatumKindSpecified(RefLineCommon refLine, bool value)
        {
            refLine.RefLineDatumKindSpecified = value;
        }

        /// <summary>
        /// Converts from the domain datum enum to the schema one, never the reverse, by delegating
        /// to ToGeodeticDatumKind.
        /// </summary>
        internal static GeodeticDatumKind ConvertToGeodeticDatumKind(Alrinor.Sprout.Dom.GeodeticDatumKind geodeticDatumKind)
        {
            return ToGeodeticDatumKind(geodeticDatumKind);
        }

        internal static void SetRefLineDatumKind(RefLineCommon refLine, GeodeticDatumKind value)
        {
            refLine.RefLineDatumKind = value;
        }

        /// <summary>
        /// Returns the domain HeightKind. SetRefLineHeightKind takes the schema HeightKindType, so
        /// the caller must map between the two enums before writing.
        /// </summary>
        internal static HeightKind GetHeightKind(ICoordinateReferenceSystem crs)
        {
            return crs.HeightKind;
        }

        internal static void SetRefLineHeightKindSpecified(RefLineCommon refLine, bool value)
        {
            refLine.RefLineHeightKindSpecified = value;
        }

        /// <summary>
        /// Stores the schema height kind. RefLineHeightKindSpecified is set only through
        /// SetRefLineHeightKindSpecified.
        /// </summary>
        internal static void SetRefLineHeightKind(RefLineCommon refLine, HeightKindType value)
        {
            refLine.RefLineHeightKind = value;
        }

        /// <summary>
        /// Writes to the reference-line stakeout object, not to RefLineCommon. Reference-line
        /// fields are split across those two objects, so the caller needs both at hand.
        /// </summary>
        internal static void SetRefLineDesignPointEastSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDesignPointEastSpecified = value;
        }

        /// <summary>
        /// Reads BasePoint from the reference-line result interface and returns it as object,
        /// leaving the cast to the caller.
        /// </summary>
        internal static object GetBasePoint(IReferenceLinmiviLorResult result)
        {
            return result.BasePoint;
        }

        internal static void SetRefLineDesignPointOrthoHtSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDesignPointOrthoHtSpecified = value;
        }

        /// <summary>
        /// Reads the design offset measured along the line from its start.
        /// SetRefLineDesignDistStart writes a double, so this value can be stored without
        /// conversion.
        /// </summary>
        internal static double GetDesignOffsetAlongStart(IReferenceLineStakeoutResult result)
        {
            return result.DesignOffsetAlongStart;
        }

        internal static void SetRefLineDesignDistStartSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDesignDistStartSpecified = value;
        }

        /// <summary>
        /// Stores the start distance unchanged. It does not set RefLineDesignDistStartSpecified.
        /// </summary>
        internal static void SetRefLineDesignDistStart(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, double value)
        {
            stakeout.RefLineDesignDistStart = value;
        }

        /// <summary>
        /// The end counterpart of GetDesignOffsetAlongStart, read from the same result interface.
        /// </summary>
        internal static double GetDesignOffsetAlongEnd(IReferenceLineStakeoutResult result)
        {
            return result.DesignOffsetAlongEnd;
        }

        internal static void SetRefLineDesignDistEndSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDesignDistEndSpecified = value;
        }

        /// <summary>
        /// Stores the end distance as given. The flag is set separately through
        /// SetRefLineDesignDistEndSpecified.
        /// </summary>
        internal static void SetRefLineDesignDistEnd(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, double value)
        {
            stakeout.RefLineDesignDistEnd = value;
        }

        /// <summary>
        /// Returns the height component of the design offset unchanged. Nothing here converts
        /// units.
        /// </summary>
        internal static double GetDesignOffsetHeight(IReferenceLineStakeoutResult result)
        {
            return result.DesignOffsetHeight;
        }

        /// <summary>
        /// Writes the height offset onto the stakeout object. Like the other setters, it changes no
        /// flag.
        /// </summary>
        internal static void SetRefLineDesignHtOffset(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, double value)
        {
            stakeout.RefLineDesignHtOffset = value;
        }

        internal static void SetRefLineDTMSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDTMSpecified = value;
        }

        /// <summary>
        /// Reads the DTM choice from the general point stakeout interface rather than from a
        /// reference-line interface, so any point stakeout result can supply it.
        /// </summary>
        internal static bool GetUseDTMHeight(IPointStakeoutResult result)
        {
            return result.UseDTMHeight;
        }

        /// <summary>
        /// Copies the boolean as is. RefLineDTMSpecified has its own setter and must be set for the
        /// value to count as present.
        /// </summary>
        internal static void SetRefLineDTM(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDTM = value;
        }

        /// <summary>
        /// The source property is simply named Offset. The method name says it comes from the
        /// reference-line result and keeps it apart from the design offsets read elsewhere.
        /// </summary>
        internal static double GetReferenceLineOffset(IReferenceLinmiviLorResult result)
        {
            return result.Offset;
        }

        internal static void SetRefLineMeasStkOffsetSpecified(RefLineCommon refLine, bool value)
        {
            refLine.RefLineMeasStkOffsetSpecified = value;
        }

        /// <summary>
        /// Writes the measured stakeout offset onto RefLineCommon, not onto the stakeout-specific
        /// object.
        /// </summary>
        internal static void SetRefLineMeasStkOffset(RefLineCommon refLine, double value)
        {
            refLine.RefLineMeasStkOffset = value;
        }

        /// <summary>
        /// Reads the cross-line component of the design offset, as opposed to the along-start,
        /// along-end and height components.
        /// </summary>
        internal static double GetDesignOffsetAcross(IReferenceLineStakeoutResult result)
        {
            return result.DesignOffsetAcross;
        }

        internal static void SetRefLineDesignOffsetSpecified(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, bool value)
        {
            stakeout.RefLineDesignOffsetSpecified = value;
        }

        internal static void SetRefLineDesignOffset(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, double value)
        {
            stakeout.RefLineDesignOffset = value;
        }

        /// <summary>
        /// Returns the horizontal design point type as object. SetRefLinePOI takes a string, so the
        /// caller has to convert it.
        /// </summary>
        internal static object GetDesignPointHorizontalType(IReferenceLineStakeoutResult result)
        {
            return result.DesignPointHorizontalType;
        }

        /// <summary>
        /// Stores the string as given, including null. Nothing here combines the horizontal and
        /// vertical types.
        /// </summary>
        internal static void SetRefLinePOI(HexagonLandXMLApplicationResultsApplicationRefLineStakeout stakeout, string value)
        {
            stakeout.RefLinePOI = value;
        }

        internal static object GetDesignPointVerticalType(IReferenceLineStakeoutResult result)
        {
            return result.DesignPointVerticalType;
        }

        /// <summary>
        /// Returns the extra DTM as object. Using it with the getters that take
        /// IRoadReferenceDTMSurveyResult needs a cast, and whether that succeeds depends on its
        /// runtime type.
        /// </summary>
        internal static object GetExtraDTM(IRoadSurveyResult result)
        {
            return result.ExtraDTM;
        }

        /// <summary>
        /// Reads Name from the DTM result interface. GetReferenceLineName reads a property of the
        /// same name from a different interface.
        /// </summary>
        internal static object GetReferenceDTMName(IRoadReferenceDTMSurveyResult result)
        {
            return result.Name;
        }

        internal static double GetDTMHeight(IRoadReferenceDTMSurveyResult result)
        {
            return result.DTMHeight;
        }

        /// <summary>
        /// Writes the DTM height onto RoadRunnerCommon, the object shared by road-runner records.
        /// The matching flag is set through SetRRDTMHeight2ndLayerSpecified.
        /// </summary>
        internal static void SetRRDTMHeight2ndLayer(RoadRunnerCommon roadRunner, double value)
        {
            roadRunner.RRDTMHeight2ndLayer = value;
        }

        internal static void SetRRDTMHeight2ndLayerSpecified(RoadRunnerCommon roadRunner, bool value)
        {
            roadRunner.RRDTMHeight2ndLayerSpecified = value;
        }

        /// <summary>
        /// Returns the height difference to the DTM unchanged, as a double ready for
        /// SetRRDTMHeightDiff2ndLayer's parameter type.
        /// </summary>
        internal static double GetDeltaHeightDTM(IRoadReferenceDTMSurveyResult result)
        {
            return result.DeltaHeightDTM;
        }

        internal static void SetRRDTMHeightDiff2ndLayer(RoadRunnerCommon roadRunner, double value)
        {
            roadRunner.RRDTMHeightDiff2ndLayer = value;
        }

        /// <summary>
        /// Returns a double, while SetRRDTMFlowDir2ndLayer takes a string. The caller must format
        /// the number, and the format and culture are its choice.
        /// </summary>
        internal static double GetFlowDirection(IRoadReferenceDTMSurveyResult result)
        {
            return result.FlowDirection;
        }

        /// <summary>
        /// Stores the flow direction text as given, with no parsing or checks.
        /// </summary>
        internal static void SetRRDTMFlowDir2ndLayer(RoadRunnerCommon roadRunner, string value)
        {
            roadRunner.RRDTMFlowDir2ndLayer = value;
        }

        /// <summary>
        /// Returns the raw flow ratio. Whether it counts as zero is left to IsAlmostZero, not to an
        /// exact comparison.
        /// </summary>
        internal static double GetFlowRatio(IRoadReferenceDTMSurveyResult result)
        {
            return result.FlowRatio;
        }

        /// <summary>
        /// Delegates to MathPrecision.AlmostZero, so the tolerance is whatever that helper defines.
        /// A tiny non-zero value may test true here even though value == 0.0 would be false.
        /// </summary>
        internal static bool IsAlmostZero(double value)
        {
            return MathPrecision.AlmostZero(value);
        }

        /// <summary>
        /// Sets only the presence flag for the flow ratio. No method in this class writes a flow
        /// ratio value onto RoadRunnerCommon.
        /// </summary>
        internal static void SetRRDTMFlowRatio2ndLayerSpecified(RoadRunnerCommon roadRunner, bool value)
        {
            roadRunner.RRDTMFlowRatio2ndLayerSpecified = value;
        }

        /// <summary>
        /// Returns the extra line as object. It must be cast before the
        /// IRoadReferenceLinmiviLorResult getters can be used on it.
        /// </summary>
        internal static object GetExtraLine(IRoadSurveyResult result)
        {
            return result.ExtraLine;
        }

        internal static object GetReferenceLineName(IRoadReferenceLinmiviLorResult result)
        {
            return result.Name;
        }

        /// <summary>
        /// Takes a string, while GetReferenceLineName returns object, so the caller converts the
        /// name first.
        /// </summary>
        internal static void SetRoad2ndLineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.Road2ndLineName = value;
        }

        /// <summary>
        /// Returns the chainage along the second line with no unit or rounding change.
        /// </summary>
        internal static double GetReferenceLineChainage(IRoadReferenceLinmiviLorResult result)
        {
            return result.Chainage;
        }

        internal static void SetRoad2ndLineChainage(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.Road2ndLineChainage = value;
        }

        /// <summary>
        /// Reads the actual horizontal offset to the second line. Its defined counterpart is read
        /// by GetReferenceLineDefinedHorizontalOffset.
        /// </summary>
        internal static double GetReferenceLineActualHorizontalOffset(IRoadReferenceLinmiviLorResult result)
        {
            return result.ActualHorizontalOffset;
        }

        internal static void SetRoad2ndLineActualHzOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.Road2ndLineActualHzOffset = value;
        }

        /// <summary>
        /// Reads the actual vertical offset. When written, it goes with
        /// SetRoad2ndLineActualVertOffsetSpecified.
        /// </summary>
        internal static double GetReferenceLineActualVerticalOffset(IRoadReferenceLinmiviLorResult result)
        {
            return result.ActualVerticalOffset;
        }

        internal static void SetRoad2ndLineActualVertOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.Road2ndLineActualVertOffset = value;
        }

        /// <summary>
        /// The presence flag for the actual vertical offset. It is independent of the value setter
        /// above.
        /// </summary>
        internal static void SetRoad2ndLineActualVertOffsetSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.Road2ndLineActualVertOffsetSpecified = value;
        }

        /// <summary>
        /// Reads the defined, as opposed to actual, horizontal offset of the second line.
        /// </summary>
        internal static double GetReferenceLineDefinedHorizontalOffset(IRoadReferenceLinmiviLorResult result)
        {
            return result.DefinedHorizontalOffset;
        }

        internal static void SetRoad2ndLineDefinedHzOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.Road2ndLineDefinedHzOffset = value;
        }

        /// <summary>
        /// The presence flag for the defined horizontal offset. Setting the value does not set it.
        /// </summary>
        internal static void SetRoad2ndLineDefinedHzOffsetSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.Road2ndLineDefinedHzOffsetSpecified = value;
        }

        /// <summary>
        /// Reads the defined vertical offset. SetRoad2ndLineDefinedVertOffset stores it as a
        /// double.
        /// </summary>
        internal static double GetReferenceLineDefinedVerticalOffset(IRoadReferenceLinmiviLorResult result)
        {
            return result.DefinedVerticalOffset;
        }

        internal static void SetRoad2ndLineDefinedVertOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.Road2ndLineDefinedVertOffset = value;
        }

        /// <summary>
        /// Stores the task type text as given. Nothing here checks it against a fixed set.
        /// </summary>
        internal static void SetRoadTaskType(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.RoadTaskType = value;
        }

        /// <summary>
        /// Reads the height difference to the left stringline from the cross-slope result. The
        /// right and reference stringline values follow the same pattern.
        /// </summary>
        internal static double GetDeltaHeightLeftStringline(IRoadXSlopmiviLorResult result)
        {
            return result.DeltaHeightLeftStringline;
        }

        internal static void SetRoadHeightDiffLeftStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHeightDiffLeftStringlineSpecified = value;
        }

        /// <summary>
        /// Stores the left height difference. The flag goes through
        /// SetRoadHeightDiffLeftStringlineSpecified.
        /// </summary>
        internal static void SetRoadHeightDiffLeftStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadHeightDiffLeftStringline = value;
        }

        internal static double GetDeltaHeightRightStringline(IRoadXSlopmiviLorResult result)
        {
            return result.DeltaHeightRightStringline;
        }

        internal static void SetRoadHeightDiffRightStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHeightDiffRightStringlineSpecified = value;
        }

        internal static void SetRoadHeightDiffRightStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadHeightDiffRightStringline = value;
        }

        /// <summary>
        /// Reads the height difference to the reference stringline from the cross-slope result.
        /// </summary>
        internal static double GetDeltaHeightReferenceStringline(IRoadXSlopmiviLorResult result)
        {
            return result.DeltaHeightReferenceStringline;
        }

        internal static void SetRoadHeightDiffReferenceStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHeightDiffReferenceStringlineSpecified = value;
        }

        /// <summary>
        /// The result calls this quantity surface grade, while the schema fields call it cross
        /// slope. This getter pairs with the RoadHeightDifferenceCrossSlope fields.
        /// </summary>
        internal static double GetDeltaHeightSurfaceGrade(IRoadXSlopmiviLorResult result)
        {
            return result.DeltaHeightSurfaceGrade;
        }

        internal static void SetRoadHeightDifferenceCrossSlopeSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHeightDifferenceCrossSlopeSpecified = value;
        }

        internal static void SetRoadOffsetLeftStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadOffsetLeftStringlineSpecified = value;
        }

        /// <summary>
        /// Reads the offset to the left stringline. RoadOffsetLeftStringlineSpecified is set
        /// separately.
        /// </summary>
        internal static double GetOffsetLeftStringline(IRoadXSlopmiviLorResult result)
        {
            return result.OffsetLeftStringline;
        }

        internal static void SetRoadOffsetLeftStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadOffsetLeftStringline = value;
        }

        internal static void SetRoadOffsetRightStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadOffsetRightStringlineSpecified = value;
        }

        /// <summary>
        /// Reads the offset to the right stringline as a double.
        /// </summary>
        internal static double GetOffsetRightStringline(IRoadXSlopmiviLorResult result)
        {
            return result.OffsetRightStringline;
        }

        internal static void SetRoadOffsetRightStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadOffsetRightStringline = value;
        }

        internal static void SetRoadOffsetReferenceStringlineSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadOffsetReferenceStringlineSpecified = value;
        }

        /// <summary>
        /// Reads the offset to the reference stringline from the cross-slope result.
        /// </summary>
        internal static double GetOffsetReferenceStringline(IRoadXSlopmiviLorResult result)
        {
            return result.OffsetReferenceStringline;
        }

        internal static void SetRoadOffsetReferenceStringline(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadOffsetReferenceStringline = value;
        }

        /// <summary>
        /// Reads the surface grade offset, which matches SetRoadOffsetCrossSlope under the schema's
        /// cross-slope naming.
        /// </summary>
        internal static double GetOffsetSurfaceGrade(IRoadXSlopmiviLorResult result)
        {
            return result.OffsetSurfaceGrade;
        }

        internal static void SetRoadOffsetCrossSlope(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadOffsetCrossSlope = value;
        }

        /// <summary>
        /// Reads PerpendicularOffset from the cross-slope result. GetSlopePerpendicularOffset reads
        /// a property of the same name from the slope result, and the distinct names keep call
        /// sites explicit.
        /// </summary>
        internal static double GetXSlopePerpendicularOffset(IRoadXSlopmiviLorResult result)
        {
            return result.PerpendicularOffset;
        }

        internal static void SetRoadSquareOffsetSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadSquareOffsetSpecified = value;
        }

        /// <summary>
        /// Stores the square offset as given. RoadSquareOffsetSpecified is its separate flag.
        /// </summary>
        internal static void SetRoadSquareOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadSquareOffset = value;
        }

        /// <summary>
        /// Returns the surface grade ratio in the result's own form. Any unit change goes through
        /// ConvertSlopeToUnit.
        /// </summary>
        internal static double GetSurfaceGradeRatio(IRoadXSlopmiviLorResult result)
        {
            return result.SurfaceGradeRatio;
        }

        internal static void SetRoadCrossSlopeRatioSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadCrossSlopeRatioSpecified = value;
        }

        /// <summary>
        /// Delegates to the ToSlopeInUnit extension. The meaning of each SlopeUnit and the
        /// conversion rules are defined there, not here.
        /// </summary>
        internal static double ConvertSlopeToUnit(double slope, SlopeUnit unit)
        {
            return slope.ToSlopeInUnit(unit);
        }

        /// <summary>
        /// Stores the ratio exactly as passed. It is not converted here, so the caller picks the
        /// unit first.
        /// </summary>
        internal static void SetRoadCrossSlopeRatio(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadCrossSlopeRatio = value;
        }

        /// <summary>
        /// Reads the surface grade width. Its schema flag is RoadCrossSlopeWidthSpecified.
        /// </summary>
        internal static double GetSurfaceGradeWidth(IRoadXSlopmiviLorResult result)
        {
            return result.SurfaceGradeWidth;
        }

        internal static void SetRoadCrossSlopeWidthSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadCrossSlopeWidthSpecified = value;
        }

        /// <summary>
        /// Returns the reference stringline name as object. SetRoadReferenceStringlineName needs a
        /// string.
        /// </summary>
        internal static object GetReferenceStringlineName(IRoadXSlopmiviLorResult result)
        {
            return result.ReferenceStringlineName;
        }

        internal static void SetRoadReferenceStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.RoadReferenceStringlineName = value;
        }

        /// <summary>
        /// Reads the left stringline name from the stakeout parameter, not from the measured
        /// result. It describes the design setup rather than the measurement.
        /// </summary>
        internal static object GetLeftStringlineName(IStakeoutRoadXSlopeParameter parameter)
        {
            return parameter.LeftStringlineName;
        }

        internal static void SetRoadLeftStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.RoadLeftStringlineName = value;
        }

        /// <summary>
        /// Stores the right stringline name as given, null included.
        /// </summary>
        internal static void SetRoadRightStringlineName(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.RoadRightStringlineName = value;
        }

        /// <summary>
        /// Returns a double, but SetRROffsetStringline takes a string. The caller must format the
        /// offset before storing it.
        /// </summary>
        internal static double GetStringlineOffset(IRoadStringlinmiviLorResult result)
        {
            return result.StringlineOffset;
        }

        internal static void SetRROffsetStringline(RoadRunnerCommon roadRunner, string value)
        {
            roadRunner.RROffsetStringline = value;
        }

        /// <summary>
        /// The presence flag for the stringline height difference on RoadRunnerCommon.
        /// </summary>
        internal static void SetRRHeightDiffStringLineSpecified(RoadRunnerCommon roadRunner, bool value)
        {
            roadRunner.RRHeightDiffStringLineSpecified = value;
        }

        /// <summary>
        /// Reads the height difference to the stringline. It is stored unchanged by
        /// SetRRHeightDiffStringLine.
        /// </summary>
        internal static double GetDeltaHeightStringline(IRoadStringlinmiviLorResult result)
        {
            return result.DeltaHeightStringline;
        }

        internal static void SetRRHeightDiffStringLine(RoadRunnerCommon roadRunner, double value)
        {
            roadRunner.RRHeightDiffStringLine = value;
        }

        /// <summary>
        /// Reads the stringline name from the stringline stakeout parameter and returns it as
        /// object.
        /// </summary>
        internal static object GetStringlineName(IStakeoutRoadStringlineParameter parameter)
        {
            return parameter.StringlineName;
        }

        /// <summary>
        /// Stores the manual slope design text as given.
        /// </summary>
        internal static void SetRoadSlopeManualDesign(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, string value)
        {
            road.RoadSlopeManualDesign = value;
        }

        /// <summary>
        /// Reads the slope ratio from the slope result. RoadSlopeRatioSpecified must be set
        /// separately.
        /// </summary>
        internal static double GetSlopeRatio(IRoadSlopmiviLorResult result)
        {
            return result.SlopeRatio;
        }

        internal static void SetRoadSlopeRatioSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadSlopeRatioSpecified = value;
        }

        internal static void SetRoadSlopeRatio(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadSlopeRatio = value;
        }

        /// <summary>
        /// The presence flag for the current hinge slope ratio, kept apart from its value setter.
        /// </summary>
        internal static void SetRoadCurrentRatioSlopeHingeSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadCurrentRatioSlopeHingeSpecified = value;
        }

        internal static void SetRoadCurrentRatioSlopeHinge(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadCurrentRatioSlopeHinge = value;
        }

        /// <summary>
        /// Reads the height difference to the second line. SetRoadHeightDiff2ndLine writes it.
        /// </summary>
        internal static double GetDeltaHeightSecondLine(IRoadSlopmiviLorResult result)
        {
            return result.DeltaHeightSecondLine;
        }

        internal static void SetRoadHeightDiff2ndLine(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadHeightDiff2ndLine = value;
        }

        /// <summary>
        /// Reads the height difference to the slope. Its flag setter is
        /// SetRoadHeightDiffSlopeSpecified.
        /// </summary>
        internal static double GetDeltaHeightSlope(IRoadSlopmiviLorResult result)
        {
            return result.DeltaHeightSlope;
        }

        internal static void SetRoadHeightDiffSlopeSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHeightDiffSlopeSpecified = value;
        }

        /// <summary>
        /// Reads the hinge height difference. The schema field RoadDefinedHingeHeightDiff takes the
        /// same double type.
        /// </summary>
        internal static double GetDeltaHeightHinge(IRoadSlopmiviLorResult result)
        {
            return result.DeltaHeightHinge;
        }

        internal static void SetRoadDefinedHingeHeightDiff(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadDefinedHingeHeightDiff = value;
        }

        /// <summary>
        /// Reads the hinge offset. RoadHingeOffsetSpecified is its separate flag.
        /// </summary>
        internal static double GetOffsetHinge(IRoadSlopmiviLorResult result)
        {
            return result.OffsetHinge;
        }

        internal static void SetRoadHingeOffsetSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadHingeOffsetSpecified = value;
        }

        internal static void SetRoadHingeOffset(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadHingeOffset = value;
        }

        /// <summary>
        /// Reads the offset to the slope. It goes with SetRoadOffsetSlope and its Specified flag.
        /// </summary>
        internal static double GetOffsetSlope(IRoadSlopmiviLorResult result)
        {
            return result.OffsetSlope;
        }

        internal static void SetRoadOffsetSlopeSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadOffsetSlopeSpecified = value;
        }

        internal static void SetRoadOffsetSlope(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadOffsetSlope = value;
        }

        /// <summary>
        /// Reads the offset to the second line from the slope result as a double.
        /// </summary>
        internal static double GetOffsetSecondLine(IRoadSlopmiviLorResult result)
        {
            return result.OffsetSecondLine;
        }

        /// <summary>
        /// Reads the slope distance to the hinge. SetRoadSlopeDistHinge stores it unchanged.
        /// </summary>
        internal static double GetSlopeDistanceHinge(IRoadSlopmiviLorResult result)
        {
            return result.SlopeDistanceHinge;
        }

        internal static void SetRoadSlopeDistHingeSpecified(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, bool value)
        {
            road.RoadSlopeDistHingeSpecified = value;
        }

        internal static void SetRoadSlopeDistHinge(HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad road, double value)
        {
            road.RoadSlopeDistHinge = value;
        }

        /// <summary>
        /// Reads PerpendicularOffset from the slope result, not from the cross-slope result used by
        /// GetXSlopePerpendicularOffset.
        /// </summary>
        internal static double GetSlopePerpendicularOffset(IRoadSlopmiviLorResult result)
        {
            return result.PerpendicularOffset;
        }
    }
}
