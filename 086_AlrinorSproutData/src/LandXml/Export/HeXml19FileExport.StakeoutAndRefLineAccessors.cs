/*
 * Moves values between domain stakeout and road results and the HeXml 1.9 serialization classes,
 * using static accessors that each take an untyped object and cast it to one fixed type. Getters
 * read one property from a domain interface for road crown, DTM, point stakeout, reference line,
 * line segment or arc results. Setters write one field on a RoadRunner road, stakeout,
 * RefLineCommon or RoadRunnerCommon element, or attach a whole element array to the application
 * results. A value setter and its Specified setter are separate calls on separate properties, so a
 * caller must make both. No accessor keeps state, checks ranges or converts units, and a wrong
 * argument type fails at the cast with InvalidCastException.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Writes only the flag; RoadHeightDiffMidStringline keeps whatever
        /// SetRoadHeightDiffMidStringline last stored, so the two calls are independent and can run
        /// in either order.
        /// </summary>
        internal static void SetRoadHeightDiffMidStringlineSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffMidStringlineSpecified = value;
        }

        /// <summary>
        /// Stores the double exactly as passed, in the caller's units and sign, and leaves
        /// RoadHeightDiffMidStringlineSpecified as it was.
        /// </summary>
        internal static void SetRoadHeightDiffMidStringline(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffMidStringline = value;
        }

        /// <summary>
        /// Flag companion of SetRoadLeftCrossSlopeHeightDiff; passing false changes only the flag
        /// and does not reset the stored difference.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeHeightDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeHeightDiffSpecified = value;
        }

        /// <summary>
        /// Reads through IRoadCrownSurveyResult, so any object implementing that interface is
        /// accepted; other types throw InvalidCastException, and null throws NullReferenceException
        /// on the property read.
        /// </summary>
        internal static double GetCrownDeltaHeightLeftSurfaceGrade(object a)
        {
            return ((IRoadCrownSurveyResult)a).DeltaHeightLeftSurfaceGrade;
        }

        /// <summary>
        /// Nothing here checks the value, so NaN or infinity is stored on the road element
        /// unchanged.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeHeightDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeHeightDiff = value;
        }

        /// <summary>
        /// Right-side counterpart of GetCrownDeltaHeightLeftSurfaceGrade, reading the same crown
        /// result interface.
        /// </summary>
        internal static double GetCrownDeltaHeightRightSurfaceGrade(object a)
        {
            return ((IRoadCrownSurveyResult)a).DeltaHeightRightSurfaceGrade;
        }

        /// <summary>
        /// Sets only the flag for RoadRightCrossSlopeHeightDiff; the value is written by
        /// SetRoadRightCrossSlopeHeightDiff.
        /// </summary>
        internal static void SetRoadRightCrossSlopeHeightDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiffSpecified =
                value;
        }

        /// <summary>
        /// Plain assignment with no rounding, so the element holds the full double precision of the
        /// argument.
        /// </summary>
        internal static void SetRoadRightCrossSlopeHeightDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeHeightDiff = value;
        }

        /// <summary>
        /// The left, right and middle stringline offset getters all read the same
        /// IRoadCrownSurveyResult, so one result object can serve all three calls.
        /// </summary>
        internal static double GetCrownOffsetLeftStringline(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetLeftStringline;
        }

        /// <summary>
        /// Same cast and failure behaviour as GetCrownOffsetLeftStringline, reading the right-hand
        /// offset.
        /// </summary>
        internal static double GetCrownOffsetRightStringline(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetRightStringline;
        }

        /// <summary>
        /// Returns the middle stringline offset unchanged; its sign convention comes from the
        /// result object, not from this accessor.
        /// </summary>
        internal static double GetCrownOffsetMiddleStringline(object a)
        {
            return ((IRoadCrownSurveyResult)a).OffsetMiddleStringline;
        }

        /// <summary>
        /// Flag for RoadOffsetMidStringline; setting it true while the value setter is never called
        /// leaves the field at whatever value the element already held.
        /// </summary>
        internal static void SetRoadOffsetMidStringlineSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringlineSpecified = value;
        }

        /// <summary>
        /// Stores the mid stringline offset as given, without reference to the left or right
        /// offsets.
        /// </summary>
        internal static void SetRoadOffsetMidStringline(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadOffsetMidStringline = value;
        }

        /// <summary>
        /// Flag companion of SetRoadLeftCrossSlopeRatio.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeRatioSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeRatioSpecified = value;
        }

        /// <summary>
        /// Returns LeftSurfaceGradeRatio as stored on the crown result, with no conversion between
        /// ratio and percent.
        /// </summary>
        internal static double GetCrownLeftSurfaceGradeRatio(object a)
        {
            return ((IRoadCrownSurveyResult)a).LeftSurfaceGradeRatio;
        }

        /// <summary>
        /// Writes the left cross-slope ratio unchanged; a value of 0 is stored as 0 and is not
        /// treated as absent.
        /// </summary>
        internal static void SetRoadLeftCrossSlopeRatio(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadLeftCrossSlopeRatio = value;
        }

        /// <summary>
        /// Right-side counterpart of GetCrownLeftSurfaceGradeRatio.
        /// </summary>
        internal static double GetCrownRightSurfaceGradeRatio(object a)
        {
            return ((IRoadCrownSurveyResult)a).RightSurfaceGradeRatio;
        }

        /// <summary>
        /// Flag companion of SetRoadRightCrossSlopeRatio; independent of the left-side flag.
        /// </summary>
        internal static void SetRoadRightCrossSlopeRatioSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatioSpecified = value;
        }

        /// <summary>
        /// Stores the right cross-slope ratio as given.
        /// </summary>
        internal static void SetRoadRightCrossSlopeRatio(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeRatio = value;
        }

        /// <summary>
        /// Reads the right surface grade width from the crown result interface.
        /// </summary>
        internal static double GetCrownRightSurfaceGradeWidth(object a)
        {
            return ((IRoadCrownSurveyResult)a).RightSurfaceGradeWidth;
        }

        /// <summary>
        /// Flag companion of SetRoadRightCrossSlopeWidth.
        /// </summary>
        internal static void SetRoadRightCrossSlopeWidthSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeWidthSpecified = value;
        }

        /// <summary>
        /// Assigns the width directly; negative values are not rejected here.
        /// </summary>
        internal static void SetRoadRightCrossSlopeWidth(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadRightCrossSlopeWidth = value;
        }

        /// <summary>
        /// Returns the crown's own height difference, separate from the left and right surface
        /// grade differences read above.
        /// </summary>
        internal static double GetCrownDeltaHeightCrown(object a)
        {
            return ((IRoadCrownSurveyResult)a).DeltaHeightCrown;
        }

        /// <summary>
        /// Flag companion of SetRoadHeightDiffCrown.
        /// </summary>
        internal static void SetRoadHeightDiffCrownSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffCrownSpecified = value;
        }

        /// <summary>
        /// Stores the crown height difference on the road element unchanged.
        /// </summary>
        internal static void SetRoadHeightDiffCrown(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadHeightDiffCrown = value;
        }

        /// <summary>
        /// Stringline names are read from IStakeoutRoadCrownParameter, a parameter interface rather
        /// than the survey result interface used by the numeric crown getters, so a different
        /// object is expected here.
        /// </summary>
        internal static object GetCrownLeftStringlineName(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).LeftStringlineName;
        }

        /// <summary>
        /// Returns the right stringline name typed as object, without a cast or null check.
        /// </summary>
        internal static object GetCrownRightStringlineName(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).RightStringlineName;
        }

        /// <summary>
        /// Returns the middle stringline name as object; it can go straight into
        /// SetRoadMidStringlineName if its runtime type is string or it is null.
        /// </summary>
        internal static object GetCrownMiddleStringlineName(object a)
        {
            return ((IStakeoutRoadCrownParameter)a).MiddleStringlineName;
        }

        /// <summary>
        /// The (string) cast lets null through as a null name, but any non-string object throws
        /// InvalidCastException rather than being turned into text.
        /// </summary>
        internal static void SetRoadMidStringlineName(object a, object b)
        {
            ((HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad)a).RoadMidStringlineName = (string)b;
        }

        /// <summary>
        /// Reads the DTM height from IRoadDTMSurveyResult, unchanged.
        /// </summary>
        internal static double GetDtmHeight(object a)
        {
            return ((IRoadDTMSurveyResult)a).DTMHeight;
        }

        /// <summary>
        /// Returns the DTM delta height; the companion flag is set by SetRRDTMDeltaHeightSpecified.
        /// </summary>
        internal static double GetDeltaHeightDtm(object a)
        {
            return ((IRoadDTMSurveyResult)a).DeltaHeightDTM;
        }

        /// <summary>
        /// Casts to RoadRunnerCommon rather than the road element, so any object whose runtime type
        /// is or derives from RoadRunnerCommon is accepted.
        /// </summary>
        internal static void SetRRDTMDeltaHeightSpecified(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMDeltaHeightSpecified = value;
        }

        /// <summary>
        /// Flag companion of SetRRDTMHeightDiff.
        /// </summary>
        internal static void SetRRDTMHeightDiffSpecified(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMHeightDiffSpecified = value;
        }

        /// <summary>
        /// Reads the general IRoadSurveyResult interface, so it accepts any road survey result
        /// implementing it, not only DTM results.
        /// </summary>
        internal static double GetRoadHeightDifference(object a)
        {
            return ((IRoadSurveyResult)a).HeightDifference;
        }

        /// <summary>
        /// Stores the height difference on RoadRunnerCommon exactly as passed.
        /// </summary>
        internal static void SetRRDTMHeightDiff(object a, double value)
        {
            ((RoadRunnerCommon)a).RRDTMHeightDiff = value;
        }

        /// <summary>
        /// Returns the flow direction from the DTM result in the result's own angular unit.
        /// </summary>
        internal static double GetDtmFlowDirection(object a)
        {
            return ((IRoadDTMSurveyResult)a).FlowDirection;
        }

        /// <summary>
        /// Returns the flow ratio from the DTM result; the companion flag is set by
        /// SetRRDTMTriangleFlowRatioSpecified.
        /// </summary>
        internal static double GetDtmFlowRatio(object a)
        {
            return ((IRoadDTMSurveyResult)a).FlowRatio;
        }

        /// <summary>
        /// Writes only the flag; no value is changed by this call.
        /// </summary>
        internal static void SetRRDTMTriangleFlowRatioSpecified(object a, bool value)
        {
            ((RoadRunnerCommon)a).RRDTMTriangleFlowRatioSpecified = value;
        }

        /// <summary>
        /// The job name must be a string or null; other types throw InvalidCastException.
        /// </summary>
        internal static void SetRRDTMJobName(object a, object b)
        {
            ((RoadRunnerCommon)a).RRDTMJobName = (string)b;
        }

        /// <summary>
        /// Sets DesignPointID on the stakeout element; a null argument stores a null ID.
        /// </summary>
        internal static void SetDesignPointID(object a, object b)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointID = (string)b;
        }

        /// <summary>
        /// Flag companion of SetStakeoutCoordinateSystemKind.
        /// </summary>
        internal static void SetStakeoutCoordinateSystemKindSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutCoordinateSystemKindSpecified = value;
        }

        /// <summary>
        /// Takes the serialization enum CoordinateKindType directly, so any mapping from a domain
        /// coordinate kind has to happen before the call.
        /// </summary>
        internal static void SetStakeoutCoordinateSystemKind(object a, CoordinateKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutCoordinateSystemKind = value;
        }

        /// <summary>
        /// Writes only the datum kind flag on the stakeout element.
        /// </summary>
        internal static void SetStakeoutDatumKindSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDatumKindSpecified = value;
        }

        /// <summary>
        /// Flag companion of SetStakeoutHeightKind.
        /// </summary>
        internal static void SetStakeoutHeightKindSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightKindSpecified = value;
        }

        /// <summary>
        /// Takes the serialization enum HeightKindType and assigns it unchanged.
        /// </summary>
        internal static void SetStakeoutHeightKind(object a, HeightKindType value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightKind = value;
        }

        /// <summary>
        /// Stores the design easting unchanged; there is no Specified flag for it in this class.
        /// </summary>
        internal static void SetDesignPointEasting(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointEasting = value;
        }

        /// <summary>
        /// Stores the design northing unchanged, like SetDesignPointEasting.
        /// </summary>
        internal static void SetDesignPointNorthing(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointNorthing = value;
        }

        /// <summary>
        /// Delegates to the reference system's own IsHeightOrthometric; the answer depends entirely
        /// on that object, and this accessor writes nothing.
        /// </summary>
        internal static bool IsHeightOrthometric(object a)
        {
            return ((ICoordinateReferenceSystem)a).IsHeightOrthometric();
        }

        /// <summary>
        /// Writes the orthometric design height; the ellipsoidal one is a separate field set by
        /// SetDesignPointEllHeight.
        /// </summary>
        internal static void SetDesignPointOrthoHeight(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointOrthoHeight = value;
        }

        /// <summary>
        /// Delegates to IsHeightEllipsoidal on the reference system; the result does not depend on
        /// IsHeightOrthometric in this code.
        /// </summary>
        internal static bool IsHeightEllipsoidal(object a)
        {
            return ((ICoordinateReferenceSystem)a).IsHeightEllipsoidal();
        }

        /// <summary>
        /// Writes the ellipsoidal design height without touching DesignPointOrthoHeight.
        /// </summary>
        internal static void SetDesignPointEllHeight(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointEllHeight = value;
        }

        /// <summary>
        /// Returns the azimuth in the unit IPointStakeoutResult uses; no conversion is applied
        /// before SetStakedPointAzimuth could store it.
        /// </summary>
        internal static double GetPointStakeoutAzimuth(object a)
        {
            return ((IPointStakeoutResult)a).Azimuth;
        }

        /// <summary>
        /// Flag companion of SetStakedPointAzimuth.
        /// </summary>
        internal static void SetStakedPointAzimuthSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakedPointAzimuthSpecified = value;
        }

        /// <summary>
        /// Stores the staked azimuth exactly as passed.
        /// </summary>
        internal static void SetStakedPointAzimuth(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakedPointAzimuth = value;
        }

        /// <summary>
        /// Returns the height offset of the point stakeout result unchanged.
        /// </summary>
        internal static double GetPointStakeoutHeightOffset(object a)
        {
            return ((IPointStakeoutResult)a).HeightOffset;
        }

        /// <summary>
        /// Writes DesignPointHeightOffset; no Specified flag is set by this call.
        /// </summary>
        internal static void SetDesignPointHeightOffset(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).DesignPointHeightOffset = value;
        }

        /// <summary>
        /// Flag companion of SetStakeoutDTMHeight.
        /// </summary>
        internal static void SetStakeoutDTMHeightSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDTMHeightSpecified = value;
        }

        /// <summary>
        /// The parameter is a bool, so StakeoutDTMHeight records a yes/no state rather than a
        /// height value.
        /// </summary>
        internal static void SetStakeoutDTMHeight(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutDTMHeight = value;
        }

        /// <summary>
        /// Flag companion of SetStakeout1DCoordDiff.
        /// </summary>
        internal static void SetStakeout1DCoordDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout1DCoordDiffSpecified = value;
        }

        /// <summary>
        /// Stores the 1D coordinate difference unchanged.
        /// </summary>
        internal static void SetStakeout1DCoordDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout1DCoordDiff = value;
        }

        /// <summary>
        /// Stores the 2D coordinate difference; no 2D flag is written here.
        /// </summary>
        internal static void SetStakeout2DCoordDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout2DCoordDiff = value;
        }

        /// <summary>
        /// Flag companion of SetStakeout3DCoordDiff.
        /// </summary>
        internal static void SetStakeout3DCoordDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout3DCoordDiffSpecified = value;
        }

        /// <summary>
        /// Stores the 3D coordinate difference unchanged.
        /// </summary>
        internal static void SetStakeout3DCoordDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).Stakeout3DCoordDiff = value;
        }

        /// <summary>
        /// Writes only the easting difference flag on the stakeout element.
        /// </summary>
        internal static void SetStakeoutEastingDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutEastingDiffSpecified = value;
        }

        /// <summary>
        /// Stores the northing difference as passed.
        /// </summary>
        internal static void SetStakeoutNorthingDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutNorthingDiff = value;
        }

        /// <summary>
        /// Flag companion of SetStakeoutHeightDiff.
        /// </summary>
        internal static void SetStakeoutHeightDiffSpecified(object a, bool value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightDiffSpecified = value;
        }

        /// <summary>
        /// Stores the height difference as passed.
        /// </summary>
        internal static void SetStakeoutHeightDiff(object a, double value)
        {
            ((HexagonLandXMLApplicationResultsApplicationStakeout)a).StakeoutHeightDiff = value;
        }

        /// <summary>
        /// Casts to the concrete List&lt;TechnicalPoint&gt;, so an array or other collection of
        /// technical points throws InvalidCastException; an empty list returns 0.
        /// </summary>
        internal static int GetTechnicalPointListCount(object a)
        {
            return ((List<TechnicalPoint>)a).Count;
        }

        /// <summary>
        /// Casts to ICollection&lt;StakeoutApplication&gt;, so any implementing collection works,
        /// arrays of StakeoutApplication included; an empty one gives 0.
        /// </summary>
        internal static int GetStakeoutApplicationCount(object a)
        {
            return ((ICollection<StakeoutApplication>)a).Count;
        }

        /// <summary>
        /// Assigns the array reference itself without copying, so later changes to that array show
        /// through ApplicationStakeout; a null argument sets the property to null.
        /// </summary>
        internal static void SetApplicationStakeout(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationStakeout =
                (HexagonLandXMLApplicationResultsApplicationStakeout[])b;
        }

        /// <summary>
        /// Like GetTechnicalPointListCount, requires the concrete List type; a list of three
        /// reflineMeasure entries returns 3.
        /// </summary>
        internal static int GetReflineMeasureListCount(object a)
        {
            return ((List<HexagonLandXMLApplicationResultsApplicationReflineMeasure>)a).Count;
        }

        /// <summary>
        /// Attaches the given array reference as ApplicationRefLineStakeout, replacing any earlier
        /// array.
        /// </summary>
        internal static void SetApplicationRefLineStakeout(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationRefLineStakeout =
                (HexagonLandXMLApplicationResultsApplicationRefLineStakeout[])b;
        }

        /// <summary>
        /// Attaches the road element array by reference; null sets ApplicationRoadRunnerRoad to
        /// null.
        /// </summary>
        internal static void SetApplicationRoadRunnerRoad(object a, object b)
        {
            ((HexagonLandXMLApplicationResults)a).ApplicationRoadRunnerRoad =
                (HexagonLandXMLApplicationResultsApplicationRoadRunnerRoad[])b;
        }

        /// <summary>
        /// Flag companion of SetRefLineBasePointEast on RefLineCommon.
        /// </summary>
        internal static void SetRefLineBasePointEastSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineBasePointEastSpecified = value;
        }

        /// <summary>
        /// Stores the base point easting as passed; any type deriving from RefLineCommon is
        /// accepted.
        /// </summary>
        internal static void SetRefLineBasePointEast(object a, double value)
        {
            ((RefLineCommon)a).RefLineBasePointEast = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineBasePointNorth.
        /// </summary>
        internal static void SetRefLineBasePointNorthSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineBasePointNorthSpecified = value;
        }

        /// <summary>
        /// Stores the base point northing as passed.
        /// </summary>
        internal static void SetRefLineBasePointNorth(object a, double value)
        {
            ((RefLineCommon)a).RefLineBasePointNorth = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineMeasHDHinge.
        /// </summary>
        internal static void SetRefLineMeasHDHingeSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasHDHingeSpecified = value;
        }

        /// <summary>
        /// Stores the measured hinge value unchanged.
        /// </summary>
        internal static void SetRefLineMeasHDHinge(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasHDHinge = value;
        }

        /// <summary>
        /// Writes only the SD hinge flag; no value setter for it is in this class.
        /// </summary>
        internal static void SetRefLineMeasSDHingeSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasSDHingeSpecified = value;
        }

        /// <summary>
        /// Writes only the stake offset flag.
        /// </summary>
        internal static void SetRefLineMeasStkOffsetSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkOffsetSpecified = value;
        }

        /// <summary>
        /// Stores the horizontal design hinge value unchanged.
        /// </summary>
        internal static void SetRefLineDesignHingeHor(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignHingeHor = value;
        }

        /// <summary>
        /// Reads the vertical hinge offset through IReferenceLinmiviLorResult; other object types
        /// throw InvalidCastException.
        /// </summary>
        internal static double GetReferenceLineVerticalOffsetHinge(object a)
        {
            return ((IReferenceLinmiviLorResult)a).VerticalOffsetHinge;
        }

        /// <summary>
        /// Stores the vertical design hinge value unchanged.
        /// </summary>
        internal static void SetRefLineDesignHingeVert(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignHingeVert = value;
        }

        /// <summary>
        /// Returns the horizontal distance from the reference line's start point.
        /// </summary>
        internal static double GetReferenceLineHorizontalDistanceStartPoint(object a)
        {
            return ((IReferenceLinmiviLorResult)a).HorizontalDistanceStartPoint;
        }

        /// <summary>
        /// Returns the chainage difference from the reference line result unchanged.
        /// </summary>
        internal static double GetReferenceLineDeltaChainage(object a)
        {
            return ((IReferenceLinmiviLorResult)a).DeltaChainage;
        }

        /// <summary>
        /// Flag companion of the stake chainage fields.
        /// </summary>
        internal static void SetRefLineMeasStkChainageSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkChainageSpecified = value;
        }

        /// <summary>
        /// Stores the design chainage as passed.
        /// </summary>
        internal static void SetRefLineMeasStkDesignChainage(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasStkDesignChainage = value;
        }

        /// <summary>
        /// Returns the horizontal distance to the reference line's end point.
        /// </summary>
        internal static double GetReferenceLineHorizontalDistanceEndPoint(object a)
        {
            return ((IReferenceLinmiviLorResult)a).HorizontalDistanceEndPoint;
        }

        /// <summary>
        /// Flag companion of SetRefLineMeasStkDistEnd.
        /// </summary>
        internal static void SetRefLineMeasStkDistEndSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineMeasStkDistEndSpecified = value;
        }

        /// <summary>
        /// Stores the distance to the end point unchanged.
        /// </summary>
        internal static void SetRefLineMeasStkDistEnd(object a, double value)
        {
            ((RefLineCommon)a).RefLineMeasStkDistEnd = value;
        }

        /// <summary>
        /// Returns the design slope ratio with no conversion.
        /// </summary>
        internal static double GetReferenceLineSlopeRatioDesign(object a)
        {
            return ((IReferenceLinmiviLorResult)a).SlopeRatioDesign;
        }

        /// <summary>
        /// Flag companion of SetRefLineDesignSlopeRatio.
        /// </summary>
        internal static void SetRefLineDesignSlopeRatioSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineDesignSlopeRatioSpecified = value;
        }

        /// <summary>
        /// Stores the design slope ratio as passed.
        /// </summary>
        internal static void SetRefLineDesignSlopeRatio(object a, double value)
        {
            ((RefLineCommon)a).RefLineDesignSlopeRatio = value;
        }

        /// <summary>
        /// The type is stored as a string; a non-string argument throws InvalidCastException.
        /// </summary>
        internal static void SetRefLineType(object a, object b)
        {
            ((RefLineCommon)a).RefLineType = (string)b;
        }

        /// <summary>
        /// Returns the line segment's FeatureId as object, uncast and unchecked.
        /// </summary>
        internal static object GetLineSegmentFeatureId(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).FeatureId;
        }

        /// <summary>
        /// Writes the RefLine_ID property; the argument must be a string or null.
        /// </summary>
        internal static void SetRefLineID(object a, object b)
        {
            ((RefLineCommon)a).RefLine_ID = (string)b;
        }

        /// <summary>
        /// Returns the start position as object; splitting it into easting, northing and height is
        /// left to the caller.
        /// </summary>
        internal static object GetLineSegmentStartPosition(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).StartPosition;
        }

        /// <summary>
        /// Returns the end position as object, in the same form as GetLineSegmentStartPosition.
        /// </summary>
        internal static object GetLineSegmentEndPosition(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).EndPosition;
        }

        /// <summary>
        /// The fully qualified enum type pins the parameter to the HeXml V19 GeodeticDatumKind.
        /// </summary>
        internal static void SetRefLineDatumKind(object a, Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind value)
        {
            ((RefLineCommon)a).RefLineDatumKind = value;
        }

        /// <summary>
        /// Returns the start point ID as object.
        /// </summary>
        internal static object GetLineSegmentStartPointId(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).StartPointId;
        }

        /// <summary>
        /// Stores the start point ID; null is allowed, other non-strings throw.
        /// </summary>
        internal static void SetRefLineStartPointID(object a, object b)
        {
            ((RefLineCommon)a).RefLineStartPointID = (string)b;
        }

        /// <summary>
        /// Flag companion of SetRefLineStartPointEast.
        /// </summary>
        internal static void SetRefLineStartPointEastSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointEastSpecified = value;
        }

        /// <summary>
        /// Stores the start point easting as passed.
        /// </summary>
        internal static void SetRefLineStartPointEast(object a, double value)
        {
            ((RefLineCommon)a).RefLineStartPointEast = value;
        }

        /// <summary>
        /// Writes only the start point northing flag.
        /// </summary>
        internal static void SetRefLineStartPointNorthSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointNorthSpecified = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineStartPointOrthoHeight.
        /// </summary>
        internal static void SetRefLineStartPointOrthoHeightSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineStartPointOrthoHeightSpecified = value;
        }

        /// <summary>
        /// Stores the start point orthometric height unchanged.
        /// </summary>
        internal static void SetRefLineStartPointOrthoHeight(object a, double value)
        {
            ((RefLineCommon)a).RefLineStartPointOrthoHeight = value;
        }

        /// <summary>
        /// Returns the end point ID as object.
        /// </summary>
        internal static object GetLineSegmentEndPointId(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).EndPointId;
        }

        /// <summary>
        /// Stores the end point ID; the cast rules match SetRefLineStartPointID.
        /// </summary>
        internal static void SetRefLineEndPointID(object a, object b)
        {
            ((RefLineCommon)a).RefLineEndPointID = (string)b;
        }

        /// <summary>
        /// Stores the end point easting; no flag is set by this call.
        /// </summary>
        internal static void SetRefLineEndPointEast(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointEast = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineEndPointNorth.
        /// </summary>
        internal static void SetRefLineEndPointNorthSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineEndPointNorthSpecified = value;
        }

        /// <summary>
        /// Stores the end point northing as passed.
        /// </summary>
        internal static void SetRefLineEndPointNorth(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointNorth = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineEndPointOrthoHt.
        /// </summary>
        internal static void SetRefLineEndPointOrthoHtSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineEndPointOrthoHtSpecified = value;
        }

        /// <summary>
        /// Stores the end point orthometric height unchanged.
        /// </summary>
        internal static void SetRefLineEndPointOrthoHt(object a, double value)
        {
            ((RefLineCommon)a).RefLineEndPointOrthoHt = value;
        }

        /// <summary>
        /// Returns the segment length from the parameter object.
        /// </summary>
        internal static double GetLineSegmentLength(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Length;
        }

        /// <summary>
        /// Flag companion of SetRefLineLength.
        /// </summary>
        internal static void SetRefLineLengthSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineLengthSpecified = value;
        }

        /// <summary>
        /// Stores the length as passed; zero or negative values are not rejected here.
        /// </summary>
        internal static void SetRefLineLength(object a, double value)
        {
            ((RefLineCommon)a).RefLineLength = value;
        }

        /// <summary>
        /// Returns the segment azimuth in the parameter's own angular unit.
        /// </summary>
        internal static double GetLineSegmentAzimuth(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Azimuth;
        }

        /// <summary>
        /// Writes only the azimuth flag on RefLineCommon.
        /// </summary>
        internal static void SetRefLineAzimuthSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineAzimuthSpecified = value;
        }

        /// <summary>
        /// Returns the segment grade without conversion.
        /// </summary>
        internal static double GetLineSegmentGrade(object a)
        {
            return ((IStakeoutLineSegmentParameter)a).Grade;
        }

        /// <summary>
        /// Flag companion of SetRefLineGrade.
        /// </summary>
        internal static void SetRefLineGradeSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineGradeSpecified = value;
        }

        /// <summary>
        /// Stores the grade as passed.
        /// </summary>
        internal static void SetRefLineGrade(object a, double value)
        {
            ((RefLineCommon)a).RefLineGrade = value;
        }

        /// <summary>
        /// Arc values come through IStakeoutArcParameter, a different interface from the line
        /// segment one, so a line segment object throws here unless it also implements the arc
        /// interface.
        /// </summary>
        internal static object GetArcFeatureId(object a)
        {
            return ((IStakeoutArcParameter)a).FeatureId;
        }

        /// <summary>
        /// Returns the arc start position as object, uncast.
        /// </summary>
        internal static object GetArcStartPosition(object a)
        {
            return ((IStakeoutArcParameter)a).StartPosition;
        }

        /// <summary>
        /// Writes only the arc start easting flag.
        /// </summary>
        internal static void SetRefLineArcStartPointEastingSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArcStartPointEastingSpecified = value;
        }

        /// <summary>
        /// Stores the arc start northing unchanged.
        /// </summary>
        internal static void SetRefLineArcStartPointNorthing(object a, double value)
        {
            ((RefLineCommon)a).RefLineArcStartPointNorthing = value;
        }

        /// <summary>
        /// Flag companion of SetRefLineArcStartPointOrthoHt.
        /// </summary>
        internal static void SetRefLineArcStartPointOrthoHtSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArcStartPointOrthoHtSpecified = value;
        }

        /// <summary>
        /// Stores the arc start orthometric height unchanged.
        /// </summary>
        internal static void SetRefLineArcStartPointOrthoHt(object a, double value)
        {
            ((RefLineCommon)a).RefLineArcStartPointOrthoHt = value;
        }

        /// <summary>
        /// Returns the arc's MidPointId as object, uncast.
        /// </summary>
        internal static object GetArcMidPointId(object a)
        {
            return ((IStakeoutArcParameter)a).MidPointId;
        }

        /// <summary>
        /// Stores the ID as a string; null is kept, other types throw InvalidCastException.
        /// </summary>
        internal static void SetRefLineArc2ndPointID(object a, object b)
        {
            ((RefLineCommon)a).RefLineArc2ndPointID = (string)b;
        }

        /// <summary>
        /// Returns the arc mid position as object; extracting coordinates is left to the caller.
        /// </summary>
        internal static object GetArcMidPosition(object a)
        {
            return ((IStakeoutArcParameter)a).MidPosition;
        }

        /// <summary>
        /// Stores the easting for the arc's 2nd point as passed.
        /// </summary>
        internal static void SetRefLineArc2ndPointEasting(object a, double value)
        {
            ((RefLineCommon)a).RefLineArc2ndPointEasting = value;
        }

        /// <summary>
        /// Writes only the northing flag for the arc's 2nd point.
        /// </summary>
        internal static void SetRefLineArc2ndPointNorthingSpecified(object a, bool value)
        {
            ((RefLineCommon)a).RefLineArc2ndPointNorthingSpecified = value;
        }
    }
}
