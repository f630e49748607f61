/*
 * Static helpers for the LandXML importer; most take their operands as object, cast them to one
 * concrete LandXML or document-model type, and read or write a single member or make one library
 * call. The read side covers the Hexagon V11 raw TPS observation, plan feature, parcel and GPS
 * setup elements and the V12 PlanFeature, Parcel and DocFileRef types. The write side sets
 * properties on TPS measurements and targets, features, styles, codes, images, GNSS setups and
 * baselines. The TPS helpers line up as a chain: a Has check on an XmlSerializer Specified flag,
 * then Get, then Convert, then Set. No helper keeps state, and where a helper casts, an object of
 * the wrong runtime type raises InvalidCastException before any member is touched.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Dom;
using System.IO;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Imaging;
using NLog;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Media;
using System.Xml.Serialization;

namespace LandXmlImport
{
    internal sealed partial class LandXmlAccessor : ImportBase.AccessorBase
    {
        /// <summary>
        /// NoInlining, here and on every helper below, stops the JIT from inlining the method, so
        /// each helper stays a separate call in stack traces and profiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.ATRMode GetLandXmlAtrMode(object obj)
        {
            // The cast requires the V11 raw observation element; a null obj passes the cast and
            // then throws NullReferenceException on the field read.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).atrMode;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.Tps.ATRMode ConvertAtrMode(Alrinor.Sprout.Data.LandXml.HeXml.V11.ATRMode mode)
        {
            // Maps the XML ATR enum to the model ATRMode by delegating to ConvertAtrMode2; the two
            // enums share a name and differ only by namespace.
            return ConvertAtrMode2(mode);
        }
        
        /// <summary>
        /// Writes through the ITPSInstrumentMeasurement interface, so obj can be any class that
        /// implements it rather than one concrete measurement type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetAtrMode(object obj, Alrinor.Sprout.Dom.Tps.ATRMode value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentMeasurement)obj).ATRMode = value;
        }
        
        /// <summary>
        /// edmKindSpecified follows the XmlSerializer Specified convention: false means the
        /// optional edmKind attribute was absent and edmKind holds the enum default, so callers
        /// should test it before GetEdmKind.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasEdmKind(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmKindSpecified;
        }
        
        /// <summary>
        /// Returns the raw V11 EDMType; ConvertEdmType turns it into the model EDMKind before
        /// SetEdmKind stores it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType GetEdmKind(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmKind;
        }
        
        /// <summary>
        /// The XML type is named EDMType while the model type is EDMKind; ConvertEdmKind does the
        /// mapping between them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.Tps.EDMKind ConvertEdmType(Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMType type)
        {
            return ConvertEdmKind(type);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEdmKind(object obj, Alrinor.Sprout.Dom.Tps.EDMKind value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentMeasurement)obj).EDMKind = value;
        }
        
        /// <summary>
        /// Same Specified check as HasEdmKind, for the optional edmMode attribute; GetEdmMode,
        /// ConvertEdmMode and SetEdmMode follow it in that order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasEdmMode(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmModeSpecified;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode GetEdmMode(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).edmMode;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.Tps.EDMMode ConvertEdmMode(Alrinor.Sprout.Data.LandXml.HeXml.V11.EDMMode mode)
        {
            // Delegates to ConvertEdmMode2; the source and result enums are both named EDMMode and
            // are told apart only by namespace.
            return ConvertEdmMode2(mode);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetEdmMode(object obj, Alrinor.Sprout.Dom.Tps.EDMMode value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentMeasurement)obj).EDMMode = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasMeanFace(object obj)
        {
            // meanFaceSpecified false means meanFace was absent from the XML and GetMeanFace would
            // return false by default rather than a read value.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).meanFaceSpecified;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool GetMeanFace(object obj)
        {
            // Returns a bool, while SetFaceKind takes a FaceKind, so the caller must map between
            // the two; no conversion happens here.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).meanFace;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFaceKind(object obj, Alrinor.Sprout.Dom.Tps.FaceKind value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSInstrumentMeasurement)obj).FaceKind = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetMeasurementTarget(object obj)
        {
            // Target is returned as object; the caller casts it to the interface it needs, for
            // example ITPSTarget before GetReflector or SetReflector.
            return ((Alrinor.Sprout.Dom.IMeasurement)obj).Target;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetHorizontalDistance(object obj)
        {
            // Plain double read through ITPSMeasurement; no unit or range check is applied here or
            // in SetHorizontalDistance.
            return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)obj).HorizontalDistance;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetHorizontalDistance(object obj, double value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)obj).HorizontalDistance = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetVerticalDistance(object obj)
        {
            // VerticalDistance mirrors the horizontal pair above, using the same ITPSMeasurement
            // interface and the same lack of checks.
            return ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)obj).VerticalDistance;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetVerticalDistance(object obj, double value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSMeasurement)obj).VerticalDistance = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.PointRole GetPointRole(object obj)
        {
            // PointRole is read through ITechnicalPoint, so any technical point implementation is
            // accepted.
            return ((Alrinor.Sprout.Dom.ITechnicalPoint)obj).PointRole;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReflector(object obj)
        {
            // Returns the target's reflector as object; it may be null if the target has none
            // assigned.
            return ((Alrinor.Sprout.Dom.Tps.ITPSTarget)obj).Reflector;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetReflector(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Tps.ITPSTarget)obj).Reflector = (Alrinor.Sprout.Dom.Tps.ITPSReflector)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasReflectorConstant(object obj)
        {
            // Specified flag for the optional reflectorConstant attribute; when false,
            // GetReflectorConstant returns 0.0, which cannot be told apart from an explicit zero
            // without this check.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).reflectorConstantSpecified;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetReflectorConstant(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).reflectorConstant;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetReflectorName(object obj)
        {
            // Reads the reflector name from the XML observation itself, as opposed to the two Name
            // reads below, which read model reflector objects.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyInstrumentSetupRawObservation)obj).reflectorName;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetConcreteReflectorName(object obj)
        {
            // Reads Name through the concrete TPSReflector class, so obj must be that class or
            // derive from it; GetInterfaceReflectorName accepts any ITPSReflector instead.
            return ((Alrinor.Sprout.Dom.Tps.TPSReflector)obj).Name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double GetSetupReflectorConstant(object obj)
        {
            // Calls the ReflectorConstant extension method in static form, so obj must implement
            // ISetup; the result comes from the setup rather than from the XML observation.
            return Alrinor.Sprout.Dom.SetupExtensions.ReflectorConstant((Alrinor.Sprout.Dom.ISetup)obj);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetInterfaceReflectorName(object obj)
        {
            return ((Alrinor.Sprout.Dom.Tps.ITPSReflector)obj).Name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AreStringsEqual2(object first, object second)
        {
            // string.Equals on two strings compares ordinally and case-sensitively: "Prism" and
            // "prism" give false, two nulls give true, and one null gives false; a non-string
            // argument throws at the cast.
            return string.Equals((string)first, (string)second);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanFeatureItems2(object obj)
        {
            // Items is the V12 PlanFeature's mixed child array, returned untyped so the caller can
            // dispatch on each element's runtime type.
            return ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)obj).Items;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPolylineCount(object obj)
        {
            // Count paired with GetPolylineVertex lets a caller read vertices by position without
            // holding a typed Polyline.
            return ((Alrinor.Sprout.Geometry.Shapes.Polyline)obj).Count;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPolylineVertex(object obj, int index)
        {
            // Index bounds are whatever the Polyline indexer enforces; nothing is checked here.
            return ((Alrinor.Sprout.Geometry.Shapes.Polyline)obj)[index];
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFeatureShape(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)obj).Shape = (Alrinor.Sprout.Geometry.Contracts.IShape)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanFeatureName(object obj)
        {
            // name of the V12 PlanFeature, used alongside SetFeatureId; the V11 Hexagon plan
            // feature has its own name read in GetHexPlanFeatureName.
            return ((Alrinor.Sprout.Data.LandXml.V12.PlanFeature)obj).name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFeatureId(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureEntity)obj).FeatureId = (string)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetFeatureId(object obj)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureEntity)obj).FeatureId;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool MoveNextEnumerator(object obj)
        {
            // MoveNext must return true before Current is valid; false means the sequence is
            // exhausted.
            return ((System.Collections.IEnumerator)obj).MoveNext();
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLandXmlPlanFeature(object obj)
        {
            // PlanFeature of the Hexagon V11 root document, as opposed to the V12 PlanFeature type
            // read by GetPlanFeatureItems2.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXML)obj).PlanFeature;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHexPlanFeatureName(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeature)obj).name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanFeatureOnboardImages(object obj)
        {
            // OnboardImages of a V11 plan feature, returned untyped; the parcel equivalent is
            // GetParcelOnboardImages.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeature)obj).OnboardImages;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPlanFeatureLineCode(object obj)
        {
            // LineCode carries the color, code, group, style, description and attributes read by
            // the helpers that follow.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeature)obj).LineCode;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLineCodeColor(object obj)
        {
            // color is returned untyped; whatever text conversion precedes ColorFromRgb is left to
            // the caller.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).color;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLineCodeValue(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).code;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLineCodeGroup(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).codeGroup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType GetLineCodeStyle(object obj)
        {
            // style is returned as the XML LineStyleType enum, ready for ConvertLineStyleType.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).style;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object TrimStartChars(object text, object trimChars)
        {
            // With a null trimChars array, TrimStart removes leading white space instead: "  abc"
            // becomes "abc"; with {'x'}, "xxab" becomes "ab". A null text throws
            // NullReferenceException.
            return ((string)text).TrimStart((char[])trimChars);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Media.Color ColorFromRgb(uint rgb)
        {
            // Wraps the library Color.FromRgb factory; the uint is passed through unchanged.
            return Alrinor.Sprout.Media.Color.FromRgb(rgb);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStrokeColor(object obj, Alrinor.Sprout.Media.Color value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureStyle)obj).StrokeColor = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ConvertLineStyleType(Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType style)
        {
            // Delegates to GetLineStylePattern and returns the int pattern that SetStrokePattern
            // stores on the style.
            return GetLineStylePattern(style);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetStrokePattern(object obj, int value)
        {
            ((Alrinor.Sprout.Dom.Features.FeatureStyle)obj).StrokePattern = value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLineCodeDescription(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).codeDesc;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLineCodeAttribute(object obj)
        {
            // Attribute of the line code, returned untyped for the caller to iterate.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLPlanFeatureLineCode)obj).Attribute;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetOrAddFeatureCodeInstance(object feature, object codeInstance)
        {
            // Calls FeatureExtensions.GetOrAddCodeInstance in static form; obj must be an IFeature
            // and codeInstance an ICodeInstance, and the result comes back as object.
            return Alrinor.Sprout.Dom.FeatureExtensions.GetOrAddCodeInstance((Alrinor.Sprout.Dom.Features.IFeature)feature, (Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool IsFeatureStyleCreated(object obj)
        {
            // IsValueCreated reports whether the Lazy's Value has already been built and does not
            // itself force creation, so a caller can skip assigning a style that was never
            // touched.
            return ((System.Lazy<Alrinor.Sprout.Dom.Features.FeatureStyle>)obj).IsValueCreated;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetFeatureStyle(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Features.IFeature)obj).Style = (Alrinor.Sprout.Dom.Features.IFeatureStyle)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetCodeStyle(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Coding.Code)obj).Style = (Alrinor.Sprout.Dom.Features.IFeatureStyle)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelItems(object obj)
        {
            // Items of the V12 Parcel is its mixed child array, returned untyped like
            // GetPlanFeatureItems2.
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)obj).Items;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPolygonOuterBoundaryCount(object obj)
        {
            // OuterBoundaryCount comes from the Polygon type; a zero count means the polygon has
            // no outer boundary.
            return ((Alrinor.Sprout.Geometry.Shapes.Polygon)obj).OuterBoundaryCount;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelName(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)obj).name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelOid(object obj)
        {
            // oID is the parcel's identifier attribute, read separately from its name.
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)obj).oID;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelFeature(object obj)
        {
            // Feature child list of the V12 Parcel, returned untyped.
            return ((Alrinor.Sprout.Data.LandXml.V12.Parcel)obj).Feature;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetLandXmlParcel(object obj)
        {
            // Parcel of the Hexagon V11 root document, distinct from the V12 Parcel read by the
            // helpers above.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXML)obj).Parcel;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetHexParcelName(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcel)obj).name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelOnboardImages(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcel)obj).OnboardImages;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetParcelAreaCode(object obj)
        {
            // AreaCode is the parcel counterpart of a plan feature's LineCode; the helpers below
            // mirror the line code reads field for field.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcel)obj).AreaCode;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAreaCodeColor(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).color;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAreaCodeValue(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).code;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAreaCodeGroup(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).codeGroup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V11.LineStyleType GetAreaCodeStyle(object obj)
        {
            // Same LineStyleType enum as the line code style, so ConvertLineStyleType serves both.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).style;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAreaCodeDescription(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).codeDesc;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetAreaCodeAttribute(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLParcelAreaCode)obj).Attribute;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetImageName(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Imaging.Image)obj).Name = (string)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDocFileFormat(object obj)
        {
            // fileFormat and location of a V12 DocFileRef are returned untyped.
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)obj).fileFormat;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetDocFileLocation(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef)obj).location;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetImageName(object obj)
        {
            return ((Alrinor.Sprout.Dom.Imaging.Image)obj).Name;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool HasFileExtension(object path)
        {
            // Path.HasExtension is true only when a '.' after the last separator is followed by at
            // least one character: "photo.jpg" gives true, "photo" and "photo." give false, and
            // null gives false.
            return System.IO.Path.HasExtension((string)path);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CombinePaths(object first, object second, object third)
        {
            // Path.Combine joins the three parts with separators, but if a later part is rooted
            // the earlier ones are dropped; a null part throws ArgumentNullException.
            return System.IO.Path.Combine((string)first, (string)second, (string)third);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSurveyGpsSetup(object obj)
        {
            // GPSSetup of a V11 survey is returned untyped for the caller to enumerate.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurvey)obj).GPSSetup;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGpsSetupUniqueId(object obj)
        {
            // uniqueID identifies the GPS setup and is returned untyped.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetup)obj).uniqueID;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGpsSetupPosition(object obj)
        {
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetup)obj).GPSPosition;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGpsPositionRtkInfo(object obj)
        {
            // Walks one level from the GPS position to its RTKInfo, which can hold a reference
            // link read by GetRtkInfoReferenceRef.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetupGPSPosition)obj).RTKInfo;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRtkInfoReferenceRef(object obj)
        {
            // referenceRef is only the reference value as stored in the XML; no lookup of the
            // referenced element happens here.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetupGPSPositionRTKInfo)obj).referenceRef;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetRtkInfoReference(object obj)
        {
            // Despite the Get name, this delegates to CreateGnssRtkRoverInfo and returns whatever
            // it builds from obj.
            return CreateGnssRtkRoverInfo(obj);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetRtkRoverInfo(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Gnss.GNSSInstrumentSetup)obj).RtkRoverInfo = (Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMeasurementSource(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.MeasurementEntity)obj).Source = (Alrinor.Sprout.Dom.ISetup)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetMeasurementTarget(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.MeasurementEntity)obj).Target = (Alrinor.Sprout.Dom.ISetup)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetGpsPositionQuality(object obj)
        {
            // GPSQuality of the GPS position, returned untyped.
            return ((Alrinor.Sprout.Data.LandXml.HeXml.V11.HexagonLandXMLSurveyGPSSetupGPSPosition)obj).GPSQuality;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetBaselineDop(object obj)
        {
            // Delegates to ReadDop and returns its result as object for SetBaselineDop.
            return ReadDop(obj);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBaselineDop(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)obj).DOP = (Alrinor.Sprout.Dom.Gnss.IGNSSDOP)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetSetupTechnicalPoint(object obj)
        {
            // TechnicalPoint of a concrete Setup, returned untyped for GetTechnicalPointQuality.
            return ((Alrinor.Sprout.Dom.Setup)obj).TechnicalPoint;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetTechnicalPointQuality(object obj)
        {
            // Calls the Quality extension method in static form; obj must implement
            // ITechnicalPoint.
            return Alrinor.Sprout.Dom.TechnicalPointExtensions.Quality((Alrinor.Sprout.Dom.ITechnicalPoint)obj);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBaselineQuality(object obj, object value)
        {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)obj).Quality = (Alrinor.Sprout.Dom.ICoordinateQuality)value;
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags GetBaselineFlags(object obj)
        {
            // Delegates to ReadBaselineFlags and returns GNSSBaselineFlags for SetBaselineFlags.
            return ReadBaselineFlags(obj);
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetBaselineFlags(object obj, Alrinor.Sprout.Dom.Gnss.GNSSBaselineFlags value)
        {
            ((Alrinor.Sprout.Dom.Gnss.IGNSSBaseline)obj).BaselineFlags = value;
        }
    }
}
