namespace Alrinor.Sprout.Data.LandXml.Export
{
    using AutoMapper;
    using Alrinor.Sprout.Data.LandXml.HeXml.V17;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Persistence.Contracts;
    using NLog;
    using System.Linq;

    using Properties = Alrinor.Sprout.Data.LandXml.Properties;

    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// The double stereographic scale goes to the schema field scale0, the same field the
        /// rectified skewed orthometric scale uses.
        /// </summary>
        internal static void SetDoubleStereographicScale(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection target, double value)
        {
            target.scale0 = value;
        }

        internal static void SetEllipsoidName(HexagonLandXMLCoordinateSystemEllipsoid target, string value)
        {
            target.name = value;
        }

        /// <summary>
        /// This returns the plain flattening f, not 1/f.
        /// </summary>
        internal static double GetFlattening(IEllipsoid ellipsoid)
        {
            return ellipsoid.Flattening;
        }

        /// <summary>
        /// The schema stores the reciprocal, but GetFlattening returns f itself, so the caller has
        /// to invert before calling this. For example, f = 0.00335281 gives about 298.257.
        /// </summary>
        internal static void SetReciprocFlattening(HexagonLandXMLCoordinateSystemEllipsoid target, double value)
        {
            target.ReciprocFlattening = value;
        }

        internal static double GetSemiMajorAxis(IEllipsoid ellipsoid)
        {
            return ellipsoid.SemiMajorAxis;
        }

        internal static void SetSemiMajorAxis(HexagonLandXMLCoordinateSystemEllipsoid target, double value)
        {
            target.SemiMajorAxis = value;
        }

        /// <summary>
        /// This is the stored file name only, with no operation-unit path added.
        /// </summary>
        internal static string GetGeoidModelFileName(IGeoidModel geoidModel)
        {
            return geoidModel.FileName;
        }

        /// <summary>
        /// This resolves the path against the given operation unit. GetGeoidModelFileName returns
        /// only the name stored on the model.
        /// </summary>
        internal static string GetFullGeoidModelFileName(ICatalogOperationUnit operationUnit, IGeoidModel geoidModel)
        {
            return GeoidModelManager.GetFullGeoidModelFileName(operationUnit, geoidModel);
        }

        internal static string GetGeoidModelName(IGeoidModel geoidModel)
        {
            return geoidModel.Name;
        }

        internal static void SetGeoidModelName(HexagonLandXMLCoordinateSystemGeoidModel target, string value)
        {
            target.name = value;
        }

        internal static CoordinateKindType GetCoordinateKindType(CoordinateSystemKind coordinateSystemKind)
        {
            return ToCoordinateKindType(coordinateSystemKind);
        }

        internal static Alrinor.Sprout.Dom.GeodeticDatumKind GetGeoidGeodeticDatum(IGeoidModel geoidModel)
        {
            return geoidModel.GeodeticDatum;
        }

        internal static void SetGeoidGeodeticDatumKind(HexagonLandXMLCoordinateSystemGeoidModel target, GeodeticDatumKindType value)
        {
            target.geodeticDatumKind = value;
        }

        internal static void SetGeoidDocFileRef(HexagonLandXMLCoordinateSystemGeoidModel target, DocFileRef value)
        {
            target.DocFileRef = value;
        }

        internal static double GetHelmert2DRotation(IHelmert2D helmert)
        {
            return helmert.Rotation;
        }

        /// <summary>
        /// This is a different conversion from ToAngle. Swapping one for the other changes the
        /// written angle value without raising any error.
        /// </summary>
        internal static double ToRawAngle(double angle, AngularUnit unit)
        {
            return angle.ToRawAngleInUnit(unit);
        }

        internal static void SetHelmert2DRotation(Helmert2DTransformationType target, double value)
        {
            target.rotation = value;
        }

        internal static void SetHelmert2DRotationOriginX(Helmert2DTransformationType target, double value)
        {
            // The schema field is rotationOriginalX, and the Y counterpart is rotationOriginalY.
            // Both hold the two components of RotationOrigin.
            target.rotationOriginalX = value;
        }

        internal static Vector2D GetHelmert2DRotationOrigin(IHelmert2D helmert)
        {
            return helmert.RotationOrigin;
        }

        internal static void SetHelmert2DRotationOriginY(Helmert2DTransformationType target, double value)
        {
            target.rotationOriginalY = value;
        }

        internal static Vector2D GetHelmert2DShift(IHelmert2D helmert)
        {
            return helmert.Shift;
        }

        /// <summary>
        /// Only the X shift has a setter here, although GetHelmert2DShift returns both components
        /// as a vector.
        /// </summary>
        internal static void SetHelmert2DShiftX(Helmert2DTransformationType target, double value)
        {
            target.shiftdX = value;
        }

        internal static double GetHelmert2DScale(IHelmert2D helmert)
        {
            return helmert.Scale;
        }

        /// <summary>
        /// The Helmert 2D element names its scale field scale, unlike the projection elements,
        /// which use scale0.
        /// </summary>
        internal static void SetHelmert2DScale(Helmert2DTransformationType target, double value)
        {
            target.scale = value;
        }

        internal static TransformationModelKind GetHelmert2DModelKind(IHelmert2D helmert)
        {
            return helmert.ModelKind;
        }

        internal static TransformationModelType GetTransformationModelType(TransformationModelKind transformationModelKind)
        {
            return ToTransformationModelType(transformationModelKind);
        }

        internal static void SetHelmert2DTransformationModel(Helmert2DTransformationType target, TransformationModelType value)
        {
            target.transformationModel = value;
        }

        internal static IControlPoint GetSourcePoint(IControlPointPair pair)
        {
            return pair.SourcePoint;
        }

        internal static IControlPoint GetDestinationPoint(IControlPointPair pair)
        {
            return pair.DestinationPoint;
        }

        /// <summary>
        /// The usage value is converted by GetUseKind before it is stored in useKind. It is never
        /// written raw.
        /// </summary>
        internal static ControlPointUsage GetControlPointUsage(IControlPointPair pair)
        {
            return pair.ControlPointUsage;
        }

        internal static UseKind GetUseKind(ControlPointUsage controlPointUsage)
        {
            return ToUseKind(controlPointUsage);
        }

        internal static void SetUseKind(TransformationCommonPointPairType target, UseKind value)
        {
            target.useKind = value;
        }

        internal static IPosition GetControlPointPosition(IControlPoint controlPoint)
        {
            return controlPoint.Position;
        }

        /// <summary>
        /// This check and IsLocalCartesianPosition and IsLocalGridPosition decide which group of
        /// coordinate fields a control point's position belongs in. Test the position before
        /// writing it to the system A or system B fields.
        /// </summary>
        internal static bool IsWgs84CartesianPosition(IPosition position)
        {
            return position.IsWGS84Cartesian();
        }

        internal static string GetControlPointId(IControlPoint controlPoint)
        {
            return controlPoint.PointId;
        }

        internal static void SetSystemAPointId(TransformationCommonPointPairType target, string value)
        {
            target.systemAPtId = value;
        }

        internal static void SetHelmert3DSystemAX(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.systemAX = value;
        }

        internal static void SetHelmert3DSystemAY(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.systemAY = value;
        }

        internal static bool IsLocalCartesianPosition(IPosition position)
        {
            return position.IsLocalCartesian();
        }

        internal static void SetSystemBPointId(TransformationCommonPointPairType target, string value)
        {
            target.systemBPtId = value;
        }

        internal static void SetHelmert3DSystemBX(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.systemBX = value;
        }

        internal static void SetHelmert3DSystemBY(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.systemBY = value;
        }

        internal static void SetHelmert3DSystemBZ(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.systemBZ = value;
        }

        internal static void SetHeightKindB(TransformationCommonPointPairType target, HeightKindType value)
        {
            target.heightKindB = value;
        }

        /// <summary>
        /// Residuals are read only from the destination side of the pair. The source point has no
        /// residual accessor.
        /// </summary>
        internal static Vector3D GetDestinationResidual(IControlPointPair pair)
        {
            return pair.DestinationResidual;
        }

        /// <summary>
        /// These residual setters take the three components of DestinationResidual for the
        /// Cartesian Helmert 3D pair.
        /// </summary>
        internal static void SetHelmert3DResidualX(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.residualX = value;
        }

        internal static void SetHelmert3DResidualY(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.residualY = value;
        }

        internal static void SetHelmert3DResidualZ(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart target, double value)
        {
            target.residualZ = value;
        }

        internal static void SetHybrid3DSystemAX(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemAX = value;
        }

        internal static void SetHybrid3DSystemAY(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemAY = value;
        }

        internal static void SetHybrid3DSystemAZ(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemAZ = value;
        }

        internal static bool IsLocalGridPosition(IPosition position)
        {
            return position.IsLocalGrid();
        }

        /// <summary>
        /// System B of a Hybrid3D pair is written in grid terms (northing, easting, height), while
        /// system A uses X, Y and Z.
        /// </summary>
        internal static void SetHybrid3DSystemBNorthing(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemBNorthing = value;
        }

        internal static void SetHybrid3DSystemBEasting(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemBEasting = value;
        }

        internal static void SetHybrid3DSystemBHeight(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.systemBHeight = value;
        }

        /// <summary>
        /// For a Hybrid3D pair, the same destination residual vector is written as northing,
        /// easting and height, so the mapping from vector components to these names has to match
        /// the grid axis order.
        /// </summary>
        internal static void SetHybrid3DResidualNorthing(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.residualNorthing = value;
        }

        internal static void SetHybrid3DResidualEasting(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.residualEasting = value;
        }

        internal static void SetHybrid3DResidualHeight(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair target, double value)
        {
            target.residualHeight = value;
        }

        /// <summary>
        /// The Lambert form without scale has no scale setter, so GetLambertScale has nowhere to go
        /// on this target.
        /// </summary>
        internal static void SetLambertWithoutScaleFalseE(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.falseE = value;
        }

        /// <summary>
        /// ILambert2 exposes FalseN together with the two latitudes Phi1 and Phi2, which feed phi1
        /// and phi2 on the projection without scale.
        /// </summary>
        internal static double GetLambert2FalseN(ILambert2 lambert)
        {
            return lambert.FalseN;
        }

        internal static void SetLambertWithoutScaleLambda0(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.lambda0 = value;
        }

        internal static void SetLambertWithoutScalePhi0(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi0 = value;
        }

        internal static double GetLambert2Phi1(ILambert2 lambert)
        {
            return lambert.Phi1;
        }

        internal static void SetLambertWithoutScalePhi1(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi1 = value;
        }

        internal static double GetLambert2Phi2(ILambert2 lambert)
        {
            return lambert.Phi2;
        }

        internal static void SetLambertWithoutScalePhi2(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale target, double value)
        {
            target.phi2 = value;
        }

        internal static double GetLambertFalseE(ILambert lambert)
        {
            return lambert.FalseE;
        }

        internal static void SetLambertConformalConicFalseE(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.falseE = value;
        }

        internal static void SetLambertConformalConicFalseN(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.falseN = value;
        }

        internal static void SetLambertConformalConicLambda0(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.lambda0 = value;
        }

        internal static double GetLambertPhi0(ILambert lambert)
        {
            return lambert.Phi0;
        }

        internal static void SetLambertConformalConicPhi0(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection target, double value)
        {
            target.phi0 = value;
        }

        /// <summary>
        /// Phi is a separate property from Phi0, and no setter here takes it, so do not confuse the
        /// two.
        /// </summary>
        internal static double GetLambertPhi(ILambert lambert)
        {
            return lambert.Phi;
        }

        internal static double GetLambertScale(ILambert lambert)
        {
            return lambert.Scale;
        }

        internal static double GetMercatorFalseE(IMercator mercator)
        {
            return mercator.FalseE;
        }

        internal static void SetMercatorFalseE(HexagonLandXMLCoordinateSystemProjectionMercatorProjection target, double value)
        {
            target.falseE = value;
        }

        internal static double GetMercatorFalseN(IMercator mercator)
        {
            return mercator.FalseN;
        }

        internal static void SetMercatorFalseN(HexagonLandXMLCoordinateSystemProjectionMercatorProjection target, double value)
        {
            target.falseN = value;
        }

        internal static double GetMercatorLambda0(IMercator mercator)
        {
            return mercator.Lambda0;
        }

        internal static void SetMercatorLambda0(HexagonLandXMLCoordinateSystemProjectionMercatorProjection target, double value)
        {
            target.lambda0 = value;
        }

        internal static double GetObliqueMercatorFalseN(IObliqueMercator obliqueMercator)
        {
            return obliqueMercator.FalseN;
        }

        internal static void SetObliqueMercatorFalseN(HexagonLandXMLCoordinateSystemProjectionObliqueMercator target, double value)
        {
            target.falseN = value;
        }

        internal static double GetObliqueMercatorPhi0(IObliqueMercator obliqueMercator)
        {
            return obliqueMercator.Phi0;
        }

        internal static void SetObliqueMercatorPhi0(HexagonLandXMLCoordinateSystemProjectionObliqueMercator target, double value)
        {
            target.phi0 = value;
        }

        internal static double GetObliqueMercatorAngle(IObliqueMercator obliqueMercator)
        {
            return obliqueMercator.Angle;
        }

        internal static void SetObliqueMercatorAngle(HexagonLandXMLCoordinateSystemProjectionObliqueMercator target, double value)
        {
            target.angle = value;
        }

        /// <summary>
        /// The angle kind is converted through GetAngleChoiceType before it is stored. The setter
        /// for the oblique Mercator angle writes only the numeric value.
        /// </summary>
        internal static AngleKind GetObliqueMercatorAngleKind(IObliqueMercator obliqueMercator)
        {
            return obliqueMercator.AngleKind;
        }

        internal static AngleChoiceType GetAngleChoiceType(AngleKind angleKind)
        {
            return ToAngleChoiceType(angleKind);
        }

        internal static double GetObliqueMercatorScale(IObliqueMercator obliqueMercator)
        {
            return obliqueMercator.Scale;
        }

        internal static double GetPolarStereographicFalseE(IPolarStereographic polarStereographic)
        {
            return polarStereographic.FalseE;
        }

        internal static void SetPolarStereographicFalseE(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection target, double value)
        {
            target.falseE = value;
        }

        internal static double GetPolarStereographicFalseN(IPolarStereographic polarStereographic)
        {
            return polarStereographic.FalseN;
        }

        internal static void SetPolarStereographicFalseN(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection target, double value)
        {
            target.falseN = value;
        }

        internal static double GetPolarStereographicLambda0(IPolarStereographic polarStereographic)
        {
            return polarStereographic.Lambda0;
        }

        internal static void SetPolarStereographicLambda0(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection target, double value)
        {
            target.lambda0 = value;
        }

        internal static double GetPolarStereographicPhi0(IPolarStereographic polarStereographic)
        {
            return polarStereographic.Phi0;
        }

        internal static void SetPolarStereographicPhi0(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection target, double value)
        {
            target.phi0 = value;
        }

        internal static void SetProjectedTransformationName(HexagonLandXMLCoordinateSystemProjectedTransformation target, string value)
        {
            target.name = value;
        }

        internal static void SetHybrid3DTransformation(HexagonLandXMLCoordinateSystemProjectedTransformation target, HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation value)
        {
            target.Hybrid3DTransformation = value;
        }

        internal static string GetProjectionName(IProjection projection)
        {
            return projection.Name;
        }

        internal static void SetProjectionName(HexagonLandXMLCoordinateSystemProjection target, string value)
        {
            target.name = value;
        }

        /// <summary>
        /// The parameters come back untyped. Whoever consumes them has to test the runtime type
        /// before choosing CreateCustomizedParameters or CreateUtmParameters.
        /// </summary>
        internal static object GetProjectionParam(IProjection projection)
        {
            return projection.ProjectionParam;
        }

        /// <summary>
        /// Item is untyped too, so the compiler accepts any object here. The value has to be one of
        /// the projection parameter types the target class can hold.
        /// </summary>
        internal static void SetProjectionItem(HexagonLandXMLCoordinateSystemProjection target, object value)
        {
            target.Item = value;
        }

        internal static object CreateCustomizedParameters(object projectionParam)
        {
            return CreateCustomizedProjectionParameters(projectionParam);
        }

        internal static object CreateUtmParameters(object projectionParam)
        {
            return CreateUtmProjectionParameters(projectionParam);
        }

        internal static double GetRectifiedSkewedOrthometricFalseE(IRectifiedSkewedOrthometric projection)
        {
            return projection.FalseE;
        }

        internal static void SetRectifiedSkewedOrthometricFalseE(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, double value)
        {
            target.falseE = value;
        }

        internal static void SetRectifiedSkewedOrthometricFalseN(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, double value)
        {
            target.falseN = value;
        }

        internal static double GetRectifiedSkewedOrthometricLambda0(IRectifiedSkewedOrthometric projection)
        {
            return projection.Lambda0;
        }

        internal static void SetRectifiedSkewedOrthometricLambda0(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, double value)
        {
            target.lambda0 = value;
        }

        internal static double GetRectifiedSkewedOrthometricAngle(IRectifiedSkewedOrthometric projection)
        {
            return projection.Angle;
        }

        /// <summary>
        /// This pairs with ToRawAngle. Keep whichever conversion a given field already uses,
        /// because the reader of the file interprets each field in one fixed form.
        /// </summary>
        internal static double ToAngle(double angle, AngularUnit unit)
        {
            return angle.ToAngleInUnit(unit);
        }

        internal static void SetRectifiedSkewedOrthometricAngle(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, double value)
        {
            target.angle = value;
        }

        /// <summary>
        /// The rectified skewed orthometric projection also carries an angle kind next to its
        /// angle, and it goes through the same GetAngleChoiceType conversion.
        /// </summary>
        internal static AngleKind GetRectifiedSkewedOrthometricAngleKind(IRectifiedSkewedOrthometric projection)
        {
            return projection.AngleKind;
        }

        internal static bool GetRectifiedSkewedOrthometricRectify(IRectifiedSkewedOrthometric projection)
        {
            return projection.Rectify;
        }

        internal static void SetRectifiedSkewedOrthometricRectify(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, bool value)
        {
            target.rectify = value;
        }

        internal static double GetRectifiedSkewedOrthometricScale(IRectifiedSkewedOrthometric projection)
        {
            return projection.Scale;
        }

        /// <summary>
        /// This is scale0 again, not a field named scale, so it matches the double stereographic
        /// setter.
        /// </summary>
        internal static void SetRectifiedSkewedOrthometricScale(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection target, double value)
        {
            target.scale0 = value;
        }

        internal static string GetTransformationSetName(ITransformationSet transformationSet)
        {
            return transformationSet.Name;
        }

        internal static void SetCoordinateSystemName(HexagonLandXMLCoordinateSystem target, string value)
        {
            target.name = value;
        }

        internal static TransformationSetKind GetTransformationSetKind(ITransformationSet transformationSet)
        {
            return transformationSet.TransformationSetKind;
        }

        /// <summary>
        /// The transformation set kind determines the coordinate system type written to the
        /// target's type field.
        /// </summary>
        internal static CoordinateSystemType GetCoordinateSystemType(TransformationSetKind transformationSetKind)
        {
            return ToCoordinateSystemType(transformationSetKind);
        }

        internal static void SetCoordinateSystemType(HexagonLandXMLCoordinateSystem target, CoordinateSystemType value)
        {
            target.type = value;
        }

        internal static IEllipsoid GetEllipsoid(ITransformationSet transformationSet)
        {
            return transformationSet.Ellipsoid;
        }

        internal static IProjection GetProjection(ITransformationSet transformationSet)
        {
            return transformationSet.Projection;
        }

        /// <summary>
        /// The datum transformation is returned as object, so the caller must test its concrete
        /// type before mapping it to the target element.
        /// </summary>
        internal static object GetDatumTransformation(ITransformationSet transformationSet)
        {
            return transformationSet.DatumTransformation;
        }

        internal static void SetDatumTransformation(HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemDatumTransformation value)
        {
            target.DatumTransformation = value;
        }

        internal static void SetProjectedTransformation(HexagonLandXMLCoordinateSystem target, HexagonLandXMLCoordinateSystemProjectedTransformation value)
        {
            target.ProjectedTransformation = value;
        }

        /// <summary>
        /// This is untyped like the datum transformation, so the concrete kind has to be checked
        /// before any Hybrid3D setter is used.
        /// </summary>
        internal static object GetProjectedTransformation(ITransformationSet transformationSet)
        {
            return transformationSet.ProjectedTransformation;
        }

        /// <summary>
        /// A one-step set carries its own projection, which can differ from the one returned by
        /// GetProjection for the transformation set.
        /// </summary>
#if OTHER_DOMAIN_VERSION // whole GetOnestepProjection(IOnestep): its result needs statements guarded for missing domain members
        internal static IProjection GetOnestepProjection(IOnestep onestep)
        {
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0266)
            return onestep.Projection;
#endif
        }
#endif

        /// <summary>
        /// The suffix is read from the assembly resources, so its text can change with the current
        /// UI culture when localized resources are present.
        /// </summary>
        internal static string GetProjectionNameSuffix()
        {
            return Properties.Resources.ProjectionNameSuffix;
        }

        /// <summary>
        /// string.Concat treats a null argument as empty, so a projection with a null name comes
        /// out as the suffix alone, and a null suffix leaves the name unchanged.
        /// </summary>
        internal static string ConcatNames(string first, string second)
        {
            return string.Concat(first, second);
        }

        /// <summary>
        /// This writes to the domain projection itself, not to the export target, so the new name
        /// stays on the source model after the export finishes.
        /// </summary>
        internal static void RenameProjection(Projection projection, string value)
        {
            projection.Name = value;
        }
    }
}
