/*
 * Thin static accessors let the import code read raw LandXML and Hexagon-extension objects and
 * write into the Sprout domain model while passing most values around as plain object. Each method
 * is static, marked NoInlining, and holds no state. Most methods cast their object arguments to
 * one concrete type or interface and then read or set a single member. The typed Convert methods
 * hand enum and style values to MapAtrMode, MapEdmKind, MapEdmMode and GetLineStylePattern, so raw
 * values go from a Get accessor through a Convert method to a Set accessor. A wrong argument type
 * raises InvalidCastException at the cast, and a null raises NullReferenceException when the
 * member is reached.
 */
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using HexMeasurement = Alrinor.Sprout.Data.LandXml.HeXml.V12.HexagonLandXMLSurveyInstrumentSetupRawObservation;
namespace LandXmlImport {
internal sealed partial class BaselineAccessors : ImportBase.AccessorBase {
/// <summary>
/// NoInlining stops the JIT from folding this body into its caller, so each accessor stays a
/// separate frame in stack traces. The position must implement IPosition and the observation must
/// implement ITPSSetupObservation, or the cast throws before anything is assigned.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetTargetPosition(object observation, object position) { ( (ITPSSetupObservation) observation ) . TargetPosition = ( IPosition ) position ; }
/// <summary>
/// Returns the raw target point reference field unresolved; matching it to a point is up to the
/// caller.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetTargetPointRef(object observation) { return ( (HexMeasurement) observation ) . targetPntRef ; }
/// <summary>
/// TargetTechnicalPoint is a method call, not a field read, so each call runs it again; cache the
/// result if it is needed more than once.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetTargetTechnicalPoint(object measurement) { return ( ( IMeasurement ) measurement ) . TargetTechnicalPoint ( ) ; }
/// <summary>
/// Returns the correction reference as it is stored on the raw observation; SetCorrection expects
/// an ITPSCorrection, so the caller has to turn this reference into one first.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetTpsCorrectionRef(object observation) { return ( (HexMeasurement) observation ) . tpsCorrectionRef ; }
/// <summary>
/// Takes an ITPSMeasurement, a narrower contract than the IMeasurement used by
/// GetTargetTechnicalPoint, so the same object must satisfy both interfaces when the two are used
/// together.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetCorrection(object measurement, object correction) { ( (ITPSMeasurement) measurement ) . Correction = ( ITPSCorrection ) correction ; }
/// <summary>
/// Read this flag before GetAtrMode. The mode field is returned whether or not the flag is set, so
/// the flag alone separates a supplied mode from an unset one.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsAtrModeSpecified(object observation) { return ( (HexMeasurement) observation ) . atrModeSpecified ; }
/// <summary>
/// Returns the serialized enum from the HeXml namespace. Both this namespace and Dom.Tps are
/// imported and each declares ATRMode, so the type must stay fully qualified or the name is
/// ambiguous.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode GetAtrMode(object observation) { return ( (HexMeasurement) observation ) . atrMode ; }
/// <summary>
/// Bridges the two same-named ATRMode enums by delegating to MapAtrMode. Its parameter is typed, so
/// no cast can fail here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Dom.Tps.ATRMode ConvertAtrMode(Alrinor.Sprout.Data.LandXml.HeXml.V12.ATRMode mode) { return MapAtrMode ( mode ) ; }
/// <summary>
/// Expects the Dom.Tps enum produced by ConvertAtrMode, not the raw value from GetAtrMode.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetAtrMode(object measurement, Alrinor.Sprout.Dom.Tps.ATRMode mode) { ( (ITPSInstrumentMeasurement) measurement ) . ATRMode = mode ; }
/// <summary>
/// Same presence flag pattern as for ATR mode: check it before trusting GetEdmKind.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsEdmKindSpecified(object observation) { return ( (HexMeasurement) observation ) . edmKindSpecified ; }
/// <summary>
/// The raw type is EDMType and the domain type is EDMKind, so these names need no namespace
/// qualifier.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static EDMType GetEdmKind(object observation) { return ( (HexMeasurement) observation ) . edmKind ; }
/// <summary>
/// Maps the raw EDMType to the domain EDMKind through MapEdmKind; the result feeds SetEdmKind.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Dom.Tps.EDMKind ConvertEdmKind(EDMType kind) { return MapEdmKind ( kind ) ; }
/// <summary>
/// Writes the already converted kind onto an ITPSInstrumentMeasurement.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetEdmKind(object measurement, Alrinor.Sprout.Dom.Tps.EDMKind kind) { ( (ITPSInstrumentMeasurement) measurement ) . EDMKind = kind ; }
/// <summary>
/// Presence flag for the EDM mode; read it before GetEdmMode.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsEdmModeSpecified(object observation) { return ( (HexMeasurement) observation ) . edmModeSpecified ; }
/// <summary>
/// EDMMode exists in both imported namespaces, hence the fully qualified return type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode GetEdmMode(object observation) { return ( (HexMeasurement) observation ) . edmMode ; }
/// <summary>
/// Delegates to MapEdmMode, turning the raw EDMMode into the domain enum of the same name.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Dom.Tps.EDMMode ConvertEdmMode(Alrinor.Sprout.Data.LandXml.HeXml.V12.EDMMode mode) { return MapEdmMode ( mode ) ; }
/// <summary>
/// Expects the Dom.Tps EDMMode returned by ConvertEdmMode.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetEdmMode(object measurement, Alrinor.Sprout.Dom.Tps.EDMMode mode) { ( (ITPSInstrumentMeasurement) measurement ) . EDMMode = mode ; }
/// <summary>
/// Presence flag for the mean face value read by GetMeanFace.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsMeanFaceSpecified(object observation) { return ( (HexMeasurement) observation ) . meanFaceSpecified ; }
/// <summary>
/// Returns a bool, while SetFaceKind takes a FaceKind. Nothing here converts one into the other, so
/// the caller has to choose the FaceKind from this flag.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool GetMeanFace(object observation) { return ( (HexMeasurement) observation ) . meanFace ; }
/// <summary>
/// Assigns the face kind on an ITPSInstrumentMeasurement; the value comes from the caller, not from
/// the raw observation directly.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetFaceKind(object measurement, FaceKind kind) { ( (ITPSInstrumentMeasurement) measurement ) . FaceKind = kind ; }
/// <summary>
/// Reads IMeasurement.Target and returns it as object. SetMeasurementTarget writes the same concept
/// through MeasurementEntity and requires an ISetup.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetMeasurementTarget(object measurement) { return ( (IMeasurement) measurement ) . Target ; }
/// <summary>
/// Reads and writes go through ITPSMeasurement without conversion, so a value read here and written
/// back with SetHorizontalDistance is unchanged.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static double GetHorizontalDistance(object measurement) { return ( (ITPSMeasurement) measurement ) . HorizontalDistance ; }
/// <summary>
/// Overwrites the stored horizontal distance; no range or sign check is made.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetHorizontalDistance(object measurement, double distance) { ( (ITPSMeasurement) measurement ) . HorizontalDistance = distance ; }
/// <summary>
/// Getter of the vertical distance pair; like the horizontal pair, it does no conversion or
/// validation.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static double GetVerticalDistance(object measurement) { return ( (ITPSMeasurement) measurement ) . VerticalDistance ; }
/// <summary>
/// Overwrites the stored vertical distance directly.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetVerticalDistance(object measurement, double distance) { ( (ITPSMeasurement) measurement ) . VerticalDistance = distance ; }
/// <summary>
/// The point must implement ITechnicalPoint, for example the object returned by
/// GetTargetTechnicalPoint.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static PointRole GetPointRole(object point) { return ( (ITechnicalPoint) point ) . PointRole ; }
/// <summary>
/// Returns the target's ITPSReflector as object; null comes back unchanged if the target holds
/// none.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetReflector(object target) { return ( (ITPSTarget) target ) . Reflector ; }
/// <summary>
/// The reflector must implement ITPSReflector. A null reflector casts to null and is assigned as
/// is.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetReflector(object target, object reflector) { ( (ITPSTarget) target ) . Reflector = ( ITPSReflector ) reflector ; }
/// <summary>
/// Presence flag for the raw reflector constant. GetReflectorConstant returns a double whether or
/// not it is set.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsReflectorConstantSpecified(object observation) { return ( (HexMeasurement) observation ) . reflectorConstantSpecified ; }
/// <summary>
/// Returns the raw constant as stored; GetSetupReflectorConstant gives the setup's value for
/// comparison or fallback.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static double GetReflectorConstant(object observation) { return ( (HexMeasurement) observation ) . reflectorConstant ; }
/// <summary>
/// Raw name from the observation, typically compared with a reflector's name through StringsEqual2.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetRawReflectorName(object observation) { return ( (HexMeasurement) observation ) . reflectorName ; }
/// <summary>
/// Casts to the concrete TPSReflector class, so it throws for any other ITPSReflector
/// implementation. GetReflectorLabel reads the same Name through the interface and accepts any
/// implementation.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetTpsReflectorName(object reflector) { return ( (TPSReflector) reflector ) . Name ; }
/// <summary>
/// ReflectorConstant is a method on ISetup, so the value is computed by that call rather than read
/// from a stored field here.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static double GetSetupReflectorConstant(object setup) { return ( ( ISetup ) setup ) . ReflectorConstant ( ) ; }
/// <summary>
/// Interface-typed counterpart of GetTpsReflectorName.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetReflectorLabel(object reflector) { return ( (ITPSReflector) reflector ) . Name ; }
/// <summary>
/// Uses the static string.Equals, which compares ordinally and case-sensitively. Two nulls compare
/// equal and one null gives false, for example null versus "X". A non-string argument throws
/// InvalidCastException.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool StringsEqual2(object first, object second) { return string . Equals ( (string) first , (string) second ) ; }
/// <summary>
/// Returns the plan feature's Items as object; the caller decides which element types it holds.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPlanFeatureItems(object planFeature) { return ( (Alrinor.Sprout.Data.LandXml.V12.PlanFeature) planFeature ) . Items ; }
/// <summary>
/// Pair with GetPolylineVertex: loop the index from 0 to Count minus 1, so a polyline with 3
/// vertices is read at indices 0, 1 and 2.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetPolylineCount(object polyline) { return ( (Polyline) polyline ) . Count ; }
/// <summary>
/// Returns the vertex at index through the Polyline indexer.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPolylineVertex(object polyline, int index) { return ( (Polyline) polyline ) [ index ] ; }
/// <summary>
/// The shape must implement IShape, such as a Polyline or Polygon.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetFeatureShape(object feature, object shape) { ( (FeatureEntity) feature ) . Shape = ( IShape ) shape ; }
/// <summary>
/// Name of the standard LandXML PlanFeature, as distinct from GetHexagonPlanFeatureName, which
/// reads the Hexagon extension type.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetPlanFeatureName(object planFeature) { return ( (Alrinor.Sprout.Data.LandXml.V12.PlanFeature) planFeature ) . name ; }
/// <summary>
/// The id is cast to string, so only a string or null is accepted.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetFeatureId(object feature, object featureId) { ( (FeatureEntity) feature ) . FeatureId = ( string ) featureId ; }
/// <summary>
/// Returns the id as object; StringsEqual2 can compare it with another name.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetFeatureId(object feature) { return ( (FeatureEntity) feature ) . FeatureId ; }
/// <summary>
/// Drives a non-generic IEnumerator. It returns false once the sequence is exhausted, and Current
/// is only valid after a call that returned true.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool MoveNextEnumerator(object enumerator) { return ( (System . Collections . IEnumerator) enumerator ) . MoveNext ( ) ; }
/// <summary>
/// Reads the PlanFeature member of the Hexagon document root.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetHexagonPlanFeature(object document) { return ( (HexagonLandXML) document ) . PlanFeature ; }
/// <summary>
/// Name on the Hexagon plan feature element, used to match it with the standard PlanFeature read
/// above.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetHexagonPlanFeatureName(object planFeature) { return ( (HexagonLandXMLPlanFeature) planFeature ) . name ; }
/// <summary>
/// Onboard images attached to a Hexagon plan feature.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetOnboardImages2(object planFeature) { return ( (HexagonLandXMLPlanFeature) planFeature ) . OnboardImages ; }
/// <summary>
/// Returns the feature's LineCode element, or null if it has none; the accessors below need it to
/// be non-null.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCode(object planFeature) { return ( (HexagonLandXMLPlanFeature) planFeature ) . LineCode ; }
/// <summary>
/// Colour as stored on the line code; ColorFromRgb takes a uint, so the caller converts this value
/// before building a Color.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCodeColor(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . color ; }
/// <summary>
/// Code value of the line code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCodeValue(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . code ; }
/// <summary>
/// Code group of the line code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCodeGroup(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . codeGroup ; }
/// <summary>
/// The raw LineStyleType feeds ConvertLineStyleType, which turns it into the int pattern for
/// SetStrokePattern.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static LineStyleType GetLineCodeStyle(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . style ; }
/// <summary>
/// The chars are cast to char[]. If that array is null or empty, String.TrimStart removes leading
/// whitespace instead of specific characters.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object TrimStartChars(object text, object trimChars) { return ( (string) text ) . TrimStart ( (char[]) trimChars ) ; }
/// <summary>
/// Builds a Media.Color from the caller's uint, as the value for SetStrokeColor.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static Alrinor.Sprout.Media.Color ColorFromRgb(uint rgb) { return Alrinor.Sprout.Media.Color.FromRgb( rgb ) ; }
/// <summary>
/// Style must be the concrete FeatureStyle class, not only IFeatureStyle.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetStrokeColor(object style, Alrinor.Sprout.Media.Color color) { ( (FeatureStyle) style ) . StrokeColor = color ; }
/// <summary>
/// Delegates to GetLineStylePattern, so the int pattern sent to SetStrokePattern comes from there.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int ConvertLineStyleType(LineStyleType lineStyle) { return GetLineStylePattern ( lineStyle ) ; }
/// <summary>
/// Stores the int pattern on a concrete FeatureStyle.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetStrokePattern(object style, int pattern) { ( (FeatureStyle) style ) . StrokePattern = pattern ; }
/// <summary>
/// Description text of the line code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCodeDescription(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . codeDesc ; }
/// <summary>
/// Attribute member of the line code, returned as object.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetLineCodeAttribute(object lineCode) { return ( (HexagonLandXMLPlanFeatureLineCode) lineCode ) . Attribute ; }
/// <summary>
/// Passes the cast code instance to the feature's GetOrAddCodeInstance and returns that call's
/// result, so the caller should keep the returned object rather than its own argument.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetOrAddFeatureCode(object feature, object codeInstance) { return ( ( IFeature ) feature ) . GetOrAddCodeInstance ( ( ICodeInstance ) codeInstance ) ; }
/// <summary>
/// Reading IsValueCreated does not run the Lazy factory, so it can tell whether a style was ever
/// built without building one.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool IsStyleValueCreated(object lazyStyle) { return ( (System . Lazy<FeatureStyle>) lazyStyle ) . IsValueCreated ; }
/// <summary>
/// Assigns through IFeature and accepts any IFeatureStyle implementation.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetFeatureStyle(object feature, object style) { ( (IFeature) feature ) . Style = ( IFeatureStyle ) style ; }
/// <summary>
/// Code must be the concrete Code class; the style is shared by reference if the same object is
/// also passed to SetFeatureStyle.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetCodeStyle(object code, object style) { ( (Code) code ) . Style = ( IFeatureStyle ) style ; }
/// <summary>
/// Items of the standard LandXML Parcel, returned as object.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelItems(object parcel) { return ( (Alrinor.Sprout.Data.LandXml.V12.Parcel) parcel ) . Items ; }
/// <summary>
/// Count of outer boundary entries on the polygon.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static int GetOuterBoundaryCount(object polygon) { return ( (Polygon) polygon ) . OuterBoundaryCount ; }
/// <summary>
/// Name of the standard Parcel.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelName(object parcel) { return ( (Alrinor.Sprout.Data.LandXml.V12.Parcel) parcel ) . name ; }
/// <summary>
/// The oID member of the standard Parcel.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelOid(object parcel) { return ( (Alrinor.Sprout.Data.LandXml.V12.Parcel) parcel ) . oID ; }
/// <summary>
/// Feature member of the standard Parcel.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelFeature(object parcel) { return ( (Alrinor.Sprout.Data.LandXml.V12.Parcel) parcel ) . Feature ; }
/// <summary>
/// Parcel member of the Hexagon document root.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetHexagonParcel(object document) { return ( (HexagonLandXML) document ) . Parcel ; }
/// <summary>
/// Name on the Hexagon parcel extension, for matching against GetParcelName.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetHexagonParcelName(object parcel) { return ( (HexagonLandXMLParcel) parcel ) . name ; }
/// <summary>
/// Onboard images attached to a Hexagon parcel.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelOnboardImages(object parcel) { return ( (HexagonLandXMLParcel) parcel ) . OnboardImages ; }
/// <summary>
/// Returns the parcel's AreaCode element; it must be non-null before the area code accessors are
/// used.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetParcelAreaCode(object parcel) { return ( (HexagonLandXMLParcel) parcel ) . AreaCode ; }
/// <summary>
/// Area code colour as stored, the counterpart of the line code colour.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAreaCodeColor(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . color ; }
/// <summary>
/// Code value of the area code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAreaCodeValue(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . code ; }
/// <summary>
/// Code group of the area code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAreaCodeGroup(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . codeGroup ; }
/// <summary>
/// Area codes use the same LineStyleType as line codes, so ConvertLineStyleType applies to both.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static LineStyleType GetAreaCodeStyle(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . style ; }
/// <summary>
/// Description text of the area code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAreaCodeDescription(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . codeDesc ; }
/// <summary>
/// Attribute member of the area code.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetAreaCodeAttribute(object areaCode) { return ( (HexagonLandXMLParcelAreaCode) areaCode ) . Attribute ; }
/// <summary>
/// Image must be the concrete Image class, and the name must be a string or null.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetImageName(object image, object name) { ( (Image) image ) . Name = ( string ) name ; }
/// <summary>
/// File format of the standard DocFileRef.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDocFileFormat(object docFileRef) { return ( (Alrinor.Sprout.Data.LandXml.V12.DocFileRef) docFileRef ) . fileFormat ; }
/// <summary>
/// Location of the referenced document, as a candidate argument for CombinePaths.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetDocFileLocation(object docFileRef) { return ( (Alrinor.Sprout.Data.LandXml.V12.DocFileRef) docFileRef ) . location ; }
/// <summary>
/// Reads back the name set by SetImageName.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetImageName(object image) { return ( (Image) image ) . Name ; }
/// <summary>
/// Path.HasExtension reports whether the path ends in an extension; for example "a.jpg" gives true
/// and "a" gives false.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static bool HasPathExtension(object path) { return System . IO . Path . HasExtension ( (string) path ) ; }
/// <summary>
/// Path.Combine joins the three parts with the platform separator, for example a, b, c to a\b\c on
/// Windows. A rooted later part discards the earlier ones, and a null part throws
/// ArgumentNullException.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object CombinePaths(object first, object second, object third) { return System . IO . Path . Combine ( (string) first , (string) second , (string) third ) ; }
/// <summary>
/// Returns the survey's GPSSetup member, the entry point for the GPS accessors below.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetSurveyGpsSetup(object survey) { return ( (HexagonLandXMLSurvey) survey ) . GPSSetup ; }
/// <summary>
/// Unique id of a GPS setup.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetGpsSetupUniqueId(object gpsSetup) { return ( (HexagonLandXMLSurveyGPSSetup) gpsSetup ) . uniqueID ; }
/// <summary>
/// Position element of a GPS setup; GetGpsPositionRtkInfo and GetGpsPositionQuality read from it.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetGpsSetupPosition(object gpsSetup) { return ( (HexagonLandXMLSurveyGPSSetup) gpsSetup ) . GPSPosition ; }
/// <summary>
/// RTK info of the position, or null if absent; the two RTK accessors below need it to be non-null.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetGpsPositionRtkInfo(object gpsPosition) { return ( (HexagonLandXMLSurveyGPSSetupGPSPosition) gpsPosition ) . RTKInfo ; }
/// <summary>
/// Raw reference id as stored, not the resolved reference.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetRtkInfoReferenceRef(object rtkInfo) { return ( (HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo) rtkInfo ) . referenceRef ; }
/// <summary>
/// Delegates to ResolveRtkInfoReference with the uncast rtkInfo, so any type check happens there.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetRtkInfoReference(object rtkInfo) { return ResolveRtkInfoReference ( rtkInfo ) ; }
/// <summary>
/// Both types come from Dom.Gnss, which is not imported, hence the fully qualified names. The setup
/// must be a concrete GNSSInstrumentSetup.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetRtkRoverInfo(object setup, object roverInfo) { ( (Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup) setup ) . RtkRoverInfo = ( Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo ) roverInfo ; }
/// <summary>
/// The setup must implement ISetup. Source and Target are set separately, so a measurement can have
/// one set without the other.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetMeasurementSource(object measurement, object setup) { ( (MeasurementEntity) measurement ) . Source = ( ISetup ) setup ; }
/// <summary>
/// Sets the target side as an ISetup on the concrete MeasurementEntity, unlike
/// GetMeasurementTarget, which reads through IMeasurement.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static void SetMeasurementTarget(object measurement, object setup) { ( (MeasurementEntity) measurement ) . Target = ( ISetup ) setup ; }
/// <summary>
/// Quality element of the GPS position, returned as object.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetGpsPositionQuality(object gpsPosition) { return ( (HexagonLandXMLSurveyGPSSetupGPSPosition) gpsPosition ) . GPSQuality ; }
/// <summary>
/// Returns whatever CreateDop builds from the observation, passed in uncast.
/// </summary>
[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
internal static object GetObservationSetup(object observation) { return CreateDop ( observation ) ; }
}
}
