/*
 * Bridges the deserialized HeXml 1.7 object model and the Sprout domain model through static
 * helpers that keep no state and mostly take and return plain object values. Getters cast their
 * argument to a HexagonLandXML… or HeXml coordinate type and return one member. Setters cast to a
 * domain type such as PolarStereographic, TransformationSet or IPosition and assign one member.
 * The remaining helpers forward to the partial class's To… conversions or Create… factories.
 * Helpers chain by type: GetPolarStereographicFalseE returns the double that
 * SetPolarStereographicFalseE takes. Where the XML side has a Specified flag, the value getter
 * never consults it, so callers read the flag first.
 */
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;
using AngleKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.AngleKind;
using AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;
using IAbstractPoint = Alrinor.Sprout.Dom.IAbstractPoint;
using IPosition = Alrinor.Sprout.Dom.IPosition;
using IQuality = Alrinor.Sprout.Dom.IQuality;
using CoordinateReferenceSystem = Alrinor.Sprout.Dom.CoordinateReferenceSystem;
using CoordinateSystemKind = Alrinor.Sprout.Dom.CoordinateSystemKind;
using DataSource = Alrinor.Sprout.Dom.DataSource;
using GeodeticDatumKind = Alrinor.Sprout.Dom.GeodeticDatumKind;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;
using ICoordinateReferenceSystem = Alrinor.Sprout.Dom.ICoordinateReferenceSystem;
using IPointInfo = Alrinor.Sprout.Dom.IPointInfo;
using ITransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformation;
using ITransformationParam = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITransformationParam;
using ITwostep = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ITwostep;
using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;
using PolarStereographic = Alrinor.Sprout.Dom.CoordinateSystems.Projections.PolarStereographic;
using PointRole = Alrinor.Sprout.Dom.PointRole;
using Quality = Alrinor.Sprout.Dom.Quality;
using RectifiedSkewedOrthometric = Alrinor.Sprout.Dom.CoordinateSystems.Projections.RectifiedSkewedOrthometric;
using ResidualDistributionKind = Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind;
using TechnicalPoint = Alrinor.Sprout.Dom.TechnicalPoint;
using Transformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Transformation;
using TransformationSet = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSet;
using TransformationSetKind = Alrinor.Sprout.Dom.CoordinateSystems.TransformationSetKind;
using VersionInfo = Alrinor.Sprout.Dom.VersionInfo;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Oblique mercator

        /// <summary>
        /// Reads the angle choice from the XML oblique Mercator projection; the result is still the
        /// HeXml enum and must pass through ConvertToAngleKind before SetObliqueMercatorAngleKind
        /// can take it.
        /// </summary>
        internal static AngleChoiceType GetObliqueMercatorAngleChoice(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)a).angleChoice;
        }

        /// <summary>
        /// Forwards to ToAngleKind of the partial class unchanged; it is the one step between HeXml
        /// AngleChoiceType and the domain AngleKind for both the oblique Mercator and the rectified
        /// skewed orthometric setters.
        /// </summary>
        internal static AngleKind ConvertToAngleKind(AngleChoiceType hexagonAngleChoice)
        {
            return ToAngleKind(hexagonAngleChoice);
        }

        /// <summary>
        /// The target must be the domain ObliqueMercator, not the XML projection read by
        /// GetObliqueMercatorAngleChoice; passing the XML object here throws InvalidCastException.
        /// </summary>
        internal static void SetObliqueMercatorAngleKind(object a, AngleKind b)
        {
            ((ObliqueMercator)a).AngleKind = b;
        }

        #endregion

        #region Polar stereographic

        /// <summary>
        /// Returns falseE of the XML polar stereographic projection as stored; no unit or offset
        /// conversion is applied in this method.
        /// </summary>
        internal static double GetPolarStereographicFalseE(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseE;
        }

        /// <summary>
        /// Assigns FalseE on the domain projection directly; the double from
        /// GetPolarStereographicFalseE fits without conversion.
        /// </summary>
        internal static void SetPolarStereographicFalseE(object a, double b)
        {
            ((PolarStereographic)a).FalseE = b;
        }

        /// <summary>
        /// A null argument throws NullReferenceException at the field access, not at the cast,
        /// because casting null to a class type succeeds in C#.
        /// </summary>
        internal static double GetPolarStereographicFalseN(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).falseN;
        }

        /// <summary>
        /// Returns lambda0 unchanged; any angle unit handling is left to the caller.
        /// </summary>
        internal static double GetPolarStereographicLambda0(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)a).lambda0;
        }

        internal static void SetPolarStereographicLambda0(object a, double b)
        {
            ((PolarStereographic)a).Lambda0 = b;
        }

        internal static void SetPolarStereographicPhi0(object a, double b)
        {
            ((PolarStereographic)a).Phi0 = b;
        }

        /// <summary>
        /// The method applies no range check of its own, so a value of 0 or a negative scale is
        /// passed to the Scale property as given.
        /// </summary>
        internal static void SetPolarStereographicScale(object a, double b)
        {
            ((PolarStereographic)a).Scale = b;
        }

        #endregion

        #region Projection

        /// <summary>
        /// Returns the XML projection's name typed as object, so it can go straight into
        /// SetProjectionName without the caller knowing its static type.
        /// </summary>
        internal static object GetProjectionName(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)a).name;
        }

        /// <summary>
        /// The (string) cast passes null through but throws InvalidCastException for any non-string
        /// object, so b must be a string or null.
        /// </summary>
        internal static void SetProjectionName(object a, object b)
        {
            ((Projection)a).Name = (string)b;
        }

        /// <summary>
        /// Returns the Item member as object; which of the two factory helpers below can accept it
        /// depends on its runtime type, which this method does not check.
        /// </summary>
        internal static object GetProjectionItem(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjection)a).Item;
        }

        /// <summary>
        /// Forwards to CreateCustomizedProjectionParameters and returns its result unchanged, with
        /// no type or null check added here.
        /// </summary>
        internal static object CallCreateCustomizedProjectionParameters(object a)
        {
            return CreateCustomizedProjectionParameters(a);
        }

        /// <summary>
        /// Same pass-through as the customized variant, for CreateUtmProjectionParameters.
        /// </summary>
        internal static object CallCreateUtmProjectionParameters(object a)
        {
            return CreateUtmProjectionParameters(a);
        }

        #endregion

        #region Rectified skewed orthometric

        /// <summary>
        /// Every getter in this region casts to the same XML projection type, so one object taken
        /// from GetProjectionItem can feed them all when its runtime type is that projection.
        /// </summary>
        internal static double GetSkewedOrthometricFalseE(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
                a).falseE;
        }

        /// <summary>
        /// Writes onto the domain RectifiedSkewedOrthometric, a different object from the XML
        /// projection the getters read.
        /// </summary>
        internal static void SetSkewedOrthometricFalseE(object a, double b)
        {
            ((RectifiedSkewedOrthometric)a).FalseE = b;
        }

        internal static double GetSkewedOrthometricFalseN(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
                a).falseN;
        }

        internal static double GetSkewedOrthometricLambda0(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
                a).lambda0;
        }

        internal static void SetSkewedOrthometricLambda0(object a, double b)
        {
            ((RectifiedSkewedOrthometric)a).Lambda0 = b;
        }

        internal static void SetSkewedOrthometricPhi0(object a, double b)
        {
            ((RectifiedSkewedOrthometric)a).Phi0 = b;
        }

        /// <summary>
        /// Forwards value and unit to UnitExtensions.ToAngle, named with its full namespace; this
        /// method adds no unit handling of its own.
        /// </summary>
        internal static double ConvertToAngle(double a, AngularUnit b)
        {
            return Alrinor.Sprout.Math.Units.UnitExtensions.ToAngle(a, b);
        }

        /// <summary>
        /// Assigns Angle as given, so any conversion through ConvertToAngle has to happen before
        /// this call.
        /// </summary>
        internal static void SetSkewedOrthometricAngle(object a, double b)
        {
            ((RectifiedSkewedOrthometric)a).Angle = b;
        }

        /// <summary>
        /// Same kind of enum getter as the oblique Mercator one; its result goes through
        /// ConvertToAngleKind before SetSkewedOrthometricAngleKind.
        /// </summary>
        internal static AngleChoiceType GetSkewedOrthometricAngleChoice(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)a)
                .angleChoice;
        }

        internal static void SetSkewedOrthometricAngleKind(object a, AngleKind b)
        {
            ((RectifiedSkewedOrthometric)a).AngleKind = b;
        }

        /// <summary>
        /// Rectify is a plain bool set here; no getter in this region supplies it from the XML
        /// side.
        /// </summary>
        internal static void SetSkewedOrthometricRectify(object a, bool b)
        {
            ((RectifiedSkewedOrthometric)a).Rectify = b;
        }

        /// <summary>
        /// Reads scale0; the matching setter is named SetSkewedOrthometricScale, and both carry a
        /// single double.
        /// </summary>
        internal static double GetSkewedOrthometricScale0(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)
                a).scale0;
        }

        internal static void SetSkewedOrthometricScale(object a, double b)
        {
            ((RectifiedSkewedOrthometric)a).Scale = b;
        }

        #endregion

        #region Datum transformation

        /// <summary>
        /// Returns the XML datum transformation's name as object, shaped for SetTransformationName.
        /// </summary>
        internal static object GetDatumTransformationName(object a)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformation)a).name;
        }

        /// <summary>
        /// Casts to the concrete Transformation class, so a target that only implements
        /// ITransformation throws InvalidCastException.
        /// </summary>
        internal static void SetTransformationName(object a, object b)
        {
            ((Transformation)a).Name = (string)b;
        }

        /// <summary>
        /// Returns the nested Helmert3DTransformation member unchanged, null included.
        /// </summary>
        internal static object GetDatumHelmert3DTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformation)a).Helmert3DTransformation;
        }

        /// <summary>
        /// The argument must be the object from GetDatumHelmert3DTransformation, not the datum
        /// transformation itself; the result is its CommonPointPairCart member.
        /// </summary>
        internal static object GetHelmert3DCommonPointPairs(object a)
        {
            return ((HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation)a)
                .CommonPointPairCart;
        }

        #endregion

        #region Coordinate system

        /// <summary>
        /// The type field is a non-nullable enum, so this flag is what tells an absent type from
        /// the enum's default value; GetCoordinateSystemType returns the field whatever the flag
        /// says.
        /// </summary>
        internal static bool IsCoordinateSystemTypeSpecified(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).typeSpecified;
        }

        internal static CoordinateSystemType GetCoordinateSystemType(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).type;
        }

        /// <summary>
        /// Forwards to ToTransformationSetKind; the result is what SetTransformationSetKind takes.
        /// </summary>
        internal static TransformationSetKind ConvertToTransformationSetKind(
            CoordinateSystemType hexagonCoordinateSystemType)
        {
            return ToTransformationSetKind(hexagonCoordinateSystemType);
        }

        internal static object GetCoordinateSystemProjectedTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).ProjectedTransformation;
        }

        /// <summary>
        /// Returns the Projection member, which is the argument GetProjectionName and
        /// GetProjectionItem expect.
        /// </summary>
        internal static object GetCoordinateSystemProjection(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).Projection;
        }

        #endregion

        #region Projected transformation

        internal static object GetProjectedTransformationName(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformation)a).name;
        }

        /// <summary>
        /// Reads CommonPointPair, not the CommonPointPairCart used by the Helmert 3D getter; the
        /// argument is the element from GetHybrid3DTransformation.
        /// </summary>
        internal static object GetHybrid3DCommonPointPairs(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)a)
                .CommonPointPair;
        }

        internal static object GetHybrid3DTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformation)a)
                .Hybrid3DTransformation;
        }

        /// <summary>
        /// The target is cast to IOnestep first and the value to IProjectionParam second, so a
        /// value of another type throws InvalidCastException before anything is assigned.
        /// </summary>
        internal static void SetOnestepProjection(object a, object b)
        {
            ((IOnestep)a).Projection = (IProjectionParam)b;
        }

        /// <summary>
        /// Stores only the original projection's name string on the two-step target, not the
        /// projection object.
        /// </summary>
        internal static void SetTwostepOriginalProjectionName(object a, object b)
        {
            ((ITwostep)a).OriginalProjectionName = (string)b;
        }

        internal static object GetCoordinateSystemDatumTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).DatumTransformation;
        }

        /// <summary>
        /// Reads from the domain Transformation rather than the XML model, unlike the getters
        /// around it.
        /// </summary>
        internal static object GetTransformationParam(object a)
        {
            return ((Transformation)a).TransformationParam;
        }

        internal static void SetTwostepOriginalDatumTransformationName(object a, object b)
        {
            ((ITwostep)a).OriginalDatumTransformationName = (string)b;
        }

        internal static object GetCoordinateSystemEllipsoid(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).Ellipsoid;
        }

        /// <summary>
        /// Casts to the ITwostep interface, while GetTwostepEllipsoid casts to the Twostep class,
        /// so an ITwostep that is not a Twostep can be written here but not read back there.
        /// </summary>
        internal static void SetTwostepEllipsoid(object a, object b)
        {
            ((ITwostep)a).Ellipsoid = (IEllipsoid)b;
        }

        #endregion

        #region Transformation set

        internal static object GetCoordinateSystemName(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).name;
        }

        /// <summary>
        /// Kind is set and read on the same TransformationSet, so GetTransformationSetKind returns
        /// what this call stored.
        /// </summary>
        internal static void SetTransformationSetKind(object a, TransformationSetKind b)
        {
            ((TransformationSet)a).TransformationSetKind = b;
        }

        internal static TransformationSetKind GetTransformationSetKind(object a)
        {
            return ((TransformationSet)a).TransformationSetKind;
        }

        /// <summary>
        /// The (IEllipsoid) cast lets a null value through but throws for an object of another
        /// type.
        /// </summary>
        internal static void SetTransformationSetEllipsoid(object a, object b)
        {
            ((TransformationSet)a).Ellipsoid = (IEllipsoid)b;
        }

        /// <summary>
        /// The datum and projected transformation slots both take ITransformation, so the same
        /// object type can fill either one.
        /// </summary>
        internal static void SetTransformationSetDatumTransformation(object a, object b)
        {
            ((TransformationSet)a).DatumTransformation = (ITransformation)b;
        }

        /// <summary>
        /// Needs the concrete Twostep class; see the note on SetTwostepEllipsoid.
        /// </summary>
        internal static object GetTwostepEllipsoid(object a)
        {
            return ((Twostep)a).Ellipsoid;
        }

        internal static void SetTransformationSetProjectedTransformation(object a, object b)
        {
            ((TransformationSet)a).ProjectedTransformation = (ITransformation)b;
        }

        internal static object GetCoordinateSystemGeoidModel(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).GeoidModel;
        }

        /// <summary>
        /// The (IGeoidModel) cast accepts null, which leaves the set without a geoid model.
        /// </summary>
        internal static void SetTransformationSetGeoidModel(object a, object b)
        {
            ((TransformationSet)a).GeoidModel = (IGeoidModel)b;
        }

        internal static ResidualDistributionKind GetTransformationSetResidualDistributionKind(object a)
        {
            return ((TransformationSet)a).ResidualDistributionKind;
        }

        /// <summary>
        /// Returns the HeXml ResidualDistrKindType, which must go through
        /// ConvertToResidualDistributionKind before SetTransformationSetResidualDistributionKind.
        /// </summary>
        internal static ResidualDistrKindType GetCoordinateSystemResidualDistributionKind(object a)
        {
            return ((HexagonLandXMLCoordinateSystem)a).residualDistributionKind;
        }

        internal static ResidualDistributionKind ConvertToResidualDistributionKind(
            ResidualDistrKindType hexagonResidualDistributionKind)
        {
            // Forwards to ToResidualDistributionKind with the value unchanged.
            return ToResidualDistributionKind(hexagonResidualDistributionKind);
        }

        internal static void SetTransformationSetResidualDistributionKind(object a, ResidualDistributionKind b)
        {
            ((TransformationSet)a).ResidualDistributionKind = b;
        }

        #endregion

        #region Transverse mercator

        internal static void SetTransverseMercatorFalseN(object a, double b)
        {
            ((TransverseMercator)a).FalseN = b;
        }

        internal static void SetTransverseMercatorLambda0(object a, double b)
        {
            ((TransverseMercator)a).Lambda0 = b;
        }

        /// <summary>
        /// Reads phi0 from the XML transverse Mercator projection; the setters in this region write
        /// to the domain TransverseMercator instead.
        /// </summary>
        internal static double GetTransverseMercatorPhi0(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).phi0;
        }

        internal static void SetTransverseMercatorZoneWidth(object a, double b)
        {
            ((TransverseMercator)a).ZoneWidth = b;
        }

        /// <summary>
        /// Reads scale0; its domain counterpart is SetTransverseMercatorScale.
        /// </summary>
        internal static double GetTransverseMercatorScale0(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)a).scale0;
        }

        internal static void SetTransverseMercatorScale(object a, double b)
        {
            ((TransverseMercator)a).Scale = b;
        }

        #endregion

        #region Onestep / Twostep

        /// <summary>
        /// Casts to the Onestep class, while SetOnestepProjection casts to IOnestep, so the two
        /// accept different sets of targets.
        /// </summary>
        internal static void SetOnestepHeightTransformation(object a, object b)
        {
            ((Onestep)a).HeightTransformation = (ITransformationParam)b;
        }

        /// <summary>
        /// The argument is the hybrid 3D element from GetHybrid3DTransformation; the result is its
        /// Helmert2DTransformation member.
        /// </summary>
        internal static object GetHybrid3DHelmert2DTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)a)
                .Helmert2DTransformation;
        }

        internal static void SetOnestepPositionTransformation(object a, object b)
        {
            ((Onestep)a).PositionTransformation = (ITransformationParam)b;
        }

        internal static object GetOnestepHeightTransformation(object a)
        {
            return ((Onestep)a).HeightTransformation;
        }

        /// <summary>
        /// Casts to Approx1D, so the object from GetOnestepHeightTransformation can be passed only
        /// when its runtime type is Approx1D.
        /// </summary>
        internal static HeightKind GetApprox1DHeightKind(object a)
        {
            return ((Approx1D)a).HeightKind;
        }

        internal static void SetOnestepHeightKind(object a, HeightKind b)
        {
            ((Onestep)a).HeightKind = b;
        }

        /// <summary>
        /// Returns the Approx1DTransformation member of the hybrid 3D element unchanged, null
        /// included.
        /// </summary>
        internal static object GetHybrid3DApprox1DTransformation(object a)
        {
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)a)
                .Approx1DTransformation;
        }

        /// <summary>
        /// The Twostep setters mirror the Onestep ones but cast to the Twostep class.
        /// </summary>
        internal static void SetTwostepHeightTransformation(object a, object b)
        {
            ((Twostep)a).HeightTransformation = (ITransformationParam)b;
        }

        internal static void SetTwostepPositionTransformation(object a, object b)
        {
            ((Twostep)a).PositionTransformation = (ITransformationParam)b;
        }

        internal static void SetTwostepHeightKind(object a, HeightKind b)
        {
            ((Twostep)a).HeightKind = b;
        }

        #endregion

        #region Geoid model

        /// <summary>
        /// Forwards to CreateCscsModel and returns its result unchanged.
        /// </summary>
        internal static object CallCreateCscsModel(object a)
        {
            return CreateCscsModel(a);
        }

        /// <summary>
        /// Returns the XML geoid model's name typed as object.
        /// </summary>
        internal static object GetGeoidModelName(object a)
        {
            return ((HexagonLandXMLCoordinateSystemGeoidModel)a).name;
        }

        /// <summary>
        /// Forwards to CreateGeoidModel; no choice between it and CreateCscsModel is made here.
        /// </summary>
        internal static object CallCreateGeoidModel(object a)
        {
            return CreateGeoidModel(a);
        }

        #endregion

        #region Data source

        /// <summary>
        /// The (string) cast passes null through but throws for any non-string value.
        /// </summary>
        internal static void SetDataSourceDataFormat(object a, object b)
        {
            ((DataSource)a).DataFormat = (string)b;
        }

        internal static void SetDataSourceVersion(object a, VersionInfo b)
        {
            ((DataSource)a).Version = b;
        }

        #endregion

        #region Data context

        /// <summary>
        /// These getters return the DataContext property as object, whatever it holds, null
        /// included.
        /// </summary>
        internal static object GetDataContextOptions(object a)
        {
            return ((DataContext)a).Options;
        }

        internal static object GetDataContextTpsSettings(object a)
        {
            return ((DataContext)a).TPSSettings;
        }

        internal static object GetDataContextLevelSettings(object a)
        {
            return ((DataContext)a).LevelSettings;
        }

        internal static object GetDataContextTransformationSetProvider(object a)
        {
            return ((DataContext)a).TransformationSetProvider;
        }

        #endregion

        #region Coordinate reference system

        /// <summary>
        /// Both this method and ConvertCoordinateKindType call ToCoordinateSystemKind; each call
        /// binds at compile time by the static type of its HeXml enum argument.
        /// </summary>
        internal static CoordinateSystemKind ConvertCoordSysKind(
            Data.LandXml.HeXml.V17.CoordSysKind hexagonCoordinatesSystemKind)
        {
            return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
        }

        /// <summary>
        /// Casts to the concrete CoordinateReferenceSystem, while SetCrsCoordinateSystem casts to
        /// ICoordinateReferenceSystem.
        /// </summary>
        internal static void SetReferenceSystemCoordinateSystem(object a, CoordinateSystemKind b)
        {
            ((CoordinateReferenceSystem)a).CoordinateSystem = b;
        }

        /// <summary>
        /// The alias at the top binds GeodeticDatumKind to the Dom enum, so the HeXml enum returned
        /// here is named with its namespace.
        /// </summary>
        internal static Data.LandXml.HeXml.V17.GeodeticDatumKind GetOriginalGeodeticDatumKind(object a)
        {
            return ((CoordinateTypeCoordinates)a).originalGeodeticDatumKind;
        }

        internal static GeodeticDatumKind ConvertToGeodeticDatumKind(
            Data.LandXml.HeXml.V17.GeodeticDatumKind hexagonGeodeticDatumKind)
        {
            // Forwards to ToGeodeticDatumKind; its result is what SetReferenceSystemGeodeticDatum
            // and SetCrsGeodeticDatum take.
            return ToGeodeticDatumKind(hexagonGeodeticDatumKind);
        }

        internal static void SetReferenceSystemGeodeticDatum(object a, GeodeticDatumKind b)
        {
            ((CoordinateReferenceSystem)a).GeodeticDatum = b;
        }

        internal static CoordinateSystemKind ConvertCoordinateKindType(
            Data.LandXml.HeXml.V17.CoordinateKindType hexagonCoordinatesSystemKind)
        {
            return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
        }

        internal static void SetReferenceSystemHeightKind(object a, HeightKind b)
        {
            ((CoordinateReferenceSystem)a).HeightKind = b;
        }

        #endregion

        #region Point annotations

        /// <summary>
        /// Returns annotation1 as object so it can go straight into SetPointInfoAnnotation1, whose
        /// (string) cast accepts null.
        /// </summary>
        internal static object GetAnnotation1(object a)
        {
            return ((HexagonLandXMLPointAnnotations)a).annotation1;
        }

        internal static void SetPointInfoAnnotation1(object a, object b)
        {
            ((IPointInfo)a).Annotation1 = (string)b;
        }

        internal static object GetAnnotation2(object a)
        {
            return ((HexagonLandXMLPointAnnotations)a).annotation2;
        }

        internal static void SetPointInfoAnnotation2(object a, object b)
        {
            ((IPointInfo)a).Annotation2 = (string)b;
        }

        /// <summary>
        /// Writes through IPointInfo like the other annotation setters; each of them takes a string
        /// or null.
        /// </summary>
        internal static void SetPointInfoAnnotation3(object a, object b)
        {
            ((IPointInfo)a).Annotation3 = (string)b;
        }

        internal static object GetAnnotation4(object a)
        {
            return ((HexagonLandXMLPointAnnotations)a).annotation4;
        }

        internal static void SetPointInfoAnnotation4(object a, object b)
        {
            ((IPointInfo)a).Annotation4 = (string)b;
        }

        #endregion

        #region Point

        internal static PointRole ConvertToPointRole(Data.LandXml.HeXml.V17.PointClassType hexagonPointClass)
        {
            // Forwards to ToPointRole; GetPointClass supplies its input.
            return ToPointRole(hexagonPointClass);
        }

        internal static object GetPointUniqueId(object a)
        {
            return ((HexagonLandXMLPoint)a).uniqueID;
        }

        /// <summary>
        /// AbstractPoint is set and read on TechnicalPoint, and GetAbstractPointId reads PointId
        /// from the result, so the chain runs point, then abstract point, then id.
        /// </summary>
        internal static void SetTechnicalPointAbstractPoint(object a, object b)
        {
            ((TechnicalPoint)a).AbstractPoint = (IAbstractPoint)b;
        }

        internal static Data.LandXml.HeXml.V17.PointClassType GetPointClass(object a)
        {
            // The XML field is named class, a C# keyword, so it is written @class to be used as an
            // identifier.
            return ((HexagonLandXMLPoint)a).@class;
        }

        internal static object GetTechnicalPointAbstractPoint(object a)
        {
            return ((TechnicalPoint)a).AbstractPoint;
        }

        internal static object GetAbstractPointId(object a)
        {
            return ((IAbstractPoint)a).PointId;
        }

        #endregion

        #region Point quality

        /// <summary>
        /// MeanError is a double and cannot be null, so this flag is what tells an absent mean
        /// error from a stored 0.0.
        /// </summary>
        internal static bool IsMeanErrorSpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).MeanErrorSpecified;
        }

        /// <summary>
        /// Returns the field regardless of IsMeanErrorSpecified.
        /// </summary>
        internal static double GetMeanError(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).MeanError;
        }

        /// <summary>
        /// Each Q value has its own flag, so a stored Qxx says nothing about whether Qxy is
        /// present.
        /// </summary>
        internal static bool IsQxxSpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QxxSpecified;
        }

        internal static bool IsQxySpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QxySpecified;
        }

        internal static bool IsQxzSpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QxzSpecified;
        }

        internal static bool IsQyySpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QyySpecified;
        }

        internal static bool IsQyzSpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QyzSpecified;
        }

        internal static bool IsQzzSpecified(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).QzzSpecified;
        }

        /// <summary>
        /// Casts to the concrete Quality class, while the Q setters cast to IQuality, so targets
        /// for this setter are narrower.
        /// </summary>
        internal static void SetQualityMeanError(object a, double b)
        {
            ((Quality)a).MeanError = b;
        }

        /// <summary>
        /// Each Q getter returns its double whatever its Specified flag says; a zero may mean an
        /// absent value.
        /// </summary>
        internal static double GetQxx(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qxx;
        }

        /// <summary>
        /// Writes through IQuality; the caller pairs each XML Q value with one of these setters.
        /// </summary>
        internal static void SetQualityQ11(object a, double b)
        {
            ((IQuality)a).Q11 = b;
        }

        internal static double GetQxy(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qxy;
        }

        internal static void SetQualityQ12(object a, double b)
        {
            ((IQuality)a).Q12 = b;
        }

        internal static double GetQxz(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qxz;
        }

        internal static double GetQyy(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qyy;
        }

        internal static void SetQualityQ22(object a, double b)
        {
            ((IQuality)a).Q22 = b;
        }

        internal static double GetQyz(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qyz;
        }

        internal static void SetQualityQ23(object a, double b)
        {
            ((IQuality)a).Q23 = b;
        }

        internal static double GetQzz(object a)
        {
            return ((HexagonLandXMLPointPointQuality)a).Qzz;
        }

        internal static void SetQualityQ33(object a, double b)
        {
            ((IQuality)a).Q33 = b;
        }

        #endregion

        #region Cartesian coordinates

        internal static double GetCartesianX(object a)
        {
            return ((CartesianCoordinateType)a).x;
        }

        /// <summary>
        /// NaN compares unequal to everything, itself included, so x == double.NaN is false even
        /// when x is NaN; double.IsNaN is needed to detect it.
        /// </summary>
        internal static bool IsNaN(double a)
        {
            return double.IsNaN(a);
        }

        /// <summary>
        /// The X, Y and Z setters go through IPosition, so any implementation of it can receive
        /// coordinates.
        /// </summary>
        internal static void SetPositionX(object a, double b)
        {
            ((IPosition)a).X = b;
        }

        internal static double GetCartesianY(object a)
        {
            return ((CartesianCoordinateType)a).y;
        }

        internal static void SetPositionY(object a, double b)
        {
            ((IPosition)a).Y = b;
        }

        /// <summary>
        /// Z has no Cartesian getter in this region; its value comes from whatever the caller
        /// passes.
        /// </summary>
        internal static void SetPositionZ(object a, double b)
        {
            ((IPosition)a).Z = b;
        }

        #endregion

        #region Geodetic coordinates

        internal static bool IsGeodeticHeightESpecified(object a)
        {
            return ((GeodeticCoordinateType)a).hghtESpecified;
        }

        /// <summary>
        /// The flag field is spelled hghthOSpecified, unlike hghtESpecified, and is used here as it
        /// stands.
        /// </summary>
        internal static bool IsGeodeticHeightOSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).hghthOSpecified;
        }

        /// <summary>
        /// Lat and lon each have a flag; GetGeodeticLat and GetGeodeticLon return their field
        /// regardless of it.
        /// </summary>
        internal static bool IsGeodeticLatSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).latSpecified;
        }

        internal static double GetGeodeticLat(object a)
        {
            return ((GeodeticCoordinateType)a).lat;
        }

        internal static bool IsGeodeticLonSpecified(object a)
        {
            return ((GeodeticCoordinateType)a).lonSpecified;
        }

        internal static double GetGeodeticLon(object a)
        {
            return ((GeodeticCoordinateType)a).lon;
        }

        /// <summary>
        /// Returns hghtE as stored, including when IsGeodeticHeightESpecified is false.
        /// </summary>
        internal static double GetGeodeticHeightE(object a)
        {
            return ((GeodeticCoordinateType)a).hghtE;
        }

        /// <summary>
        /// Interface counterpart of SetReferenceSystemCoordinateSystem, so any
        /// ICoordinateReferenceSystem can be the target.
        /// </summary>
        internal static void SetCrsCoordinateSystem(object a, CoordinateSystemKind b)
        {
            ((ICoordinateReferenceSystem)a).CoordinateSystem = b;
        }

        internal static void SetCrsGeodeticDatum(object a, GeodeticDatumKind b)
        {
            ((ICoordinateReferenceSystem)a).GeodeticDatum = b;
        }

        #endregion

        #region Grid coordinates

        /// <summary>
        /// Grid flags use the same field names as the geodetic ones, including hghthOSpecified, but
        /// on GridCoordinateType.
        /// </summary>
        internal static bool IsGridHeightOSpecified(object a)
        {
            return ((GridCoordinateType)a).hghthOSpecified;
        }

        internal static bool IsGridHeightESpecified(object a)
        {
            return ((GridCoordinateType)a).hghtESpecified;
        }

        /// <summary>
        /// Reads nSpecified, the flag paired with the grid northing.
        /// </summary>
        internal static bool IsGridNorthingSpecified(object a)
        {
            return ((GridCoordinateType)a).nSpecified;
        }

        #endregion
    }
}
