using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Persistence.Contracts;
using CustomizedProjectionKind = Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;
using ICassiniSoldner = Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner;
using ICustomized = Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICustomized;
using IDoubleStereographic = Alrinor.Sprout.Dom.CoordinateSystems.Projections.IDoubleStereographic;
using IUtm = Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        /// <summary>
        /// This reads the concrete FeatureStyle class, while GetStyleStrokePattern reads through
        /// IFeatureStyle. A style object that only implements the interface fails this cast.
        /// </summary>
        internal static int GetFeatureStyleStrokePattern(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureStyle) style).StrokePattern;
        }

        /// <summary>
        /// The pattern is converted to an object holding the stroke style, which is then passed to
        /// the area and line setters that cast it back to string.
        /// </summary>
        internal static object ConvertStrokePatternToStrokeStyle(int strokePattern)
        {
            return Conversion.ToStrokeStyle(strokePattern);
        }

        /// <summary>
        /// The (string) cast lets null through, which leaves the attribute unset. Any non-string
        /// value, such as an enum or a number that has not been converted yet, throws
        /// InvalidCastException.
        /// </summary>
        internal static void SetAreaBorderStyle(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).areaBorderStyle = (string) value;
        }

        internal static void SetAreaBorderWidth(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).areaBorderWidth = (string) value;
        }

        /// <summary>
        /// Uses the concrete FeatureStyle cast, like GetFeatureStyleStrokePattern. Use
        /// GetStyleStrokeColor for IFeatureStyle instances.
        /// </summary>
        internal static Color GetFeatureStyleStrokeColor(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureStyle) style).StrokeColor;
        }

        /// <summary>
        /// The result is passed on as the string colour value that SetAreaBorderColor,
        /// SetAreaShadingColor and SetParcelAreaColor expect.
        /// </summary>
        internal static object ConvertColorToString(Color color)
        {
            return Conversion.ToString(color);
        }

        /// <summary>
        /// Check this before converting a colour, so that a transparent stroke or shading can be
        /// treated differently from an opaque one.
        /// </summary>
        internal static bool IsColorTransparent(Alrinor.Sprout.Media.Color color)
        {
            return color.IsTransparent();
        }

        internal static Color GetFeatureStyleShadingColor(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureStyle) style).ShadingColor;
        }

        internal static void SetAreaShadingColor(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).areaShadingColor = (string) value;
        }

        internal static ShadingPattern GetFeatureStyleShadingPattern(object style)
        {
            return ((Alrinor.Sprout.Dom.Features.FeatureStyle) style).ShadingPattern;
        }

        /// <summary>
        /// The converted shading style ends up in areaShadingStyle, which takes a string.
        /// </summary>
        internal static object ConvertShadingPatternToShadingStyle(ShadingPattern value)
        {
            return Conversion.ToShadingStyle(value);
        }

        internal static void SetAreaShadingStyle(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).areaShadingStyle = (string) value;
        }

        /// <summary>
        /// ToArray copies the list into a new array. Attributes added to the list after this call
        /// will not reach the area code that receives the array.
        /// </summary>
        internal static object CodeAttributesListToArray(object list)
        {
            return ((List<Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType>) list).ToArray();
        }

        internal static void SetCodelistAreaCodeAttributes(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCodeAreaCode) areaCode).CodeAttributes =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType[]) value;
        }

        internal static void SetCodeName(object code, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode) code).codeName = (string) value;
        }

        internal static object GetCodeDescription(object code)
        {
            return ((ICode) code).Description;
        }

        internal static void SetCodeDescription(object code, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode) code).codeDesc = (string) value;
        }

        internal static object GetQuickCode(object code)
        {
            return ((ICode) code).QuickCode;
        }

        internal static void SetQuickCodeValue(object code, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode) code).quickCodeValue = (string) value;
        }

        internal static CodeKind GetCodeKind(object code)
        {
            return ((ICode) code).CodeKind;
        }

        /// <summary>
        /// The result must be a string, because SetCodeType casts its value to string.
        /// </summary>
        internal static object ConvertCodeKindToCodeType(CodeKind codeKind)
        {
            return ToCodeType(codeKind);
        }

        internal static void SetCodeType(object code, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode) code).codeType = (string) value;
        }

        /// <summary>
        /// Creates the item for a free code. SetCodeItem then stores it in the single Item slot of
        /// the code, so a code carries either a free-code item or a point-code item, never both.
        /// </summary>
        internal static object CreateFreeCodeItem(object code)
        {
            return CreateHexagonFreeCode(code);
        }

        /// <summary>
        /// Item is typed as object, so nothing checks whether a free-code or point-code item is
        /// stored here.
        /// </summary>
        internal static void SetCodeItem(object code, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode) code).Item = value;
        }

        /// <summary>
        /// This is the point-code counterpart of CreateFreeCodeItem, and it fills the same Item
        /// slot.
        /// </summary>
        internal static object CreatePointCodeItem(object code)
        {
            return CreateHexagonPointCode(code);
        }

        internal static void SetAttributeName(object attribute, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType) attribute).attributeName = (string) value;
        }

        /// <summary>
        /// Convert before setting the type, and mark attributeTypeSpecified as true afterwards.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.AttributeTypes ConvertToAttributeTypes(CodeAttributeKind codeAttributeKind)
        {
            return ToAttributeTypes(codeAttributeKind);
        }

        /// <summary>
        /// In generated classes that follow the XmlSerializer pattern, the paired value is written
        /// only when this flag is true. Set it together with the attribute type, or the type is
        /// left out of the file.
        /// </summary>
        internal static void SetAttributeTypeSpecified(object attribute, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType) attribute).attributeTypeSpecified = value;
        }

        internal static CodeAttributeRegion GetAttributeValueRegion(object attribute)
        {
            return ((ICodeAttribute) attribute).ValueRegion;
        }

        /// <summary>
        /// The region converts one to one to the generated V17 value-region type.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesTypeValueRegion ConvertToTypeValueRegion(
            CodeAttributeRegion region)
        {
            return ToTypeValueRegion(region);
        }

        internal static CodeAttributeType GetAttributeType(object attribute)
        {
            return ((ICodeAttribute) attribute).AttributeType;
        }

        internal static void SetAttributeValueType(object attribute, Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesTypeValueType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType) attribute).valueType = value;
        }

        /// <summary>
        /// Same pairing as attributeTypeSpecified. Setting valueType without this flag has no
        /// effect on the output.
        /// </summary>
        internal static void SetAttributeValueTypeSpecified(object attribute, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType) attribute).valueTypeSpecified = value;
        }

        /// <summary>
        /// Item holds either the integer or the real attribute item, each created by the helpers
        /// below.
        /// </summary>
        internal static void SetAttributeItem(object attribute, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType) attribute).Item = value;
        }

        internal static object CreateIntegerAttributeItem(object attribute)
        {
            return CreateCodeAttributesTypeInteger(attribute);
        }

        internal static object CreateRealAttributeItem(object attribute)
        {
            return CreateCodeAttributesTypeReal(attribute);
        }

        internal static object GetCodeGroupName(object codeGroup)
        {
            return ((ICodeGroup) codeGroup).Name;
        }

        internal static void SetCodeGroupName(object codeGroup, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroup) codeGroup).codeGroupName = (string) value;
        }

        internal static bool GetCodeGroupActivatedOnInstrument(object codeGroup)
        {
            return ((ICodeGroup) codeGroup).ActivatedOnInstrument;
        }

        internal static void SetCodeGroupActivatedOnInstrument(object codeGroup, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroup) codeGroup).activatedOnInstrument = value;
        }

        /// <summary>
        /// ToArray takes a snapshot. Codes must all be in the list before this runs and the result
        /// is passed to SetCodeGroupCodes. An empty list gives an empty array, not null.
        /// </summary>
        internal static object CodesListToArray(object list)
        {
            return ((List<Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode>) list).ToArray();
        }

        internal static void SetCodeGroupCodes(object codeGroup, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroup) codeGroup).Code =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCode[]) value;
        }

        internal static void SetCodelistFreeCodeAttributes(object freeCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCodeFreeCode) freeCode).CodeAttributes =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType[]) value;
        }

        internal static void SetLineStyle(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).lineStyle = (string) value;
        }

        /// <summary>
        /// The thickness is taken in 7200-dpi units, not in the style's own unit. Any conversion to
        /// a line width string must start from that scale.
        /// </summary>
        internal static int GetStyleStrokeThickness(object style)
        {
            return ((IFeatureStyle) style).GetStrokeThickness7200Dpi();
        }

        internal static void SetLineWidth(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).lineWidth = (string) value;
        }

        internal static void SetCodelistLineCodeAttributes(object lineCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCodeLineCode) lineCode).CodeAttributes =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType[]) value;
        }

        internal static void SetAreaBorderColor(object linework, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.lineworkAreaCommon) linework).areaBorderColor = (string) value;
        }

        /// <summary>
        /// The stringable code feeds ConvertToCodeLineworkType when a point code is exported.
        /// </summary>
        internal static StringableCode GetStringableCode(object code)
        {
            return ((ICode) code).StringableCode;
        }

        internal static void SetCodelistPointCodeAttributes(object pointCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCodelistCodeGroupCodePointCode) pointCode).CodeAttributes =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeAttributesType[]) value;
        }

#if OTHER_VERSION // another version of SetParcelAreaCode; the fuller one is built from HeXml17FileExport.ProjectionAndGnssAccessors.cs
        internal static void SetParcelAreaCode(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).code = (string) value;
        }
#endif

        /// <summary>
        /// The kind is derived from the feature through ToCodeKind, not read from the feature's
        /// code.
        /// </summary>
        internal static CodeKind GetFeatureCodeKind(object feature)
        {
            return ((IFeature) feature).ToCodeKind();
        }

        internal static object GetCodeInfoCode(object codeInfo)
        {
            return ((CodeInfo) codeInfo).Code;
        }

        internal static object GetCodeName(object code)
        {
            return ((ICode) code).Name;
        }

        internal static void SetParcelAreaCodeDescription(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).codeDesc = (string) value;
        }

        internal static object GetCodeInfoCodeGroup(object codeInfo)
        {
            return ((CodeInfo) codeInfo).CodeGroup;
        }

        internal static void SetParcelAreaCodeGroup(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).codeGroup = (string) value;
        }

        /// <summary>
        /// Counts through ICollection of key/value pairs, so a dictionary keyed by attribute name
        /// works here. Null throws NullReferenceException, so callers must pass an empty collection
        /// when there are no attributes.
        /// </summary>
        internal static int GetAttributeCount(object attributes)
        {
            return ((ICollection<KeyValuePair<string, object>>) attributes).Count;
        }

        internal static void SetParcelAreaAttributes(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).Attribute =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.AttributeType[]) value;
        }

        internal static Color GetStyleStrokeColor(object style)
        {
            return ((IFeatureStyle) style).StrokeColor;
        }

        internal static void SetParcelAreaColor(object areaCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).color = (string) value;
        }

        internal static int GetStyleStrokePattern(object style)
        {
            return ((IFeatureStyle) style).StrokePattern;
        }

        /// <summary>
        /// Parcel areas and plan feature lines store this enum directly, while linework areas store
        /// the stroke style as a string.
        /// </summary>
        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.LineStyleType ConvertToLineStyleType(int strokePattern)
        {
            return ToLineStyleType(strokePattern);
        }

        internal static void SetParcelAreaStyle(object areaCode, Alrinor.Sprout.Data.LandXml.HeXml.V17.LineStyleType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLParcelAreaCode) areaCode).style = value;
        }

        internal static object GetCodeTableName(object codeTable)
        {
            return ((ICodeTable) codeTable).Name;
        }

        internal static object GetCodeTableDescription(object codeTable)
        {
            return ((ICodeTable) codeTable).Description;
        }

        /// <summary>
        /// Returned as a DateTime value type, so it cannot be null.
        /// </summary>
        internal static DateTime GetCodeTableCreated(object codeTable)
        {
            return ((ICodeTable) codeTable).Created;
        }

        internal static object GetCodeTableCreator(object codeTable)
        {
            return ((ICodeTable) codeTable).Creator;
        }

        internal static object GetContactName(object contact)
        {
            return ((IContact) contact).Name;
        }

        /// <summary>
        /// DataContext is cast concretely, not through an interface.
        /// </summary>
        internal static object GetProjectMetadata(object dataContext)
        {
            return ((DataContext) dataContext).ProjectMetadata;
        }

        /// <summary>
        /// AbsoluteDateTime is a method, not a stored property, so the value is worked out on each
        /// call. Read it once per free code and pass that result to SetFreeCodeTimeStamp.
        /// </summary>
        internal static DateTime GetFreeCodeAbsoluteDateTime(object freeCode)
        {
            return ((IFreeCode) freeCode).AbsoluteDateTime();
        }

        /// <summary>
        /// The time stamp is stored as a DateTime, with no conversion of its Kind.
        /// </summary>
        internal static void SetFreeCodeTimeStamp(object freeCode, DateTime value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLFreeCode) freeCode).timeStamp = value;
        }

        internal static void SetFreeCodeCode(object freeCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLFreeCode) freeCode).code = (string) value;
        }

        internal static void SetFreeCodeCodeGroup(object freeCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLFreeCode) freeCode).codeGroup = (string) value;
        }

        internal static object GetFreeCodeInfoCode(object codeInfo)
        {
            return ((CodeInfo) codeInfo).Code;
        }

        internal static void SetFreeCodeDescription(object freeCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLFreeCode) freeCode).codeDesc = (string) value;
        }

        internal static void SetFreeCodeAttributes(object freeCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLFreeCode) freeCode).Attribute =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.AttributeType[]) value;
        }

        internal static void SetPlanFeatureLineCode(object lineCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureLineCode) lineCode).code = (string) value;
        }

        internal static void SetPlanFeatureLineCodeDescription(object lineCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureLineCode) lineCode).codeDesc = (string) value;
        }

        internal static void SetPlanFeatureLineCodeGroup(object lineCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureLineCode) lineCode).codeGroup = (string) value;
        }

        internal static void SetPlanFeatureLineCodeAttributes(object lineCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureLineCode) lineCode).Attribute =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.AttributeType[]) value;
        }

        internal static void SetPlanFeatureLineCodeStyle(object lineCode, Alrinor.Sprout.Data.LandXml.HeXml.V17.LineStyleType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPlanFeatureLineCode) lineCode).style = value;
        }

        internal static void SetPointPointCode(object pointCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPointPointCode) pointCode).code = (string) value;
        }

        internal static void SetPointPointCodeAttributes(object pointCode, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPointPointCode) pointCode).Attribute =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.AttributeType[]) value;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.CodeLineworkType ConvertToCodeLineworkType(StringableCode stringableCode)
        {
            return ToCodeLineWorkType(stringableCode);
        }

        /// <summary>
        /// Written only when this flag is true, so a linework value converted by
        /// ConvertToCodeLineworkType must be followed by setting this flag to true.
        /// </summary>
        internal static void SetPointPointCodeLineworkSpecified(object pointCode, bool value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLPointPointCode) pointCode).codeLineworkSpecified = value;
        }

        /// <summary>
        /// The domain ProjectionKind is a different enum from the V17 CustomizedProjectionKind
        /// taken by the setter, so it must be converted between the two calls.
        /// </summary>
        internal static CustomizedProjectionKind GetCustomizedProjectionKind(object projection)
        {
            return ((ICustomized) projection).ProjectionKind;
        }

        internal static void SetCustomizedProjectionKind(object projection, Alrinor.Sprout.Data.LandXml.HeXml.V17.CustomizedProjectionKind value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection) projection).customizedProjectionKind = value;
        }

        /// <summary>
        /// The domain Hemisphere has to go through ConvertToHemisphereType before SetUtmHemisphere,
        /// because the two enum types differ.
        /// </summary>
        internal static Hemisphere GetUtmHemisphere(object projection)
        {
            return ((IUtm) projection).Hemisphere;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.HemisphereType ConvertToHemisphereType(Hemisphere hemisphere)
        {
            return ToHemisphereType(hemisphere);
        }

        internal static void SetUtmHemisphere(object projection, Alrinor.Sprout.Data.LandXml.HeXml.V17.HemisphereType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionUTMProjection) projection).hemisphere = value;
        }

        /// <summary>
        /// The zone number is returned as an int. No setter for it appears in this part.
        /// </summary>
        internal static int GetUtmZoneNumber(object projection)
        {
            return ((IUtm) projection).ZoneNumber;
        }

        /// <summary>
        /// Replaces any coordinate system already set on the root element.
        /// </summary>
        internal static void SetCoordinateSystem(object landXml, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXML) landXml).CoordinateSystem =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem) value;
        }

        internal static void SetCsCsModel(object coordinateSystem, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem) coordinateSystem).CsCsModel =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemCsCsModel) value;
        }

        internal static void SetEllipsoid(object coordinateSystem, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem) coordinateSystem).Ellipsoid =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemEllipsoid) value;
        }

        internal static void SetGeoidModel(object coordinateSystem, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem) coordinateSystem).GeoidModel =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemGeoidModel) value;
        }

        internal static void SetProjection(object coordinateSystem, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystem) coordinateSystem).Projection =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjection) value;
        }

        /// <summary>
        /// A is read here but has no matching setter in this part. Only parB, parC, X0, Y0 and
        /// heightKind are set on the V17 type.
        /// </summary>
        internal static double GetApprox1DA(object transformation)
        {
            return ((IApprox1D) transformation).A;
        }

        internal static double GetApprox1DB(object transformation)
        {
            return ((IApprox1D) transformation).B;
        }

        /// <summary>
        /// Pairs with GetApprox1DB, because the generated field is named parB.
        /// </summary>
        internal static void SetApprox1DParB(object transformation, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.Approx1DTransformationType) transformation).parB = value;
        }

        internal static double GetApprox1DC(object transformation)
        {
            return ((IApprox1D) transformation).C;
        }

        internal static void SetApprox1DParC(object transformation, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.Approx1DTransformationType) transformation).parC = value;
        }

        internal static void SetApprox1DX0(object transformation, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.Approx1DTransformationType) transformation).X0 = value;
        }

        /// <summary>
        /// The barycentre is a Vector2D. Its two parts are expected to go to SetApprox1DX0 and
        /// SetApprox1DY0.
        /// </summary>
        internal static Vector2D GetApprox1DBarycentre(object transformation)
        {
            return ((IApprox1D) transformation).Barycentre;
        }

        internal static void SetApprox1DY0(object transformation, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.Approx1DTransformationType) transformation).Y0 = value;
        }

        /// <summary>
        /// Convert HeightKind to HeightKindType before calling SetApprox1DHeightKind.
        /// </summary>
        internal static HeightKind GetApprox1DHeightKind(object transformation)
        {
            return ((IApprox1D) transformation).HeightKind;
        }

        internal static void SetApprox1DHeightKind(object transformation, Alrinor.Sprout.Data.LandXml.HeXml.V17.HeightKindType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.Approx1DTransformationType) transformation).heightKind = value;
        }

        internal static double GetCassiniSoldnerFalseE(object projection)
        {
            return ((ICassiniSoldner) projection).FalseE;
        }

        internal static void SetCassiniSoldnerFalseE(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection) projection).falseE = value;
        }

        internal static double GetCassiniSoldnerFalseN(object projection)
        {
            return ((ICassiniSoldner) projection).FalseN;
        }

        internal static void SetCassiniSoldnerFalseN(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection) projection).falseN = value;
        }

        internal static double GetCassiniSoldnerLambda0(object projection)
        {
            return ((ICassiniSoldner) projection).Lambda0;
        }

        internal static void SetCassiniSoldnerLambda0(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection) projection).lambda0 = value;
        }

        internal static double GetCassiniSoldnerPhi0(object projection)
        {
            return ((ICassiniSoldner) projection).Phi0;
        }

        internal static void SetCassiniSoldnerPhi0(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection) projection).phi0 = value;
        }

        internal static object GetCscsModelFileName(object model)
        {
            return ((ICscsModel) model).FileName;
        }

        /// <summary>
        /// The full path comes from CscsModelManager using the operation unit. GetCscsModelFileName
        /// returns only the model's own FileName, so use this method when the reference must point
        /// at the model file itself.
        /// </summary>
        internal static object GetFullCscsModelFileName(object operationUnit, object model)
        {
            return Alrinor.Sprout.Dom.Persistence.CscsModelManager.GetFullCscsModelFileName((ICatalogOperationUnit) operationUnit,
                (ICscsModel) model);
        }

        /// <summary>
        /// Builds the reference through the LandXML 1.2 base export, so the CS-CS model refers to a
        /// V12 DocFileRef and not to a V17 type.
        /// </summary>
        internal static object CreateDocFileRef(object name, object location)
        {
            return LandXml12FileExport.CreateFieldFile((string) name, (string) location);
        }

        internal static void SetDocFileRefName(object docFileRef, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef) docFileRef).name = (string) value;
        }

        internal static void SetDocFileRefLocation(object docFileRef, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.V12.DocFileRef) docFileRef).location = (string) value;
        }

        internal static object GetCscsModelName(object model)
        {
            return ((ICscsModel) model).Name;
        }

        internal static void SetCsCsModelName(object model, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemCsCsModel) model).name = (string) value;
        }

        /// <summary>
        /// Convert the domain kind with ConvertToCscsModelKindType before calling SetCsCsModelKind.
        /// </summary>
        internal static CscsModelKind GetCscsModelKind(object model)
        {
            return ((ICscsModel) model).ModelKind;
        }

        internal static Alrinor.Sprout.Data.LandXml.HeXml.V17.CscsModelKindType ConvertToCscsModelKindType(CscsModelKind cscsModelKind)
        {
            return ToCscsModelKindType(cscsModelKind);
        }

        internal static void SetCsCsModelKind(object model, Alrinor.Sprout.Data.LandXml.HeXml.V17.CscsModelKindType value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemCsCsModel) model).csCsModelKind = value;
        }

        internal static void SetCsCsModelDocFileRef(object model, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemCsCsModel) model).DocFileRef =
                (Alrinor.Sprout.Data.LandXml.V12.DocFileRef) value;
        }

        /// <summary>
        /// Returns the parameter object as an untyped object. Callers pick the target, for example
        /// Helmert3DTransformation, by its runtime type.
        /// </summary>
        internal static object GetTransformationParam(object transformation)
        {
            return ((ITransformation) transformation).TransformationParam;
        }

        internal static object GetTransformationName(object transformation)
        {
            return ((ITransformation) transformation).Name;
        }

        internal static void SetDatumTransformationName(object transformation, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformation) transformation).name = (string) value;
        }

        internal static void SetHelmert3DTransformation(object transformation, object value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformation) transformation).Helmert3DTransformation =
                (Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation) value;
        }

        internal static double GetDoubleStereographicFalseE(object projection)
        {
            return ((IDoubleStereographic) projection).FalseE;
        }

        internal static void SetDoubleStereographicFalseE(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection) projection).falseE = value;
        }

        internal static double GetDoubleStereographicFalseN(object projection)
        {
            return ((IDoubleStereographic) projection).FalseN;
        }

        internal static void SetDoubleStereographicFalseN(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection) projection).falseN = value;
        }

        internal static double GetDoubleStereographicLambda0(object projection)
        {
            return ((IDoubleStereographic) projection).Lambda0;
        }

        internal static void SetDoubleStereographicLambda0(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection) projection).lambda0 = value;
        }

        internal static double GetDoubleStereographicPhi0(object projection)
        {
            return ((IDoubleStereographic) projection).Phi0;
        }

        internal static void SetDoubleStereographicPhi0(object projection, double value)
        {
            ((Alrinor.Sprout.Data.LandXml.HeXml.V17.HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection) projection).phi0 = value;
        }

        /// <summary>
        /// The scale getter has no setter in this part.
        /// </summary>
        internal static double GetDoubleStereographicScale(object projection)
        {
            return ((IDoubleStereographic) projection).Scale;
        }
    }
}
