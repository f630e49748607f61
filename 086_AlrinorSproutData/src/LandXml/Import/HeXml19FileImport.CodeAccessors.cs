using System;
using System.Collections.Generic;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using AttributeType = Alrinor.Sprout.Data.LandXml.HeXml.V19.AttributeType;
using CodeInstance = Alrinor.Sprout.Dom.Coding.CodeInstance;
using CustomizedProjectionKind = Alrinor.Sprout.Data.LandXml.HeXml.V19.CustomizedProjectionKind;
using DocFileRef = Alrinor.Sprout.Data.LandXml.V12.DocFileRef;
using HeightKind = Alrinor.Sprout.Dom.HeightKind;

namespace Alrinor.Sprout.Data.LandXml.Import
{
	internal sealed partial class HeXml19FileImport : LandXml12FileImport
	{
		/// <summary>
		/// These static helpers take and return plain object and cast to the exact generated or
		/// model type inside. Passing any other type throws InvalidCastException at the cast rather
		/// than converting.
		/// </summary>
		static CodeKind CallToCodeKind(object a)
		{
			// This only unwraps the argument. The enum mapping itself lives in ToCodeKind.
			return ToCodeKind((HexagonLandXMLCodelistCodeGroupCode)a);
		}
		static object GetCodeDesc(object a)
		{
			return ((HexagonLandXMLCodelistCodeGroupCode)a).codeDesc;
		}
		/// <summary>
		/// The cast to string lets a null value through, so a missing description clears
		/// Description rather than failing.
		/// </summary>
		static void SetCodeDescription(object a, object b)
		{
			((Code)a).Description = (string)b;
		}
		static object GetQuickCodeValue(object a)
		{
			return ((HexagonLandXMLCodelistCodeGroupCode)a).quickCodeValue;
		}
		/// <summary>
		/// As with the description, a null quick code is stored as null.
		/// </summary>
		static void SetCodeQuickCode(object a, object b)
		{
			((Code)a).QuickCode = (string)b;
		}
		static object GetCodeItem(object a)
		{
			return ((HexagonLandXMLCodelistCodeGroupCode)a).Item;
		}
		/// <summary>
		/// The four process helpers below only cast their arguments and forward them. Which one
		/// runs for a given code depends on the caller.
		/// </summary>
		static void CallProcessPointCodes(object a, object b)
		{
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'HexagonLandXMLCodelistCodeGroupCode' , CS1503 Argument 2: cannot convert from 'Code' to 'HexagonLandXMLCodelis
			ProcessPointCodes((HexagonLandXMLCodelistCodeGroupCode)a, (Code)b);
#endif
		}
		static void CallProcessLineCodes(object a, object b)
		{
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'HexagonLandXMLCodelistCodeGroupCode' , CS1503 Argument 2: cannot convert from 'Code' to 'HexagonLandXMLCodelis
			ProcessLineCodes((HexagonLandXMLCodelistCodeGroupCode)a, (Code)b);
#endif
		}
		static void CallProcessAreaCodes(object a, object b)
		{
			ProcessAreaCodes((HexagonLandXMLCodelistCodeGroupCode)a, (Code)b);
		}
		static void CallProcessFreeCodes(object a, object b)
		{
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'HexagonLandXMLCodelistCodeGroupCode' , CS1503 Argument 2: cannot convert from 'Code' to 'HexagonLandXMLCodelis
			ProcessFreeCodes((HexagonLandXMLCodelistCodeGroupCode)a, (Code)b);
#endif
		}
		static object GetAttributeName(object a)
		{
			return ((CodeAttributesType)a).attributeName;
		}
		/// <summary>
		/// The Specified flags follow the XmlSerializer convention. When a flag is false, the
		/// matching value field keeps its default and should not be read as data from the file.
		/// </summary>
		static bool IsAttributeTypeSpecified(object a)
		{
			return ((CodeAttributesType)a).attributeTypeSpecified;
		}
		static AttributeTypes GetAttributeTypes(object a)
		{
			return ((CodeAttributesType)a).attributeType;
		}
		static bool IsValueTypeSpecified(object a)
		{
			return ((CodeAttributesType)a).valueTypeSpecified;
		}
		static CodeAttributesTypeValueType GetValueType(object a)
		{
			return ((CodeAttributesType)a).valueType;
		}
		/// <summary>
		/// The parameter is already strongly typed, so this helper does no cast of its own.
		/// </summary>
		static CodeAttributeType CallToAttributeType(CodeAttributesTypeValueType hexagonValueType)
		{
			return ToAttributeType(hexagonValueType);
		}
		static void SetCodeAttributeType(object a, CodeAttributeType b)
		{
			((CodeAttribute)a).AttributeType = b;
		}
		static bool IsValueRegionSpecified(object a)
		{
			return ((CodeAttributesType)a).valueRegionSpecified;
		}
		static CodeAttributesTypeValueRegion GetValueRegion(object a)
		{
			return ((CodeAttributesType)a).valueRegion;
		}
		static void SetCodeAttributeValueRegion(object a, CodeAttributeRegion b)
		{
			((CodeAttribute)a).ValueRegion = b;
		}
		static void CallSetValueSets(object a, object b)
		{
#if OTHER_DOMAIN_VERSION // SetValueSets missing
			SetValueSets((CodeAttributesType)a, (CodeAttribute)b);
#endif
		}
		static void CallSetValueRegions(object a, object b)
		{
#if OTHER_DOMAIN_VERSION // SetValueRegions missing
			SetValueRegions((CodeAttributesType)a, (CodeAttribute)b);
#endif
		}
		static object GetCodeAttributesItem(object a)
		{
			return ((CodeAttributesType)a).Item;
		}
		static object GetCodeGroupName(object a)
		{
			return((HexagonLandXMLCodelistCodeGroup) a).codeGroupName;
		}
		static bool IsActivatedOnInstrument(object a)
		{
			return ((HexagonLandXMLCodelistCodeGroup)a).activatedOnInstrument;
		}
		static void SetActivatedOnInstrument(object a, bool b)
		{
			((CodeGroup)a).ActivatedOnInstrument = b;
		}
		static object GetCodeGroupCodes(object a)
		{
			return ((HexagonLandXMLCodelistCodeGroup)a).Code;
		}
		/// <summary>
		/// The argument must implement the non-generic IEnumerator. Generic enumerators satisfy
		/// this because IEnumerator&lt;T&gt; derives from it.
		/// </summary>
		static bool MoveNextEnumerator(object a)
		{
			return ((System.Collections.IEnumerator)a).MoveNext();
		}
		/// <summary>
		/// This throws InvalidCastException for objects that do not implement IDisposable, so
		/// callers should pass only disposable enumerators here.
		/// </summary>
		static void DisposeObject(object a)
		{
			((IDisposable)a).Dispose();
		}
		static object GetLineStyle(object a)
		{
			return ((lineworkAreaCommon) a).lineStyle;
		}
		/// <summary>
		/// The conversion of the style text into a stroke pattern number is done entirely by
		/// Conversion.ParseStrokeStyle.
		/// </summary>
		static int CallParseStrokeStyle(object a)
		{
			return Conversion.ParseStrokeStyle((string)a);
		}
		static void SetStrokePattern(object a, int b)
		{
			((FeatureStyle)a).StrokePattern = b;
		}
		static object GetLineWidth(object a)
		{
			return((lineworkAreaCommon) a).lineWidth;
		}
		/// <summary>
		/// The thickness is an integer in the model's 7200 dpi units, set through the interface
		/// method rather than a property.
		/// </summary>
		static void ApplyStrokeThickness(object a, int b)
		{
			((IFeatureStyle)a).SetStrokeThickness7200Dpi(b);
		}
		static object GetLineColor(object a)
		{
			return((lineworkAreaCommon) a).lineColor;
		}
		static void SetStrokeColor(object a, Color b)
		{
			((FeatureStyle)a).StrokeColor = b;
		}
		static object GetAreaBorderStyle(object a)
		{
			return((lineworkAreaCommon) a).areaBorderStyle;
		}
		static object GetAreaBorderWidth(object a)
		{
			return((lineworkAreaCommon) a).areaBorderWidth;
		}
		static object GetAreaBorderColor(object a)
		{
			return((lineworkAreaCommon) a).areaBorderColor;
		}
		static object GetAreaShadingColor(object a)
		{
			return ((lineworkAreaCommon)a).areaShadingColor;
		}
		static void SetShadingColor(object a, Color b)
		{
			((FeatureStyle)a).ShadingColor = b;
		}
		static object GetAreaShadingStyle(object a)
		{
			return((lineworkAreaCommon) a).areaShadingStyle;
		}
		/// <summary>
		/// Parsing of the shading style text is done by Conversion.ParseShadingStyle.
		/// </summary>
		static ShadingPattern CallParseShadingStyle(object a)
		{
			return Conversion.ParseShadingStyle((string)a);
		}
		static void SetShadingPattern(object a, ShadingPattern b)
		{
			((FeatureStyle)a).ShadingPattern = b;
		}
		/// <summary>
		/// This reads IsValueCreated without touching Value, so checking it never forces the lazy
		/// FeatureStyle to be built. A caller can use it to assign a style only when something
		/// actually set one.
		/// </summary>
		static bool IsLazyStyleCreated(object a)
		{
			return ((System.Lazy<FeatureStyle>)a).IsValueCreated;
		}
		/// <summary>
		/// This assigns through ICode, unlike SetCodeStyle, which requires the concrete Code type.
		/// </summary>
		static void SetICodeStyle(object a, object b)
		{
			((ICode)a).Style = (IFeatureStyle)b;
		}
		static object GetAreaCodeAttributes(object a)
		{
			return((HexagonLandXMLCodelistCodeGroupCodeAreaCode) a).CodeAttributes;
		}
		static object CallCreateCodeAttribute(object a)
		{
			return CreateCodeAttribute((CodeAttributesType)a);
		}
		static object GetIntegerDefaultValue(object a)
		{
			return ((CodeAttributesTypeInteger)a).integerDefaultValue;
		}
		/// <summary>
		/// The invariant culture keeps number parsing independent of the machine's regional
		/// settings. For example, "1.5" keeps its decimal point even where the local culture uses a
		/// comma.
		/// </summary>
		static object GetInvariantCulture()
		{
			return System.Globalization.CultureInfo.InvariantCulture;
		}
		/// <summary>
		/// The value is stored as object. The attribute's type decides how it is later interpreted.
		/// </summary>
		static void SetDefaultValue(object a, object b)
		{
			((ICodeAttribute)a).DefaultValue = (object)b;
		}
		static object GetIntegerItem(object a)
		{
			return ((CodeAttributesTypeInteger)a).Item;
		}
		static object GetIntegerList(object a)
		{
			return ((CodeAttributesTypeIntegerIntegerChoiceList)a).integerList;
		}
		static object GetIntegerListValue(object a)
		{
			return ((CodeAttributesTypeIntegerIntegerChoiceListIntegerList)a).integerListValue;
		}
		static object GetIntegerRangeTo(object a)
		{
			return ((CodeAttributesTypeIntegerIntegerRange)a).integerRangeTo;
		}
		/// <summary>
		/// The range bounds are stored as object, so integer and real attributes share these
		/// setters.
		/// </summary>
		static void SetRangeFrom(object a, object b)
		{
			((ICodeAttribute)a).RangeFrom = (object)b;
		}
		static void SetRangeTo(object a, object b)
		{
			((ICodeAttribute)a).RangeTo = (object)b;
		}
		static bool IsRealDefaultValueSpecified(object a)
		{
			return ((CodeAttributesTypeReal)a).realDefaultValueSpecified;
		}
		/// <summary>
		/// The explicit cast to double makes the returned type fixed regardless of how the
		/// generated field is declared. Callers should check IsRealDefaultValueSpecified first.
		/// </summary>
		static double GetRealDefaultValue(object a)
		{
			return(double)(((CodeAttributesTypeReal) a).realDefaultValue);
		}
		static object GetRealList(object a)
		{
			return ((CodeAttributesTypeRealRealChoiceList)a).realList;
		}
		static double GetRealListValue(object a)
		{
			return((CodeAttributesTypeRealRealChoiceListRealList) a).realListValue;
		}
		static double GetRealRangeFrom(object a)
		{
			return((CodeAttributesTypeRealRealRange) a).realRangeFrom;
		}
		/// <summary>
		/// When realRangeToSpecified is false, realRangeTo holds its default and is not an upper
		/// bound taken from the file.
		/// </summary>
		static bool IsRealRangeToSpecified(object a)
		{
			return ((CodeAttributesTypeRealRealRange)a).realRangeToSpecified;
		}
		static double GetRealRangeTo(object a)
		{
			return((CodeAttributesTypeRealRealRange) a).realRangeTo;
		}
		static object GetTextDefaultValue(object a)
		{
			return ((CodeAttributesTypeText)a).textDefaultValue;
		}
		static object GetTextList(object a)
		{
			return((CodeAttributesTypeTextTextChoiceList) a).textList;
		}
		static object GetTextListValue(object a)
		{
			return((CodeAttributesTypeTextTextChoiceListTextList) a).textListValue;
		}
		static object GetFreeCodeAttributes(object a)
		{
			return((HexagonLandXMLCodelistCodeGroupCodeFreeCode) a).CodeAttributes;
		}
		static object CallCreateFeatureStyle(object a)
		{
			return CreateFeatureStyle((HexagonLandXMLCodelistCodeGroupCodeFreeCode)a);
		}
		static object GetLineCodeAttributes(object a)
		{
			return((HexagonLandXMLCodelistCodeGroupCodeLineCode) a).CodeAttributes;
		}
		static object GetCodelistPointCodeLinework(object a)
		{
			return((HexagonLandXMLCodelistCodeGroupCodePointCode) a).codeLinework;
		}
		static StringableCode CallToStringableCode(object a)
		{
			return ToStringableCode((CodeLineworkType)a);
		}
		static void SetICodeStringableCode(object a, StringableCode b)
		{
			((ICode)a).StringableCode = b;
		}
		static object GetPointCodeAttributes(object a)
		{
			return((HexagonLandXMLCodelistCodeGroupCodePointCode) a).CodeAttributes;
		}
		/// <summary>
		/// The string operator == compares by ordinal value. Two nulls compare equal, while null
		/// and an empty string do not.
		/// </summary>
		static bool AreStringsEqual(object a, object b)
		{
			return (string)a == (string)b;
		}
		/// <summary>
		/// DateTime is a value type, so the time stamp is returned as a copy. An absent time stamp
		/// yields whatever default the deserializer left.
		/// </summary>
		static System.DateTime GetFreeCodeTimeStamp(object a)
		{
			return((HexagonLandXMLFreeCode) a).timeStamp;
		}
		static object GetFreeCodeCode(object a)
		{
			return((HexagonLandXMLFreeCode) a).code;
		}
		static object GetFreeCodeAttribute(object a)
		{
			return((HexagonLandXMLFreeCode) a).Attribute;
		}
		static object GetAttributeTypeName(object a)
		{
			return((AttributeType) a).name;
		}
		static object GetFreeCodes(object a)
		{
			return ((HexagonLandXML)a).FreeCodes;
		}
		/// <summary>
		/// The argument must derive from DomainObject, not merely implement an interface.
		/// </summary>
		static bool IsDomainObjectValid(object a)
		{
			return((Alrinor.Sprout.Model.DomainObject) a).IsValid;
		}
		static object GetParcelAreaColor(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).color;
		}
		/// <summary>
		/// The line style comes back as the generated enum. CallToStrokePattern converts it to the
		/// model's integer pattern.
		/// </summary>
		static LineStyleType GetParcelAreaStyle(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).style;
		}
		static int CallToStrokePattern(LineStyleType lineStyleType)
		{
			return ToStrokePattern(lineStyleType);
		}
		static object GetParcelAreaCode(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).code;
		}
		static object GetParcelAreaCodeDesc(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).codeDesc;
		}
		static object GetParcelAreaCodeGroup(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).codeGroup;
		}
		static object GetParcelAreaAttribute(object a)
		{
			return((HexagonLandXMLParcelAreaCode) a).Attribute;
		}
		static void SetCodeKind(object a, CodeKind b)
		{
			((Code)a).CodeKind = b;
		}
		static object GetAttributeValue(object a)
		{
			return((AttributeType) a).value;
		}
		static object GetCodeId(object a)
		{
			return ((CodeInstance)a).CodeId;
		}
		/// <summary>
		/// The name suggests an existing matching instance on the feature is returned instead of a
		/// duplicate being added. The returned instance, not the argument, is the one to keep
		/// using.
		/// </summary>
		static object GetOrAddFeatureCodeInstance(object a, object b)
		{
			return((IFeature) a).GetOrAddCodeInstance((ICodeInstance) b);
		}
		static void AddCodeGroupToBuilder(object a, object b)
		{
			((CodeTableBuilder)a).AddCodeGroup((ICodeGroup)b);
		}
		static void SetFeatureStyle(object a, object b)
		{
			((IFeature)a).Style = (IFeatureStyle)b;
		}
		static object GetCodelistCodeGroups(object a)
		{
			return((HexagonLandXMLCodelist) a).CodeGroup;
		}
		static object GetPlanFeatureLineColor(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).color;
		}
		static LineStyleType GetPlanFeatureLineStyle(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).style;
		}
#if OTHER_VERSION // another version of GetPlanFeatureLineCode; the fuller one is built from HeXml19FileImport.Lambdas.cs
		static object GetPlanFeatureLineCode(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).code;
		}
#endif
		static object GetPlanFeatureLineCodeDesc(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).codeDesc;
		}
		static object GetPlanFeatureLineCodeGroup(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).codeGroup;
		}
		static object GetPlanFeatureLineAttribute(object a)
		{
			return((HexagonLandXMLPlanFeatureLineCode) a).Attribute;
		}
		static void SetCodeInstanceDataSource(object a, object b)
		{
			((CodeInstance)a).DataSource = (Alrinor.Sprout.Dom.IDataSource) b;
		}
		/// <summary>
		/// This returns the feature's current style, which may be null if none was assigned.
		/// </summary>
		static object GetFeatureStyle(object a)
		{
			return ((IFeature)a).Style;
		}
		static void SetCodeStyle(object a, object b)
		{
			((Code)a).Style = (IFeatureStyle)b;
		}
		static object GetPointPointCode(object a)
		{
			return((HexagonLandXMLPointPointCode) a).code;
		}
		static object GetPointCodeGroup(object a)
		{
			return((HexagonLandXMLPointPointCode) a).codeGroup;
		}
		static object GetPointAttribute(object a)
		{
			return((HexagonLandXMLPointPointCode) a).Attribute;
		}
		static CodeLineworkType GetPointCodeLinework(object a)
		{
			return((HexagonLandXMLPointPointCode) a).codeLinework;
		}
		/// <summary>
		/// This is the same conversion as CallToStringableCode, but it takes a typed argument
		/// instead of object.
		/// </summary>
		static StringableCode ConvertLinework(CodeLineworkType codeLinework)
		{
			return ToStringableCode(codeLinework);
		}
		static void SetCodeStringableCode(object a, StringableCode b)
		{
			((Code)a).StringableCode = b;
		}
		/// <summary>
		/// This is the point counterpart of GetOrAddFeatureCodeInstance and casts to
		/// IAbstractPoint.
		/// </summary>
		static object GetOrAddPointCodeInstance(object a, object b)
		{
			return((IAbstractPoint) a).GetOrAddCodeInstance((ICodeInstance) b);
		}
		/// <summary>
		/// This delegates to EntityExtensions.IsTransient for entities that implement IEntity.
		/// </summary>
#if OTHER_DOMAIN_VERSION // IsEntityTransient inner guard left no return
		static bool IsEntityTransient(object a)
		{
#if OTHER_DOMAIN_VERSION // EntityExtensions missing
			return Alrinor.Sprout.Model.EntityExtensions.IsTransient((Alrinor.Sprout.Model.IEntity) a);
#endif
		}
#endif
		static object GetTechnicalPointInfo(object a)
		{
			return((ITechnicalPoint) a).Info;
		}
		/// <summary>
		/// The cast to IPointInfo lets null through, so assigning null clears the point's Info.
		/// </summary>
		static void SetTechnicalPointInfo(object a, object b)
		{
			((ITechnicalPoint)a).Info = (IPointInfo)b;
		}
		static object GetPointCodeInformation(object a)
		{
			return((HexagonLandXMLPointPointCode) a).codeInformation;
		}
		static void SetPointInfoNote(object a, object b)
		{
			((IPointInfo)a).Note = (string)b;
		}
		static object GetCsModelDocFileRef(object a)
		{
			return((HexagonLandXMLCoordinateSystemCsCsModel) a).DocFileRef;
		}
		static object GetDocFileRefName(object a)
		{
			return((DocFileRef) a).name;
		}
		static object GetCsModelName(object a)
		{
			return((HexagonLandXMLCoordinateSystemCsCsModel) a).name;
		}
		/// <summary>
		/// The model name is set separately from any DocFileRef name, so a caller chooses which
		/// source to use.
		/// </summary>
		static void SetCscsModelName(object a, object b)
		{
			((CscsModel)a).Name = (string)b;
		}
		static CscsModelKindType GetCsModelKind(object a)
		{
			return((HexagonLandXMLCoordinateSystemCsCsModel) a).csCsModelKind;
		}
		static CscsModelKind CallToCscsModelKind(CscsModelKindType cscsModelKind)
		{
			return ToCscsModelKind(cscsModelKind);
		}
		static void SetCscsModelKind(object a, CscsModelKind b)
		{
			((CscsModel)a).ModelKind = b;
		}
		static CustomizedProjectionKind GetCustomizedProjectionKind(object a)
		{
			return((HexagonLandXMLCoordinateSystemProjectionCustomizedProjection) a).customizedProjectionKind;
		}
		static Alrinor.Sprout.Dom.CoordinateSystems.Projections.CustomizedProjectionKind CallToCustomizedProjectionKind(CustomizedProjectionKind haexagonCustomizedProjectionKind)
		{
			return ToCustomizedProjectionKind(haexagonCustomizedProjectionKind);
		}
		static object GetGeoidModelDocFileRef(object a)
		{
			return((HexagonLandXMLCoordinateSystemGeoidModel) a).DocFileRef;
		}
		static void SetGeoidModelName(object a, object b)
		{
			((GeoidModel)a).Name = (string)b;
		}
		static CoordinateKindType GetGeoidCoordinateSystemKind(object a)
		{
			return((HexagonLandXMLCoordinateSystemGeoidModel) a).coordinateSystemKind;
		}
		static Alrinor.Sprout.Dom.CoordinateSystemKind CallToCoordinateSystemKind(CoordinateKindType hexagonCoordinatesSystemKind)
		{
			return ToCoordinateSystemKind(hexagonCoordinatesSystemKind);
		}
		static void SetGeoidCoordinateSystem(object a, Alrinor.Sprout.Dom.CoordinateSystemKind b)
		{
			((GeoidModel)a).CoordinateSystem = b;
		}
		static Alrinor.Sprout.Dom.GeodeticDatumKind CallToGeodeticDatumKind(GeodeticDatumKindType hexagonGeodeticDatumKind)
		{
			return ToGeodeticDatumKind(hexagonGeodeticDatumKind);
		}
		static void SetGeoidFileName(object a, object b)
		{
			((GeoidModel)a).FileName = (string)b;
		}
		static HemisphereType GetUtmHemisphere(object a)
		{
			return((HexagonLandXMLCoordinateSystemProjectionUTMProjection) a).hemisphere;
		}
		static Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere CallToHemisphere(HemisphereType hemisphere)
		{
			return ToHemisphere(hemisphere);
		}
		static void SetUtmHemisphere(object a, Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere b)
		{
			((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm)a).Hemisphere = b;
		}
		/// <summary>
		/// The zone number is returned boxed as object, while SetUtmZoneNumber takes an int. A
		/// caller must unbox or convert between the two.
		/// </summary>
		static object GetUtmZoneNumber(object a)
		{
			return((HexagonLandXMLCoordinateSystemProjectionUTMProjection) a).zoneNumber;
		}
		static void SetUtmZoneNumber(object a, int b)
		{
			((Alrinor.Sprout.Dom.CoordinateSystems.Projections.Utm)a).ZoneNumber = b;
		}
		static double GetApproxParA(object a)
		{
			return((Approx1DTransformationType) a).parA;
		}
		static void SetApproxA(object a, double b)
		{
			((Approx1D)a).A = b;
		}
		static double GetApproxParB(object a)
		{
			return((Approx1DTransformationType) a).parB;
		}
		static double GetApproxParC(object a)
		{
			return((Approx1DTransformationType) a).parC;
		}
		static double GetApproxX0(object a)
		{
			return((Approx1DTransformationType) a).X0;
		}
		/// <summary>
		/// This uses the ToDistance extension to express the raw value as a distance in the given
		/// linear unit.
		/// </summary>
		static double ConvertToDistance(double a, LinearUnit b)
		{
			return a.ToDistance(b);
		}
		/// <summary>
		/// Vector2D is passed straight through, so the barycentre is whatever the caller built, for
		/// example from X0 after ConvertToDistance.
		/// </summary>
		static void SetApproxBarycentre(object a, Alrinor.Sprout.Math.Vector2D b)
		{
			((Approx1D)a).Barycentre = b;
		}
		static HeightKind CallToHeightKind(HeightKindType hexagonHeightKind)
		{
			return ToHeightKind(hexagonHeightKind);
		}
		static void SetApproxHeightKind(object a, HeightKind b)
		{
			((Approx1D)a).HeightKind = b;
		}
		/// <summary>
		/// The false easting is copied as a raw double with no unit conversion here.
		/// </summary>
		static double GetCassiniFalseEasting(object a)
		{
			return((HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection) a).falseE;
		}
		static void SetCassiniFalseEasting(object a, double b)
		{
			((Alrinor.Sprout.Dom.CoordinateSystems.Projections.CassiniSoldner)a).FalseE = b;
		}
	}
}
