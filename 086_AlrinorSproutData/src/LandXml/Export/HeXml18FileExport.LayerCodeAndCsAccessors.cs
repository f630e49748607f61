/*
 * Bridges the domain model and the HeXml 1.8 serialization types through small static helpers.
 * Each helper casts its object arguments to one concrete type, then reads one member, writes one
 * field, or forwards to a single conversion or factory routine. Apart from those forwarded calls,
 * the helpers touch only their arguments, so they can run in any order. A typical export step
 * reads a domain value with a Get helper, turns it into the target form with a Convert,
 * ToCultureString or ListToArray helper, and stores it with the matching Set helper. A wrong
 * argument type fails at the cast with InvalidCastException, and a null object to read from or
 * write to fails with NullReferenceException.
 */
using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Data.LandXml.Export;

internal sealed partial class HeXml18FileExport : LandXml12FileExport
{
    /// <summary>
    /// Returns the property typed as object. A caller must make sure it is a string at run time
    /// before handing it to any setter here that casts its value with (string).
    /// </summary>
    internal static object GetSurfaceElementName(object surface)
    {
        return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)surface).Name;
    }

    /// <summary>
    /// Writes the bool straight into the layer. The layer must be a
    /// HexagonLandXMLAlignmentsRRStringLineLayer, the same target type that the centreLine,
    /// inclStringlines and excluded setters below require.
    /// </summary>
    internal static void SetLayerSorted(object layer, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).sorted = value;
    }

    internal static object GetSurfaceElementLocatedBy(object surface)
    {
        return ((Alrinor.Sprout.Dom.Infrastructure.ISurfaceElement)surface).LocatedBy;
    }

    /// <summary>
    /// The (string) cast accepts null and stores it as is. Any non-string value, for example a
    /// boxed number, throws InvalidCastException before the field is touched; the same rule holds
    /// for every string-casting setter in this class.
    /// </summary>
    internal static void SetLayerCentreLine(object layer, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).centreLine = (string)value;
    }

    internal static object GetRoadComponentFeature(object component)
    {
        return ((Alrinor.Sprout.Dom.Infrastructure.Road.IRoadElementComponent)component).Feature;
    }

    internal static void SetLayerInclStringlines(object layer, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).inclStringlines = (string)value;
    }

    internal static void SetLayerExcluded(object layer, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLAlignmentsRRStringLineLayer)layer).excluded = (string)value;
    }

    /// <summary>
    /// Stores the array by reference without copying it. A List fails the cast, so list contents
    /// must first go through a ListToArray helper.
    /// </summary>
    internal static void SetHexagonLandXmlCodelist(object landXml, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXML)landXml).Codelist = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelist[])value;
    }

    /// <summary>
    /// Requires exactly a List&lt;object&gt;. Generic lists are invariant, so a
    /// List&lt;AttributeType&gt; or any other element type throws InvalidCastException. ToArray
    /// copies into a new object[], so items added to the list afterwards do not reach the array.
    /// The result fits SetLandXmlItems, which casts back to object[].
    /// </summary>
    internal static object ObjectListToArray(object list)
    {
        return ((System.Collections.Generic.List<object>)list).ToArray();
    }

    /// <summary>
    /// The target is cast to the V12 LandXML type, not to HexagonLandXML. An empty array is stored
    /// as given rather than turned into null.
    /// </summary>
    internal static void SetLandXmlItems(object landXml, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.V12.LandXML)landXml).Items = (object[])value;
    }

    /// <summary>
    /// Reads through ICodeAttribute, the same interface that the default value, range, value region
    /// and attribute type getters use, so one code attribute object can feed all of them.
    /// </summary>
    internal static object GetCodeAttributeName(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).Name;
    }

    internal static void SetAttributeTypeName(object attribute, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType)attribute).name = (string)value;
    }

    /// <summary>
    /// Casts the culture to CultureInfo, so a culture object of any other type throws before
    /// LandXmlFileExtensions.ToString runs. The result is typed object and can feed a
    /// (string)-casting setter only if it is a string at run time.
    /// </summary>
    internal static object ToCultureString(object value, object culture)
    {
        return LandXmlFileExtensions.ToString(value, (System.Globalization.CultureInfo)culture);
    }

    internal static void SetAttributeTypeValue(object attribute, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType)attribute).value = (string)value;
    }

    /// <summary>
    /// Sets only id. The idSpecified flag is a separate field written by
    /// SetAttributeTypeIdSpecified, so setting the id leaves the flag as it was.
    /// </summary>
    internal static void SetAttributeTypeId(object attribute, int value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType)attribute).id = value;
    }

    internal static void SetAttributeTypeIdSpecified(object attribute, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType)attribute).idSpecified = value;
    }

    /// <summary>
    /// Copies a List&lt;AttributeType&gt; into a new AttributeType[], the array type that
    /// SetParcelAreaAttributes, SetPlanFeatureLineAttributes and SetPointCodeAttributes cast their
    /// value to. An empty list gives a zero-length array, not null.
    /// </summary>
    internal static object AttributeTypeListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType>)list).ToArray();
    }

    /// <summary>
    /// Returns the default as object with no conversion. SetIntegerDefaultValue accepts only a
    /// string, so a numeric default has to be turned into text first, whereas SetRealDefaultValue
    /// takes a double.
    /// </summary>
    internal static object GetCodeAttributeDefaultValue(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).DefaultValue;
    }

    internal static void SetIntegerDefaultValue(object integerType, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeInteger)integerType).integerDefaultValue = (string)value;
    }

    /// <summary>
    /// Its CodeAttributesTypeIntegerIntegerChoiceListIntegerList[] result is the exact array type
    /// that SetIntegerChoiceList casts to. Passing a list instead of an array to that setter would
    /// throw.
    /// </summary>
    internal static object IntegerListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeIntegerIntegerChoiceListIntegerList>)list).ToArray();
    }

    internal static void SetIntegerChoiceList(object choiceList, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeIntegerIntegerChoiceList)choiceList).integerList = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeIntegerIntegerChoiceListIntegerList[])value;
    }

    /// <summary>
    /// RangeFrom and RangeTo are read independently of each other. The chosen target decides the
    /// form: SetIntegerRangeFrom and SetIntegerRangeTo need strings, while SetRealRangeFrom and
    /// SetRealRangeTo take doubles.
    /// </summary>
    internal static object GetCodeAttributeRangeFrom(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).RangeFrom;
    }

    internal static object GetCodeAttributeRangeTo(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).RangeTo;
    }

    internal static void SetIntegerRangeFrom(object range, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeIntegerIntegerRange)range).integerRangeFrom = (string)value;
    }

    internal static void SetIntegerRangeTo(object range, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeIntegerIntegerRange)range).integerRangeTo = (string)value;
    }

    /// <summary>
    /// Writes the double only and leaves realDefaultValueSpecified unchanged; that flag has its own
    /// setter just below.
    /// </summary>
    internal static void SetRealDefaultValue(object realType, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeReal)realType).realDefaultValue = value;
    }

    internal static void SetRealDefaultValueSpecified(object realType, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeReal)realType).realDefaultValueSpecified = value;
    }

    internal static object RealListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealChoiceListRealList>)list).ToArray();
    }

    internal static void SetRealChoiceList(object choiceList, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealChoiceList)choiceList).realList = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealChoiceListRealList[])value;
    }

    internal static void SetRealRangeFrom(object range, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealRange)range).realRangeFrom = value;
    }

    internal static void SetRealRangeTo(object range, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealRange)range).realRangeTo = value;
    }

    /// <summary>
    /// Touches only realRangeToSpecified. The bound itself is written by SetRealRangeTo, and either
    /// call can come first.
    /// </summary>
    internal static void SetRealRangeToSpecified(object range, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeRealRealRange)range).realRangeToSpecified = value;
    }

    /// <summary>
    /// Copies into the array type that SetTextChoiceList casts to; ToArray returns a new array, so
    /// later list changes are not reflected in it.
    /// </summary>
    internal static object TextListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeTextTextChoiceListTextList>)list).ToArray();
    }

    internal static void SetTextChoiceList(object choiceList, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeTextTextChoiceList)choiceList).textList = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeTextTextChoiceListTextList[])value;
    }

    /// <summary>
    /// Returns ICode.Style as object. GetShadingColor and GetShadingPattern cast a style to the
    /// concrete FeatureStyle class, whereas GetStrokeColor and GetStrokePattern cast it to
    /// IFeatureStyle. Only the stroke pair therefore accepts any IFeatureStyle implementation.
    /// </summary>
    internal static object GetCodeStyle(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).Style;
    }

    /// <summary>
    /// Takes the int that GetStrokePattern returns, so no cast can fail on the way in. The object
    /// result from Conversion.ToStrokeStyle suits the string-typed line and border style setters
    /// only if it is a string.
    /// </summary>
    internal static object ConvertStrokeStyle(int strokePattern)
    {
        return Conversion.ToStrokeStyle(strokePattern);
    }

    internal static void SetAreaBorderStyle(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).areaBorderStyle = (string)value;
    }

    /// <summary>
    /// Makes no object cast on input; the answer comes entirely from ColorExtensions.IsTransparent.
    /// </summary>
    internal static bool IsColorTransparent(Alrinor.Sprout.Media.Color color)
    {
        return Alrinor.Sprout.Media.ColorExtensions.IsTransparent(color);
    }

    /// <summary>
    /// Requires a FeatureStyle or a subclass of it. An IFeatureStyle implementation that does not
    /// derive from FeatureStyle throws InvalidCastException here, although GetStrokeColor would
    /// accept it.
    /// </summary>
    internal static Alrinor.Sprout.Media.Color GetShadingColor(object style)
    {
        return ((Alrinor.Sprout.Dom.Features.FeatureStyle)style).ShadingColor;
    }

    /// <summary>
    /// Takes a string. A Media.Color from GetShadingColor must be converted to text first, because
    /// a boxed Color fails the (string) cast.
    /// </summary>
    internal static void SetAreaShadingColor(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).areaShadingColor = (string)value;
    }

    internal static Alrinor.Sprout.Media.ShadingPattern GetShadingPattern(object style)
    {
        return ((Alrinor.Sprout.Dom.Features.FeatureStyle)style).ShadingPattern;
    }

    /// <summary>
    /// Takes the ShadingPattern enum as GetShadingPattern returns it and forwards it to
    /// Conversion.ToShadingStyle. The object result targets SetAreaShadingStyle, which needs it to
    /// be a string.
    /// </summary>
    internal static object ConvertShadingStyle(Alrinor.Sprout.Media.ShadingPattern value)
    {
        return Conversion.ToShadingStyle(value);
    }

    /// <summary>
    /// The CodeAttributesType[] it returns is the array type expected by both SetAreaCodeAttributes
    /// and SetGroupPointCodeAttributes.
    /// </summary>
    internal static object CodeAttributesListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType>)list).ToArray();
    }

    internal static void SetAreaCodeAttributes(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodeAreaCode)areaCode).CodeAttributes = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType[])value;
    }

    internal static object GetCodeName(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).Name;
    }

    internal static object GetCodeQuickCode(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).QuickCode;
    }

    /// <summary>
    /// quickCodeValue takes a string. GetCodeQuickCode returns object, so its value must be a
    /// string at run time to pass through here.
    /// </summary>
    internal static void SetQuickCodeValue(object groupCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCode)groupCode).quickCodeValue = (string)value;
    }

    internal static Alrinor.Sprout.Dom.Coding.CodeKind GetCodeKind(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).CodeKind;
    }

    /// <summary>
    /// Forms one chain with GetCodeKind and SetGroupCodeType: the CodeKind enum goes through
    /// ToCodeType, and the object result must be a string for the codeType field.
    /// </summary>
    internal static object ConvertCodeType(Alrinor.Sprout.Dom.Coding.CodeKind codeKind)
    {
        return ToCodeType(codeKind);
    }

    internal static void SetGroupCodeType(object groupCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCode)groupCode).codeType = (string)value;
    }

    /// <summary>
    /// The result goes unchanged to SetGroupCodeItem, whose Item field takes any object, so
    /// whatever CreateHexagonFreeCode returns is stored as it is.
    /// </summary>
    internal static object CreateFreeCodeItem(object subject)
    {
        return CreateHexagonFreeCode(subject);
    }

    /// <summary>
    /// Makes no cast on the value, so null or an object of any type is accepted. Nothing at this
    /// point limits Item to free or line code items.
    /// </summary>
    internal static void SetGroupCodeItem(object groupCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCode)groupCode).Item = value;
    }

    internal static object CreateLineCodeItem(object subject)
    {
        return CreateHexagonLineCode(subject);
    }

    internal static void SetCodeAttributeName(object codeAttributes, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).attributeName = (string)value;
    }

    /// <summary>
    /// Typed with enums at both ends, so a wrong kind is caught at compile time rather than as a
    /// cast failure. SetCodeAttributeType writes only the value, and SetCodeAttributeTypeSpecified
    /// sets the flag separately.
    /// </summary>
    internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeTypes ConvertAttributeTypes(Alrinor.Sprout.Dom.Coding.CodeAttributeKind codeAttributeKind)
    {
        return ToAttributeTypes(codeAttributeKind);
    }

    internal static void SetCodeAttributeType(object codeAttributes, Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeTypes value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).attributeType = value;
    }

    internal static void SetCodeAttributeTypeSpecified(object codeAttributes, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).attributeTypeSpecified = value;
    }

    internal static Alrinor.Sprout.Dom.Coding.CodeAttributeRegion GetCodeAttributeValueRegion(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).ValueRegion;
    }

    internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeValueRegion ConvertValueRegion(Alrinor.Sprout.Dom.Coding.CodeAttributeRegion region)
    {
        return ToTypeValueRegion(region);
    }

    /// <summary>
    /// Sets the flag alone. It neither reads nor changes any region value on the target.
    /// </summary>
    internal static void SetCodeAttributeValueRegionSpecified(object codeAttributes, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).valueRegionSpecified = value;
    }

    internal static Alrinor.Sprout.Dom.Coding.CodeAttributeType GetCodeAttributeType(object codeAttribute)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeAttribute)codeAttribute).AttributeType;
    }

    /// <summary>
    /// Like ConvertAttributeTypes, it returns a typed enum, which SetCodeAttributeValueType stores
    /// directly with no string step between them.
    /// </summary>
    internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeValueType ConvertValueType(Alrinor.Sprout.Dom.Coding.CodeAttributeType codeAttributeType)
    {
        return ToValueType(codeAttributeType);
    }

    internal static void SetCodeAttributeValueType(object codeAttributes, Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesTypeValueType value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).valueType = value;
    }

    /// <summary>
    /// CreateTextItem and CreateIntegerItem both produce values for SetCodeAttributesItem. That
    /// setter stores any object uncast, so the type of the item alone decides what the attribute
    /// carries.
    /// </summary>
    internal static object CreateTextItem(object value)
    {
        return CreateCodeAttributesTypeText(value);
    }

    internal static void SetCodeAttributesItem(object codeAttributes, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType)codeAttributes).Item = value;
    }

    internal static object CreateIntegerItem(object value)
    {
        return CreateCodeAttributesTypeInteger(value);
    }

    internal static object GetCodeGroupName(object codeGroup)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeGroup)codeGroup).Name;
    }

    internal static void SetCodeGroupName(object group, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroup)group).codeGroupName = (string)value;
    }

    /// <summary>
    /// Returns a bool directly, so it pairs with SetCodeGroupActivatedOnInstrument without boxing
    /// or a cast on the value.
    /// </summary>
    internal static bool GetCodeGroupActivatedOnInstrument(object codeGroup)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeGroup)codeGroup).ActivatedOnInstrument;
    }

    internal static void SetCodeGroupActivatedOnInstrument(object group, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroup)group).activatedOnInstrument = value;
    }

    /// <summary>
    /// Copies a List&lt;HexagonLandXMLCodelistCodeGroupCode&gt; into a new array. Any other list
    /// type, including List&lt;object&gt;, throws at the cast.
    /// </summary>
    internal static object GroupCodeListToArray(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCode>)list).ToArray();
    }

    /// <summary>
    /// The line style, width and color setters, along with the area border and shading setters, all
    /// write to lineworkAreaCommon, so one linework object collects both line and area styling.
    /// Each field is a string, so numeric widths and colors need formatting first, for example
    /// through ToCultureString with the intended culture.
    /// </summary>
    internal static void SetLineStyle(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).lineStyle = (string)value;
    }

    internal static void SetLineWidth(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).lineWidth = (string)value;
    }

    internal static void SetLineColor(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).lineColor = (string)value;
    }

    /// <summary>
    /// Forms a chain with ConvertCodeLineWork and SetGroupPointCodeLinework: the StringableCode
    /// goes through ToCodeLineWork, and the object result must be a string for codeLinework.
    /// </summary>
    internal static Alrinor.Sprout.Dom.Coding.StringableCode GetStringableCode(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).StringableCode;
    }

    internal static void SetAreaBorderWidth(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).areaBorderWidth = (string)value;
    }

    internal static void SetAreaBorderColor(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).areaBorderColor = (string)value;
    }

    internal static void SetAreaShadingStyle(object linework, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.lineworkAreaCommon)linework).areaShadingStyle = (string)value;
    }

    internal static object ConvertCodeLineWork(Alrinor.Sprout.Dom.Coding.StringableCode stringableCode)
    {
        return ToCodeLineWork(stringableCode);
    }

    internal static void SetGroupPointCodeLinework(object pointCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode)pointCode).codeLinework = (string)value;
    }

    internal static void SetGroupPointCodeAttributes(object pointCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCodelistCodeGroupCodePointCode)pointCode).CodeAttributes = (Alrinor.Sprout.Data.LandXml.HeXml.V18.CodeAttributesType[])value;
    }

    /// <summary>
    /// This setter and the codeDesc, codeGroup, Attribute and color setters each fill one field of
    /// the same HexagonLandXMLParcelAreaCode. Each is an independent field write, so they can run
    /// in any order.
    /// </summary>
    internal static void SetParcelAreaCode(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLParcelAreaCode)areaCode).code = (string)value;
    }

    /// <summary>
    /// Unlike GetCodeKind, which reads ICode.CodeKind, this derives the kind from an IFeature
    /// through LandXmlFileExtensions.ToCodeKind. A code object that is not an IFeature throws here.
    /// </summary>
    internal static Alrinor.Sprout.Dom.Coding.CodeKind GetFeatureCodeKind(object feature)
    {
        return LandXmlFileExtensions.ToCodeKind((Alrinor.Sprout.Dom.Features.IFeature)feature);
    }

    /// <summary>
    /// Reads CodeInfo.Code; GetCodeInfoCodeValue reads the same property, so both return the same
    /// object for the same argument.
    /// </summary>
    internal static object GetCodeInfoCode(object codeInfo)
    {
        return ((Alrinor.Sprout.Dom.Coding.CodeInfo)codeInfo).Code;
    }

    internal static object GetCodeDescription(object code)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICode)code).Description;
    }

    internal static void SetParcelAreaCodeDesc(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLParcelAreaCode)areaCode).codeDesc = (string)value;
    }

    internal static void SetParcelAreaCodeGroup(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLParcelAreaCode)areaCode).codeGroup = (string)value;
    }

    /// <summary>
    /// Casts neither argument, so a wrong source or culture type is not detected in this wrapper;
    /// both are passed straight to CreateAttributeTypes.
    /// </summary>
    internal static object CreateAttributeTypeItems(object source, object culture)
    {
        return CreateAttributeTypes(source, culture);
    }

    internal static void SetParcelAreaAttributes(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLParcelAreaCode)areaCode).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType[])value;
    }

    /// <summary>
    /// Casts to IFeatureStyle and returns a Media.Color. Color fields such as parcel and plan line
    /// color take strings, so the color must become text before it is stored.
    /// </summary>
    internal static Alrinor.Sprout.Media.Color GetStrokeColor(object style)
    {
        return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).StrokeColor;
    }

    internal static void SetParcelAreaColor(object areaCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLParcelAreaCode)areaCode).color = (string)value;
    }

    internal static int GetStrokePattern(object style)
    {
        return ((Alrinor.Sprout.Dom.Features.IFeatureStyle)style).StrokePattern;
    }

    /// <summary>
    /// Requires exactly List&lt;ICodeGroup&gt;; a list typed with a concrete group class throws. An
    /// empty list returns 0.
    /// </summary>
    internal static int GetCodeGroupCount(object list)
    {
        return ((System.Collections.Generic.List<Alrinor.Sprout.Dom.Coding.ICodeGroup>)list).Count;
    }

    internal static object GetCodeTableName(object codeTable)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeTable)codeTable).Name;
    }

    internal static object GetCodeTableDescription(object codeTable)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeTable)codeTable).Description;
    }

    /// <summary>
    /// Returns the DateTime as stored and applies no Kind or time zone adjustment.
    /// </summary>
    internal static System.DateTime GetCodeTableCreated(object codeTable)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeTable)codeTable).Created;
    }

    internal static object GetContactName(object contact)
    {
        return ((Alrinor.Sprout.Dom.IContact)contact).Name;
    }

    /// <summary>
    /// The context must be a DataContext; an interface or other wrapper fails the cast.
    /// </summary>
    internal static object GetProjectMetadata(object context)
    {
        return ((DataContext)context).ProjectMetadata;
    }

    /// <summary>
    /// AbsoluteDateTime comes from FreeCodeExtensions, and SetFreeCodeTimeStamp stores a DateTime
    /// unchanged. This pair does no time zone or Kind adjustment of its own.
    /// </summary>
    internal static System.DateTime GetFreeCodeAbsoluteDateTime(object freeCode)
    {
        return Alrinor.Sprout.Dom.FreeCodeExtensions.AbsoluteDateTime((Alrinor.Sprout.Dom.Coding.IFreeCode)freeCode);
    }

    internal static void SetFreeCodeTimeStamp(object freeCode, System.DateTime value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLFreeCode)freeCode).timeStamp = value;
    }

    /// <summary>
    /// Returns CodeId as object; its run-time type must match whatever the receiving setter casts
    /// to.
    /// </summary>
    internal static object GetCodeInstanceCodeId(object codeInstance)
    {
        return ((Alrinor.Sprout.Dom.Coding.ICodeInstance)codeInstance).CodeId;
    }

    internal static object GetCodeInfoCodeGroup(object codeInfo)
    {
        return ((Alrinor.Sprout.Dom.Coding.CodeInfo)codeInfo).CodeGroup;
    }

    internal static void SetFreeCodeCodeGroup(object freeCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLFreeCode)freeCode).codeGroup = (string)value;
    }

    internal static object GetCodeInfoCodeValue(object codeInfo)
    {
        return ((Alrinor.Sprout.Dom.Coding.CodeInfo)codeInfo).Code;
    }

    internal static void SetPlanFeatureLineCodeDesc(object lineCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPlanFeatureLineCode)lineCode).codeDesc = (string)value;
    }

    internal static void SetPlanFeatureLineCodeGroup(object lineCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPlanFeatureLineCode)lineCode).codeGroup = (string)value;
    }

    internal static void SetPlanFeatureLineAttributes(object lineCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPlanFeatureLineCode)lineCode).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType[])value;
    }

    internal static void SetPlanFeatureLineColor(object lineCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPlanFeatureLineCode)lineCode).color = (string)value;
    }

    /// <summary>
    /// Unlike the string line styles on lineworkAreaCommon, the line code's style field takes the
    /// LineStyleType enum directly, so no text conversion is needed.
    /// </summary>
    internal static void SetPlanFeatureLineStyle(object lineCode, Alrinor.Sprout.Data.LandXml.HeXml.V18.LineStyleType value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPlanFeatureLineCode)lineCode).style = value;
    }

    internal static void SetPointCodeCode(object pointCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPointPointCode)pointCode).code = (string)value;
    }

    internal static void SetPointCodeGroup(object pointCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPointPointCode)pointCode).codeGroup = (string)value;
    }

    internal static void SetPointCodeAttributes(object pointCode, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPointPointCode)pointCode).Attribute = (Alrinor.Sprout.Data.LandXml.HeXml.V18.AttributeType[])value;
    }

    /// <summary>
    /// Sets only codeLineworkSpecified on HexagonLandXMLPointPointCode and writes no linework value
    /// to that object.
    /// </summary>
    internal static void SetPointCodeLineworkSpecified(object pointCode, bool value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLPointPointCode)pointCode).codeLineworkSpecified = value;
    }

    internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind GetCustomizedProjectionKind(object projection)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICustomized)projection).ProjectionKind;
    }

    /// <summary>
    /// Maps the domain projection kind enum to the HeXml enum of the same name through
    /// ToCustomizedProjectionKind. Both enums are fully qualified because their simple names clash.
    /// </summary>
    internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind ConvertCustomizedProjectionKind(Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind customizedProjectionKind)
    {
        return ToCustomizedProjectionKind(customizedProjectionKind);
    }

    internal static void SetCustomizedProjectionKind(object projection, Alrinor.Sprout.Data.LandXml.HeXml.V18.CustomizedProjectionKind value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionCustomizedProjection)projection).customizedProjectionKind = value;
    }

    internal static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere GetUtmHemisphere(object utm)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm)utm).Hemisphere;
    }

    /// <summary>
    /// Sits between GetUtmHemisphere and SetUtmHemisphere; all three are enum-typed, so the
    /// hemisphere needs no string conversion.
    /// </summary>
    internal static Alrinor.Sprout.Data.LandXml.HeXml.V18.HemisphereType ConvertHemisphere(Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere hemisphere)
    {
        return ToHemisphereType(hemisphere);
    }

    internal static void SetUtmHemisphere(object projection, Alrinor.Sprout.Data.LandXml.HeXml.V18.HemisphereType value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionUTMProjection)projection).hemisphere = value;
    }

    /// <summary>
    /// Returns an int, but SetUtmZoneNumber takes a string. A zone of 32 must be passed on as "32";
    /// a boxed 32 throws InvalidCastException.
    /// </summary>
    internal static int GetUtmZoneNumber(object utm)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.IUtm)utm).ZoneNumber;
    }

    internal static void SetUtmZoneNumber(object projection, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionUTMProjection)projection).zoneNumber = (string)value;
    }

    /// <summary>
    /// Attaches the coordinate system container, while the next four setters fill its CsCsModel,
    /// DatumTransformation, GeoidModel and ProjectedTransformation. The container is stored by
    /// reference, so it can be filled before or after it is attached.
    /// </summary>
    internal static void SetCoordinateSystem(object landXml, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXML)landXml).CoordinateSystem = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)value;
    }

    internal static void SetCoordinateSystemName(object coordinateSystem, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)coordinateSystem).name = (string)value;
    }

    internal static void SetCsCsModel(object coordinateSystem, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)coordinateSystem).CsCsModel = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemCsCsModel)value;
    }

    internal static void SetDatumTransformation(object coordinateSystem, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)coordinateSystem).DatumTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemDatumTransformation)value;
    }

    internal static void SetGeoidModel(object coordinateSystem, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)coordinateSystem).GeoidModel = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemGeoidModel)value;
    }

    internal static void SetProjectedTransformation(object coordinateSystem, object value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystem)coordinateSystem).ProjectedTransformation = (Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectedTransformation)value;
    }

    /// <summary>
    /// Getters read the domain IApprox1D, and setters write Approx1DTransformationType as plain
    /// doubles, with no unit or scale change applied here.
    /// </summary>
    internal static double GetApprox1DA(object approximation)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)approximation).A;
    }

    internal static void SetApprox1DParB(object transformation, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.Approx1DTransformationType)transformation).parB = value;
    }

    internal static void SetApprox1DParC(object transformation, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.Approx1DTransformationType)transformation).parC = value;
    }

    /// <summary>
    /// Returns the Vector2D as it is. The setters on Approx1DTransformationType take only scalar
    /// doubles.
    /// </summary>
    internal static Alrinor.Sprout.Math.Vector2D GetApprox1DBarycentre(object approximation)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Transformations.IApprox1D)approximation).Barycentre;
    }

    internal static void SetApprox1DX0(object transformation, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.Approx1DTransformationType)transformation).X0 = value;
    }

    internal static void SetApprox1DY0(object transformation, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.Approx1DTransformationType)transformation).Y0 = value;
    }

    /// <summary>
    /// heightKind takes the HeightKindType enum directly; no Specified flag is written with it
    /// here.
    /// </summary>
    internal static void SetApprox1DHeightKind(object transformation, Alrinor.Sprout.Data.LandXml.HeXml.V18.HeightKindType value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.Approx1DTransformationType)transformation).heightKind = value;
    }

    /// <summary>
    /// Cassini getters read the domain ICassiniSoldner, and setters write the HeXml Cassini-Soldner
    /// projection; values pass through as doubles without conversion in these helpers.
    /// </summary>
    internal static double GetCassiniFalseE(object projection)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)projection).FalseE;
    }

    internal static void SetCassiniFalseE(object projection, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)projection).falseE = value;
    }

    internal static double GetCassiniFalseN(object projection)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)projection).FalseN;
    }

    internal static double GetCassiniLambda0(object projection)
    {
        return ((Alrinor.Sprout.Dom.CoordinateSystems.Projections.ICassiniSoldner)projection).Lambda0;
    }

    /// <summary>
    /// Forwards to UnitExtensions.ToLongitudeInUnit, and its neighbour forwards to
    /// ToLatitudeInUnit. The angle getters and setters beside them convert nothing, so any unit
    /// change must go through one of these two.
    /// </summary>
    internal static double ConvertLongitudeToUnit(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
    {
        return Alrinor.Sprout.Math.Units.UnitExtensions.ToLongitudeInUnit(value, unit);
    }

    internal static double ConvertLatitudeToUnit(double value, Alrinor.Sprout.Math.Units.AngularUnit unit)
    {
        return Alrinor.Sprout.Math.Units.UnitExtensions.ToLatitudeInUnit(value, unit);
    }

    internal static void SetCassiniPhi0(object projection, double value)
    {
        ((Alrinor.Sprout.Data.LandXml.HeXml.V18.HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection)projection).phi0 = value;
    }
}
