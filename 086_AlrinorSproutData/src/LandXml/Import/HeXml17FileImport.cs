using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml17FileImport : LandXml12FileImport
  {
    private readonly HexagonLandXML rawHexagonLandXml;
    private DataContext dataContext;
    private Dictionary<ISetup, List<IMeasurement>> groupedMeasurements;
    private LevelSettings levelSettings;
    private TPSSettings tpsSettings;

    public new ImportResult ImportCodeTable(
      Alrinor.Sprout.Dom.Coding.ICodeTable codeTable,
      DataContext context)
    {
      this.dataContext = context;
      ImportResult importResult = new ImportResult();
      StartImportJob(importResult, this.DataSource);
      // A new builder is made per call, so codes from an earlier import are never carried into
      // this one.
      this.CodeTableBuilder = new CodeTableBuilder(codeTable);
      this.ProcessCodeLists();
      // Compile reports problems into the result; the builder is applied only on success, so a
      // failed import leaves the passed code table untouched.
#if OTHER_DOMAIN_VERSION // CodeTableBuilder.Compile stands in no part
      Notify(importResult, this.CodeTableBuilder.Compile());
#endif
#if OTHER_DOMAIN_VERSION // CodeTableBuilder.Apply, ImportResult.Success stand in no part
      if (importResult.Success)
        this.CodeTableBuilder.Apply(codeTable);
#endif
      return importResult;
    }

#if OTHER_DOMAIN_VERSION // whole CreateCode(object): its result needs statements guarded for missing domain members
    private static Alrinor.Sprout.Dom.Coding.ICode CreateCode(object hexagonCode)
    {
      // A code without a name cannot be keyed in the table, so it is skipped rather than imported
      // with an empty name.
      if (hexagonCode == null || string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeName))
        return (Alrinor.Sprout.Dom.Coding.ICode) null;
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS1503 Code(string, string))
      Code code = new Code(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeName, ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeID.ToFriendeyString());
#endif
      // Missing description and display name become empty strings so later consumers never see
      // null text.
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      code.Description = string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeDesc) ? string.Empty : ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeDesc;
#endif
#if OTHER_DOMAIN_VERSION // Code.DisplayName stands in no part
      code.DisplayName = !string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeDisplayName) ? ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).codeDisplayName : string.Empty;
#endif
      object codeItem = ((HexagonLandXMLCodelistCodeGroupCode) hexagonCode).Item;
      // A code with no point, line, area or free item is still imported, with only its name, id
      // and text.
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      if (codeItem == null)
        return (Alrinor.Sprout.Dom.Coding.ICode) code;
#endif
      // Only one of these casts can match the single Item, so at most one of the Process methods
      // runs per code.
      HexagonLandXMLCodelistCodeGroupCodePointCode groupCodePointCode = codeItem as HexagonLandXMLCodelistCodeGroupCodePointCode;
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      if (groupCodePointCode != null)
        HeXml17FileImport.ProcessPointCodes((object) code, (object) groupCodePointCode);
#endif
      HexagonLandXMLCodelistCodeGroupCodeLineCode groupCodeLineCode = codeItem as HexagonLandXMLCodelistCodeGroupCodeLineCode;
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      if (groupCodeLineCode != null)
        HeXml17FileImport.ProcessLineCodes((object) code, (object) groupCodeLineCode);
#endif
      HexagonLandXMLCodelistCodeGroupCodeAreaCode codeAreaCode = codeItem as HexagonLandXMLCodelistCodeGroupCodeAreaCode;
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      if (codeAreaCode != null)
        HeXml17FileImport.ProcessAreaCodes((object) code, (object) codeAreaCode);
#endif
      HexagonLandXMLCodelistCodeGroupCodeFreeCode codeFreeCode = codeItem as HexagonLandXMLCodelistCodeGroupCodeFreeCode;
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      if (codeFreeCode != null)
        HeXml17FileImport.ProcessFreeCodes((object) code, (object) codeFreeCode);
#endif
#if OTHER_DOMAIN_VERSION // needs code (guarded above)
      return (Alrinor.Sprout.Dom.Coding.ICode) code;
#endif
    }
#endif

    private static ICodeAttribute CreateCodeAttribute(
      object hexagonCodeAttribute)
    {
      // Attributes without a name are skipped; the caller drops the null result.
      if (hexagonCodeAttribute == null || string.IsNullOrEmpty(((CodeAttributesType) hexagonCodeAttribute).attributeName))
        return (ICodeAttribute) null;
      CodeAttribute codeAttribute = new CodeAttribute(((CodeAttributesType) hexagonCodeAttribute).attributeName);
      if (((CodeAttributesType) hexagonCodeAttribute).defaultValue != null)
        codeAttribute.DefaultValue = ((CodeAttributesType) hexagonCodeAttribute).defaultValue.ToFriendeyString();
      // The value type is only set when the file marks it as specified, otherwise the attribute
      // keeps its default type.
      if (((CodeAttributesType) hexagonCodeAttribute).valueTypeSpecified)
        codeAttribute.AttributeType = Converter.ParseAttributeType(((CodeAttributesType) hexagonCodeAttribute).valueType);
#if OTHER_DOMAIN_VERSION // CodeAttribute.ValueList stands in no part
      if (((CodeAttributesType) hexagonCodeAttribute).ValueList != null)
        codeAttribute.ValueList = (IEnumerable) ((CodeAttributesType) hexagonCodeAttribute).ValueList;
#endif
      // Item holds at most one of the text, real or integer property sets, matching the
      // attribute's value type.
      CodeAttributesTypeText attributesTypeText = ((CodeAttributesType) hexagonCodeAttribute).Item as CodeAttributesTypeText;
#if OTHER_DOMAIN_VERSION // CodeAttribute.SetTextProperties stands in no part
      if (attributesTypeText != null)
        codeAttribute.SetTextProperties((ICodeAttributeTextProperties) attributesTypeText);
#endif
      CodeAttributesTypeReal attributesTypeReal = ((CodeAttributesType) hexagonCodeAttribute).Item as CodeAttributesTypeReal;
#if OTHER_DOMAIN_VERSION // CodeAttribute.SetRealProperties stands in no part
      if (attributesTypeReal != null)
        codeAttribute.SetRealProperties((ICodeAttributeRealProperties) attributesTypeReal);
#endif
      CodeAttributesTypeInteger attributesTypeInteger = ((CodeAttributesType) hexagonCodeAttribute).Item as CodeAttributesTypeInteger;
#if OTHER_DOMAIN_VERSION // CodeAttribute.SetIntegerProperties stands in no part
      if (attributesTypeInteger != null)
        codeAttribute.SetIntegerProperties((ICodeAttributeIntegerProperties) attributesTypeInteger);
#endif
      return (ICodeAttribute) codeAttribute;
    }

    private static CodeGroup CreateCodeGroup(object hexagonCodeGroup)
    {
      if (hexagonCodeGroup == null || string.IsNullOrEmpty(((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).codeGroupName))
        return (CodeGroup) null;
      CodeGroup codeGroup = new CodeGroup(((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).codeGroupName)
      {
        // Imported groups always carry an explicit true or false.
        ActivatedOnInstrument = ((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).activatedOnInstrument
      };
      // A group without a Code array is dropped entirely, even though it has a name; a group whose
      // codes are all unnamed is still kept, just empty.
      if (((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).Code == null)
        return (CodeGroup) null;
      // Codes with no name come back as null from CreateCode and are filtered out, so one bad
      // entry does not stop the rest of the group.
#if OTHER_DOMAIN_VERSION // needs CreateCode (guarded above)
      foreach (Alrinor.Sprout.Dom.Coding.ICode code in ((IEnumerable<HexagonLandXMLCodelistCodeGroupCode>) ((HexagonLandXMLCodelistCodeGroup) hexagonCodeGroup).Code).Select<HexagonLandXMLCodelistCodeGroupCode, Alrinor.Sprout.Dom.Coding.ICode>(new Func<HexagonLandXMLCodelistCodeGroupCode, Alrinor.Sprout.Dom.Coding.ICode>(HeXml17FileImport.CreateCode)).Where<Alrinor.Sprout.Dom.Coding.ICode>((Func<Alrinor.Sprout.Dom.Coding.ICode, bool>) (c => c != null)))
        codeGroup.Codes.Add(code);
#endif
      return codeGroup;
    }

    private static FeatureStyle CreateFeatureStyle(object hexagonLineworkAreaCommon)
    {
      Lazy<FeatureStyle> lazy = new Lazy<FeatureStyle>((Func<FeatureStyle>) (() => new FeatureStyle()));
      Alrinor.Sprout.Media.Color color;
      int weight;
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineStyle stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineStyle))
        lazy.Value.LineStyle = Conversion.ParseStrokeStyle(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineStyle);
#endif
      // A weight that is not a whole number is skipped rather than failing the import; the style
      // keeps its default weight unless another value parses.
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeWeight stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineWeight) && int.TryParse(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineWeight, out weight))
        lazy.Value.StrokeWeight = weight;
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineColor stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineColor) && Conversion.TryParseColor(((lineworkAreaCommon) hexagonLineworkAreaCommon).lineColor, out color))
        lazy.Value.LineColor = color;
#endif
      // Area border values are read after the line values and overwrite them, so when both are
      // present the border style, weight and colour win.
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineStyle stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderStyle))
        lazy.Value.LineStyle = Conversion.ParseStrokeStyle(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderStyle);
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeWeight stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderWeight) && int.TryParse(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderWeight, out weight))
        lazy.Value.StrokeWeight = weight;
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineColor stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderColor) && Conversion.TryParseColor(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaBorderColor, out color))
        lazy.Value.LineColor = color;
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillColor stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaShadingColor) && Conversion.TryParseColor(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaShadingColor, out color))
        lazy.Value.FillColor = color;
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.FillStyle stands in no part
      if (!string.IsNullOrEmpty(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaShadingStyle))
        lazy.Value.FillStyle = Conversion.ParseFillStyle(((lineworkAreaCommon) hexagonLineworkAreaCommon).areaShadingStyle);
#endif
      // The Lazy is only created when some style value was set, so a code with no usable line or
      // area settings gets null here and keeps its existing style instead of a blank FeatureStyle.
      if (!lazy.IsValueCreated)
        return (FeatureStyle) null;
      return lazy.Value;
    }

    private static void ProcessAreaCodes(object code, object hexagonAreaCode)
    {
      FeatureStyle featureStyle = HeXml17FileImport.CreateFeatureStyle(hexagonAreaCode);
      if (featureStyle != null)
        ((Alrinor.Sprout.Dom.Coding.ICode) code).Style = (IFeatureStyle) featureStyle;
      // An area code with no attributes keeps just its style; the loop below adds each named
      // attribute in file order.
      if (((HexagonLandXMLCodelistCodeGroupCodeAreaCode) hexagonAreaCode).CodeAttributes == null) return;
      CodeAttributesType[] CodeAttributes = ((HexagonLandXMLCodelistCodeGroupCodeAreaCode) hexagonAreaCode).CodeAttributes;
      for (int index = 0; index < CodeAttributes.Length; ++index)
      {
        ICodeAttribute codeAttribute = (ICodeAttribute) HeXml17FileImport.CreateCodeAttribute((object) CodeAttributes[index]);
        if (codeAttribute != null)
          ((Alrinor.Sprout.Dom.Coding.ICode) code).Attributes.Add(codeAttribute);
      }
    }
  }
}
