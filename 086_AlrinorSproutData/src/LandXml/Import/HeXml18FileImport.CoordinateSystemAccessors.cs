/*
 * Gives the importer one small static method for each value it moves between the deserialized
 * Hexagon LandXML coordinate-system objects and the DOM coordinate-system model. Getters each read
 * one field from a schema object: ellipsoid, projection variants, Helmert 2D/3D parameters, common
 * point pairs, datum and projected transformations. Setters each write one property onto a DOM
 * object such as Ellipsoid, a projection class, Helmert2D/3D, ControlPointPair, TransformationSet
 * or a one-step/two-step parameter set. Only the Convert… and Invoke… methods do more than copy,
 * and they delegate to ToTransformationModelKind, ToTransformationSetKind,
 * CreateCustomizedProjectionParameters or double extension methods. A caller therefore reads raw
 * schema values, converts angles and enums, builds vectors from separate components and then sets
 * them. No method keeps state, and several return object, leaving the cast to the caller.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V18;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    ///     Implementation of the hexagon extended landxml 1.2
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The three residual getters each return a single Cartesian component exactly as stored in
        /// the common point pair. A caller has to combine them into one Vector3D before calling
        /// SetDestinationResidual.
        /// </summary>
        internal static double GetCartPairResidualX(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart cartPair)
        {
            return cartPair.residualX;
        }

        internal static double GetCartPairResidualY(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart cartPair)
        {
            return cartPair.residualY;
        }

        internal static double GetCartPairResidualZ(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart cartPair)
        {
            return cartPair.residualZ;
        }

        /// <summary>
        /// Replaces the pair's destination residual as a whole vector, with no per-component
        /// update. For example, residuals 0.004, -0.002 and 0.001 read by the three getters above
        /// end up together in one Vector3D here.
        /// </summary>
        internal static void SetDestinationResidual(ControlPointPair pair, Vector3D residual)
        {
            pair.DestinationResidual = residual;
        }

        /// <summary>
        /// For a hybrid 3D common point pair, system A is read as full X, Y and Z through these
        /// three getters. System B is read only as a height through GetSystemBHeight.
        /// </summary>
        internal static double GetSystemAX(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair projectedPair)
        {
            return projectedPair.systemAX;
        }

        internal static double GetSystemAY(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair projectedPair)
        {
            return projectedPair.systemAY;
        }

        internal static double GetSystemAZ(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair projectedPair)
        {
            return projectedPair.systemAZ;
        }

        /// <summary>
        /// Returns the static CoordinateReferenceSystem.LocalGrid boxed as object, so the caller
        /// must cast it back before using it as a reference system.
        /// </summary>
        internal static object GetLocalGrid()
        {
            return CoordinateReferenceSystem.LocalGrid;
        }

        /// <summary>
        /// Only the height of the system B point is read here, unlike the three coordinates taken
        /// for system A.
        /// </summary>
        internal static double GetSystemBHeight(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair projectedPair)
        {
            return projectedPair.systemBHeight;
        }

        /// <summary>
        /// Overwrites any source point already on the pair. The pair keeps the reference it is
        /// given.
        /// </summary>
        internal static void SetSourcePoint(ControlPointPair pair, IControlPoint sourcePoint)
        {
            pair.SourcePoint = sourcePoint;
        }

        /// <summary>
        /// The false easting and northing are returned exactly as stored in the file, with no
        /// offset or unit change.
        /// </summary>
        internal static double GetDoubleStereographicFalseE(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographic)
        {
            return doubleStereographic.falseE;
        }

        internal static double GetDoubleStereographicFalseN(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographic)
        {
            return doubleStereographic.falseN;
        }

        /// <summary>
        /// lambda0 comes back raw. SetDoubleStereographicLambda0 also stores its argument
        /// unchanged, so any conversion through ConvertToRawAngle or ConvertToLatitude happens
        /// between the two calls.
        /// </summary>
        internal static double GetDoubleStereographicLambda0(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographic)
        {
            return doubleStereographic.lambda0;
        }

        internal static void SetDoubleStereographicLambda0(DoubleStereographic projection, double value)
        {
            projection.Lambda0 = value;
        }

        internal static double GetDoubleStereographicPhi0(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doubleStereographic)
        {
            return doubleStereographic.phi0;
        }

        internal static void SetDoubleStereographicPhi0(DoubleStereographic projection, double value)
        {
            projection.Phi0 = value;
        }

        /// <summary>
        /// Returns the reciprocal flattening unchanged. SetFlattening below also stores its
        /// argument unchanged, so neither method performs the 1/x step: a reciprocal of
        /// 298.257223563 corresponds to a flattening of about 0.0033528.
        /// </summary>
        internal static double GetReciprocFlattening(HexagonLandXMLCoordinateSystemEllipsoid ellipsoid)
        {
            return ellipsoid.ReciprocFlattening;
        }

        internal static void SetFlattening(Ellipsoid ellipsoid, double value)
        {
            ellipsoid.Flattening = value;
        }

        /// <summary>
        /// The semi-major axis is copied from double to double in both directions, with no unit
        /// conversion on either side.
        /// </summary>
        internal static double GetSemiMajorAxis(HexagonLandXMLCoordinateSystemEllipsoid ellipsoid)
        {
            return ellipsoid.SemiMajorAxis;
        }

        internal static void SetSemiMajorAxis(Ellipsoid ellipsoid, double value)
        {
            ellipsoid.SemiMajorAxis = value;
        }

        /// <summary>
        /// The Helmert 2D rotation is returned as stored. SetHelmert2DRotation writes its argument
        /// as given, so the angle unit has to be settled by the caller, for example through
        /// ConvertToRawAngle.
        /// </summary>
        internal static double GetHelmert2DRotation(Helmert2DTransformationType transformation)
        {
            return transformation.rotation;
        }

        internal static void SetHelmert2DRotation(Helmert2D helmert, double value)
        {
            helmert.Rotation = value;
        }

        /// <summary>
        /// Reads one coordinate of the rotation origin, while SetHelmert2DRotationOrigin takes a
        /// whole Vector2D. The caller builds that vector from separately read components.
        /// </summary>
        internal static double GetHelmert2DRotationOriginalX(Helmert2DTransformationType transformation)
        {
            return transformation.rotationOriginalX;
        }

        internal static void SetHelmert2DRotationOrigin(Helmert2D helmert, Vector2D value)
        {
            helmert.RotationOrigin = value;
        }

        /// <summary>
        /// dX and dY are read one at a time and only reach the DOM once combined into the Vector2D
        /// passed to SetHelmert2DShift.
        /// </summary>
        internal static double GetHelmert2DShiftdX(Helmert2DTransformationType transformation)
        {
            return transformation.shiftdX;
        }

        internal static double GetHelmert2DShiftdY(Helmert2DTransformationType transformation)
        {
            return transformation.shiftdY;
        }

        internal static void SetHelmert2DShift(Helmert2D helmert, Vector2D value)
        {
            helmert.Shift = value;
        }

        /// <summary>
        /// Wraps ToTransformationModelKind, which maps the schema's TransformationModelType to the
        /// DOM's TransformationModelKind. Its result is what SetHelmert2DModelKind expects, and
        /// GetHelmert3DTransformationModel yields a value of the input type.
        /// </summary>
        internal static TransformationModelKind ConvertTransformationModelKind(TransformationModelType hexagonTransformationModelType)
        {
            return ToTransformationModelKind(hexagonTransformationModelType);
        }

        internal static void SetHelmert2DModelKind(Helmert2D helmert, TransformationModelKind value)
        {
            helmert.ModelKind = value;
        }

        /// <summary>
        /// Calls the ToRawAngle extension on double with the unit the source value is expressed in,
        /// and returns its result unchanged.
        /// </summary>
        internal static double ConvertToRawAngle(double value, AngularUnit unit)
        {
            return value.ToRawAngle(unit);
        }

        /// <summary>
        /// Returns only the Z rotation from the schema object. SetHelmert3DRotation needs a full
        /// Vector3D, so the caller builds the vector around this component.
        /// </summary>
        internal static double GetHelmert3DRotationZ(Helmert3DTransformationType transformation)
        {
            return transformation.rotationZ;
        }

        internal static void SetHelmert3DRotation(Helmert3D helmert, Vector3D value)
        {
            helmert.Rotation = value;
        }

        internal static double GetHelmert3DRotationOriginalZ(Helmert3DTransformationType transformation)
        {
            return transformation.rotationOriginalZ;
        }

        internal static void SetHelmert3DRotationOrigin(Helmert3D helmert, Vector3D value)
        {
            helmert.RotationOrigin = value;
        }

        /// <summary>
        /// The three shift components are returned separately and unchanged.
        /// </summary>
        internal static double GetHelmert3DShiftdX(Helmert3DTransformationType transformation)
        {
            return transformation.shiftdX;
        }

        internal static double GetHelmert3DShiftdY(Helmert3DTransformationType transformation)
        {
            return transformation.shiftdY;
        }

        internal static double GetHelmert3DShiftdZ(Helmert3DTransformationType transformation)
        {
            return transformation.shiftdZ;
        }

        /// <summary>
        /// The scale is passed through as a plain double in both directions; neither method
        /// interprets or rescales it.
        /// </summary>
        internal static double GetHelmert3DScale(Helmert3DTransformationType transformation)
        {
            return transformation.scale;
        }

        internal static void SetHelmert3DScale(Helmert3D helmert, double value)
        {
            helmert.Scale = value;
        }

        /// <summary>
        /// Returns the schema's HeightKindType, while SetHelmert3DHeightKind takes the DOM's
        /// HeightKind. The mapping between the two enums is not done by either method.
        /// </summary>
        internal static HeightKindType GetHelmert3DHeightKind(Helmert3DTransformationType transformation)
        {
            return transformation.heightKind;
        }

        internal static void SetHelmert3DHeightKind(Helmert3D helmert, HeightKind value)
        {
            helmert.HeightKind = value;
        }

        /// <summary>
        /// Returns the schema enum as stored. Pass it through ConvertTransformationModelKind to get
        /// the DOM TransformationModelKind.
        /// </summary>
        internal static TransformationModelType GetHelmert3DTransformationModel(Helmert3DTransformationType transformation)
        {
            return transformation.transformationModel;
        }

        /// <summary>
        /// Values read from the schema's Lambert projection without scale are written through the
        /// Lambert2 setters. The Lambert setters further down pair with the conformal conic getters
        /// instead.
        /// </summary>
        internal static double GetLambertWithoutScaleFalseE(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            return item.falseE;
        }

        internal static void SetLambert2FalseE(Lambert2 projection, double value)
        {
            projection.FalseE = value;
        }

        internal static void SetLambert2FalseN(Lambert2 projection, double value)
        {
            projection.FalseN = value;
        }

        internal static double GetLambertWithoutScaleLambda0(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            return item.lambda0;
        }

        internal static void SetLambert2Lambda0(Lambert2 projection, double value)
        {
            projection.Lambda0 = value;
        }

        internal static double GetLambertWithoutScalePhi0(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            return item.phi0;
        }

        /// <summary>
        /// Calls the ToLatitude extension on double with the given unit and returns its result
        /// unchanged. It is an alternative to ConvertToRawAngle for angles such as phi0.
        /// </summary>
        internal static double ConvertToLatitude(double value, AngularUnit unit)
        {
            return value.ToLatitude(unit);
        }

        internal static void SetLambert2Phi0(Lambert2 projection, double value)
        {
            projection.Phi0 = value;
        }

        /// <summary>
        /// phi1 and phi2 are read and written as separate doubles through their own getter/setter
        /// pairs, with nothing here tying them together.
        /// </summary>
        internal static double GetLambertWithoutScalePhi1(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            return item.phi1;
        }

        internal static void SetLambert2Phi1(Lambert2 projection, double value)
        {
            projection.Phi1 = value;
        }

        internal static double GetLambertWithoutScalePhi2(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale item)
        {
            return item.phi2;
        }

        internal static void SetLambert2Phi2(Lambert2 projection, double value)
        {
            projection.Phi2 = value;
        }

        /// <summary>
        /// Values read from the schema's Lambert conformal conic projection are written onto the
        /// DOM Lambert class, which, unlike Lambert2, has a Scale setter.
        /// </summary>
        internal static double GetLambertConformalConicFalseE(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            return item.falseE;
        }

        internal static void SetLambertFalseE(Lambert projection, double value)
        {
            projection.FalseE = value;
        }

        internal static void SetLambertFalseN(Lambert projection, double value)
        {
            projection.FalseN = value;
        }

        internal static double GetLambertConformalConicLambda0(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            return item.lambda0;
        }

        internal static void SetLambertLambda0(Lambert projection, double value)
        {
            projection.Lambda0 = value;
        }

        internal static double GetLambertConformalConicPhi0(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            return item.phi0;
        }

        internal static void SetLambertPhi0(Lambert projection, double value)
        {
            projection.Phi0 = value;
        }

        internal static double GetLambertConformalConicPhi(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            return item.phi;
        }

        /// <summary>
        /// scale0 is the value that SetLambertScale writes to Lambert.Scale, copied without change.
        /// </summary>
        internal static double GetLambertConformalConicScale0(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection item)
        {
            return item.scale0;
        }

        internal static void SetLambertScale(Lambert projection, double value)
        {
            projection.Scale = value;
        }

        /// <summary>
        /// Mercator values are copied one property at a time, with no conversion in either
        /// direction.
        /// </summary>
        internal static void SetMercatorFalseE(Mercator projection, double value)
        {
            projection.FalseE = value;
        }

        internal static double GetMercatorFalseN(HexagonLandXMLCoordinateSystemProjectionMercatorProjection item)
        {
            return item.falseN;
        }

        internal static void SetMercatorFalseN(Mercator projection, double value)
        {
            projection.FalseN = value;
        }

        internal static void SetMercatorLambda0(Mercator projection, double value)
        {
            projection.Lambda0 = value;
        }

        /// <summary>
        /// The oblique Mercator getters return the stored false easting, phi0, angle and scale0
        /// unchanged.
        /// </summary>
        internal static double GetObliqueMercatorFalseE(HexagonLandXMLCoordinateSystemProjectionObliqueMercator item)
        {
            return item.falseE;
        }

        internal static void SetObliqueMercatorFalseN(ObliqueMercator projection, double value)
        {
            projection.FalseN = value;
        }

        internal static void SetObliqueMercatorLambda0(ObliqueMercator projection, double value)
        {
            projection.Lambda0 = value;
        }

        internal static double GetObliqueMercatorPhi0(HexagonLandXMLCoordinateSystemProjectionObliqueMercator item)
        {
            return item.phi0;
        }

        internal static double GetObliqueMercatorAngle(HexagonLandXMLCoordinateSystemProjectionObliqueMercator item)
        {
            return item.angle;
        }

        internal static void SetObliqueMercatorAngle(ObliqueMercator projection, double value)
        {
            projection.Angle = value;
        }

        /// <summary>
        /// Sets how Angle is interpreted. It is set independently of SetObliqueMercatorAngle, so
        /// the two calls must agree.
        /// </summary>
        internal static void SetObliqueMercatorAngleKind(ObliqueMercator projection, AngleKind value)
        {
            projection.AngleKind = value;
        }

        internal static double GetObliqueMercatorScale0(HexagonLandXMLCoordinateSystemProjectionObliqueMercator item)
        {
            return item.scale0;
        }

        internal static void SetObliqueMercatorScale(ObliqueMercator projection, double value)
        {
            projection.Scale = value;
        }

        /// <summary>
        /// The polar stereographic values pass through unchanged, false easting and northing as
        /// read, and scale0 into Scale.
        /// </summary>
        internal static double GetPolarStereographicFalseE(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection item)
        {
            return item.falseE;
        }

        internal static double GetPolarStereographicFalseN(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection item)
        {
            return item.falseN;
        }

        internal static void SetPolarStereographicFalseN(PolarStereographic projection, double value)
        {
            projection.FalseN = value;
        }

        internal static double GetPolarStereographicScale0(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection item)
        {
            return item.scale0;
        }

        internal static void SetPolarStereographicScale(PolarStereographic projection, double value)
        {
            projection.Scale = value;
        }

        /// <summary>
        /// Overwrites the projection's name with the given string.
        /// </summary>
        internal static void SetProjectionName(Projection projection, string name)
        {
            projection.Name = name;
        }

        /// <summary>
        /// Returns the schema projection's Item as object. The caller type-tests it against the
        /// concrete projection classes whose getters appear in this file, such as the Mercator or
        /// Lambert variants.
        /// </summary>
        internal static object GetProjectionItem(HexagonLandXMLCoordinateSystemProjection projection)
        {
            return projection.Item;
        }

        /// <summary>
        /// Attaches the parameter object to the projection, replacing any earlier one.
        /// GetProjectionParam reads the same property back.
        /// </summary>
        internal static void SetProjectionParam(Projection projection, IProjectionParam projectionParam)
        {
            projection.ProjectionParam = projectionParam;
        }

        /// <summary>
        /// Passes an object to CreateCustomizedProjectionParameters and returns its result as
        /// object, so neither the argument nor the result is type-checked here.
        /// </summary>
        internal static object InvokeCreateCustomizedProjectionParameters(object projection)
        {
            return CreateCustomizedProjectionParameters(projection);
        }

        internal static void SetRectifiedSkewedOrthometricFalseN(RectifiedSkewedOrthometric projection, double value)
        {
            projection.FalseN = value;
        }

        internal static double GetRectifiedSkewedOrthometricLambda0(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            return item.lambda0;
        }

        internal static double GetRectifiedSkewedOrthometricPhi0(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            return item.phi0;
        }

        internal static void SetRectifiedSkewedOrthometricPhi0(RectifiedSkewedOrthometric projection, double value)
        {
            projection.Phi0 = value;
        }

        internal static void SetRectifiedSkewedOrthometricAngle(RectifiedSkewedOrthometric projection, double value)
        {
            projection.Angle = value;
        }

        /// <summary>
        /// angleChoice is the schema's AngleChoiceType, while
        /// SetRectifiedSkewedOrthometricAngleKind takes the DOM's AngleKind. The mapping happens in
        /// the caller.
        /// </summary>
        internal static AngleChoiceType GetRectifiedSkewedOrthometricAngleChoice(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            return item.angleChoice;
        }

        internal static void SetRectifiedSkewedOrthometricAngleKind(RectifiedSkewedOrthometric projection, AngleKind value)
        {
            projection.AngleKind = value;
        }

        /// <summary>
        /// The rectify flag is copied as a bool in both directions.
        /// </summary>
        internal static bool GetRectifiedSkewedOrthometricRectify(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            return item.rectify;
        }

        internal static void SetRectifiedSkewedOrthometricRectify(RectifiedSkewedOrthometric projection, bool value)
        {
            projection.Rectify = value;
        }

        internal static double GetRectifiedSkewedOrthometricScale0(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection item)
        {
            return item.scale0;
        }

        internal static void SetRectifiedSkewedOrthometricScale(RectifiedSkewedOrthometric projection, double value)
        {
            projection.Scale = value;
        }

        /// <summary>
        /// Returns the datum transformation's name boxed as object. The caller casts it before
        /// using it as a string, for example with SetTransformationName.
        /// </summary>
        internal static object GetDatumTransformationName(HexagonLandXMLCoordinateSystemDatumTransformation datumTransformation)
        {
            return datumTransformation.name;
        }

        /// <summary>
        /// Returns the nested Helmert 3D element as object, leaving the cast to the caller.
        /// </summary>
        internal static object GetHelmert3DTransformation(HexagonLandXMLCoordinateSystemDatumTransformation datumTransformation)
        {
            return datumTransformation.Helmert3DTransformation;
        }

        internal static object GetCommonPointPairCart(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation transformation)
        {
            return transformation.CommonPointPairCart;
        }

        /// <summary>
        /// The schema's type and typeSpecified pair follows the XmlSerializer Specified convention:
        /// when this returns false, GetCoordinateSystemType yields only the enum's default, so this
        /// check belongs before that call.
        /// </summary>
        internal static bool IsCoordinateSystemTypeSpecified(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.typeSpecified;
        }

        internal static CoordinateSystemType GetCoordinateSystemType(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.type;
        }

        /// <summary>
        /// Wraps ToTransformationSetKind to map the schema's CoordinateSystemType to the DOM
        /// TransformationSetKind. It only makes sense after IsCoordinateSystemTypeSpecified
        /// returned true.
        /// </summary>
        internal static TransformationSetKind ConvertTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            return ToTransformationSetKind(hexagonCoordinateSystemType);
        }

        /// <summary>
        /// The optional child elements of the coordinate system are each returned as object, so the
        /// caller tests for null and casts.
        /// </summary>
        internal static object GetProjectedTransformation(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.ProjectedTransformation;
        }

        internal static object GetCoordinateSystemProjection(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.Projection;
        }

        /// <summary>
        /// Reads back the DOM projection's parameter object and name, both typed as object.
        /// </summary>
        internal static object GetProjectionParam(Projection projection)
        {
            return projection.ProjectionParam;
        }

        internal static object GetProjectionName(Projection projection)
        {
            return projection.Name;
        }

        internal static void SetTransformationName(Transformation transformation, string name)
        {
            transformation.Name = name;
        }

        /// <summary>
        /// Returns the hybrid transformation's common point pairs as object. The caller casts
        /// before reading individual pairs through GetSystemAX and related getters.
        /// </summary>
        internal static object GetHybridCommonPointPair(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation transformation)
        {
            return transformation.CommonPointPair;
        }

        internal static object GetHybrid3DTransformation(HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation)
        {
            return projectedTransformation.Hybrid3DTransformation;
        }

        /// <summary>
        /// Attaches the projection parameters to a one-step set through its interface, replacing
        /// any earlier value.
        /// </summary>
        internal static void SetOnestepProjection(IOnestep onestep, IProjectionParam projection)
        {
            onestep.Projection = projection;
        }

        internal static void SetTransformationParam(Transformation transformation, ITransformationParam transformationParam)
        {
            transformation.TransformationParam = transformationParam;
        }

        /// <summary>
        /// A two-step set keeps the projection and, separately, the projection's original name.
        /// Each is written by its own setter.
        /// </summary>
        internal static void SetTwostepProjection(ITwostep twostep, IProjectionParam projection)
        {
            twostep.Projection = projection;
        }

        internal static void SetTwostepOriginalProjectionName(ITwostep twostep, string name)
        {
            twostep.OriginalProjectionName = name;
        }

        internal static object GetCoordinateSystemDatumTransformation(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.DatumTransformation;
        }

        /// <summary>
        /// Reads back the parameter object previously attached with SetTransformationParam, typed
        /// as object.
        /// </summary>
        internal static object GetTransformationParam(Transformation transformation)
        {
            return transformation.TransformationParam;
        }

        /// <summary>
        /// Takes an IHelmert3D, which is narrower than the ITransformation accepted by
        /// SetTransformationSetDatumTransformation.
        /// </summary>
        internal static void SetTwostepDatumTransformation(ITwostep twostep, IHelmert3D datumTransformation)
        {
            twostep.DatumTransformation = datumTransformation;
        }

        internal static void SetTwostepOriginalDatumTransformationName(ITwostep twostep, string name)
        {
            twostep.OriginalDatumTransformationName = name;
        }

        internal static void SetTwostepEllipsoid(ITwostep twostep, IEllipsoid ellipsoid)
        {
            twostep.Ellipsoid = ellipsoid;
        }

        internal static object GetCoordinateSystemName(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.name;
        }

        /// <summary>
        /// Reads the kind stored on the DOM set. It pairs with the value obtained earlier from
        /// ConvertTransformationSetKind.
        /// </summary>
        internal static TransformationSetKind GetTransformationSetKind(TransformationSet transformationSet)
        {
            return transformationSet.TransformationSetKind;
        }

        internal static object GetCoordinateSystemEllipsoid(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.Ellipsoid;
        }

        /// <summary>
        /// Each TransformationSet setter replaces exactly one slot (projection, datum
        /// transformation, ellipsoid, projected transformation, geoid model, cscs model), leaving
        /// the others as they were.
        /// </summary>
        internal static void SetTransformationSetProjection(TransformationSet transformationSet, IProjection projection)
        {
            transformationSet.Projection = projection;
        }

        internal static void SetTransformationSetDatumTransformation(TransformationSet transformationSet, ITransformation datumTransformation)
        {
            transformationSet.DatumTransformation = datumTransformation;
        }

        internal static void SetTransformationSetEllipsoid(TransformationSet transformationSet, IEllipsoid ellipsoid)
        {
            transformationSet.Ellipsoid = ellipsoid;
        }

        internal static void SetTransformationSetProjectedTransformation(TransformationSet transformationSet, ITransformation projectedTransformation)
        {
            transformationSet.ProjectedTransformation = projectedTransformation;
        }

        internal static object GetCoordinateSystemGeoidModel(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.GeoidModel;
        }

        internal static void SetTransformationSetGeoidModel(TransformationSet transformationSet, IGeoidModel geoidModel)
        {
            transformationSet.GeoidModel = geoidModel;
        }

        /// <summary>
        /// The schema member is spelled CsCsModel, while the DOM property and interface use Cscs.
        /// Both names are kept as the types define them.
        /// </summary>
        internal static object GetCoordinateSystemCsCsModel(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.CsCsModel;
        }

        internal static void SetTransformationSetCscsModel(TransformationSet transformationSet, ICscsModel cscsModel)
        {
            transformationSet.CscsModel = cscsModel;
        }

        /// <summary>
        /// The return type spells out the DOM enum's full namespace.
        /// GetCoordinateSystemResidualDistributionKind returns the schema's ResidualDistrKindType
        /// instead.
        /// </summary>
        internal static Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind GetResidualDistributionKind(TransformationSet transformationSet)
        {
            return transformationSet.ResidualDistributionKind;
        }

        internal static ResidualDistrKindType GetCoordinateSystemResidualDistributionKind(HexagonLandXMLCoordinateSystem coordinateSystem)
        {
            return coordinateSystem.residualDistributionKind;
        }

        /// <summary>
        /// Transverse Mercator values are copied unchanged, false easting and northing as doubles.
        /// </summary>
        internal static void SetTransverseMercatorFalseE(TransverseMercator projection, double value)
        {
            projection.FalseE = value;
        }

        internal static double GetTransverseMercatorFalseN(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection item)
        {
            return item.falseN;
        }

        internal static void SetTransverseMercatorFalseN(TransverseMercator projection, double value)
        {
            projection.FalseN = value;
        }

        /// <summary>
        /// lambda0 is returned raw, like the other projections' lambda0 getters, so any angle
        /// conversion is done by the caller.
        /// </summary>
        internal static double GetTransverseMercatorLambda0(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection item)
        {
            return item.lambda0;
        }
    }
}
