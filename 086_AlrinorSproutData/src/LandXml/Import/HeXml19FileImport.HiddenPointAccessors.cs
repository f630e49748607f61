/*
 * Static accessor helpers that let the import code read fields of deserialized V19 hidden-point,
 * stakeout, level-stakeout and reference-line-stakeout elements, and write the matching members of
 * COGO calculation parameters, COGO and survey results, technical points and stakeout results.
 * Every argument arrives as object and is cast to one concrete or interface type before a single
 * member is read or written, so a wrong runtime type throws InvalidCastException instead of
 * failing to compile. The helpers keep no fields or shared state and can be called in any order.
 * Most value getters come with an Is...Specified flag that callers read separately.
 */
using System;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Stakeout.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Data.LandXml.HeXml.V13;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using V19 = Alrinor.Sprout.Data.LandXml.HeXml.V19;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// LandXML file import implementation class.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Returns the distance-kind member as object, boxing it if it is a value type. Like every
        /// hidden-point accessor here, it throws InvalidCastException for any other element type
        /// and NullReferenceException for null, because the reference cast passes null and the
        /// member read then fails.
        /// </summary>
        internal static object GetHiddenPointDistanceKind(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointDistanceKind;

        /// <summary>
        /// Reports whether a slope distance is present. GetHiddenPointSlopeDistance returns the
        /// stored double whatever this says, so a caller that must tell an absent value from a real
        /// 0.0 has to check this flag first.
        /// </summary>
        internal static bool IsHiddenPointSlopeDistanceSpecified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointSlopeDistanceSpecified;

        /// <summary>
        /// Presence flag paired with GetHiddenPointElevationAngle, read the same way as the slope
        /// distance flag above.
        /// </summary>
        internal static bool IsHiddenPointElevationAngleSpecified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointElevationAngleSpecified;

        /// <summary>
        /// Reads the slope distance with no conversion or validation, so zero, negative or NaN
        /// values pass through as stored.
        /// </summary>
        internal static double GetHiddenPointSlopeDistance(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointSlopeDistance;

        /// <summary>
        /// Returns the elevation angle exactly as stored. Nothing converts it here, so its unit is
        /// whatever unit a caller later passes on, for example to Sine.
        /// </summary>
        internal static double GetHiddenPointElevationAngle(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointElevationAngle;

        /// <summary>
        /// Wraps System.Math.Sin, which expects radians. Sine(Math.PI / 6) gives 0.5, but Sine(30)
        /// gives about -0.988 because 30 is read as radians. NaN or infinite input yields NaN.
        /// </summary>
        internal static double Sine(double angle) => System.Math.Sin(angle);

        /// <summary>
        /// Casts the kind to string and then calls LandXmlFileImport.ToCogoHeightCalculationKind.
        /// Null passes the cast, but a boxed enum or any other non-string object throws
        /// InvalidCastException, so the value must already be text.
        /// </summary>
        internal static CogoHeightCalculationKind ToHeightCalculationKind(object kind) =>
            LandXmlFileImport.ToCogoHeightCalculationKind((string)kind);

        /// <summary>
        /// Needs the concrete CogoCalculationParameter class or a subclass of it. An object that
        /// only implements ICogoCalculationParameter fails this cast;
        /// SetParameterHeightCalculationKind is the setter that accepts it.
        /// </summary>
        internal static void SetHeightCalculationKind(object parameter, CogoHeightCalculationKind kind)
        {
            ((CogoCalculationParameter)parameter).HeightCalculationKind = kind;
        }

        /// <summary>
        /// Casts the point to IPoint3 and stores it through the concrete parameter class. A null
        /// point passes the reference cast and is stored as null.
        /// </summary>
        internal static void SetHeightPoint1(object parameter, object point)
        {
            ((CogoCalculationParameter)parameter).HeightPoint1 = (IPoint3)point;
        }

        /// <summary>
        /// Returns the first vertical distance kind as an untyped object, so callers must cast or
        /// convert it themselves.
        /// </summary>
        internal static object GetHiddenPointVerticalDistanceKind1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVDistKind1;

        /// <summary>
        /// Presence flag for the value that GetHiddenPointVerticalSlopeDistance1 returns.
        /// </summary>
        internal static bool IsHiddenPointVerticalSlopeDistance1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVSlopeDist1Specified;

        /// <summary>
        /// Writes SlopeDistance1 through the concrete class. SetParameterSlopeDistance1 does the
        /// same through the interface.
        /// </summary>
        internal static void SetSlopeDistance1(object parameter, double value)
        {
            ((CogoCalculationParameter)parameter).SlopeDistance1 = value;
        }

        /// <summary>
        /// Returns the first vertical elevation angle as stored. Its presence flag is
        /// IsHiddenPointVerticalElevationAngle1Specified.
        /// </summary>
        internal static double GetHiddenPointVerticalElevationAngle1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVElevAngle1;

        /// <summary>
        /// Reads ElevationAngle1 back from a concrete parameter, so a value already placed on it
        /// can be reused without re-reading the source element.
        /// </summary>
        internal static double GetElevationAngle1(object parameter) =>
            ((CogoCalculationParameter)parameter).ElevationAngle1;

        /// <summary>
        /// Presence flag for GetHiddenPointHeightDifference1.
        /// </summary>
        internal static bool IsHiddenPointHeightDifference1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointDiffHeight1Specified;

        internal static double GetHiddenPointHeightDifference1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointDiffHeight1;

        /// <summary>
        /// Writes HeightDifference1 through the concrete class. SetParameterHeightDifference1 is
        /// the interface-typed counterpart.
        /// </summary>
        internal static void SetHeightDifference1(object parameter, double value)
        {
            ((CogoCalculationParameter)parameter).HeightDifference1 = value;
        }

        /// <summary>
        /// Presence flag for instrument height 1. Read it together with the target height flag to
        /// learn which of the two heights were recorded.
        /// </summary>
        internal static bool IsHiddenPointInstrumentHeight1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointInstrumentHeight1Specified;

        internal static double GetHiddenPointInstrumentHeight1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointInstrumentHeight1;

        /// <summary>
        /// Presence flag for target height 1, paired with GetHiddenPointTargetHeight1.
        /// </summary>
        internal static bool IsHiddenPointTargetHeight1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointTargetHeight1Specified;

        internal static double GetHiddenPointTargetHeight1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointTargetHeight1;

        /// <summary>
        /// Does no arithmetic: whatever offset the caller has worked out is stored unchanged in
        /// HeightOffset1.
        /// </summary>
        internal static void SetHeightOffset1(object parameter, double value)
        {
            ((CogoCalculationParameter)parameter).HeightOffset1 = value;
        }

        /// <summary>
        /// Reads HeightOffset1 back from the concrete class, for example the value that
        /// SetHeightOffset1 stored earlier.
        /// </summary>
        internal static double GetHeightOffset1(object parameter) =>
            ((CogoCalculationParameter)parameter).HeightOffset1;

        /// <summary>
        /// Returns the first auxiliary point reference as object without resolving it to a point.
        /// </summary>
        internal static object GetHiddenPointAuxPoint1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointAuxPoint1;

        /// <summary>
        /// Counterpart of GetHiddenPointAuxPoint1 for the second auxiliary point.
        /// </summary>
        internal static object GetHiddenPointAuxPoint2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointAuxPoint2;

        /// <summary>
        /// The parameter must be a CogoCurveCalculationParameter and the curve must implement
        /// ICurve. Either wrong type throws InvalidCastException; a null curve is stored as null.
        /// </summary>
        internal static void SetCurve(object parameter, object curve)
        {
            ((CogoCurveCalculationParameter)parameter).Curve = (ICurve)curve;
        }

        /// <summary>
        /// Casts to CogoLineSegmentCalculationParameter, a different target from the curve setters
        /// around it. One parameter object satisfies both only if its runtime type converts to
        /// both.
        /// </summary>
        internal static void SetLineSegmentConstructionKind(object parameter, CogoLineSegmentConstructionKind kind)
        {
            ((CogoLineSegmentCalculationParameter)parameter).LineSegmentConstructionKind = kind;
        }

        /// <summary>
        /// Stores the curve method as given, without checking it against the curve or distances
        /// already set.
        /// </summary>
        internal static void SetCurveCalculationMethod(object parameter, CogoCurveCalculationMethod method)
        {
            ((CogoCurveCalculationParameter)parameter).Method = method;
        }

        /// <summary>
        /// Presence flag for the chainage read by GetHiddenPointChainage.
        /// </summary>
        internal static bool IsHiddenPointChainageSpecified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointChainageSpecified;

        internal static double GetHiddenPointChainage(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointChainage;

        /// <summary>
        /// Writes Distance on the curve parameter unchanged, so a chainage placed here keeps its
        /// sign and units.
        /// </summary>
        internal static void SetCurveDistance(object parameter, double value)
        {
            ((CogoCurveCalculationParameter)parameter).Distance = value;
        }

        /// <summary>
        /// Returns the chainage reference member as an untyped object.
        /// </summary>
        internal static object GetHiddenPointChainageFrom(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointChainageFrom;

        /// <summary>
        /// Unlike chainage, no presence flag is read for the offset here, so this returns the
        /// stored double whether or not one was recorded.
        /// </summary>
        internal static double GetHiddenPointOffset(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointOffset;

        /// <summary>
        /// Writes the curve Offset. GetCurveOffset reads the same member back.
        /// </summary>
        internal static void SetCurveOffset(object parameter, double value)
        {
            ((CogoCurveCalculationParameter)parameter).Offset = value;
        }

        /// <summary>
        /// Returns the location member as an untyped object.
        /// </summary>
        internal static object GetHiddenPointLocation(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointLocation;

        /// <summary>
        /// Reads Offset back from a CogoCurveCalculationParameter, the same member SetCurveOffset
        /// writes.
        /// </summary>
        internal static double GetCurveOffset(object parameter) =>
            ((CogoCurveCalculationParameter)parameter).Offset;

        /// <summary>
        /// Takes the parent results element, not a hidden-point element, and returns its
        /// ApplicationGPSHiddenPoint child. That child is the object the hidden-point accessors
        /// here cast.
        /// </summary>
        internal static object GetApplicationHiddenPoint(object results) =>
            ((V19.HexagonLandXMLApplicationResults)results).ApplicationGPSHiddenPoint;

        /// <summary>
        /// Presence flag for the method. GetHiddenPointMethod returns whatever the member holds
        /// regardless of this flag.
        /// </summary>
        internal static bool IsHiddenPointMethodSpecified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointMethodSpecified;

        /// <summary>
        /// Returns the typed V19 GPSHiddenPointMethodType rather than object, so callers can
        /// compare or switch on it directly.
        /// </summary>
        internal static V19.GPSHiddenPointMethodType GetHiddenPointMethod(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointMethod;

        /// <summary>
        /// Needs the concrete TechnicalPoint class. An object that only implements ITechnicalPoint
        /// is rejected by the cast.
        /// </summary>
        internal static void SetPointRole(object technicalPoint, PointRole role)
        {
            ((TechnicalPoint)technicalPoint).PointRole = role;
        }

        /// <summary>
        /// Returns the hidden point identifier as an untyped object.
        /// </summary>
        internal static object GetHiddenPointId(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointID;

        /// <summary>
        /// Casts the point to the interface ITechnicalPoint, a looser requirement than the concrete
        /// cast in SetPointRole.
        /// </summary>
        internal static void SetCogoTechnicalPoint(object result, object technicalPoint)
        {
            ((CogoPointResult)result).TechnicalPoint = (ITechnicalPoint)technicalPoint;
        }

        /// <summary>
        /// Returns the first bearing point reference as an untyped object.
        /// </summary>
        internal static object GetHiddenPointBearingPoint1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointBearingPoint1;

        /// <summary>
        /// Returns bearing 1 as stored. No presence flag is read for it here, while bearing 2 has
        /// IsHiddenPointBearing2Specified.
        /// </summary>
        internal static double GetHiddenPointBearing1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointBearing1;

        /// <summary>
        /// Stores Bearing1 on the intersection parameter as given.
        /// </summary>
        internal static void SetIntersectionBearing1(object parameter, double value)
        {
            ((CogoIntersectionParameter)parameter).Bearing1 = value;
        }

        /// <summary>
        /// Casts both arguments to IPosition and passes them to Numerics.ComputeAzimuth, keeping
        /// the from, to order.
        /// </summary>
        internal static double ComputeAzimuth(object from, object to) =>
            Alrinor.Sprout.Geomatics.Math.Numerics.ComputeAzimuth((IPosition)from, (IPosition)to);

        /// <summary>
        /// Presence flag for the second bearing, paired with GetHiddenPointBearing2.
        /// </summary>
        internal static bool IsHiddenPointBearing2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointBearing2Specified;

        internal static double GetHiddenPointBearing2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointBearing2;

        /// <summary>
        /// Stores Bearing2 on the intersection parameter as given.
        /// </summary>
        internal static void SetIntersectionBearing2(object parameter, double value)
        {
            ((CogoIntersectionParameter)parameter).Bearing2 = value;
        }

        /// <summary>
        /// Returns the Position of a concrete TechnicalPoint as object. Passing two of these to
        /// ComputeAzimuth works only if the runtime type of Position implements IPosition.
        /// </summary>
        internal static object GetPosition(object technicalPoint) =>
            ((TechnicalPoint)technicalPoint).Position;

        /// <summary>
        /// The four intersection point setters differ only in the slot they fill and do not depend
        /// on one another's call order.
        /// </summary>
        internal static void SetIntersectionPoint1(object parameter, object point)
        {
            ((CogoIntersectionParameter)parameter).Point1 = (IPoint3)point;
        }

        /// <summary>
        /// Fills the Point3 slot; the point must implement IPoint3 or be null.
        /// </summary>
        internal static void SetIntersectionPoint3(object parameter, object point)
        {
            ((CogoIntersectionParameter)parameter).Point3 = (IPoint3)point;
        }

        /// <summary>
        /// Fills the Point4 slot under the same cast rule.
        /// </summary>
        internal static void SetIntersectionPoint4(object parameter, object point)
        {
            ((CogoIntersectionParameter)parameter).Point4 = (IPoint3)point;
        }

        /// <summary>
        /// Fills the Point2 slot under the same cast rule.
        /// </summary>
        internal static void SetIntersectionPoint2(object parameter, object point)
        {
            ((CogoIntersectionParameter)parameter).Point2 = (IPoint3)point;
        }

        /// <summary>
        /// Stores the intersection method as given, without checking which point or distance slots
        /// have been filled.
        /// </summary>
        internal static void SetIntersectionMethod(object parameter, CogoIntersectionMethod method)
        {
            ((CogoIntersectionParameter)parameter).Method = method;
        }

        /// <summary>
        /// Presence flag for slope distance 1, a different member from the vertical slope distance
        /// flag checked by IsHiddenPointVerticalSlopeDistance1Specified.
        /// </summary>
        internal static bool IsHiddenPointSlopeDistance1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointSlopeDist1Specified;

        /// <summary>
        /// Presence flag for elevation angle 1, distinct from the vertical elevation angle flag.
        /// </summary>
        internal static bool IsHiddenPointElevationAngle1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointElevationAngle1Specified;

        /// <summary>
        /// Returns slope distance 1 as stored, without conversion.
        /// </summary>
        internal static double GetHiddenPointSlopeDistance1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointSlopeDist1;

        /// <summary>
        /// Writes Distance1 on the intersection parameter unchanged.
        /// </summary>
        internal static void SetIntersectionDistance1(object parameter, double value)
        {
            ((CogoIntersectionParameter)parameter).Distance1 = value;
        }

        /// <summary>
        /// Presence flag for horizontal distance 2. Slope distance 2 has its own separate flag.
        /// </summary>
        internal static bool IsHiddenPointHorizontalDistance2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHzDistance2Specified;

        internal static double GetHiddenPointHorizontalDistance2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHzDistance2;

        /// <summary>
        /// Presence flag for slope distance 2.
        /// </summary>
        internal static bool IsHiddenPointSlopeDistance2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointSlopeDist2Specified;

        /// <summary>
        /// Writes Distance2 on the intersection parameter unchanged.
        /// </summary>
        internal static void SetIntersectionDistance2(object parameter, double value)
        {
            ((CogoIntersectionParameter)parameter).Distance2 = value;
        }

        /// <summary>
        /// Follows the same string-cast rule as ToHeightCalculationKind, then calls
        /// LandXmlFileImport.ToCogoResultSelectionMethod.
        /// </summary>
        internal static CogoResultSelectionMethod ToResultSelectionMethod(object method) =>
            LandXmlFileImport.ToCogoResultSelectionMethod((string)method);

        /// <summary>
        /// Stores the selection method on the intersection parameter as given.
        /// </summary>
        internal static void SetIntersectionResultSelectionMethod(object parameter, CogoResultSelectionMethod method)
        {
            ((CogoIntersectionParameter)parameter).ResultSelectionMethod = method;
        }

        /// <summary>
        /// Casts to the ICogoCalculationParameter interface, so any implementation is accepted, not
        /// only the concrete class used by SetHeightCalculationKind.
        /// </summary>
        internal static void SetParameterHeightCalculationKind(object parameter, CogoHeightCalculationKind kind)
        {
            ((ICogoCalculationParameter)parameter).HeightCalculationKind = kind;
        }

        /// <summary>
        /// Returns the first height point reference as an untyped object.
        /// </summary>
        internal static object GetHiddenPointHeightPoint1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHeightPoint1;

        /// <summary>
        /// Interface-typed counterpart of SetHeightPoint1; the point must implement IPoint3 or be
        /// null.
        /// </summary>
        internal static void SetParameterHeightPoint1(object parameter, object point)
        {
            ((ICogoCalculationParameter)parameter).HeightPoint1 = (IPoint3)point;
        }

        /// <summary>
        /// Presence flag for the first vertical elevation angle.
        /// </summary>
        internal static bool IsHiddenPointVerticalElevationAngle1Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVElevAngle1Specified;

        /// <summary>
        /// Returns the first vertical slope distance as stored.
        /// </summary>
        internal static double GetHiddenPointVerticalSlopeDistance1(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVSlopeDist1;

        /// <summary>
        /// Writes SlopeDistance1 through the interface.
        /// </summary>
        internal static void SetParameterSlopeDistance1(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).SlopeDistance1 = value;
        }

        /// <summary>
        /// Writes ElevationAngle1 through the interface. GetElevationAngle1 reads it back only from
        /// the concrete class.
        /// </summary>
        internal static void SetParameterElevationAngle1(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).ElevationAngle1 = value;
        }

        /// <summary>
        /// Writes HeightDifference1 through the interface.
        /// </summary>
        internal static void SetParameterHeightDifference1(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).HeightDifference1 = value;
        }

        /// <summary>
        /// Returns the height offset kind as an untyped object.
        /// </summary>
        internal static object GetHiddenPointHeightOffsetKind(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHeightOffsetKind;

        /// <summary>
        /// Writes HeightOffset1 through the interface. GetHeightOffset1 reads it only from the
        /// concrete class.
        /// </summary>
        internal static void SetParameterHeightOffset1(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).HeightOffset1 = value;
        }

        /// <summary>
        /// Returns the second height point reference as an untyped object.
        /// </summary>
        internal static object GetHiddenPointHeightPoint2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointHeightPoint2;

        /// <summary>
        /// Returns the second vertical distance kind as an untyped object.
        /// </summary>
        internal static object GetHiddenPointVerticalDistanceKind2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVDistKind2;

        /// <summary>
        /// Presence flag for the second vertical slope distance.
        /// </summary>
        internal static bool IsHiddenPointVerticalSlopeDistance2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVSlopeDist2Specified;

        /// <summary>
        /// Presence flag for GetHiddenPointVerticalElevationAngle2.
        /// </summary>
        internal static bool IsHiddenPointVerticalElevationAngle2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVElevAngle2Specified;

        /// <summary>
        /// Writes SlopeDistance2 through the interface.
        /// </summary>
        internal static void SetParameterSlopeDistance2(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).SlopeDistance2 = value;
        }

        internal static double GetHiddenPointVerticalElevationAngle2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointVElevAngle2;

        /// <summary>
        /// Presence flag for GetHiddenPointHeightDifference2.
        /// </summary>
        internal static bool IsHiddenPointHeightDifference2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointDiffHeight2Specified;

        internal static double GetHiddenPointHeightDifference2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointDiffHeight2;

        /// <summary>
        /// Writes HeightDifference2 through the interface.
        /// </summary>
        internal static void SetParameterHeightDifference2(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).HeightDifference2 = value;
        }

        /// <summary>
        /// Presence flag for GetHiddenPointInstrumentHeight2.
        /// </summary>
        internal static bool IsHiddenPointInstrumentHeight2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointInstrumentHeight2Specified;

        internal static double GetHiddenPointInstrumentHeight2(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointInstrumentHeight2;

        /// <summary>
        /// Presence flag for target height 2.
        /// </summary>
        internal static bool IsHiddenPointTargetHeight2Specified(object hiddenPoint) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationGPSHiddenPoint)hiddenPoint).GPSHiddenPointTargetHeight2Specified;

        /// <summary>
        /// Writes HeightOffset2 through the interface unchanged; any combining of heights is done
        /// by the caller.
        /// </summary>
        internal static void SetParameterHeightOffset2(object parameter, double value)
        {
            ((ICogoCalculationParameter)parameter).HeightOffset2 = value;
        }

        /// <summary>
        /// The stakeout accessors cast to the V19 stakeout element type instead, so passing a
        /// hidden-point or level-stakeout element throws InvalidCastException.
        /// </summary>
        internal static object GetStakeoutDesignPointId(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointID;

        /// <summary>
        /// Casts the identifier to string, so the object handed in must be a string or null;
        /// anything else throws.
        /// </summary>
        internal static void SetDesignPointId(object result, object designPointId)
        {
            ((PointStakeoutResult)result).DesignPointId = (string)designPointId;
        }

        /// <summary>
        /// Presence flag for the coordinate system kind. Only the flag is read here, not the kind
        /// itself.
        /// </summary>
        internal static bool IsStakeoutCoordinateSystemKindSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutCoordinateSystemKindSpecified;

        /// <summary>
        /// Presence flag for the datum kind. Only the flag is read here, not the kind itself.
        /// </summary>
        internal static bool IsStakeoutDatumKindSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutDatumKindSpecified;

        /// <summary>
        /// Returns the typed height kind. Check IsStakeoutHeightKindSpecified before trusting it.
        /// </summary>
        internal static V19.HeightKindType GetStakeoutHeightKind(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutHeightKind;

        internal static bool IsStakeoutHeightKindSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutHeightKindSpecified;

        /// <summary>
        /// Passes all six arguments unchanged and in the same order to
        /// CreateCoordinateReferenceSystem and returns its result as object. Each kind travels with
        /// its own Specified flag.
        /// </summary>
        internal static object BuildCoordinateReferenceSystem(V19.CoordinateKindType coordinateKindType, bool isCoordinateKindTypeSpecified, V19.GeodeticDatumKindType geodeticDatumKindType, bool isGeodeticDatumKindTypeSpecified, V19.HeightKindType heightKindType, bool isHeightKindTypeSpecified) =>
            CreateCoordinateReferenceSystem(coordinateKindType, isCoordinateKindTypeSpecified, geodeticDatumKindType, isGeodeticDatumKindTypeSpecified, heightKindType, isHeightKindTypeSpecified);

        /// <summary>
        /// Returns the design easting as stored; no presence flag is read for it.
        /// </summary>
        internal static double GetDesignPointEasting(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointEasting;

        internal static double GetDesignPointNorthing(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointNorthing;

        /// <summary>
        /// Returns the design orthometric height. Its presence flag is
        /// IsDesignPointOrthometricHeightSpecified.
        /// </summary>
        internal static double GetDesignPointOrthometricHeight(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointOrthoHeight;

        internal static bool IsDesignPointOrthometricHeightSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointOrthoHeightSpecified;

        /// <summary>
        /// Returns the ellipsoid height as stored; no presence flag is read for it here.
        /// </summary>
        internal static double GetDesignPointEllipsoidHeight(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).DesignPointEllHeight;

        /// <summary>
        /// Presence flag for GetStakedPointAzimuth.
        /// </summary>
        internal static bool IsStakedPointAzimuthSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakedPointAzimuthSpecified;

        internal static double GetStakedPointAzimuth(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakedPointAzimuth;

        /// <summary>
        /// Stores the azimuth on the stakeout result as given, without conversion.
        /// </summary>
        internal static void SetStakeoutAzimuth(object result, double value)
        {
            ((PointStakeoutResult)result).Azimuth = value;
        }

        /// <summary>
        /// Writes HeightOffset. GetStakeoutHeightOffset reads the same member back.
        /// </summary>
        internal static void SetStakeoutHeightOffset(object result, double value)
        {
            ((PointStakeoutResult)result).HeightOffset = value;
        }

        internal static double GetStakeoutHeightOffset(object result) =>
            ((PointStakeoutResult)result).HeightOffset;

        /// <summary>
        /// Presence flag for the DTM height. SetUseDtmHeight takes a plain bool and does not read
        /// this flag itself.
        /// </summary>
        internal static bool IsStakeoutDtmHeightSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutDTMHeightSpecified;

        /// <summary>
        /// Stores the flag as given on the stakeout result.
        /// </summary>
        internal static void SetUseDtmHeight(object result, bool value)
        {
            ((PointStakeoutResult)result).UseDTMHeight = value;
        }

        /// <summary>
        /// Presence flag for the 1D coordinate difference.
        /// </summary>
        internal static bool IsStakeout1DDifferenceSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).Stakeout1DCoordDiffSpecified;

        internal static double GetStakeout1DDifference(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).Stakeout1DCoordDiff;

        /// <summary>
        /// Presence flag for the 2D coordinate difference.
        /// </summary>
        internal static bool IsStakeout2DDifferenceSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).Stakeout2DCoordDiffSpecified;

        internal static double GetStakeout2DDifference(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).Stakeout2DCoordDiff;

        /// <summary>
        /// Writes HorizontalDistance unchanged, whichever difference the caller picked.
        /// </summary>
        internal static void SetStakeoutHorizontalDistance(object result, double value)
        {
            ((PointStakeoutResult)result).HorizontalDistance = value;
        }

        /// <summary>
        /// Returns the 3D difference with no presence check.
        /// </summary>
        internal static double GetStakeout3DDifference(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).Stakeout3DCoordDiff;

        /// <summary>
        /// Writes SlopeDistance on the stakeout result unchanged.
        /// </summary>
        internal static void SetStakeoutSlopeDistance(object result, double value)
        {
            ((PointStakeoutResult)result).SlopeDistance = value;
        }

        /// <summary>
        /// Presence flag for the easting difference.
        /// </summary>
        internal static bool IsStakeoutEastingDifferenceSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutEastingDiffSpecified;

        internal static double GetStakeoutEastingDifference(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutEastingDiff;

        /// <summary>
        /// Writes DeltaEasting unchanged; no sign change is applied.
        /// </summary>
        internal static void SetStakeoutDeltaEasting(object result, double value)
        {
            ((PointStakeoutResult)result).DeltaEasting = value;
        }

        /// <summary>
        /// Writes DeltaNorthing unchanged.
        /// </summary>
        internal static void SetStakeoutDeltaNorthing(object result, double value)
        {
            ((PointStakeoutResult)result).DeltaNorthing = value;
        }

        /// <summary>
        /// Presence flag for the height difference.
        /// </summary>
        internal static bool IsStakeoutHeightDifferenceSpecified(object stakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationStakeout)stakeout).StakeoutHeightDiffSpecified;

        /// <summary>
        /// Writes DeltaHeight unchanged.
        /// </summary>
        internal static void SetStakeoutDeltaHeight(object result, double value)
        {
            ((PointStakeoutResult)result).DeltaHeight = value;
        }

        /// <summary>
        /// Casts to the level-stakeout element type, a different target from
        /// GetStakeoutDesignPointId, so the two cannot be swapped.
        /// </summary>
        internal static object GetLevelStakeoutDesignPointId(object levelStakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationLevelStakeout)levelStakeout).DesignPointID;

        /// <summary>
        /// Uses the fully qualified PointSurveyResult from the stakeout applications namespace; the
        /// point must implement ITechnicalPoint.
        /// </summary>
        internal static void SetSurveyTechnicalPoint(object result, object technicalPoint)
        {
            ((Alrinor.Sprout.Dom.Stakeout.Applications.PointSurveyResult)result).TechnicalPoint = (ITechnicalPoint)technicalPoint;
        }

        /// <summary>
        /// Casts the position to IPosition before storing it as DesignPosition.
        /// </summary>
        internal static void SetDesignPosition(object result, object position)
        {
            ((PointStakeoutResult)result).DesignPosition = (IPosition)position;
        }

        /// <summary>
        /// Reference-line accessors cast to the ref line stakeout element type and return the
        /// identifier as an untyped object.
        /// </summary>
        internal static object GetRefLineStakePointId(object refLineStakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)refLineStakeout).RefLineStakePointID;

        /// <summary>
        /// Returns the design point identifier, a different member from the staked point identifier
        /// above.
        /// </summary>
        internal static object GetRefLineDesignPointId(object refLineStakeout) =>
            ((V19.HexagonLandXMLApplicationResultsApplicationRefLineStakeout)refLineStakeout).RefLineDesignPointID;
    }

}
