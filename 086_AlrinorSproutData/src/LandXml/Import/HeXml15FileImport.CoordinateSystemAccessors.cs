/*
 * Copies coordinate-system settings from the HeXml 1.5 file classes onto the DOM projection,
 * transformation and transformation-set objects, one value per call. Each getter casts an untyped
 * source to a single file-side or DOM type and returns one field or child object. Each setter
 * casts an untyped target to a single DOM type and assigns one property. The Convert and Invoke
 * methods only forward to the class's To… and Create… methods. Nothing here holds state, so order
 * matters only where a caller reads back a value that an earlier setter stored, or must combine
 * components and convert enums before a setter can take them.
 */
namespace Alrinor.Sprout.Data.LandXml.Import
{
    #region Using Directives

    using System;

    using Alrinor.Sprout.Data.LandXml.HeXml.V15;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geometry;

    #endregion Using Directives

    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        #region Private Methods

        /// <summary>
        /// Every accessor takes and returns loosely typed values, and the cast inside is its only
        /// type check. A source of the wrong runtime type throws InvalidCastException, and a null
        /// source throws NullReferenceException when the member is read. This getter returns only
        /// the X part of the shift. SetHelmert2DShift takes a whole Vector2D, so the caller must
        /// build the vector from the component reads before making one set call.
        /// </summary>
        internal static double GetHelmert2DTypeShiftX(

        object source)
        {

            return ((Helmert2DTransformationType)source).shiftdX;
        }

        /// <summary>
        /// Replaces the whole Shift in one assignment. A vector built before every component was
        /// read overwrites both axes, not just the one that was ready.
        /// </summary>
        internal static void SetHelmert2DShift(

        object target, Alrinor.Sprout.Math.Vector2D value)
        {

            ((Helmert2D)target).Shift = value;
        }

        /// <summary>
        /// The scale is passed through unchanged, with no unit conversion or range check. A file
        /// value of 0 or a negative number reaches SetHelmert2DScale exactly as stored.
        /// </summary>
        internal static double GetHelmert2DTypeScale(

        object source)
        {

            
            return ((Helmert2DTransformationType)source).scale;
        }

        internal static void SetHelmert2DScale(

        object target, double value)
        {

            ((Helmert2D)target).Scale = value;
        }

        /// <summary>
        /// Returns the file's enum, which SetHelmert2DModelKind cannot take directly. The value
        /// must go through ConvertTransformationModel first, because the two enum types are not
        /// assignable.
        /// </summary>
        internal static TransformationModelType GetHelmert2DTypeTransformationModel(

        object source)
        {

            
            return ((Helmert2DTransformationType)source).transformationModel;
        }

        /// <summary>
        /// Adds no logic of its own. For any input, the result and any exception are exactly those
        /// of ToTransformationModelKind for the same value.
        /// </summary>
        internal static TransformationModelKind ConvertTransformationModel(

        TransformationModelType hexagonTransformationModelType)
        {

            return ToTransformationModelKind(hexagonTransformationModelType);
        }

        /// <summary>
        /// Assigns the already-converted kind. A raw TransformationModelType from the getter above
        /// will not compile here without the conversion step.
        /// </summary>
        internal static void SetHelmert2DModelKind(

        object target, TransformationModelKind value)
        {

            ((Helmert2D)target).ModelKind = value;
        }

        /// <summary>
        /// Rotation is read one axis at a time, through this method and the Y and Z getters that
        /// follow. SetHelmert3DRotation takes all three at once as a Vector3D, so all three reads
        /// must happen before the single set.
        /// </summary>
        internal static double GetHelmert3DTypeRotationX(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).rotationX;
        }

        internal static double GetHelmert3DTypeRotationY(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).rotationY;
        }

        internal static double GetHelmert3DTypeRotationZ(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).rotationZ;
        }

        /// <summary>
        /// Overwrites the whole rotation vector. Setting it with a vector built from only some axis
        /// reads replaces the other axes too.
        /// </summary>
        internal static void SetHelmert3DRotation(

        object target, Alrinor.Sprout.Math.Vector3D value)
        {

            ((Helmert3D)target).Rotation = value;
        }

        /// <summary>
        /// This getter and the Z getter below each return one shift component, passed through
        /// unchanged. SetHelmert3DShift takes them combined into a single Vector3D.
        /// </summary>
        internal static double GetHelmert3DTypeShiftY(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).shiftdY;
        }

        internal static double GetHelmert3DTypeShiftZ(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).shiftdZ;
        }

        internal static void SetHelmert3DShift(

        object target, Alrinor.Sprout.Math.Vector3D value)
        {

            ((Helmert3D)target).Shift = value;
        }

        /// <summary>
        /// Stores the scale with no check, so zero, negative or NaN values are kept as given.
        /// </summary>
        internal static void SetHelmert3DScale(

        object target, double value)
        {

            ((Helmert3D)target).Scale = value;
        }

        internal static HeightKindType GetHelmert3DTypeHeightKind(

        object source)
        {

            
            // Returns the file's HeightKindType. SetHelmert3DHeightKind takes
            // Alrinor.Sprout.Dom.HeightKind, so the caller must convert between them; the two are
            // not assignable.
            return ((Helmert3DTransformationType)source).heightKind;
        }

        /// <summary>
        /// The height kind is the DOM enum. Whatever conversion produced it from the file value
        /// happens in the caller before this assignment.
        /// </summary>
        internal static void SetHelmert3DHeightKind(

        object target, Alrinor.Sprout.Dom.HeightKind value)
        {

            ((Helmert3D)target).HeightKind = value;
        }

        /// <summary>
        /// Mirrors the 2D case. The file enum must go through ConvertTransformationModel before
        /// SetHelmert3DModelKind can accept it.
        /// </summary>
        internal static TransformationModelType GetHelmert3DTypeTransformationModel(

        object source)
        {

            
            return ((Helmert3DTransformationType)source).transformationModel;
        }

        internal static void SetHelmert3DModelKind(

        object target, TransformationModelKind value)
        {

            ((Helmert3D)target).ModelKind = value;
        }

        /// <summary>
        /// Lambert2 and Lambert are separate DOM types. A target built as one throws
        /// InvalidCastException in the other's setters, so each setter family must stay with the
        /// projection object it was made for.
        /// </summary>
        internal static void SetLambert2FalseE(

        object target, double value)
        {

            ((Lambert2)target).FalseE = value;
        }

        /// <summary>
        /// The without-scale getters here all cast to the same file type and return its fields raw.
        /// Angles such as lambda0 and the phi values are not converted between units anywhere in
        /// this class.
        /// </summary>
        internal static double GetLambertWithoutScaleFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).falseN;
        }

        internal static void SetLambert2FalseN(

        object target, double value)
        {

            ((Lambert2)target).FalseN = value;
        }

        internal static double GetLambertWithoutScaleLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).lambda0;
        }

        internal static double GetLambertWithoutScalePhi0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi0;
        }

        /// <summary>
        /// The setters here for phi0 and phi1 each write one standard-parallel value independently.
        /// Neither checks the other, so a phi1 equal to phi0 is stored without complaint.
        /// </summary>
        internal static void SetLambert2Phi0(

        object target, double value)
        {

            ((Lambert2)target).Phi0 = value;
        }

        internal static double GetLambertWithoutScalePhi1(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi1;
        }

        internal static void SetLambert2Phi1(

        object target, double value)
        {

            ((Lambert2)target).Phi1 = value;
        }

        /// <summary>
        /// Phi2 is read from the same without-scale source as phi0 and phi1, and is returned with
        /// no conversion.
        /// </summary>
        internal static double GetLambertWithoutScalePhi2(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale)source).phi2;
        }

        /// <summary>
        /// The conformal conic getters read a single phi rather than phi0/phi1/phi2. Their Lambert
        /// target takes that value through SetLambertPhi and also has a Scale setter.
        /// </summary>
        internal static double GetLambertConformalConicFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).falseE;
        }

        internal static void SetLambertFalseE(

        object target, double value)
        {

            ((Lambert)target).FalseE = value;
        }

        internal static double GetLambertConformalConicFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).falseN;
        }

        internal static void SetLambertFalseN(

        object target, double value)
        {

            ((Lambert)target).FalseN = value;
        }

        internal static double GetLambertConformalConicLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).lambda0;
        }

        internal static void SetLambertLambda0(

        object target, double value)
        {

            ((Lambert)target).Lambda0 = value;
        }

        internal static double GetLambertConformalConicPhi(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection)source).phi;
        }

        internal static void SetLambertPhi(

        object target, double value)
        {

            ((Lambert)target).Phi = value;
        }

        /// <summary>
        /// Assigns Scale on the Lambert type only. Using a Lambert2 target here throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetLambertScale(

        object target, double value)
        {

            ((Lambert)target).Scale = value;
        }

        /// <summary>
        /// The Mercator getters return false easting, false northing and lambda0 raw. Each is
        /// stored into the Mercator target by the matching setter below with no adjustment.
        /// </summary>
        internal static double GetMercatorProjectionFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).falseE;
        }

        internal static void SetMercatorFalseE(

        object target, double value)
        {

            ((Mercator)target).FalseE = value;
        }

        internal static double GetMercatorProjectionFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).falseN;
        }

        internal static void SetMercatorFalseN(

        object target, double value)
        {

            ((Mercator)target).FalseN = value;
        }

        internal static double GetMercatorProjectionLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionMercatorProjection)source).lambda0;
        }

        internal static void SetMercatorLambda0(

        object target, double value)
        {

            ((Mercator)target).Lambda0 = value;
        }

        /// <summary>
        /// The oblique Mercator getters all cast to one file type. Only the false northing and
        /// lambda0 setters for ObliqueMercator appear among these accessors.
        /// </summary>
        internal static double GetObliqueMercatorProjectionFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).falseE;
        }

        internal static double GetObliqueMercatorProjectionFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).falseN;
        }

        internal static void SetObliqueMercatorFalseN(

        object target, double value)
        {

            ((ObliqueMercator)target).FalseN = value;
        }

        internal static double GetObliqueMercatorProjectionLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).lambda0;
        }

        internal static void SetObliqueMercatorLambda0(

        object target, double value)
        {

            ((ObliqueMercator)target).Lambda0 = value;
        }

        internal static double GetObliqueMercatorProjectionPhi0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).phi0;
        }

        internal static double GetObliqueMercatorProjectionAngle(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).angle;
        }

        /// <summary>
        /// Returns the file's angle-choice enum. ConvertAngleChoice is the step that turns such a
        /// value into the DOM AngleKind.
        /// </summary>
        internal static AngleChoiceType GetObliqueMercatorProjectionAngleChoice(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).angleChoice;
        }

        internal static double GetObliqueMercatorProjectionScale0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionObliqueMercator)source).scale0;
        }

        /// <summary>
        /// The polar stereographic getters follow the same raw pass-through. Phi0 and false
        /// northing go to PolarStereographic through the setters at 485 and 511.
        /// </summary>
        internal static double GetPolarStereographicProjectionFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).falseE;
        }

        internal static double GetPolarStereographicProjectionFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).falseN;
        }

        internal static void SetPolarStereographicFalseN(

        object target, double value)
        {

            ((PolarStereographic)target).FalseN = value;
        }

        internal static double GetPolarStereographicProjectionLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).lambda0;
        }

        internal static double GetPolarStereographicProjectionPhi0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).phi0;
        }

        internal static void SetPolarStereographicPhi0(

        object target, double value)
        {

            ((PolarStereographic)target).Phi0 = value;
        }

        internal static double GetPolarStereographicProjectionScale0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection)source).scale0;
        }

        /// <summary>
        /// Returns the name typed as object. SetProjectionName casts it back with (String): a null
        /// name is stored as null, and any non-string value throws InvalidCastException.
        /// </summary>
        internal static object GetCoordinateSystemProjectionName(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjection)source).name;
        }

        internal static void SetProjectionName(

        object target, object value)
        {

            ((Projection)target).Name = (String)value;
        }

        /// <summary>
        /// Returns the Item member untyped. Each projection-specific getter above casts its source
        /// to one concrete type and throws on any other, so the caller must pick getters by the
        /// runtime type of this object.
        /// </summary>
        internal static object GetCoordinateSystemProjectionItem(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjection)source).Item;
        }

        /// <summary>
        /// Only forwards to CreateCustomizedProjectionParameters and returns its result as object.
        /// The outcome for any input is whatever that method yields.
        /// </summary>
        internal static object InvokeCreateCustomizedProjectionParameters(

        object source)
        {

            return CreateCustomizedProjectionParameters(source);
        }

        /// <summary>
        /// Same forwarding as above, for CreateUtmProjectionParameters.
        /// </summary>
        internal static object InvokeCreateUtmProjectionParameters(

        object source)
        {

            return CreateUtmProjectionParameters(source);
        }

        /// <summary>
        /// The rectified skewed orthometric getters cast to one file type and pass each value
        /// through unchanged.
        /// </summary>
        internal static double GetRsoProjectionFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).falseE;
        }

        internal static void SetRectifiedSkewedOrthometricFalseE(

        object target, double value)
        {

            ((RectifiedSkewedOrthometric)target).FalseE = value;
        }

        internal static double GetRsoProjectionFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).falseN;
        }

        internal static void SetRectifiedSkewedOrthometricFalseN(

        object target, double value)
        {

            ((RectifiedSkewedOrthometric)target).FalseN = value;
        }

        internal static double GetRsoProjectionLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).lambda0;
        }

        internal static double GetRsoProjectionPhi0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).phi0;
        }

        internal static double GetRsoProjectionAngle(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).angle;
        }

        /// <summary>
        /// Stores the angle without reading the angle kind. Angle and AngleKind are set
        /// independently and must both be assigned for the pair to be consistent.
        /// </summary>
        internal static void SetRectifiedSkewedOrthometricAngle(

        object target, double value)
        {

            ((RectifiedSkewedOrthometric)target).Angle = value;
        }

        /// <summary>
        /// Returns the file enum. Before SetRectifiedSkewedOrthometricAngleKind, the value has to
        /// pass through ConvertAngleChoice.
        /// </summary>
        internal static AngleChoiceType GetRsoProjectionAngleChoice(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).angleChoice;
        }

        /// <summary>
        /// Adds no logic. The result, and any exception for an unmapped value, come straight from
        /// ToAngleKind.
        /// </summary>
        internal static AngleKind ConvertAngleChoice(

        AngleChoiceType hexagonAngleChoice)
        {

            return ToAngleKind(hexagonAngleChoice);
        }

        internal static void SetRectifiedSkewedOrthometricAngleKind(

        object target, AngleKind value)
        {

            ((RectifiedSkewedOrthometric)target).AngleKind = value;
        }

        /// <summary>
        /// The rectify flag is a plain bool copied as is. A file that leaves it unset yields
        /// whatever value the deserialized field holds, which is false for a bool the deserializer
        /// never wrote.
        /// </summary>
        internal static bool GetRsoProjectionRectify(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).rectify;
        }

        internal static void SetRectifiedSkewedOrthometricRectify(

        object target, bool value)
        {

            ((RectifiedSkewedOrthometric)target).Rectify = value;
        }

        /// <summary>
        /// scale0 from the file is written to the target's Scale property by
        /// SetRectifiedSkewedOrthometricScale, so the two names differ for the same value.
        /// </summary>
        internal static double GetRsoProjectionScale0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection)source).scale0;
        }

        internal static void SetRectifiedSkewedOrthometricScale(

        object target, double value)
        {

            ((RectifiedSkewedOrthometric)target).Scale = value;
        }

        /// <summary>
        /// Casts the name with (String), so null is stored as null and any non-string throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetTransformationName(

        object target, object value)
        {

            ((Transformation)target).Name = (String)value;
        }

        /// <summary>
        /// Returns the Helmert3D child of the datum transformation as object. The Helmert3D getters
        /// above cast such a value to Helmert3DTransformationType.
        /// </summary>
        internal static object GetDatumTransformationHelmert3D(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemDatumTransformation)source).Helmert3DTransformation;
        }

        /// <summary>
        /// The value must implement ITransformationParam. Null is assigned as null, and any other
        /// type throws InvalidCastException.
        /// </summary>
        internal static void SetTransformationParam(

        object target, object value)
        {

            ((Transformation)target).TransformationParam = (ITransformationParam)value;
        }

        /// <summary>
        /// Under the XmlSerializer convention for …Specified fields, false means the type attribute
        /// was absent. In that case the type field holds its default rather than a file value, so
        /// this flag should be checked before trusting GetCoordinateSystemType.
        /// </summary>
        internal static bool GetCoordinateSystemTypeSpecified(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).typeSpecified;
        }

        internal static CoordinateSystemType GetCoordinateSystemType(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).type;
        }

        /// <summary>
        /// Forwards to ToTransformationSetKind with no logic of its own, turning the file's
        /// coordinate-system type into the DOM set kind.
        /// </summary>
        internal static TransformationSetKind ConvertCoordinateSystemType(

        CoordinateSystemType hexagonCoordinateSystemType)
        {

            return ToTransformationSetKind(hexagonCoordinateSystemType);
        }

        internal static object GetCoordinateSystemProjectedTransformation(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).ProjectedTransformation;
        }

        internal static object GetCoordinateSystemProjection(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).Projection;
        }

        /// <summary>
        /// Reads from a DOM Projection, not a file object. It only gives a useful value after a
        /// ProjectionParam has been assigned to that Projection.
        /// </summary>
        internal static object GetProjectionParam(

        object source)
        {

            
            return ((Projection)source).ProjectionParam;
        }

        /// <summary>
        /// Returns the hybrid 3D child of the projected transformation. GetHybrid3DApprox1D and
        /// GetHybrid3DHelmert2D read from that object.
        /// </summary>
        internal static object GetProjectedTransformationHybrid3D(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectedTransformation)source).Hybrid3DTransformation;
        }

        /// <summary>
        /// Targets the IOnestep interface and requires an IProjectionParam. Any object implementing
        /// IOnestep works here, unlike the setters from 1062 on that need the concrete Onestep
        /// class.
        /// </summary>
        internal static void SetOnestepProjection(

        object target, object value)
        {

            ((IOnestep)target).Projection = (IProjectionParam)value;
        }

        internal static void SetOnestepOriginalProjectionName(

        object target, object value)
        {

            ((IOnestep)target).OriginalProjectionName = (String)value;
        }

        /// <summary>
        /// The Twostep setters split the same way as the Onestep ones. This setter and those at
        /// 827, 835 and 852 use ITwostep, while the setters at 1104 and 1112 require the concrete
        /// Twostep class.
        /// </summary>
        internal static void SetTwostepProjection(

        object target, object value)
        {

            ((ITwostep)target).Projection = (IProjectionParam)value;
        }

        internal static object GetCoordinateSystemDatumTransformation(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).DatumTransformation;
        }

        /// <summary>
        /// Reads the parameter back from a DOM Transformation, so it reflects only what
        /// SetTransformationParam stored earlier.
        /// </summary>
        internal static object GetTransformationParam(

        object source)
        {

            
            return ((Transformation)source).TransformationParam;
        }

        /// <summary>
        /// The value must implement IHelmert3D, not just ITransformationParam. A transformation
        /// parameter of another kind throws InvalidCastException here.
        /// </summary>
        internal static void SetTwostepDatumTransformation(

        object target, object value)
        {

            ((ITwostep)target).DatumTransformation = (IHelmert3D)value;
        }

        internal static void SetTwostepOriginalDatumTransformationName(

        object target, object value)
        {

            ((ITwostep)target).OriginalDatumTransformationName = (String)value;
        }

        internal static object GetCoordinateSystemEllipsoid(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).Ellipsoid;
        }

        internal static void SetTwostepEllipsoid(

        object target, object value)
        {

            ((ITwostep)target).Ellipsoid = (IEllipsoid)value;
        }

        internal static void SetTransformationSetName(

        object target, object value)
        {

            ((TransformationSet)target).Name = (String)value;
        }

        /// <summary>
        /// Reads the kind from a DOM TransformationSet that must already have been given one. It
        /// returns whatever that property holds at the time of the call.
        /// </summary>
        internal static TransformationSetKind GetTransformationSetKind(

        object source)
        {

            
            return ((TransformationSet)source).TransformationSetKind;
        }

        internal static void SetTransformationSetEllipsoid(

        object target, object value)
        {

            ((TransformationSet)target).Ellipsoid = (IEllipsoid)value;
        }

        /// <summary>
        /// A transformation set takes an IProjection, while the Onestep and Twostep setters take an
        /// IProjectionParam. The value passed here must satisfy the set's interface.
        /// </summary>
        internal static void SetTransformationSetProjection(

        object target, object value)
        {

            ((TransformationSet)target).Projection = (IProjection)value;
        }

        /// <summary>
        /// The datum and projected transformations are both typed ITransformation on the set, so a
        /// wrong object of that interface is accepted without error.
        /// </summary>
        internal static void SetTransformationSetDatumTransformation(

        object target, object value)
        {

            ((TransformationSet)target).DatumTransformation = (ITransformation)value;
        }

        internal static void SetTransformationSetProjectedTransformation(

        object target, object value)
        {

            ((TransformationSet)target).ProjectedTransformation = (ITransformation)value;
        }

        internal static object GetCoordinateSystemGeoidModel(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).GeoidModel;
        }

        internal static void SetTransformationSetGeoidModel(

        object target, object value)
        {

            ((TransformationSet)target).GeoidModel = (IGeoidModel)value;
        }

        internal static object GetCoordinateSystemCsCsModel(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).CsCsModel;
        }

        /// <summary>
        /// The set's property is spelled CscsModel, while the file getter above reads CsCsModel.
        /// The value must implement ICscsModel, and null is stored as null.
        /// </summary>
        internal static void SetTransformationSetCscsModel(

        object target, object value)
        {

            ((TransformationSet)target).CscsModel = (ICscsModel)value;
        }

        internal static ResidualDistrKindType GetCoordinateSystemResidualDistributionKind(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystem)source).residualDistributionKind;
        }

        /// <summary>
        /// Forwards to ToResidualDistributionKind with no logic of its own.
        /// </summary>
        internal static ResidualDistributionKind ConvertResidualDistributionKind(

        ResidualDistrKindType hexagonResidualDistributionKind)
        {

            return ToResidualDistributionKind(hexagonResidualDistributionKind);
        }

        internal static void SetTransformationSetResidualDistributionKind(

        object target, ResidualDistributionKind value)
        {

            ((TransformationSet)target).ResidualDistributionKind = value;
        }

        /// <summary>
        /// The transverse Mercator getters return raw file values. scale0 is stored by
        /// SetTransverseMercatorScale into the target's Scale property.
        /// </summary>
        internal static double GetTransverseMercatorProjectionFalseE(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)source).falseE;
        }

        internal static void SetTransverseMercatorFalseE(

        object target, double value)
        {

            ((TransverseMercator)target).FalseE = value;
        }

        internal static double GetTransverseMercatorProjectionFalseN(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)source).falseN;
        }

        internal static void SetTransverseMercatorFalseN(

        object target, double value)
        {

            ((TransverseMercator)target).FalseN = value;
        }

        internal static double GetTransverseMercatorProjectionLambda0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)source).lambda0;
        }

        internal static void SetTransverseMercatorLambda0(

        object target, double value)
        {

            ((TransverseMercator)target).Lambda0 = value;
        }

        internal static double GetTransverseMercatorProjectionPhi0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)source).phi0;
        }

        internal static void SetTransverseMercatorPhi0(

        object target, double value)
        {

            ((TransverseMercator)target).Phi0 = value;
        }

        internal static double GetTransverseMercatorProjectionScale0(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection)source).scale0;
        }

        internal static void SetTransverseMercatorScale(

        object target, double value)
        {

            ((TransverseMercator)target).Scale = value;
        }

        /// <summary>
        /// Returns the 1D approximation child of a hybrid 3D transformation. Its runtime type is
        /// what GetApprox1DHeightKind later expects once it has been built into a DOM Approx1D.
        /// </summary>
        internal static object GetHybrid3DApprox1D(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)source).Approx1DTransformation;
        }

        /// <summary>
        /// Requires the concrete Onestep class, not just IOnestep. A target that only implements
        /// the interface throws InvalidCastException.
        /// </summary>
        internal static void SetOnestepHeightTransformation(

        object target, object value)
        {

            ((Onestep)target).HeightTransformation = (ITransformationParam)value;
        }

        internal static object GetHybrid3DHelmert2D(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)source).Helmert2DTransformation;
        }

        internal static void SetOnestepPositionTransformation(

        object target, object value)
        {

            ((Onestep)target).PositionTransformation = (ITransformationParam)value;
        }

        /// <summary>
        /// The types line up so that this value can be passed to GetApprox1DHeightKind and the
        /// result to SetOnestepHeightKind. That chain only works after
        /// SetOnestepHeightTransformation has stored an Approx1D.
        /// </summary>
        internal static object GetOnestepHeightTransformation(

        object source)
        {

            
            return ((Onestep)source).HeightTransformation;
        }

        internal static void SetOnestepHeightKind(

        object target, Alrinor.Sprout.Dom.HeightKind value)
        {

            ((Onestep)target).HeightKind = value;
        }

        internal static void SetTwostepHeightTransformation(

        object target, object value)
        {

            ((Twostep)target).HeightTransformation = (ITransformationParam)value;
        }

        internal static void SetTwostepPositionTransformation(

        object target, object value)
        {

            ((Twostep)target).PositionTransformation = (ITransformationParam)value;
        }

        internal static object GetTwostepHeightTransformation(

        object source)
        {

            
            return ((Twostep)source).HeightTransformation;
        }

        /// <summary>
        /// Casts to Approx1D. A null height transformation throws NullReferenceException, and any
        /// other transformation type throws InvalidCastException.
        /// </summary>
        internal static Alrinor.Sprout.Dom.HeightKind GetApprox1DHeightKind(

        object source)
        {

            
            return ((Approx1D)source).HeightKind;
        }

        /// <summary>
        /// Forwards to CreateCscsModel and returns its result as object, for use with
        /// SetTransformationSetCscsModel.
        /// </summary>
        internal static object InvokeCreateCscsModel(

        object source)
        {

            return CreateCscsModel(source);
        }

        internal static object GetGeoidModelName(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemGeoidModel)source).name;
        }

        /// <summary>
        /// Forwards to CreateGeoidModel. The result must implement IGeoidModel to pass
        /// SetTransformationSetGeoidModel.
        /// </summary>
        internal static object InvokeCreateGeoidModel(

        object source)
        {

            return CreateGeoidModel(source);
        }

        /// <summary>
        /// Returns the datum transformation's name as object.
        /// SetTwostepOriginalDatumTransformationName or SetTransformationName cast it back to
        /// String.
        /// </summary>
        internal static object GetDatumTransformationName(

        object source)
        {

            
            return ((HexagonLandXMLCoordinateSystemDatumTransformation)source).name;
        }

        #endregion Private Methods
    }
}
