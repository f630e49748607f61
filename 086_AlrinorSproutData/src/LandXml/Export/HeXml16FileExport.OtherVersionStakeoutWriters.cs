/*
 * Copies stakeout data from the application model into the most recent stakeout element of a HeXML
 * 1.6 LandXML document. Each export method first fetches that element through GetLastStakeOut and
 * returns false if there is none, then fills its properties. Errors are reported by storing a
 * message through SetLastErrorMsg and returning false, not by throwing, except in the DTM export,
 * which has no catch. Optional values are written as pairs: a value property and a matching
 * Specified flag, which XmlSerializer uses to decide whether to emit the element. NaN and null
 * inputs count as absent and leave the flag false. The reference line and road exports clear the
 * caller's result list once they have written it.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Stakeout.Applications;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    #pragma warning disable CS1591
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    #pragma warning restore CS1591
    {
        #region |  Write Functions  |
        /// <summary>
        /// Adds the reference line definition to the current stakeout element by handing it to
        /// SetRefLine. Returns true on success. Returns false when the argument is null, when no
        /// stakeout element exists, or when anything inside throws.
        /// </summary>
        internal override bool ExportRefLine(IReferenceLineData refLine)
        {
            try
            {
                // A type pattern never matches null, so a null argument takes this branch. For a
                // non-null argument the pattern only binds a second name to the same object.
                if (!(refLine is IReferenceLineData refLineData))
                {
                    SetLastErrorMsg("The param irefline is not valid,please check it!!!");
                    return false;
                }
                // A null stakeout element ends the export with false, and this method stores no
                // message of its own for that case.
                HexagonLandXMLApplicationResultsApplicationStakeout stakeoutDoc = GetLastStakeOut();
                if (stakeoutDoc == null) return false;
                SetRefLine(refLineData, stakeoutDoc);
                return true;
            }
            catch (Exception e)
            {
                SetLastErrorMsg(e);
                return false;
            }
        }

        /// <summary>
        /// Copies three DTM stakeout parameters onto the stakeout element. This method has no
        /// try/catch, so an exception from GetLastStakeOut or from the parameter getters reaches
        /// the caller instead of becoming a false return.
        /// </summary>
        internal override bool ExportDTMApplication(DTMStakeoutApplication dtm)
        {
            // Both the application and its parameter object must be present; otherwise the export
            // fails before the document is touched.
            if (dtm == null || dtm.DTMStakeoutParameter == null)
            {
                SetLastErrorMsg("The param dtm is not valid,please check it!!!");
                return false;
            }
            HexagonLandXMLApplicationResultsApplicationStakeout stakeoutDoc = GetLastStakeOut();
            if (stakeoutDoc == null) return false;
            var parameter = dtm.DTMStakeoutParameter;
            // These three values are assigned directly, with no Specified flag, so they are
            // written whatever their content.
            stakeoutDoc.RRDTMTriangleFlowRatio = parameter.TriangleFlowRatio;
            stakeoutDoc.RRDTMJobName = parameter.DTMJobName;
            stakeoutDoc.RRDTMName = parameter.DTMModelName;
            return true;
        }
        
        /// <summary>
        /// Writes a single point stakeout result: the point IDs, the coordinate, datum and height
        /// kinds taken from the document's system CRS, the design coordinates, and the
        /// staked-minus-design differences. Each optional quantity is written only when the result
        /// actually holds it.
        /// </summary>
        internal override bool ExportPointStake(PointStakeoutApplication pointStake)
        {
            try
            {
                if (pointStake == null)
                {
                    SetLastErrorMsg("The param point is not valid,please check it!!!");
                    return false;
                }
                // The stakeout result carries every value written below, so a missing result is
                // reported with the shared null-result message.
                var result = pointStake.PointStakeoutResult;
                if (result is null)
                {
                    SetLastErrorMsg(Exceptions.StakeoutResultIsNullException);
                    return false;
                }
                HexagonLandXMLApplicationResultsApplicationStakeout stakeoutDoc = GetLastStakeOut();
                if (stakeoutDoc == null) return false;
                stakeoutDoc.StakedPointID = result.StakedPointId;
                stakeoutDoc.DesignPointID = result.DesignPointId;
                // The coordinate and datum kinds are always flagged as present, because the system
                // CRS always supplies them. The helper methods convert the domain enums into the
                // XML enums.
                stakeoutDoc.StakeoutCoordinateSystemKindSpecified = true;
                stakeoutDoc.StakeoutCoordinateSystemKind = ToCoordinateKindType(_mDom.SystemCrs.CoordinateKind);
                stakeoutDoc.StakeoutDatumKindSpecified = true;
                stakeoutDoc.StakeoutDatumKind = ToGeodeticDatumKindType(_mDom.SystemCrs.GeodeticDatum.DatumKind);
                // A height kind only makes sense for a CRS with a vertical component, so it is
                // omitted otherwise.
                if (_mDom.SystemCrs.IsVertical())
                {
                    stakeoutDoc.StakeoutHeightKindSpecified = true;
                    stakeoutDoc.StakeoutHeightKind = ToHeightKindType(_mDom.SystemCrs.VerticalType);
                }
                // Design easting and northing are written unconditionally, even when the design
                // point's own Specified flags are false.
                stakeoutDoc.DesignPointEasting = result.DesignPoint.Easting;
                stakeoutDoc.DesignPointNorthing = result.DesignPoint.Northing;
                //Ellipsoid Height
                if (_mDom.SystemCrs.IsHeightEllipsoidal()
                    && result.DesignPoint.NorthingSpecified
                    && result.DesignPoint.EastingSpecified
                    && result.DesignPoint.HeightSpecified)
                {
                    // The design height goes into exactly one of two fields. It goes into the
                    // ellipsoidal field when the CRS height is ellipsoidal, and into the
                    // orthometric field below otherwise. Both cases need all three design
                    // coordinates to be specified.
                    stakeoutDoc.DesignPointEllHeightSpecified = true;
                    stakeoutDoc.DesignPointEllHeight = result.DesignPoint.Height;
                }
                //OrthHeight
                if (result.DesignPoint.NorthingSpecified
                    && result.DesignPoint.EastingSpecified
                    && result.DesignPoint.HeightSpecified
                    && !_mDom.SystemCrs.IsHeightEllipsoidal())
                {
                    // This is the complement of the ellipsoidal branch above. If any design
                    // coordinate is unspecified, neither height field is written.
                    stakeoutDoc.DesignPointOrthoHeightSpecified = true;
                    stakeoutDoc.DesignPointOrthoHeight = result.DesignPoint.Height;
                }
                //Azimuth
                var azimuth = result.Azimuth;
                // The result marks a missing azimuth with NaN, not null, so the NaN test decides
                // whether the element is emitted.
                if (!double.IsNaN(azimuth))
                {
                    stakeoutDoc.StakedPointAzimuthSpecified = true;
                    stakeoutDoc.StakedPointAzimuth = azimuth;
                }
                //HeightOffset
                var heightOffset= result.HeightOffset;
                // The height offset uses the same NaN-as-absent convention as the azimuth.
                if (!double.IsNaN(heightOffset))
                {
                    stakeoutDoc.DesignPointHeightOffsetSpecified = true;
                    stakeoutDoc.DesignPointHeightOffset = heightOffset;
                }

                //HorizontalDistance
                var horizontalDistance = result.HorizontalDistanceDifference;
                // The 2D and 3D distance differences are nullable, so HasValue is the presence
                // test here, not NaN.
                if (horizontalDistance.HasValue)
                {
                    stakeoutDoc.Stakeout2DCoordDiffSpecified = true;
                    stakeoutDoc.Stakeout2DCoordDiff = horizontalDistance.Value;
                }
                //3DDistance
                var d3 = result.SlopeDistanceDifference;
                if (d3.HasValue)
                {
                    stakeoutDoc.Stakeout3DCoordDiffSpecified = true;
                    stakeoutDoc.Stakeout3DCoordDiff = d3.Value;
                }
                //Easting
                var easting = result.StakedPoint.Easting;
                // The easting difference is staked minus design, and it needs both sides. Example:
                // staked 1000.25 and design 1000.00 give 0.25.
                if (easting.HasValue && result.DesignPoint.EastingSpecified)
                {
                    stakeoutDoc.StakeoutEastingDiffSpecified = true;
                    stakeoutDoc.StakeoutEastingDiff = result.StakedPoint.Easting.Value - result.DesignPoint.Easting;
                }
                //Northing
                var northing = result.StakedPoint.Northing;
                // The northing difference follows the same rule. Example: staked 2000.10 and
                // design 2000.40 give -0.30.
                if (northing.HasValue && result.DesignPoint.NorthingSpecified)
                {
                    stakeoutDoc.StakeoutNorthingDiffSpecified = true;
                    stakeoutDoc.StakeoutNorthingDiff = result.StakedPoint.Northing.Value - result.DesignPoint.Northing;
                }
                //Height
                if (!_mDom.SystemCrs.IsVertical())
                {
                    // Without a vertical CRS, no height difference is written, and the export
                    // still counts as a success.
                    return true;
                }
                double? height = _mDom.SystemCrs.IsHeightEllipsoidal() ? result.StakedPoint.Height : result.StakedPoint.Height;
                // A missing staked or design height skips the height difference but still returns
                // true, because everything else has already been written.
                if (!height.HasValue || !result.DesignPoint.HeightSpecified) return true;
                stakeoutDoc.StakeoutHeightDiffSpecified = true;
                // Example: a staked height of 12.40 against a design height of 12.55 gives a
                // height difference of -0.15.
                stakeoutDoc.StakeoutHeightDiff = height.Value - result.DesignPoint.Height;
                return true;
            }
            catch (Exception e)
            {
                SetLastErrorMsg(e);
                return false;
            }
        }

        /// <summary>
        /// Writes reference line stakeout results onto the current stakeout element. It sets the
        /// chainage from the first parameter, builds a measure record from each result's distances,
        /// chainages, slope ratio and hinge values, and appends reference line stakeout features
        /// with their line geometry and points. On success it empties the caller's result list.
        /// </summary>
        internal override bool ExportRefLineStakeResults(IReferenceLineStakeoutApplication refline)
        {
            try
            {
                if (refline == null)
                {
                    SetLastErrorMsg("The param refline is not valid,please check it!!!");
                    return false;
                }
                var resultList = refline.ReferenceLineStakeoutResultList;
                // A null or empty list is rejected up front, so the loops below always have at
                // least one result.
                if (resultList is null || !resultList.Any())
                {
                    SetLastErrorMsg(Exceptions.StakeoutResultIsNullException);
                    return false;
                }
                HexagonLandXMLApplicationResultsApplicationStakeout stakeoutDoc = GetLastStakeOut();
                if (stakeoutDoc == null) return false;
                // The chainage comes from the first parameter entry. If that chainage is missing,
                // Value throws, and the catch below turns that into a false return.
                stakeoutDoc.RefLineChainage = refline.ReferenceLineStakeoutParameterList[0].Chainage.Value;

                foreach (var result in resultList)
                {
                    // Each quantity in the measure record follows the NaN-as-absent rule. A NaN
                    // value leaves its Specified flag false, so the element is omitted.
                    HexagonLandXMLApplicationResultsApplicationReflineMeasure measure = new HexagonLandXMLApplicationResultsApplicationReflineMeasure();
                    measure.RefLineMeassureID = result.ReferenceLine.Id;
                    //-----------------------------1.DISTANCE START-------------------------------------
                    if (!double.IsNaN(result.HorizontalDistanceStartPoint))
                    {
                        measure.RefLineMeasStkDistStartSpecified = true;
                        measure.RefLineMeasStkDistStart = result.HorizontalDistanceStartPoint;
                    }
                    //-----------------------------1.DISTANCE START---------------------------------------
                    //-----------------------------2.DISTANCE END-----------------------------------------
                    if (!double.IsNaN(result.HorizontalDistanceEndPoint))
                    {
                        measure.RefLineMeasStkDistEndSpecified = true;
                        measure.RefLineMeasStkDistEnd = result.HorizontalDistanceEndPoint;
                    }
                    //-----------------------------2.DISTANCE END-----------------------------------------
                    //-----------------------------3.DELTA CHAINAGE---------------------------------------
                    if (!double.IsNaN(result.DeltaChainage))
                    {
                        measure.RefLineMeasStkChainageSpecified = true;
                        measure.RefLineMeasStkChainage = result.DeltaChainage;
                    }
                    //-----------------------------3.DELTA CHAINAGE---------------------------------------
                    //-----------------------------4.CHAINAGE DESIGN--------------------------------------
                    if (result.ReferencePoint.Chainage.HasValue)
                    {
                        measure.RefLineMeasStkDesignChainageSpecified = true;
                        measure.RefLineMeasStkDesignChainage = result.ReferencePoint.Chainage.Value;
                    }
                    //-----------------------------4.CHAINAGE DESIGN--------------------------------------
                    //-----------------------------5.SlopRatioDesign--------------------------------------
                    if (!double.IsNaN(result.SlopeRatioDesign))
                    {
                        measure.RefLineDesignSlopeRatioSpecified = true;
                        measure.RefLineDesignSlopeRatio = result.SlopeRatioDesign;
                    }
                    //-----------------------------5.SlopRatioDesign--------------------------------------
                    //-----------------------------6.Hinge------------------------------------------------
                    measure.RefLineMeasSDHingeSpecified = !double.IsNaN(result.SlopeDistanceHinge);
                    measure.RefLineMeasHDHingeSpecified = !double.IsNaN(result.HorizontalDistanceHinge);
                    if (!double.IsNaN(result.SlopeDistanceHinge))
                        measure.RefLineMeasSDHinge = result.SlopeDistanceHinge;
                    if (!double.IsNaN(result.HorizontalDistanceHinge))
                        measure.RefLineMeasHDHinge = result.HorizontalDistanceHinge;
                    //-----------------------------6.Hinge------------------------------------------------
                    //-----------------------------7.DeltaOffset-----------------------------------------
                    if (result.HorizontalOffset.HasValue)
                        measure.RefLineMeasStkOffset = result.HorizontalOffset.Value;
                    //-----------------------------7.DeltaOffset------------------------------------------

                    //-----------------------------8.HorizontalOffset-------------------------------------
                    if (!double.IsNaN(result.HorizontalOffsetHinge))
                    {
                        measure.RefLineDesignHingeHorSpecified = true;
                        measure.RefLineDesignHingeHor = result.HorizontalOffsetHinge;
                    }
                    //-----------------------------8.HorizontalOffset-------------------------------------
                    //-----------------------------9.VerticalOffset---------------------------------------
                    if (!double.IsNaN(result.VerticalOffsetHinge))
                        measure.RefLineDesignHingeVert= result.VerticalOffsetHinge;
                    //-----------------------------9.VerticalOffset---------------------------------------
                    foreach (var refLineStake in resultList)
                    {
                        // Creates one reference line stakeout element for a result, keyed by that
                        // result's reference line ID.
                        HexagonLandXMLApplicationResultsApplicationRefLineStakeout refLineStakeout = new HexagonLandXMLApplicationResultsApplicationRefLineStakeout();
                        refLineStakeout.RefLine_ID = refLineStake.ReferenceLine.Id;

                        // There are three cases. If the target index equals the line's start
                        // index, the reference point ID becomes the start point ID. If it equals
                        // the end index, it becomes the end point ID. Otherwise, and whenever the
                        // ID is null, the ID fills the start, end and target slots together, and
                        // the reference point's easting and northing go into both start and end
                        // coordinates. Example: with StartIndex 0, EndIndex 5 and TargetIndex 0,
                        // only RefLineStartPointID is set.
                        if (refLineStake.ReferencePoint.Id != null && refLineStake.ReferenceLine.StartIndex == refLineStake.TargetIndex)
                            refLineStakeout.RefLineStartPointID = refLineStake.ReferencePoint.Id;
                        else if (refLineStake.ReferencePoint.Id != null && refLineStake.ReferenceLine.EndIndex == refLineStake.TargetIndex)
                            refLineStakeout.RefLineEndPointID = refLineStake.ReferencePoint.Id;
                        else
                        {
                            refLineStakeout.RefLineStartPointID =
                                refLineStakeout.RefLineEndPointID = refLineStakeout.TargetID = refLineStake.ReferencePoint.Id;
                            refLineStakeout.RefLineStartPointEastSpecified =
                                refLineStakeout.RefLineStartPointNorthSpecified =
                                refLineStakeout.RefLineEndPointEastSpecified = refLineStakeout.RefLineEndPointNorthSpecified = true;

                            // Easting.Value and Northing.Value require the reference point to
                            // carry both coordinates. A missing one throws, and the export then
                            // returns false.
                            refLineStakeout.RefLineStartPointEast =
                                refLineStakeout.RefLineEndPointEast = refLineStake.ReferencePoint.Easting.Value;

                            refLineStakeout.RefLineStartPointNorth =
                                refLineStakeout.RefLineEndPointNorth = refLineStake.ReferencePoint.Northing.Value;
                        }
                        // Each orthometric height flag mirrors the HeightSpecified flag of the
                        // line's start or end point. The height itself is copied only when that
                        // flag is set.
                        refLineStakeout.RefLineStartPointOrthoHeightSpecified = refLineStake.ReferenceLine.StartPoint.HeightSpecified;
                        if (refLineStake.ReferenceLine.StartPoint.HeightSpecified)
                            refLineStakeout.RefLineStartPointOrthoHeight = refLineStake.ReferenceLine.StartPoint.Height;
                        refLineStakeout.RefLineEndPointOrthoHtSpecified = refLineStake.ReferenceLine.EndPoint.HeightSpecified;
                        if (refLineStake.ReferenceLine.EndPoint.HeightSpecified)
                            refLineStakeout.RefLineEndPointOrthoHt = refLineStake.ReferenceLine.EndPoint.Height;
                        //RefLineLength
                        if (refLineStake.ReferenceLine != null && refLineStake.ReferenceLine.Length.HasValue)
                        {
                            // The length is written only when the reference line reports one.
                            refLineStakeout.RefLineLengthSpecified = true;
                            refLineStakeout.RefLineLength = refLineStake.ReferenceLine.Length.Value;
                        }
                        //RefLineAzimuth
                        var azimuth = refLineStake.ReferenceLine.Azimuth;
                        // The line azimuth is nullable here, unlike the NaN-based values in the
                        // measure record.
                        if (azimuth.HasValue)
                        {
                            refLineStakeout.RefLineAzimuthSpecified = true;
                            refLineStakeout.RefLineAzimuth = azimuth.Value;
                        }

                        // The feature is added to ApplicationFeature before its point children are
                        // assigned. The point assignments below modify that same added instance.
                        stakeoutDoc.ApplicationFeature.Add(refLineStakeout);
                        //--------------------------point begin------------------------
                        if (refLineStake.CurrentPoint.HasValue)
                        {
                            // Each point slot is created only when it is absent, and then filled
                            // by SetRefLinePoint from the matching result point.
                            if (refLineStakeout.RefLineCurPoint == null)
                                refLineStakeout.RefLineCurPoint = new RefLinePoint { RefLinePointID = "" };
                            var curPoint = refLineStakeout.RefLineCurPoint;
                            SetRefLinePoint(curPoint, refLineStake.CurrentPoint);
                        }
                        if (refLineStake.TargetPoint.HasValue)
                        {
                            if (refLineStakeout.RefLineTargetPoint == null)
                                refLineStakeout.RefLineTargetPoint = new RefLinePoint { RefLinePointID = "" };
                            var targetPoint = refLineStakeout.RefLineTargetPoint;
                            SetRefLinePoint(targetPoint, refLineStake.TargetPoint);
                        }
                        // The reference point is tested by its non-null ID, while the other points
                        // are tested by HasValue.
                        if (refLineStake.ReferencePoint.Id != null)
                        {
                            refLineStakeout.RefLineRefPoint ??= new RefLinePoint
                            {
                                RefLinePointID = ""
                            };
                            var refPoint = refLineStakeout.RefLineRefPoint;
                            SetRefLinePoint(refPoint, refLineStake.ReferencePoint);
                        }
                        if (refLineStake.StartPoint.HasValue)
                        {
                            if (refLineStakeout.RefLineStartPoint == null)
                                refLineStakeout.RefLineStartPoint = new RefLinePoint { RefLinePointID = "" };
                            var startPoint = refLineStakeout.RefLineStartPoint;
                            SetRefLinePoint(startPoint, refLineStake.StartPoint);
                        }
                        if (refLineStake.EndPoint.HasValue)
                        {
                            if (refLineStakeout.RefLineEndPoint == null)
                                refLineStakeout.RefLineEndPoint = new RefLinePoint { RefLinePointID = "" };
                            var endPoint = refLineStakeout.RefLineEndPoint;
                            SetRefLinePoint(endPoint, refLineStake.EndPoint);
                        }
                        //--------------------------point end--------------------------
                    }
                }
                // Clearing the caller's list after a successful write means a second call on the
                // same application finds it empty and fails with the null-result message.
                refline.ReferenceLineStakeoutResultList.Clear();
                return true;
            }
            catch(Exception e)
            {
                SetLastErrorMsg(e);
                return false;
            }
        }

        /// <summary>
        /// Converts each non-null road stakeout result into a road element appended to the stakeout
        /// document. Each element gets the stakeout direction, the chainage, the design (inserted)
        /// point, the staked point and their differences, plus height, azimuth and slope ratio. On
        /// success it empties the application's result list.
        /// </summary>
        internal override bool ExportRoadStakeResults(IRoadStakeoutApplication apps)
        {
            try
            {
                // Null entries are filtered out before the emptiness check, so a list holding only
                // nulls is rejected like an empty one. A null application throws here and is
                // turned into a false return.
                var resultList= (from result in apps.RoadStakeoutResultList where result != null select result).ToList();
                if(resultList.Count <= 0)
                {
                    SetLastErrorMsg(Exceptions.StakeoutResultIsNullException);
                    return false;
                }
                var _stakeoutDoc = GetLastStakeOut();
                if (_stakeoutDoc == null) return false;

                foreach (var roadRes in resultList)
                {
                    HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad roadStakeout = new HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad();
                    // Every element gets the same road ID, taken from the application's parameters
                    // rather than from the individual result.
                    roadStakeout.RoadID = apps.RoadApplyparameter.RoadID;

                    // The direction is converted by enum name. If that name does not exist in
                    // RRStakeoutDirectionType, Enum.Parse throws and the whole export returns
                    // false.
                    roadStakeout.RRStakeoutDirection = (RRStakeoutDirectionType)Enum.Parse(typeof(RRStakeoutDirectionType), roadRes.AlignmentDirectionType.ToString());
                    roadStakeout.RRChainageSpecified = roadRes.Chainage.HasValue;
                    if (roadRes.Chainage.HasValue)
                    {
                        roadStakeout.RRChainage = roadRes.Chainage.Value;
                    }

                    // The inserted point stands in for the design point. Its ID is written as both
                    // the previous and the next design point ID.
                    if (roadRes.InsertedPoint != null)
                    {
                        var idesignpoint = roadRes.InsertedPoint;
                        //interpolation Identification
                        roadStakeout.RRDesignPointIDPrev = roadStakeout.RRDesignPointIDNext = idesignpoint.Id;
                        //Easting&& Northing
                        roadStakeout.RRDesignPointEastingSpecified = idesignpoint.EastingSpecified;
                        // Easting, Northing and Height are read through Value regardless of their
                        // Specified flags. A missing value throws, and the export returns false.
                        roadStakeout.RRDesignPointEasting = idesignpoint.Easting.Value;

                        roadStakeout.RRDesignPointNorthingSpecified = idesignpoint.NorthingSpecified;
                        roadStakeout.RRDesignPointNorthing = idesignpoint.Northing.Value;
                        //height Ellispoidal
                        roadStakeout.RRDesignPointElliHeightSpecified = _mDom.SystemCrs.HeightKinds.Contains(HeightKind.Ellipsoidal);
                        // The same height is stored in both the ellipsoidal and the orthometric
                        // fields. The flags, taken from the CRS height kinds, decide which of the
                        // two XmlSerializer emits.
                        roadStakeout.RRDesignPointElliHeight = roadRes.InsertedPoint.Height.Value;

                        roadStakeout.RRDesignPointOrthoHeightSpecified = _mDom.SystemCrs.HeightKinds.Contains(HeightKind.Orthometric);
                        roadStakeout.RRDesignPointOrthoHeight = roadRes.InsertedPoint.Height.Value;

                        //x,y,z
                        roadStakeout.RRDesignPointXSpecified = string.Equals(_mDom.SystemCrs.CoordinateKind.ToString(), CoordinateKind.TwoPointFiveD, StringComparison.OrdinalIgnoreCase);
                        // X prefers easting, then the point's own X, then NaN. Its flag is true
                        // only when the CRS coordinate kind's name matches TwoPointFiveD, ignoring
                        // case.
                        roadStakeout.RRDesignPointX = idesignpoint.EastingSpecified ? idesignpoint.Easting.Value : idesignpoint.XSpecified ? idesignpoint.X.Value : double.NaN;

                        roadStakeout.RRDesignPointYSpecified = string.Equals(_mDom.SystemCrs.CoordinateKind.ToString(), CoordinateKind.TwoPointFiveD, StringComparison.OrdinalIgnoreCase);
                        // Y mirrors X: it prefers northing, then Y, then NaN, under the same
                        // coordinate kind condition.
                        roadStakeout.RRDesignPointY = idesignpoint.NorthingSpecified ? idesignpoint.Northing.Value : idesignpoint.YSpecified ? idesignpoint.Y.Value : double.NaN;

                        roadStakeout.RRDesignPointZSpecified = idesignpoint.ZSpecified;
                        // Z has no fallback and is NaN when the point's Z is unspecified.
                        roadStakeout.RRDesignPointZ = idesignpoint.ZSpecified ? idesignpoint.Z.Value : double.NaN;
                    }

                    // Every staked point field is filled only when the result has a staked point.
                    // Without one, only the design side and the trailing values are written.
                    roadStakeout.RRStakeoutPointIDSpecified = roadRes.StakedPoint!=null;
                    if (roadRes.StakedPoint != null)
                    {
                        roadStakeout.RRStakeoutPointID =  roadRes.StakedPoint.Id;
                        roadStakeout.RRStakeoutPointEastingSpecified = roadRes.StakedPoint.EastingSpecified;
                        roadStakeout.RRStakeoutPointEasting = roadRes.StakedPoint.EastingSpecified ? roadRes.StakedPoint.Easting.Value : double.NaN;
                        roadStakeout.RRStakeoutPointNorthingSpecified = roadRes.StakedPoint.NorthingSpecified;
                        roadStakeout.RRStakeoutPointNorthing = roadRes.StakedPoint.NorthingSpecified ? roadRes.StakedPoint.Northing.Value : double.NaN;

                        // A staked height is emitted only when the point has a height and the CRS
                        // includes that height kind. Otherwise NaN is stored behind a false flag.
                        roadStakeout.RRStakeoutPointElliHeightSpecified = roadRes.StakedPoint.HeightSpecified && _mDom.SystemCrs.HeightKinds.Contains(HeightKind.Ellipsoidal);
                        roadStakeout.RRStakeoutPointElliHeight = roadStakeout.RRStakeoutPointElliHeightSpecified ? roadRes.StakedPoint.Height.Value : double.NaN;
                        roadStakeout.RRStakeoutPointOrthoHeightSpecified = roadRes.StakedPoint.HeightSpecified && _mDom.SystemCrs.HeightKinds.Contains(HeightKind.Orthometric);
                        roadStakeout.RRStakeoutPointOrthoHeight = roadStakeout.RRStakeoutPointOrthoHeightSpecified ? roadRes.StakedPoint.Height.Value : double.NaN;
                        roadStakeout.RRStakeoutPointZSpecified = roadRes.StakedPoint.ZSpecified;
                        roadStakeout.RRStakeoutPointZ = roadStakeout.RRStakeoutPointZSpecified ? roadRes.StakedPoint.Z.Value : double.NaN;
                        // When the result supplies neither a 2D nor a 3D distance difference, both
                        // the differences and the offsets are derived from the staked and inserted
                        // points by the two helpers. Otherwise the supplied differences are used,
                        // together with the per-axis subtractions below.
                        if (!roadRes.HorizontalDistanceDifference.HasValue && !roadRes.SlopeDistanceDifference.HasValue)
                        {
                            generateDifferenceValues(roadRes.StakedPoint, roadRes.InsertedPoint, roadStakeout);
                            generateOffsetValues(roadRes.StakedPoint, roadRes.InsertedPoint, roadStakeout);
                        }
                        else
                        {
                            roadStakeout.RRDeltaElevationDesignStakeoutSpecified = roadRes.HeightDifference.HasValue;
                            roadStakeout.RRDeltaElevationDesignStakeout = roadStakeout.RRDeltaElevationDesignStakeoutSpecified ? roadRes.HeightDifference.Value : double.NaN;
                            roadStakeout.RRDelta2DCoordDesignStakeoutSpecified = roadRes.HorizontalDistanceDifference.HasValue;
                            roadStakeout.RRDelta2DCoordDesignStakeout = roadStakeout.RRDelta2DCoordDesignStakeoutSpecified ? roadRes.HorizontalDistanceDifference.Value : double.NaN;
                            roadStakeout.RRDelta3DCoordDesignStakeoutSpecified = roadRes.SlopeDistanceDifference.HasValue;
                            roadStakeout.RRDelta3DCoordDesignStakeout = roadStakeout.RRDelta3DCoordDesignStakeoutSpecified ? roadRes.SlopeDistanceDifference.Value : double.NaN;
                            // Each per-axis delta is staked minus design, and is written only when
                            // both sides are flagged. Example: a staked easting of 500.30 and a
                            // design easting of 500.00 give 0.30.
                            roadStakeout.RRDeltaEastingDesignStakeoutSpecified = roadStakeout.RRStakeoutPointEastingSpecified && roadStakeout.RRDesignPointEastingSpecified;
                            roadStakeout.RRDeltaEastingDesignStakeout = roadStakeout.RRDeltaEastingDesignStakeoutSpecified && roadRes.StakedPoint.Easting.HasValue
                                ? roadRes.StakedPoint.Easting.Value - roadRes.InsertedPoint.Easting.Value : double.NaN;
                            roadStakeout.RRDeltaNorthingDesignStakeoutSpecified = roadStakeout.RRStakeoutPointNorthingSpecified && roadStakeout.RRDesignPointNorthingSpecified;
                            roadStakeout.RRDeltaNorthingDesignStakeout = roadStakeout.RRDeltaNorthingDesignStakeoutSpecified
                                ? roadRes.StakedPoint.Northing.Value - roadRes.InsertedPoint.Northing.Value : double.NaN;
                            // The ellipsoidal elevation delta is computed from the already stored
                            // height fields, which are non-NaN whenever both flags are true.
                            roadStakeout.RRDeltaElevationDesignStakeoutSpecified = roadStakeout.RRStakeoutPointElliHeightSpecified && roadStakeout.RRDesignPointElliHeightSpecified;
                            roadStakeout.RRDeltaElevationDesignStakeout = roadStakeout.RRDeltaElevationDesignStakeoutSpecified
                                ? roadStakeout.RRStakeoutPointElliHeight - roadStakeout.RRDesignPointElliHeight : double.NaN;
                            // The orthometric delta follows the same pattern. Example: staked
                            // 45.20 and design 45.00 give 0.20.
                            roadStakeout.RRDeltaOrthoDesignStakeoutSpecified = roadStakeout.RRStakeoutPointOrthoHeightSpecified && roadStakeout.RRDesignPointOrthoHeightSpecified;
                            roadStakeout.RRDeltaOrthoDesignStakeout = roadStakeout.RRDeltaOrthoDesignStakeoutSpecified
                                ? roadStakeout.RRStakeoutPointOrthoHeight - roadStakeout.RRDesignPointOrthoHeight : double.NaN;
                            roadStakeout.RRDeltaXDesignStakeoutSpecified = roadStakeout.RRStakeoutPointXSpecified && roadStakeout.RRDesignPointXSpecified;
                            roadStakeout.RRDeltaXDesignStakeout = roadStakeout.RRDeltaXDesignStakeoutSpecified && roadRes.StakedPoint.X.HasValue
                                ? roadRes.StakedPoint.X.Value - roadRes.InsertedPoint.X.Value : double.NaN;
                            roadStakeout.RRDeltaYDesignStakeoutSpecified = roadStakeout.RRStakeoutPointYSpecified && roadStakeout.RRDesignPointYSpecified;
                            roadStakeout.RRDeltaYDesignStakeout = roadStakeout.RRDeltaYDesignStakeoutSpecified && roadRes.StakedPoint.Y.HasValue
                                ? roadRes.StakedPoint.Y.Value - roadRes.InsertedPoint.Y.Value : double.NaN;
                            roadStakeout.RRDeltaZDesignStakeoutSpecified = roadStakeout.RRStakeoutPointZSpecified && roadStakeout.RRDesignPointZSpecified;
                            roadStakeout.RRDeltaZDesignStakeout = roadStakeout.RRDeltaZDesignStakeoutSpecified && roadRes.StakedPoint.Z.HasValue
                                ? roadRes.StakedPoint.Z.Value - roadRes.InsertedPoint.Z.Value : double.NaN;
                        }
                    }

                    // A road height, when present, sets RRHeight and also overwrites the design
                    // ellipsoidal height stored earlier.
                    roadStakeout.RRHeightSpecified = roadRes.Height.HasValue;
                    if (roadRes.Height.HasValue)
                    {
                        roadStakeout.RRDesignPointElliHeight = roadRes.Height.Value;
                        roadStakeout.RRHeight = roadRes.Height.Value;
                    }
                    roadStakeout.RRAziSpecified = roadRes.Azimuth.HasValue;
                    if (roadRes.Azimuth.HasValue)
                    {
                        roadStakeout.RRAzi = roadRes.Azimuth.Value;
                    }
                    // A missing design slope ratio becomes NaN behind a false flag, following the
                    // same convention as the point values.
                    roadStakeout.RRSlopeRatioSpecified = roadRes.SlopeRatioDesign.HasValue;
                    roadStakeout.RRSlopeRatio = roadStakeout.RRSlopeRatioSpecified ? roadRes.SlopeRatioDesign.Value : double.NaN;
                    // Elements are appended in the order of the filtered result list.
                    _stakeoutDoc.ApplicationRoadRunnerApplicationRoadRunnerRoad.Add(roadStakeout);
                }
                // Clearing the application's list means a repeated call fails with the null-result
                // message unless new results are added.
                apps.RoadStakeoutResultList.Clear();
                return true;
            }
            catch (Exception e)
            {
                SetLastErrorMsg(e);
                return false;
            }
        }
        #endregion

        #region  Private Methods
        /// <summary>
        /// Code for XML-Format <see cref="GeodeticDatumKind"/>
        /// </summary>
        private static Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind ToGeodeticDatumKind(Dom.GeodeticDatumKind geodeticDatumKind)
        {
            Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind type;
            // Only WGS84 and local datums have an XML counterpart here. Any other domain value
            // throws ArgumentOutOfRangeException, which this method does not catch.
            switch (geodeticDatumKind)
            {
                case Dom.GeodeticDatumKind.Wgs84:
                    type = Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind.WGS84;
                    break;
                case Dom.GeodeticDatumKind.Local:
                    type = Alrinor.Sprout.Data.LandXml.HeXml.V16.GeodeticDatumKind.LOCAL;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            return type;
        }

        #endregion
    }
}
