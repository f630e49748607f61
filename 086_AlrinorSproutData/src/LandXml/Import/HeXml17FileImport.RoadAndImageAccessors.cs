using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Geometry;
using System;
using System.IO;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Persistence;

using AutoMapper;

using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;

using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;

using Alrinor.Sprout.Geomatics.Level;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Infrastructure;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Contains method and properties to import a xml-file of the schema 1.7
    /// </summary>
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Sets the center line height.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetCenterLineHeight(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).CenterlineHeight = value;
        }

        /// <summary>
        /// Gets the roadrunner offset.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object" />.
        /// </returns>
        internal static object GetLength(object additionalDetails)
        {
            // The name says length, but this returns the offset from the centre line, boxed as
            // object. The caller decides the target type.
            return ((RoadRunnerCommon)additionalDetails).RROffsetCentreLine;
        }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetRadius(object additionalDetails)
        {
            // Centre line radius. There is no presence flag for it here, so an absent value cannot
            // be told apart from the default.
            return ((RoadRunnerCommon)additionalDetails).RRCentreLineRadius;
        }

        /// <summary>
        /// Sets the radius.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetRadius(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).CenterlineRadius = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsTangentSpecified(object additionalDetails)
        {
            // The getter for the tangent should only be used when this flag is true. Without the
            // flag the tangent field holds its default, which cannot be told from a real value.
            return ((RoadRunnerCommon)additionalDetails).RRCentreLineTangentSpecified;
        }

        /// <summary>
        /// Gets the tangent.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetTangent(object additionalDetails)
        {
            // Read only after IsTangentSpecified returns true.
            return ((RoadRunnerCommon)additionalDetails).RRCentreLineTangent;
        }

        /// <summary>
        /// Sets the tangent.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetTangent(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).CenterlineTangent = value;
        }

        /// <summary>
        /// Gets the centerline type.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object" />.
        /// </returns>
        internal static object GetSegmentKindName(object additionalDetails)
        {
            // The centre line type is returned as raw text from the file. It becomes a SegmentKind
            // only through GetSegmentKind.
            return ((RoadRunnerCommon)additionalDetails).RRCentreLineType;
        }

        /// <summary>
        /// Gets the segmentkind of the string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The <see cref="SegmentKind" />.
        /// </returns>
        internal static SegmentKind GetSegmentKind(object value)
        {
            // The (string) cast passes null through to ToSegmentKind unchanged. Any non-string
            // value throws InvalidCastException before any conversion. What ToSegmentKind returns
            // for null or an unknown name is decided there.
            return ToSegmentKind((string)value);
        }

        /// <summary>
        /// Sets the type of the center line.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetCenterLineType(object surveyResult, SegmentKind value)
        {
            ((IRoadSurveyResult)surveyResult).CenterlineType = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsChainageIncrementSpecified(object additionalDetails)
        {
            // Presence flag for the chainage increment. It guards GetChainageIncrement.
            return ((RoadRunnerCommon)additionalDetails).RRChainageIncrementSpecified;
        }

        /// <summary>
        /// Gets the chainage increment.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetChainageIncrement(object additionalDetails)
        {
            // Read only when IsChainageIncrementSpecified is true.
            return ((RoadRunnerCommon)additionalDetails).RRChainageIncrement;
        }

        /// <summary>
        /// Sets the chainage increment.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetChainageIncrement(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).ChainageIncrement = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsCurrentChainageSpecified(object additionalDetails)
        {
            // Presence flag for the current chainage. It guards GetChainage.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentChainageSpecified;
        }

        /// <summary>
        /// Gets the chainage.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetChainage(object additionalDetails)
        {
            // Current chainage of the stakeout. It goes to IRoadSurveyResult.CurrentChainage
            // through SetCurrentChainage, not to the reference line setter SetChainage.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentChainage;
        }

        /// <summary>
        /// Sets the chainage.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetCurrentChainage(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).CurrentChainage = value;
        }

        /// <summary>
        /// Gets the rr current design easting.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetCurrentDesignEasting(object additionalDetails)
        {
            // There is no presence flag for the design easting, unlike the design height.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentDesignEasting;
        }

        /// <summary>
        /// Gets the rr current design northing.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetCurrentDesignNorthing(object additionalDetails)
        {
            // The field name is RRCurrentDesignNorth. There is no presence flag for it.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentDesignNorth;
        }

        /// <summary>
        /// Gets the current design height.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetCurrentDesignHeight(object additionalDetails)
        {
            // Only the design height has a presence flag. Check IsCurrentDesignHeightSpecified
            // first.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentDesignHeight;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsCurrentDesignHeightSpecified(object additionalDetails)
        {
            // Guards GetCurrentDesignHeight.
            return ((RoadRunnerCommon)additionalDetails).RRCurrentDesignHeightSpecified;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDefinedChainageSpecified(object additionalDetails)
        {
            // Only the presence flag of the defined chainage is read in this class. The value
            // itself has no getter here.
            return ((RoadRunnerCommon)additionalDetails).RRStakeDefinedChainageSpecified;
        }

        /// <summary>
        /// Sets the defined chainage.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDefinedChainage(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).DefinedChainage = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsVerticalAlignmentOffsetSpecified(object additionalDetails)
        {
            // This flag is on the road element type, not on RoadRunnerCommon. Passing the common
            // block throws InvalidCastException.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadVerticalAlignmentSquareOffsetSpecified;
        }

        /// <summary>
        /// Sets the vertical alignment offset.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetVerticalAlignmentOffset(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).VerticalAlignmentOffset = value;
        }

        /// <summary>
        /// Gets the length on vertical alignment.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetLengthOnVerticalAlignment(object additionalDetails)
        {
            // Length on the vertical alignment, read from the road element type. There is no flag
            // for it in this class.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadLengthVerticalAlignment;
        }

        /// <summary>
        /// Sets the length on vertical alignment.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetLengthOnVerticalAlignment(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).LengthOnVerticalAlignment = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsHeightAtEndOfVerticalAlignmentSpecified(object additionalDetails)
        {
            // This flag and GetHeightAtEndOfVerticalAlignment use the field RoadActualHeight,
            // which the model stores as the height at the end of the vertical alignment.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadActualHeightSpecified;
        }

        /// <summary>
        /// Sets the height at end of vertical alignment.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetHeightAtEndOfVerticalAlignment(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).HeightAtEndOfVerticalAlignment = value;
        }

        /// <summary>
        /// Gets the height at end of vertical alignment.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetHeightAtEndOfVerticalAlignment(object additionalDetails)
        {
            // Read only when IsHeightAtEndOfVerticalAlignmentSpecified is true.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadActualHeight;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDeltaHeightCenterlineSpecified(object additionalDetails)
        {
            // Guards GetDeltaHeightCenterline.
            return ((RoadRunnerCommon)additionalDetails).RRHeightDiffCentreLineSpecified;
        }

        /// <summary>
        /// Gets the height difference to the centerline.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetDeltaHeightCenterline(object additionalDetails)
        {
            // Height difference to the centre line. Read it only when its flag is set.
            return ((RoadRunnerCommon)additionalDetails).RRHeightDiffCentreLine;
        }

        /// <summary>
        /// Sets the height difference to the centerline.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDeltaHeightCenterline(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).DeltaHeightCenterline = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDeltaChainageToHorizontalTangentPointSpecified(object additionalDetails)
        {
            // The flag RRNearestTangentPointSpecified maps to the delta chainage to the horizontal
            // tangent point. No matching getter for the value exists here.
            return ((RoadRunnerCommon)additionalDetails).RRNearestTangentPointSpecified;
        }

        /// <summary>
        /// Sets the delta chainage to horizontal tangent point.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDeltaChainageToHorizontalTangentPoint(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).DeltaChainageToHorizontalTangentPoint = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDeltaChainageToVerticalTangentPointSpecified(object additionalDetails)
        {
            // Guards GetDeltaChainageToVerticalTangentPoint.
            return ((RoadRunnerCommon)additionalDetails).RRNearestVerticalTangentPointSpecified;
        }

        /// <summary>
        /// Gets the delta chainage to vertical tangent point.
        /// </summary>
        /// <value>
        /// The delta chainage to vertical tangent point.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetDeltaChainageToVerticalTangentPoint(object additionalDetails)
        {
            // Read only when IsDeltaChainageToVerticalTangentPointSpecified is true.
            return ((RoadRunnerCommon)additionalDetails).RRNearestVerticalTangentPoint;
        }

        /// <summary>
        /// Sets the delta chainage to vertical tangent point.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDeltaChainageToVerticalTangentPoint(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).DeltaChainageToVerticalTangentPoint = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsPerpendicularSlopeDistanceSpecified(object additionalDetails)
        {
            // Only the presence flag of the square slope distance is read here, and it is taken
            // from the road element type.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadSquareSlopeDistSpecified;
        }

        /// <summary>
        /// Sets the perpendicular slope distance.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPerpendicularSlopeDistance(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).PerpendicularSlopeDistance = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsHorizontalOffsetReferenceFeatureSpecified(object additionalDetails)
        {
            // The stake check offset maps to the horizontal offset of the reference feature. Read
            // it only when this flag is true.
            return ((RoadRunnerCommon)additionalDetails).RRStakeCheckOffsetSpecified;
        }

        /// <summary>
        /// Gets the horizontal offset reference feature.
        /// </summary>
        /// <value>
        /// The horizontal offset reference feature.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetHorizontalOffsetReferenceFeature(object additionalDetails)
        {
            // Read only after IsHorizontalOffsetReferenceFeatureSpecified returns true.
            return ((RoadRunnerCommon)additionalDetails).RRStakeCheckOffset;
        }

        /// <summary>
        /// Sets the horizontal offset reference feature.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetHorizontalOffsetReferenceFeature(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).HorizontalOffsetReferenceFeature = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDeltaHeightSpecified(object additionalDetails)
        {
            // Guards GetDeltaHeight.
            return ((RoadRunnerCommon)additionalDetails).RRStakeCheckHeightDiffSpecified;
        }

        /// <summary>
        /// Gets the delta height.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetDeltaHeight(object additionalDetails)
        {
            // Stake check height difference. No setter in this class targets it.
            return ((RoadRunnerCommon)additionalDetails).RRStakeCheckHeightDiff;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsActualOffsetAngletoAlignment(object additionalDetails)
        {
            // Guards GetActualOffsetAngletoAlignment. It is read from the road element type.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadActualAngletoAlignmentSpecified;
        }

        /// <summary>
        /// Gets the actual offset angle to alignment.
        /// </summary>
        /// <value>
        /// The actual offset angle to alignment.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetActualOffsetAngletoAlignment(object additionalDetails)
        {
            // Read only when IsActualOffsetAngletoAlignment is true.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadActualAngletoAlignment;
        }

        /// <summary>
        /// Sets the actual offset angle to alignment.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetActualOffsetAngletoAlignment(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).ActualOffsetAngletoAlignment = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsDefinedOffsetAngletoAlignment(object additionalDetails)
        {
            // Guards GetDefinedOffsetAngletoAlignment.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadDefinedAngleToAlignmentSpecified;
        }

        /// <summary>
        /// Gets the defined offset angle to alignment.
        /// </summary>
        /// <value>
        /// The defined offset angle to alignment.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetDefinedOffsetAngletoAlignment(object additionalDetails)
        {
            // Read only when IsDefinedOffsetAngletoAlignment is true.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RoadDefinedAngleToAlignment;
        }

        /// <summary>
        /// Sets the defined offset angle to alignment.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDefinedOffsetAngletoAlignment(object surveyResult, double value)
        {
            ((IRoadSurveyResult)surveyResult).DefinedOffsetAngletoAlignment = value;
        }

        /// <summary>
        /// Gets the offset direction method.
        /// </summary>
        /// <value>
        /// The offset direction method.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object" />.
        /// </returns>
        internal static object GetOffsetDirectionMethod(object additionalDetails)
        {
            // The offset direction method is returned as raw text. It has to go through
            // SetOffSetDirectionKind before SetOffsetDirectionMethod can store it.
            return ((RoadRunnerCommon)additionalDetails).RROffsetDirectionMethod;
        }

        /// <summary>
        /// Converts the offset direction method.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// The <see cref="OffsetDirectionKind" />.
        /// </returns>
        internal static OffsetDirectionKind SetOffSetDirectionKind(object value)
        {
            // Despite the Set prefix, this only converts text to OffsetDirectionKind. It writes
            // nothing. The (string) cast behaves as in GetSegmentKind: null passes, other types
            // throw.
            return ToOffSetDirectionKind((string)value);
        }

        /// <summary>
        /// Sets the offset direction.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetOffsetDirectionMethod(object surveyResult, OffsetDirectionKind value)
        {
            ((IRoadSurveyResult)surveyResult).OffsetDirection = value;
        }

        #region RoadReferenceDtmSurveyResult

        /// <summary>
        /// Gets the name of the reference dtm.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        internal static object GetReferenceDtmName(object additionalDetails)
        {
            // The layer name comes back as object and may be null. SetReferenceDtmName casts it
            // with (String), which lets null through but throws InvalidCastException for any
            // non-string value.
            return ((RoadRunnerCommon)additionalDetails).RRDTM2ndLayerName;
        }

        /// <summary>
        /// Determines whether [is additional details dtm height2 nd layer specified].
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// <c>true</c> if [is height 2nd layer dtm specified] [the specified additional details]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsReferenceHeight2NdLayerDtmSpecified(object additionalDetails)
        {
            // Guards GetReferenceHeight2NdLayer.
            return ((RoadRunnerCommon)additionalDetails).RRDTMHeight2ndLayerSpecified;
        }

        /// <summary>
        /// Determines whether [is additional details dtm height difference2 nd layer specified] [the specified additional details].
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// <c>true</c> if [is height difference2 nd layer dtm specified] [the specified additional details]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsReferenceHeightDifference2NdLayerDtmSpecified(object additionalDetails)
        {
            // Guards GetReferenceHeightDifference2NdLayer.
            return ((RoadRunnerCommon)additionalDetails).RRDTMHeightDiff2ndLayerSpecified;
        }

        /// <summary>
        /// Gets the reference flow dir2 nd layer.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// Flow dir 2nd layer
        /// </returns>
        internal static object GetReferenceFlowDir2NdLayer(object additionalDetails)
        {
            // The flow direction comes back as object, while SetReferenceFlowDir2NdLayer takes a
            // double. The caller has to convert between them, and a null or non-numeric value
            // fails at that conversion, not here. No presence check for this field exists in this
            // class.
            return ((RoadRunnerCommon)additionalDetails).RRDTMFlowDir2ndLayer;
        }

        /// <summary>
        /// Determines whether [is additional details dtm flow ratio2 nd layer specified] [the specified additional details].
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// <c>true</c> if [is flow ratio2 nd layer dtm specified] [the specified additional details]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsReferenceFlowRatio2NdLayerDtmSpecified(object additionalDetails)
        {
            // Guards GetReferenceFlowRatio2NdLayer.
            return ((RoadRunnerCommon)additionalDetails).RRDTMFlowRatio2ndLayerSpecified;
        }

        /// <summary>
        /// Sets the name of the reference dtm.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetReferenceDtmName(object surveyResult, object value)
        {
            ((RoadReferenceDTMSurveyResult)surveyResult).Name = (String)value;
        }

        /// <summary>
        /// Gets the reference height2 nd layer.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// height 2nd layer
        /// </returns>
        internal static double GetReferenceHeight2NdLayer(object additionalDetails)
        {
            // This is the absolute height of the second DTM layer, not a difference. Its presence
            // flag is RRDTMHeight2ndLayerSpecified.
            return ((RoadRunnerCommon)additionalDetails).RRDTMHeight2ndLayer;
        }

        /// <summary>
        /// Gets the reference height difference of 2nd layer.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// height difference 2nd layer
        /// </returns>
        internal static double GetReferenceHeightDifference2NdLayer(object additionalDetails)
        {
            // This value is a height difference on the second layer. The setter usually paired
            // with it, SetReferenceHeight2NdLayer, writes DeltaHeightDTM, and
            // GetReferenceHeight2NdLayer reads an absolute layer height. When wiring a mapping,
            // check which of the two getters feeds DeltaHeightDTM.
            return ((RoadRunnerCommon)additionalDetails).RRDTMHeightDiff2ndLayer;
        }

        /// <summary>
        /// Sets the delta height dtm.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetReferenceHeight2NdLayer(object surveyResult, double value)
        {
            ((RoadReferenceDTMSurveyResult)surveyResult).DeltaHeightDTM = value;
        }

        /// <summary>
        /// Sets the flow direction dtm.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetReferenceFlowDir2NdLayer(object surveyResult, double value)
        {
            ((RoadReferenceDTMSurveyResult)surveyResult).FlowDirection = value;
        }

        /// <summary>
        /// Gets the reference flow ratio2 nd layer.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// flow ratio 2nd layer
        /// </returns>
        internal static double GetReferenceFlowRatio2NdLayer(object additionalDetails)
        {
            // Flow ratio of the second DTM layer. Read it only when
            // IsReferenceFlowRatio2NdLayerDtmSpecified is true; otherwise the field cannot be told
            // apart from an absent value.
            return ((RoadRunnerCommon)additionalDetails).RRDTMFlowRatio2ndLayer;
        }

        /// <summary>
        /// Determines whether [is almost zero] [the specified this double].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        /// <c>true</c> if [is almost zero] [the specified this double]; otherwise, <c>false</c>.
        /// </returns>
        internal static bool IsAlmostZero(double value)
        {
            // The tolerance is the one MathPrecision.AlmostZero applies, not a value set here.
            return MathPrecision.AlmostZero(value);
        }


        /// <summary>
        /// Sets the flow ratio2 nd layer dtm.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetReferenceFlowRatio2NdLayer(object surveyResult, double value)
        {
            ((RoadReferenceDTMSurveyResult)surveyResult).FlowRatio = value;
        }

        #endregion


        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsVerticalOffsetSpecified(object additionalDetails)
        {
            // Flag for the actual vertical offset of the second reference line. No getter for that
            // value exists here.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineActualVertOffsetSpecified;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsHorizonatalOffsetSpecified(object additionalDetails)
        {
            // Guards GetActualOffset.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineActualHzOffsetSpecified;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsOffsetSpecified(object additionalDetails)
        {
            // Despite its general name, this guards the defined vertical offset, which
            // GetHeightOffset reads.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineDefinedVertOffsetSpecified;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsHorizontalOffsetSpecified(object additionalDetails)
        {
            // Guards GetOffset, the defined horizontal offset.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineDefinedHzOffsetSpecified;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsChainageSpecified(object additionalDetails)
        {
            // Flag for the chainage of the second reference line. It is read from the road element
            // type, while IsChainageSpecified1 reads the reference line common block.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineChainageSpecified;
        }

        #region RoadRefernceLinmiviLorResult

        /// <summary>
        /// Sets the chainage.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetChainage(object surveyResult, double value)
        {
            ((RoadReferenceLinmiviLorResult)surveyResult).Chainage = value;
        }

        /// <summary>
        /// Gets the actual horizontal offset of a roadreferenceline.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetActualOffset(object additionalDetails)
        {
            // Actual horizontal offset of the second reference line.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineActualHzOffset;
        }

        /// <summary>
        /// Sets the actual horizontal offset of a roadreferenceline.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetActualOffset(object surveyResult, double value)
        {
            ((RoadReferenceLinmiviLorResult)surveyResult).ActualHorizontalOffset = value;
        }

        /// <summary>
        /// Sets the actual vertical offset of a roadreferenceline.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="additionalDetails">The additional details.</param>
        internal static void SetActualVerticalOffset(object surveyResult, double additionalDetails)
        {
            ((RoadReferenceLinmiviLorResult)surveyResult).ActualVerticalOffset = additionalDetails;
        }

        /// <summary>
        /// Gets the defined horizontal offset of a roadreferenceline.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetOffset(object additionalDetails)
        {
            // Defined horizontal offset of the second reference line.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineDefinedHzOffset;
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetOffset(object surveyResult, double value)
        {
            ((RoadReferenceLinmiviLorResult)surveyResult).DefinedHorizontalOffset = value;
        }

        /// <summary>
        /// Gets the heightoffset of a roadreferenceline.
        /// </summary>
        /// <value>
        /// The offset.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetHeightOffset(object additionalDetails)
        {
            // Defined vertical offset of the second reference line, stored as
            // DefinedVerticalOffset.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).Road2ndLineDefinedVertOffset;
        }

        /// <summary>
        /// Sets the heightoffset.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetHeightOffset(object surveyResult, double value)
        {
            ((RoadReferenceLinmiviLorResult)surveyResult).DefinedVerticalOffset = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsChainageSpecified1(object additionalDetails)
        {
            // The methods with suffix 1 read RefLineCommon and write IStakeoutPointParameter. They
            // are not interchangeable with the road element versions above.
            return ((RefLineCommon)additionalDetails).RefLineChainageSpecified;
        }

        /// <summary>
        /// Gets the chainage.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetChainage1(object additionalDetails)
        {
            // Read only when IsChainageSpecified1 is true.
            return ((RefLineCommon)additionalDetails).RefLineChainage;
        }

        /// <summary>
        /// Sets the chainage.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetChainage1(object surveyResult, double value)
        {
            ((IStakeoutPointParameter)surveyResult).Chainage = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsHeightOffsetSpecified(object additionalDetails)
        {
            // Guards GetHeightOffset1.
            return ((RefLineCommon)additionalDetails).RefLineHtOffsetSpecified;
        }

        /// <summary>
        /// Gets the height offset.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetHeightOffset1(object additionalDetails)
        {
            // Read only when IsHeightOffsetSpecified is true.
            return ((RefLineCommon)additionalDetails).RefLineHtOffset;
        }

        /// <summary>
        /// Sets the height offset.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetHeightOffset1(object surveyResult, double value)
        {
            ((IStakeoutPointParameter)surveyResult).HeightOffset = value;
        }

        /// <summary>
        /// Check if the value is specified or has already a value.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="bool" />.
        /// </returns>
        internal static bool IsOffsetSpecified1(object additionalDetails)
        {
            // Guards GetOffset1.
            return ((RefLineCommon)additionalDetails).RefLineOffsetSpecified;
        }

        /// <summary>
        /// Gets the offset.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double" />.
        /// </returns>
        internal static double GetOffset1(object additionalDetails)
        {
            // Read only when IsOffsetSpecified1 is true.
            return ((RefLineCommon)additionalDetails).RefLineOffset;
        }

        /// <summary>
        /// Sets the offset.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetOffset1(object surveyResult, double value)
        {
            ((IStakeoutPointParameter)surveyResult).Offset = value;
        }

        /// <summary>
        /// Gets the name of the road job.
        /// </summary>
        /// <value>
        /// The name of the road job.
        /// </value>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object" />.
        /// </returns>
        internal static object GetRoadJobName(object additionalDetails)
        {
            // The road job name comes back as object. SetRoadJobName casts it with (String), so
            // null passes and other types throw.
            return ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)additionalDetails).RRRoadJobName;
        }

        /// <summary>
        /// Sets the name of the road job.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetRoadJobName(object surveyResult, object value)
        {
            ((IStakeoutRoadParameter)surveyResult).RoadJobName = (String)value;
        }

        /// <summary>
        /// Sets the name of the road element.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetRoadElementName(object surveyResult, object value)
        {
            ((IStakeoutRoadParameter)surveyResult).RoadElementName = (String)value;
        }

        #endregion


        /// <summary>
        /// Gets the x position of the chip window.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetPositionX(Object additionalDetails)
        {
            // X position of the chip window, boxed as object. It is combined with Yposition into
            // the Vector2D given to SetPosition, so the caller must unbox it to its exact stored
            // type.
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)additionalDetails).Xposition;
        }

        /// <summary>
        /// Gets the y position of the chip window.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetPositionY(Object additionalDetails)
        {
            // Y position of the chip window. Unbox it to the same type as Xposition before
            // building the Vector2D.
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)additionalDetails).Yposition;
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPosition(Object surveyResult, Vector2D value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ChipWindow)surveyResult).Position = value;
        }

        /// <summary>
        /// Gets the height of the chip window.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetHeight(Object additionalDetails)
        {
            // The chip window height is returned boxed. No chip window height setter appears here,
            // and SetHeight targets CameraCalibration, not ChipWindow.
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)additionalDetails).ChipWindowHeight;
        }

        /// <summary>
        /// Gets the width of the chip window.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetWidth(Object additionalDetails)
        {
            // The chip window width is returned boxed, and SetWidth on ChipWindow takes a Double.
            // The boxed value must be unboxed to its exact type before it is widened.
            return ((HexagonLandXMLSurveyTPSCalibrationChipWindow)additionalDetails).ChipWindowWidth;
        }

        /// <summary>
        /// Sets the width.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetWidth(Object surveyResult, Double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ChipWindow)surveyResult).Width = value;
        }

        /// <summary>
        /// Gets the pixel size.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPixelSizeX(Object additionalDetails)
        {
            // Pixel size of the camera, stored as XPixelSize.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).PixelSize;
        }

        /// <summary>
        /// Sets the pixel size.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPixelSizeX(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).XPixelSize = value;
        }

        /// <summary>
        /// Gets the pixel scale.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPixelSizeY(Object additionalDetails)
        {
            // Despite the Y in the method name, this reads the PixelScale field of the camera
            // info, not a second pixel size. SetPixelSizeY stores it in YPixelScale, so the value
            // stays a scale the whole way through. Code that expects a Y pixel size in the same
            // unit as XPixelSize must not take it from here.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).PixelScale;
        }

        /// <summary>
        /// Sets the pixel scale.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPixelSizeY(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).YPixelScale = value;
        }

        /// <summary>
        /// Sets the height.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetHeight(Object surveyResult, int value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).Height = value;
        }

        /// <summary>
        /// Gets the chip dimension height.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetHeight1(Object additionalDetails)
        {
            // The chip dimension height is returned boxed. SetHeight on CameraCalibration takes an
            // int, so the stored type decides whether a plain unbox works or a conversion is
            // needed.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ChipDimensionHeight;
        }

        /// <summary>
        /// Sets the width.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetWidth1(Object surveyResult, int value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).Width = value;
        }

        /// <summary>
        /// Gets the chip dimension width.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static object GetWidth1(Object additionalDetails)
        {
            // The chip dimension width is returned boxed, for SetWidth1, which takes an int on
            // CameraCalibration. It is separate from the chip window width above.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ChipDimensionWidth;
        }

        /// <summary>
        /// Gets the distortion k1.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetDistortionK1(Object additionalDetails)
        {
            // The first radial distortion coefficient goes to CameraCalibration.K1.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).DistortionK1;
        }

        /// <summary>
        /// Gets the distortion k2.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetDistortionK2(Object additionalDetails)
        {
            // The second distortion coefficient is read here, but no K2 setter exists in this
            // class.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).DistortionK2;
        }

        /// <summary>
        /// Sets the distortion k1.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetDistortionK1(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).K1 = value;
        }

        /// <summary>
        /// Gets the chip window.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        internal static Object GetChipWindow(Object additionalDetails)
        {
            // This returns the file's chip window element, not a model object. SetChipWindow casts
            // its value to IChipWindow, so that element has to be mapped to a model ChipWindow
            // first. Passing it straight through throws InvalidCastException.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ChipWindow;
        }

        /// <summary>
        /// Sets the chip window.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetChipWindow(Object surveyResult, Object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).ChipWindow = (Alrinor.Sprout.Dom.Imaging.IChipWindow)value;
        }

        /// <summary>
        /// Sets the exterior orientation.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetExteriorOrientation(Object surveyResult, Object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.CameraCalibration)surveyResult).ExteriorOrientation = (Alrinor.Sprout.Dom.Imaging.IExteriorOrientation)value;
        }

        /// <summary>
        /// Gets the principal point x.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPrincipalPointX(Object additionalDetails)
        {
            // This getter is named for a principal point, but it reads the projection centre X of
            // the image exterior orientation. SetPrincipalPoint stores the three projection centre
            // values as ExteriorOrientation.PrincipalPoint. Interior orientation has its own
            // principal point, which GetPrincipalPointX1 reads.
            return ((TPSImageExteriorOrientation)additionalDetails).ProjectionCenterX;
        }

        /// <summary>
        /// Gets the principal point y.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPrincipalPointY(Object additionalDetails)
        {
            // Y component of the projection centre. It feeds the same Vector3D as the X and Z
            // getters, so all three must come from the same TPSImageExteriorOrientation instance.
            return ((TPSImageExteriorOrientation)additionalDetails).ProjectionCenterY;
        }

        /// <summary>
        /// Gets the principal point z.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPrincipalPointZ(Object additionalDetails)
        {
            // Z component of the projection centre. It goes into the same Vector3D passed to
            // SetPrincipalPoint.
            return ((TPSImageExteriorOrientation)additionalDetails).ProjectionCenterZ;
        }

        /// <summary>
        /// Sets the principal point.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPrincipalPoint(Object surveyResult, Vector3D value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)surveyResult).PrincipalPoint = value;
        }

        /// <summary>
        /// Gets the phi.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPhi(Object additionalDetails)
        {
            return ((TPSImageExteriorOrientation)additionalDetails).Phi;
        }

        /// <summary>
        /// Sets the phi.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPhi(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)surveyResult).Phi = value;
        }

        /// <summary>
        /// Gets the theta.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetTheta(Object additionalDetails)
        {
            return ((TPSImageExteriorOrientation)additionalDetails).Theta;
        }

        /// <summary>
        /// Sets the theta.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetTheta(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)surveyResult).Theta = value;
        }

        /// <summary>
        /// Gets the kappa.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetAlpha(Object additionalDetails)
        {
            // The name says Alpha, but this returns the Kappa rotation of the image exterior
            // orientation. SetAlpha writes it back into Kappa, so the file field and the model
            // field match even though the method names differ.
            return ((TPSImageExteriorOrientation)additionalDetails).Kappa;
        }

        /// <summary>
        /// Sets the kappa.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetAlpha(Object surveyResult, double value)
        {
            ((Alrinor.Sprout.Dom.Imaging.ExteriorOrientation)surveyResult).Kappa = value;
        }

        /// <summary>
        /// Gets the projection center x.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationPrinicipalPointX(Object additionalDetails)
        {
            // The camera info element carries its own projection centre, separate from the one on
            // TPSImageExteriorOrientation. This getter and the Y and Z getters after it read the
            // camera info copy. Mixing components from the two sources would give a point that
            // appears in neither.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ProjectionCenterX;
        }

        /// <summary>
        /// Gets the projection center y.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationPrinicipalPointY(Object additionalDetails)
        {
            // Y of the projection centre held on the camera info. It pairs with the X and Z
            // getters on the same element.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ProjectionCenterY;
        }

        /// <summary>
        /// Gets the projection center z.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationPrinicipalPointZ(Object additionalDetails)
        {
            // Z of the projection centre held on the camera info. It pairs with the X and Y
            // getters on the same element.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).ProjectionCenterZ;
        }

        /// <summary>
        /// Gets the phi.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationPhi(Object additionalDetails)
        {
            // Phi from the camera info element. GetPhi reads the same angle from the per-image
            // exterior orientation, and both are stored through SetPhi.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).Phi;
        }

        /// <summary>
        /// Gets the theta.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationTheta(Object additionalDetails)
        {
            // Theta from the camera info element. GetTheta reads the same angle from the per-image
            // exterior orientation.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).Theta;
        }

        /// <summary>
        /// Gets the kappa.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetExteriorOrientationAlpha(Object additionalDetails)
        {
            // As in GetAlpha, Alpha in the name means Kappa. This one reads it from the camera
            // info element instead of the per-image exterior orientation.
            return ((HexagonLandXMLSurveyTPSCalibrationCameraInfo)additionalDetails).Kappa;
        }
        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetName(Object surveyResult, Object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)surveyResult).Name = (String)value;
        }

        /// <summary>
        /// Determines whether the specified path has extension.
        /// </summary>
        /// <param name="path">A path to check.</param>
        /// <returns>
        /// <c>true</c> if the path has an extension; otherwise, <c>false</c>.
        /// </returns>
        internal static bool HasExtension(Object path)
        {
            // Path.HasExtension returns false for null, for a name without a dot and for one
            // ending in a dot. "img.jpg" gives true, and "img" or "img." give false. On .NET
            // Framework it throws ArgumentException if the path holds invalid path characters. The
            // (String) cast throws for non-string input.
            return Path.HasExtension((String)path);
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <returns>
        /// The <see cref="String"/>.
        /// </returns>
        internal static Object GetName(Object surveyResult)
        {
            // Returns the image name as object so it can feed HasExtension directly. It must be a
            // Dom.Imaging.Image, or the cast throws.
            return ((Alrinor.Sprout.Dom.Imaging.Image)surveyResult).Name;
        }

        /// <summary>
        /// Gets the principal point x.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPrincipalPointX1(Object additionalDetails)
        {
            // Principal point of the interior orientation, in image coordinates.
            // SetPrincipalPointXY stores it as a Vector2D on InteriorOrientation, unlike the 3D
            // point on ExteriorOrientation.
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)additionalDetails).PrincipalPntX;
        }

        /// <summary>
        /// Gets the principal point y.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetPrincipalPointY1(Object additionalDetails)
        {
            // Y half of the interior principal point. Read it from the same InteriorOrientation
            // element as X.
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)additionalDetails).PrincipalPntY;
        }

        /// <summary>
        /// Sets the principal point xy.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetPrincipalPointXY(Object surveyResult, Vector2D value)
        {
            ((Alrinor.Sprout.Dom.Imaging.InteriorOrientation)surveyResult).PrincipalPoint = value;
        }

        /// <summary>
        /// Gets the cross hair x.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetCrossHairX(Object additionalDetails)
        {
            // Cross hair X position, stored together with Y through SetCrossHairXY as one
            // Vector2D.
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)additionalDetails).CrossHairPosX;
        }

        /// <summary>
        /// Gets the cross hair y.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetCrossHairY(Object additionalDetails)
        {
            // Cross hair Y position. Take it from the same element as the X value so the pair
            // stays consistent.
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)additionalDetails).CrossHairPosY;
        }

        /// <summary>
        /// Sets the cross hair xy.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetCrossHairXY(Object surveyResult, Vector2D value)
        {
            ((Alrinor.Sprout.Dom.Imaging.InteriorOrientation)surveyResult).CrossHair = value;
        }

        /// <summary>
        /// Gets the camera constant.
        /// </summary>
        /// <param name="additionalDetails">The additional details.</param>
        /// <returns>
        /// The <see cref="double"/>.
        /// </returns>
        internal static double GetCameraConstant(Object additionalDetails)
        {
            // The camera constant is only read here. No setter in this class writes it, so it
            // reaches the model by some other path.
            return ((HexagonLandXMLSurveyTPSCalibrationInteriorOrientation)additionalDetails).CameraConstant;
        }

        /// <summary>
        /// Sets the name.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetName1(Object surveyResult, Object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Panorama)surveyResult).Name = (String)value;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <returns>
        /// The <see cref="String"/>.
        /// </returns>
        internal static Object GetName1(Object surveyResult)
        {
            // Panorama counterpart of GetName. It needs a Dom.Imaging.Panorama, not an Image.
            return ((Alrinor.Sprout.Dom.Imaging.Panorama)surveyResult).Name;
        }

        /// <summary>
        /// Sets the image kind.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetImageKind(Object surveyResult, Alrinor.Sprout.Dom.Imaging.ImageKind value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)surveyResult).ImageKind = value;
        }

        /// <summary>
        /// Sets the image.
        /// </summary>
        /// <param name="surveyResult">The survey result.</param>
        /// <param name="value">The value.</param>
        internal static void SetImage(Object surveyResult, Object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Panorama)surveyResult).Image = (Alrinor.Sprout.Dom.Imaging.IImage)value;
        }
    }
}
