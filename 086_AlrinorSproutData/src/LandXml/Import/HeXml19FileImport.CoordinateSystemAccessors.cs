using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using TransformationModelKind = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.TransformationModelKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// Class responsible for mapping HeXml LandXml version 1.9.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// All getters take object so they fit one uniform delegate shape. The cast throws
        /// InvalidCastException for any other projection class. A null source passes the cast and
        /// then throws NullReferenceException on the field read.
        /// </summary>
        internal static double GetCassiniSoldnerFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).falseN;
        }

        internal static void SetCassiniSoldnerFalseN(object target, double value)
        {
            ((CassiniSoldner)target).FalseN = value;
        }

        internal static double GetCassiniSoldnerLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).lambda0;
        }

        /// <summary>
        /// The value is interpreted in the given unit and normalised as a latitude. Use it for phi
        /// parameters, not for longitudes or azimuths.
        /// </summary>
        internal static double ConvertToLatitude(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitude(value, unit);
        }

        internal static void SetCassiniSoldnerPhi0(object target, double value)
        {
            ((CassiniSoldner)target).Phi0 = value;
        }

        /// <summary>
        /// Returned as object so it can feed an object-typed setter such as SetControlPointId
        /// without a conversion step.
        /// </summary>
        internal static object GetUniqueIdA(object source)
        {
            return ((TransformationCommonPointPairType)source).uniqueIDA;
        }

        internal static object GetUniqueIdB(object source)
        {
            return ((TransformationCommonPointPairType)source).uniqueIDB;
        }

        internal static object GetSystemAPointId(object source)
        {
            return ((TransformationCommonPointPairType)source).systemAPtId;
        }

        /// <summary>
        /// The (string) cast lets null through, so a missing point id stays null. Any non-string
        /// value throws InvalidCastException.
        /// </summary>
        internal static void SetControlPointId(object target, object value)
        {
            ((ControlPoint)target).PointId = (string)value;
        }

        /// <summary>
        /// Returned as object so it can be assigned through the object-typed position and CRS
        /// setters.
        /// </summary>
        internal static object GetWgs84Cartesian()
        {
            return CoordinateReferenceSystem.WGS84Cartesian;
        }

        internal static double GetCartesianPairSystemAX(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).systemAX;
        }

        internal static double GetCartesianPairSystemAY(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).systemAY;
        }

        internal static double GetCartesianPairSystemAZ(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).systemAZ;
        }

        /// <summary>
        /// Value must implement IPosition or be null. Anything else throws InvalidCastException.
        /// </summary>
        internal static void SetControlPointPosition(object target, object value)
        {
            ((ControlPoint)target).Position = (IPosition)value;
        }

        internal static void SetControlPointRole(object target, PointRole value)
        {
            ((ControlPoint)target).PointRole = value;
        }

        internal static object GetPositionCrs(object source)
        {
            return ((IPosition)source).CRS;
        }

        /// <summary>
        /// Returns the file's HeightKindType for system A, not the domain HeightKind, so it needs
        /// converting before it reaches SetCrsHeightKind.
        /// </summary>
        internal static HeightKindType GetHeightKindA(object source)
        {
            return ((TransformationCommonPointPairType)source).heightKindA;
        }

        /// <summary>
        /// Target must implement ICoordinateReferenceSystem. The value is already the domain
        /// HeightKind, so any conversion from HeightKindType must happen before this call.
        /// </summary>
        internal static void SetCrsHeightKind(object target, HeightKind value)
        {
            ((ICoordinateReferenceSystem)target).HeightKind = value;
        }

        internal static object GetLocalCartesian()
        {
            return CoordinateReferenceSystem.LocalCartesian;
        }

        internal static double GetCartesianPairSystemBZ(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).systemBZ;
        }

        internal static object GetControlPointPosition(object source)
        {
            return ((IControlPoint)source).Position;
        }

        /// <summary>
        /// Same as GetHeightKindA, but for system B of the pair.
        /// </summary>
        internal static HeightKindType GetHeightKindB(object source)
        {
            return ((TransformationCommonPointPairType)source).heightKindB;
        }

        internal static UseKind GetUseKind(object source)
        {
            return ((TransformationCommonPointPairType)source).useKind;
        }

        /// <summary>
        /// The target here is the pair, not the individual ControlPoint. Usage belongs to the pair
        /// as a whole.
        /// </summary>
        internal static void SetControlPointUsage(object target, ControlPointUsage value)
        {
            ((ControlPointPair)target).ControlPointUsage = value;
        }

        /// <summary>
        /// Value must implement IControlPoint or be null. Build the ControlPoint first, then attach
        /// it.
        /// </summary>
        internal static void SetSourcePoint(object target, object value)
        {
            ((ControlPointPair)target).SourcePoint = (IControlPoint)value;
        }

        /// <summary>
        /// Residuals are copied as read and never recomputed from the point coordinates.
        /// </summary>
        internal static double GetCartesianPairResidualX(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).residualX;
        }

        internal static double GetCartesianPairResidualY(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).residualY;
        }

        internal static double GetCartesianPairResidualZ(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart)source).residualZ;
        }

        /// <summary>
        /// The residual vector is assembled from the three residual getters, for example (0.002,
        /// -0.001, 0.004) from residualX, residualY and residualZ. It is stored on the destination
        /// side only.
        /// </summary>
        internal static void SetDestinationResidual(object target, Vector3D value)
        {
            ((ControlPointPair)target).DestinationResidual = value;
        }

        /// <summary>
        /// Hybrid pairs mix a cartesian system A (X, Y, Z) with a grid system B (northing, easting,
        /// height). Keep the two sides in their own coordinate reference systems.
        /// </summary>
        internal static double GetHybridPairSystemAY(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).systemAY;
        }

        /// <summary>
        /// Grid-side positions of hybrid pairs use this reference system, while cartesian sides use
        /// LocalCartesian or WGS84Cartesian.
        /// </summary>
        internal static object GetLocalGrid()
        {
            return CoordinateReferenceSystem.LocalGrid;
        }

        /// <summary>
        /// Northing and easting are separate fields. Keep their order straight when building the
        /// grid position.
        /// </summary>
        internal static double GetHybridPairSystemBNorthing(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).systemBNorthing;
        }

        internal static double GetHybridPairSystemBEasting(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).systemBEasting;
        }

        internal static double GetHybridPairSystemBHeight(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).systemBHeight;
        }

        /// <summary>
        /// Thin static wrapper so the conversion can be bound where a static method reference is
        /// expected. The mapping rules live in ToControlPointUsage.
        /// </summary>
        internal static ControlPointUsage ConvertControlPointUsage(UseKind useKind)
        {
            return ToControlPointUsage(useKind);
        }

        /// <summary>
        /// The destination point corresponds to system B of the file's common point pair.
        /// </summary>
        internal static void SetDestinationPoint(object target, object value)
        {
            ((ControlPointPair)target).DestinationPoint = (IControlPoint)value;
        }

        /// <summary>
        /// Hybrid pairs store residuals in easting and height fields, so the vector components
        /// follow grid axes, not cartesian ones.
        /// </summary>
        internal static double GetHybridPairResidualEasting(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).residualEasting;
        }

        internal static double GetHybridPairResidualHeight(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair)source).residualHeight;
        }

        internal static void SetDoubleStereographicFalseE(object target, double value)
        {
            ((DoubleStereographic)target).FalseE = value;
        }

        internal static double GetDoubleStereographicFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).falseN;
        }

        internal static void SetDoubleStereographicFalseN(object target, double value)
        {
            ((DoubleStereographic)target).FalseN = value;
        }

        /// <summary>
        /// Longitude counterpart of ConvertToLatitude, for lambda0 values.
        /// </summary>
        internal static double ConvertToLongitude(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitude(value, unit);
        }

        internal static void SetDoubleStereographicLambda0(object target, double value)
        {
            ((DoubleStereographic)target).Lambda0 = value;
        }

        internal static double GetDoubleStereographicScale0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).scale0;
        }

        internal static void SetDoubleStereographicScale(object target, double value)
        {
            ((DoubleStereographic)target).Scale = value;
        }

        internal static object GetEllipsoidName(object source)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)source).name;
        }

        /// <summary>
        /// A null name stays null. Any non-string value throws InvalidCastException.
        /// </summary>
        internal static void SetEllipsoidName(object target, object value)
        {
            ((Ellipsoid)target).Name = (string)value;
        }

        /// <summary>
        /// Example: 298.257223563 gives a flattening of 1/298.257223563. Only the reciprocal is
        /// stored in the file.
        /// </summary>
        internal static double GetEllipsoidReciprocFlattening(object source)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)source).ReciprocFlattening;
        }

        internal static double GetEllipsoidSemiMajorAxis(object source)
        {
            return ((HexagonLandXMLCoordinateSystemEllipsoid)source).SemiMajorAxis;
        }

        internal static void SetEllipsoidSemiMajorAxis(object target, double value)
        {
            ((Ellipsoid)target).SemiMajorAxis = value;
        }

        /// <summary>
        /// Converts without latitude or longitude normalisation. Use it for rotations, where the
        /// range rules of ConvertToLatitude and ConvertToLongitude do not apply.
        /// </summary>
        internal static double ConvertToRawAngle(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToRawAngle(value, unit);
        }

        internal static void SetHelmert2DRotation(object target, double value)
        {
            ((Helmert2D)target).Rotation = value;
        }

        /// <summary>
        /// The schema field is named rotationOriginalX but holds the rotation origin. Pair it with
        /// GetHelmert2DRotationOriginY to build the Vector2D for SetHelmert2DRotationOrigin.
        /// </summary>
        internal static double GetHelmert2DRotationOriginX(object source)
        {
            return ((Helmert2DTransformationType)source).rotationOriginalX;
        }

        internal static double GetHelmert2DRotationOriginY(object source)
        {
            return ((Helmert2DTransformationType)source).rotationOriginalY;
        }

        /// <summary>
        /// Target must be a Helmert2D. The value combines the X and Y origin getters.
        /// </summary>
        internal static void SetHelmert2DRotationOrigin(object target, Vector2D value)
        {
            ((Helmert2D)target).RotationOrigin = value;
        }

        internal static double GetHelmert2DShiftY(object source)
        {
            return ((Helmert2DTransformationType)source).shiftdY;
        }

        /// <summary>
        /// The scale is copied unchanged, so whatever form the file uses, factor or ppm, reaches
        /// the domain as is.
        /// </summary>
        internal static double GetHelmert2DScale(object source)
        {
            return ((Helmert2DTransformationType)source).scale;
        }

        internal static void SetHelmert2DScale(object target, double value)
        {
            ((Helmert2D)target).Scale = value;
        }

        internal static TransformationModelType GetHelmert2DTransformationModel(object source)
        {
            return ((Helmert2DTransformationType)source).transformationModel;
        }

        /// <summary>
        /// Wrapper around ToTransformationModelKind. The domain enum is aliased in the using list
        /// to avoid a clash with a type of the same name in the HeXml schema namespace.
        /// </summary>
        internal static TransformationModelKind ConvertTransformationModelKind(TransformationModelType hexagonTransformationModelType)
        {
            return ToTransformationModelKind(hexagonTransformationModelType);
        }

        /// <summary>
        /// Rotations are read raw. Pass them through ConvertToRawAngle with the file's angular unit
        /// before setting them.
        /// </summary>
        internal static double GetHelmert3DRotationX(object source)
        {
            return ((Helmert3DTransformationType)source).rotationX;
        }

        internal static double GetHelmert3DRotationY(object source)
        {
            return ((Helmert3DTransformationType)source).rotationY;
        }

        internal static double GetHelmert3DRotationZ(object source)
        {
            return ((Helmert3DTransformationType)source).rotationZ;
        }

        internal static double GetHelmert3DRotationOriginX(object source)
        {
            return ((Helmert3DTransformationType)source).rotationOriginalX;
        }

        internal static double GetHelmert3DRotationOriginY(object source)
        {
            return ((Helmert3DTransformationType)source).rotationOriginalY;
        }

        /// <summary>
        /// The origin vector is combined from the per-axis rotationOriginal getters.
        /// </summary>
        internal static void SetHelmert3DRotationOrigin(object target, Vector3D value)
        {
            ((Helmert3D)target).RotationOrigin = value;
        }

        internal static double GetHelmert3DShiftY(object source)
        {
            return ((Helmert3DTransformationType)source).shiftdY;
        }

        /// <summary>
        /// The shift vector is combined from the per-axis shiftdX, shiftdY and shiftdZ getters.
        /// </summary>
        internal static void SetHelmert3DShift(object target, Vector3D value)
        {
            ((Helmert3D)target).Shift = value;
        }

        internal static void SetHelmert3DHeightKind(object target, HeightKind value)
        {
            ((Helmert3D)target).HeightKind = value;
        }

        internal static TransformationModelType GetHelmert3DTransformationModel(object source)
        {
            return ((Helmert3DTransformationType)source).transformationModel;
        }

        internal static void SetHelmert3DModelKind(object target, TransformationModelKind value)
        {
            ((Helmert3D)target).ModelKind = value;
        }

        internal static double GetLambertWithoutScaleFalseE(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).falseE;
        }

        /// <summary>
        /// The "without scale" Lambert element feeds the two-standard-parallel Lambert2 model,
        /// while the conformal conic element feeds Lambert.
        /// </summary>
        internal static void SetLambert2FalseE(object target, double value)
        {
            ((Lambert2)target).FalseE = value;
        }

        internal static void SetLambert2FalseN(object target, double value)
        {
            ((Lambert2)target).FalseN = value;
        }

        internal static double GetLambertWithoutScaleLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).lambda0;
        }

        internal static double GetLambertWithoutScalePhi0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi0;
        }

        internal static double GetLambertWithoutScalePhi1(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi1;
        }

        internal static void SetLambert2Phi1(object target, double value)
        {
            ((Lambert2)target).Phi1 = value;
        }

        internal static double GetLambertWithoutScalePhi2(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi2;
        }

        internal static void SetLambert2Phi2(object target, double value)
        {
            ((Lambert2)target).Phi2 = value;
        }

        internal static void SetLambertFalseE(object target, double value)
        {
            ((Lambert)target).FalseE = value;
        }

        internal static double GetLambertConformalConicFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).falseN;
        }

        internal static void SetLambertFalseN(object target, double value)
        {
            ((Lambert)target).FalseN = value;
        }

        internal static double GetLambertConformalConicLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).lambda0;
        }

        internal static double GetLambertConformalConicPhi0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).phi0;
        }

        internal static void SetLambertPhi0(object target, double value)
        {
            ((Lambert)target).Phi0 = value;
        }

        /// <summary>
        /// This conformal conic field is named phi with no index, unlike phi1 and phi2 on the
        /// element without scale.
        /// </summary>
        internal static double GetLambertConformalConicPhi(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).phi;
        }

        internal static double GetLambertConformalConicScale0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).scale0;
        }

        internal static double GetMercatorFalseE(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).falseE;
        }

        internal static double GetMercatorFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).falseN;
        }

        internal static double GetMercatorLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).lambda0;
        }

        internal static double GetObliqueMercatorFalseE(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).falseE;
        }

        internal static void SetObliqueMercatorFalseN(object target, double value)
        {
            ((ObliqueMercator)target).FalseN = value;
        }

        internal static void SetObliqueMercatorLambda0(object target, double value)
        {
            ((ObliqueMercator)target).Lambda0 = value;
        }

        internal static void SetObliqueMercatorPhi0(object target, double value)
        {
            ((ObliqueMercator)target).Phi0 = value;
        }

        internal static double GetObliqueMercatorAngle(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).angle;
        }

        internal static void SetObliqueMercatorAngle(object target, double value)
        {
            ((ObliqueMercator)target).Angle = value;
        }

        /// <summary>
        /// Wrapper around ToAngleKind. Both oblique Mercator and rectified skewed orthometric angle
        /// kinds go through it.
        /// </summary>
        internal static AngleKind ConvertAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            return ToAngleKind(hexagonAngleChoice);
        }

        internal static void SetObliqueMercatorAngleKind(object target, AngleKind value)
        {
            ((ObliqueMercator)target).AngleKind = value;
        }

        internal static double GetPolarStereographicFalseE(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).falseE;
        }

        internal static void SetPolarStereographicFalseE(object target, double value)
        {
            ((PolarStereographic)target).FalseE = value;
        }

        internal static double GetPolarStereographicFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).falseN;
        }

        internal static void SetPolarStereographicFalseN(object target, double value)
        {
            ((PolarStereographic)target).FalseN = value;
        }

        internal static double GetPolarStereographicLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).lambda0;
        }

        internal static void SetPolarStereographicLambda0(object target, double value)
        {
            ((PolarStereographic)target).Lambda0 = value;
        }

        internal static void SetPolarStereographicPhi0(object target, double value)
        {
            ((PolarStereographic)target).Phi0 = value;
        }

        internal static double GetPolarStereographicScale0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).scale0;
        }

        internal static object GetProjectionName(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)source).name;
        }

        internal static void SetProjectionName(object target, object value)
        {
            ((Projection)target).Name = (string)value;
        }

        /// <summary>
        /// Item holds whichever projection element the file chose, typed only as object. Callers
        /// must test its runtime type before passing it to one of the projection-specific getters,
        /// because each of those casts to a single concrete class and throws InvalidCastException
        /// for any other.
        /// </summary>
        internal static object GetProjectionItem(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)source).Item;
        }

        /// <summary>
        /// Value must implement IProjectionParam or be null, so pass the built domain parameter
        /// object, not the raw file element from GetProjectionItem.
        /// </summary>
        internal static void SetProjectionParam(object target, object value)
        {
            ((Projection)target).ProjectionParam = (IProjectionParam)value;
        }

        /// <summary>
        /// The UTM parameter object is built by CreateUtmProjectionParameters, not field by field
        /// like the other projections.
        /// </summary>
#if OTHER_DOMAIN_VERSION // CreateUtmParameters inner guard left no return
        internal static object CreateUtmParameters(object source)
        {
#if OTHER_DOMAIN_VERSION // CreateUtmProjectionParameters guarded
            return CreateUtmProjectionParameters(source);
#endif
        }
#endif

        internal static double GetRectifiedSkewedOrthometricFalseE(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).falseE;
        }

        internal static void SetRectifiedSkewedOrthometricFalseE(object target, double value)
        {
            ((RectifiedSkewedOrthometric)target).FalseE = value;
        }

        internal static double GetRectifiedSkewedOrthometricFalseN(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).falseN;
        }

        internal static void SetRectifiedSkewedOrthometricFalseN(object target, double value)
        {
            ((RectifiedSkewedOrthometric)target).FalseN = value;
        }

        internal static double GetRectifiedSkewedOrthometricLambda0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).lambda0;
        }

        internal static void SetRectifiedSkewedOrthometricLambda0(object target, double value)
        {
            ((RectifiedSkewedOrthometric)target).Lambda0 = value;
        }

        internal static double GetRectifiedSkewedOrthometricPhi0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).phi0;
        }

        internal static void SetRectifiedSkewedOrthometricPhi0(object target, double value)
        {
            ((RectifiedSkewedOrthometric)target).Phi0 = value;
        }

        internal static double GetRectifiedSkewedOrthometricAngle(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).angle;
        }

        /// <summary>
        /// Use this for skew or azimuth angles, which are neither latitudes nor longitudes.
        /// </summary>
        internal static double ConvertToAngle(double value, AngularUnit unit)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(value, unit);
        }

        internal static void SetRectifiedSkewedOrthometricAngle(object target, double value)
        {
            ((RectifiedSkewedOrthometric)target).Angle = value;
        }

        internal static AngleChoiceType GetRectifiedSkewedOrthometricAngleChoice(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).angleChoice;
        }

        internal static void SetRectifiedSkewedOrthometricAngleKind(object target, AngleKind value)
        {
            ((RectifiedSkewedOrthometric)target).AngleKind = value;
        }

        /// <summary>
        /// Copied as read. When the file omits the rectify flag, this is false.
        /// </summary>
        internal static bool GetRectifiedSkewedOrthometricRectify(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).rectify;
        }

        internal static void SetRectifiedSkewedOrthometricRectify(object target, bool value)
        {
            ((RectifiedSkewedOrthometric)target).Rectify = value;
        }

        internal static double GetRectifiedSkewedOrthometricScale0(object source)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).scale0;
        }

        /// <summary>
        /// Cartesian common point pairs exist only under the datum Helmert3D transformation. The
        /// Helmert3D element itself may be null when the file has no datum transformation.
        /// </summary>
        internal static object GetCommonPointPairCart(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation)source).CommonPointPairCart;
        }

        internal static object GetDatumHelmert3DTransformation(object source)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformation)source).Helmert3DTransformation;
        }

        /// <summary>
        /// When the file omits the type attribute, the serializer leaves this false and type holds
        /// the enum's default, not a value read from the file. Check this before calling
        /// GetCoordinateSystemType.
        /// </summary>
        internal static bool GetCoordinateSystemTypeSpecified(object source)
        {
            return ((HexagonLandXMLCoordinateSystem)source).typeSpecified;
        }

        /// <summary>
        /// Only meaningful when GetCoordinateSystemTypeSpecified returned true. Otherwise this is
        /// the enum default.
        /// </summary>
        internal static CoordinateSystemType GetCoordinateSystemType(object source)
        {
            return ((HexagonLandXMLCoordinateSystem)source).type;
        }

        /// <summary>
        /// Wrapper around ToTransformationSetKind. Call it only when typeSpecified is true, or an
        /// absent attribute turns into the default set kind.
        /// </summary>
        internal static TransformationSetKind ConvertTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            return ToTransformationSetKind(hexagonCoordinateSystemType);
        }

        /// <summary>
        /// May be null when the coordinate system defines no projected transformation. Check before
        /// reading common point pairs.
        /// </summary>
        internal static object GetProjectedTransformation(object source)
        {
            return ((HexagonLandXMLCoordinateSystem)source).ProjectedTransformation;
        }

        internal static object GetProjection(object source)
        {
            return ((HexagonLandXMLCoordinateSystem)source).Projection;
        }

        /// <summary>
        /// A null name stays null on the transformation.
        /// </summary>
        internal static void SetTransformationName(object target, object value)
        {
            ((Transformation)target).Name = (string)value;
        }
    }
}
