/*
 * Static getter and setter pairs copy coordinate-system parameters from generated HeXml LandXML
 * elements onto the Sprout DOM projection and transformation objects. Each getter casts its
 * untyped source to one XML element type and returns one field. Each setter casts its untyped
 * target to one DOM type and assigns one property, changing that instance in place. Where the
 * shapes differ, the caller joins the pieces between the two calls: per-axis doubles become
 * Vector2D or Vector3D values, XML enum values become DOM enum values, and nested XML
 * transformation elements must become ITransformationParam objects before they are stored.
 */
namespace LandXmlImport
{
  using System.Runtime.CompilerServices;

  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
  using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
  using Alrinor.Sprout.Math;

  using HeXml = Alrinor.Sprout.Data.LandXml.HeXml.V12;

  internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
  {
    /// <summary>
    /// Reads lambda0 from a Mercator projection element. A source of any other type throws
    /// InvalidCastException, and a null source throws NullReferenceException when the field is
    /// read; every getter below behaves the same way for its own element type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetMercatorLambda0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).lambda0;
    }

    /// <summary>
    /// The DOM projection types must be classes, since C# rejects assigning a property through an
    /// unboxed struct, so this write lands on the caller's object. Several setters can therefore
    /// fill one target in turn.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMercatorLambda0(object target, double value)
    {
      ((Mercator)target).Lambda0 = value;
    }

    /// <summary>
    /// The Lambert element without a scale field feeds the Lambert2 setters, not Lambert. The
    /// conformal conic element, which does carry scale0, feeds Lambert further down.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScaleFalseE(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).falseE;
    }

    /// <summary>
    /// Pairs with GetLambertWithoutScaleFalseE. Each value gets its own getter and setter, so
    /// copying a whole Lambert2 takes six pairs: falseE, falseN, lambda0, phi0, phi1 and phi2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2FalseE(object target, double value)
    {
      ((Lambert2)target).FalseE = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScaleFalseN(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).falseN;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2FalseN(object target, double value)
    {
      ((Lambert2)target).FalseN = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScaleLambda0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).lambda0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2Lambda0(object target, double value)
    {
      ((Lambert2)target).Lambda0 = value;
    }

    /// <summary>
    /// phi0, phi1 and phi2 are separate fields with separate setters, so each index must be read
    /// and written on its own; skipping one leaves that Lambert2 property at whatever it held
    /// before.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScalePhi0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2Phi0(object target, double value)
    {
      ((Lambert2)target).Phi0 = value;
    }

    /// <summary>
    /// Pairs with SetLambert2Phi1. The XML and DOM names agree here, unlike the scale fields of the
    /// other projections.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScalePhi1(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi1;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2Phi1(object target, double value)
    {
      ((Lambert2)target).Phi1 = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertWithoutScalePhi2(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi2;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambert2Phi2(object target, double value)
    {
      ((Lambert2)target).Phi2 = value;
    }

    /// <summary>
    /// The conformal conic element feeds the Lambert DOM type through six pairs: falseE, falseN,
    /// lambda0, phi0, phi and scale0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicFalseE(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).falseE;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertFalseE(object target, double value)
    {
      ((Lambert)target).FalseE = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicFalseN(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).falseN;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertFalseN(object target, double value)
    {
      ((Lambert)target).FalseN = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicLambda0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).lambda0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertLambda0(object target, double value)
    {
      ((Lambert)target).Lambda0 = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicPhi0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).phi0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertPhi0(object target, double value)
    {
      ((Lambert)target).Phi0 = value;
    }

    /// <summary>
    /// This element's field is plain phi with no index, and it lands on Lambert.Phi. It is distinct
    /// from phi0, which goes to Lambert.Phi0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicPhi(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).phi;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertPhi(object target, double value)
    {
      ((Lambert)target).Phi = value;
    }

    /// <summary>
    /// The source field is scale0, while the target property is Scale. The names differ, so
    /// GetLambertConformalConicScale0 is the getter to pair with SetLambertScale.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetLambertConformalConicScale0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).scale0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetLambertScale(object target, double value)
    {
      ((Lambert)target).Scale = value;
    }

    /// <summary>
    /// The double stereographic element feeds DoubleStereographic through five pairs: falseE,
    /// falseN, lambda0, phi0 and scale0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetDoubleStereographicFalseE(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).falseE;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleStereographicFalseE(object target, double value)
    {
      ((DoubleStereographic)target).FalseE = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetDoubleStereographicFalseN(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).falseN;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleStereographicFalseN(object target, double value)
    {
      ((DoubleStereographic)target).FalseN = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetDoubleStereographicLambda0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).lambda0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleStereographicLambda0(object target, double value)
    {
      ((DoubleStereographic)target).Lambda0 = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetDoubleStereographicPhi0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).phi0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleStereographicPhi0(object target, double value)
    {
      ((DoubleStereographic)target).Phi0 = value;
    }

    /// <summary>
    /// scale0 again maps onto a property named Scale, through SetDoubleStereographicScale.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetDoubleStereographicScale0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection)source).scale0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetDoubleStereographicScale(object target, double value)
    {
      ((DoubleStereographic)target).Scale = value;
    }

    /// <summary>
    /// The Cassini-Soldner group has four pairs: falseE, falseN, lambda0 and phi0. There is no
    /// scale value to copy for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCassiniSoldnerFalseE(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).falseE;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCassiniSoldnerFalseE(object target, double value)
    {
      ((CassiniSoldner)target).FalseE = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCassiniSoldnerFalseN(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).falseN;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCassiniSoldnerFalseN(object target, double value)
    {
      ((CassiniSoldner)target).FalseN = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCassiniSoldnerLambda0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).lambda0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCassiniSoldnerLambda0(object target, double value)
    {
      ((CassiniSoldner)target).Lambda0 = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetCassiniSoldnerPhi0(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)source).phi0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCassiniSoldnerPhi0(object target, double value)
    {
      ((CassiniSoldner)target).Phi0 = value;
    }

    /// <summary>
    /// The name comes back as object rather than string, so one setter signature also serves the
    /// projected transformation name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDatumTransformationName(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemDatumTransformation)source).name;
    }

    /// <summary>
    /// Serves both GetDatumTransformationName and GetProjectedTransformationName. A null value is
    /// stored as null, and any value that is not a string throws InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTransformationName(object target, object value)
    {
      ((Transformation)target).Name = (string)value;
    }

    /// <summary>
    /// Returns the nested Helmert3DTransformation element untyped. That element is the source that
    /// the GetHelmert3D getters below cast to Helmert3DTransformationType.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetDatumTransformationHelmert3D(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemDatumTransformation)source).Helmert3DTransformation;
    }

    /// <summary>
    /// The value must implement ITransformationParam, or the cast throws InvalidCastException; null
    /// is accepted and stored as null. The DOM object built from the element returned by
    /// GetDatumTransformationHelmert3D is what goes here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTransformationParam(object target, object value)
    {
      ((Transformation)target).TransformationParam = (ITransformationParam)value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetProjectedTransformationName(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectedTransformation)source).name;
    }

    /// <summary>
    /// Returns the nested Hybrid3D element. It is the source for both GetHybrid3DApprox1D and
    /// GetHybrid3DHelmert2D.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetProjectedTransformationHybrid3D(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectedTransformation)source).Hybrid3DTransformation;
    }

    /// <summary>
    /// The Approx1D part of a Hybrid3D element becomes the height transformation through
    /// SetHybrid3DHeightTransformation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHybrid3DApprox1D(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)source).Approx1DTransformation;
    }

    /// <summary>
    /// Same cast rule as SetTransformationParam: anything that does not implement
    /// ITransformationParam throws, and null is stored as null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHybrid3DHeightTransformation(object target, object value)
    {
      ((Hybrid3D)target).HeightTransformation = (ITransformationParam)value;
    }

    /// <summary>
    /// The Helmert2D part of a Hybrid3D element becomes the position transformation through
    /// SetHybrid3DPositionTransformation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetHybrid3DHelmert2D(object source)
    {
      return ((HeXml.HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)source).Helmert2DTransformation;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHybrid3DPositionTransformation(object target, object value)
    {
      ((Hybrid3D)target).PositionTransformation = (ITransformationParam)value;
    }

    /// <summary>
    /// The rotation is read one axis at a time. The caller gathers rotationX, rotationY and
    /// rotationZ into the single Vector3D that SetHelmert3DRotation takes, so all three reads must
    /// come before that set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationX(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationX;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationY(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationY;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationZ(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationZ;
    }

    /// <summary>
    /// Takes the whole rotation vector at once. The per-axis doubles from the three rotation
    /// getters have to be combined before this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DRotation(object target, Vector3D value)
    {
      ((Helmert3D)target).Rotation = value;
    }

    /// <summary>
    /// The rotationOriginal fields, X through Z, together form the RotationOrigin vector. They do
    /// not feed Rotation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationOriginalX(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationOriginalX;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationOriginalY(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationOriginalY;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DRotationOriginalZ(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).rotationOriginalZ;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DRotationOrigin(object target, Vector3D value)
    {
      ((Helmert3D)target).RotationOrigin = value;
    }

    /// <summary>
    /// The XML fields are named shiftdX, shiftdY and shiftdZ. Their three values form the one
    /// Vector3D passed to SetHelmert3DShift.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DShiftX(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).shiftdX;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DShiftY(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).shiftdY;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DShiftZ(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).shiftdZ;
    }

    /// <summary>
    /// Replaces the whole shift vector. A target given only some axes cannot be expressed through
    /// this setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DShift(object target, Vector3D value)
    {
      ((Helmert3D)target).Shift = value;
    }

    /// <summary>
    /// The scale is a single double and is copied unchanged into Helmert3D.Scale.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert3DScale(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).scale;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DScale(object target, double value)
    {
      ((Helmert3D)target).Scale = value;
    }

    /// <summary>
    /// Returns the XML HeightKindType, while SetHelmert3DHeightKind takes the DOM HeightKind. The
    /// value must be translated between the two enum types before it is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static HeXml.HeightKindType GetHelmert3DHeightKind(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).heightKind;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DHeightKind(object target, HeightKind value)
    {
      ((Helmert3D)target).HeightKind = value;
    }

    /// <summary>
    /// Returns the raw XML model type. It is passed through ConvertTransformationModelKind before
    /// SetHelmert3DModelKind can take it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static HeXml.TransformationModelType GetHelmert3DTransformationModel(object source)
    {
      return ((HeXml.Helmert3DTransformationType)source).transformationModel;
    }

    /// <summary>
    /// Bridges XML TransformationModelType to the DOM TransformationModelKind by delegating to
    /// MapTransformationModelType. The Helmert3D and Helmert2D model getters both feed it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static TransformationModelKind ConvertTransformationModelKind(HeXml.TransformationModelType model)
    {
      return MapTransformationModelType(model);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert3DModelKind(object target, TransformationModelKind value)
    {
      ((Helmert3D)target).ModelKind = value;
    }

    /// <summary>
    /// Unlike Helmert3D, the two-dimensional rotation is a single double and needs no vector
    /// assembly.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DRotation(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).rotation;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert2DRotation(object target, double value)
    {
      ((Helmert2D)target).Rotation = value;
    }

    /// <summary>
    /// rotationOriginalX and rotationOriginalY together form the Vector2D passed to
    /// SetHelmert2DRotationOrigin.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DRotationOriginalX(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).rotationOriginalX;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DRotationOriginalY(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).rotationOriginalY;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert2DRotationOrigin(object target, Vector2D value)
    {
      ((Helmert2D)target).RotationOrigin = value;
    }

    /// <summary>
    /// With shiftdX of 100 and shiftdY of 200, the caller builds one Vector2D whose components are
    /// 100 and 200, then passes it to SetHelmert2DShift.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DShiftX(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).shiftdX;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DShiftY(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).shiftdY;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert2DShift(object target, Vector2D value)
    {
      ((Helmert2D)target).Shift = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetHelmert2DScale(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).scale;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert2DScale(object target, double value)
    {
      ((Helmert2D)target).Scale = value;
    }

    /// <summary>
    /// Goes through ConvertTransformationModelKind before SetHelmert2DModelKind, the same route as
    /// the Helmert3D model type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static HeXml.TransformationModelType GetHelmert2DTransformationModel(object source)
    {
      return ((HeXml.Helmert2DTransformationType)source).transformationModel;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetHelmert2DModelKind(object target, TransformationModelKind value)
    {
      ((Helmert2D)target).ModelKind = value;
    }

    /// <summary>
    /// parA maps onto the property A. The Approx1D element is the one returned by
    /// GetHybrid3DApprox1D.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetApprox1DParameterA(object source)
    {
      return ((HeXml.Approx1DTransformationType)source).parA;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetApprox1DParameterA(object target, double value)
    {
      ((Approx1D)target).A = value;
    }

    /// <summary>
    /// parB maps onto B, by the same cast rules as parA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetApprox1DParameterB(object source)
    {
      return ((HeXml.Approx1DTransformationType)source).parB;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetApprox1DParameterB(object target, double value)
    {
      ((Approx1D)target).B = value;
    }

    /// <summary>
    /// Reads parC, the third parameter field of the same Approx1DTransformationType element, under
    /// the same cast and null behaviour as the other getters.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static double GetApprox1DParameterC(object source)
    {
      return ((HeXml.Approx1DTransformationType)source).parC;
    }
  }
}
