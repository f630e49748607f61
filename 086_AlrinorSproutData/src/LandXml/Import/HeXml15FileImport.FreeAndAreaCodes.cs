using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Data.LandXml.Import
{
  internal sealed partial class HeXml15FileImport : LandXml12FileImport
  {
    /// <summary>
    /// Any value other than the exact strings "Closed" or "Open", including null, maps to
    /// StringableCode.None.
    /// </summary>
    private static StringableCode ToStringableCode(object codeLinework) => codeLinework == null ? StringableCode.None : (Equals(codeLinework, "Closed") ? StringableCode.Closed : (Equals(codeLinework, "Open") ? StringableCode.Open : StringableCode.None));

    private static CodeAttributeRegion ToValueRegion(
      CodeAttributesTypeValueRegion hexagonValueRegion)
    {
      return hexagonValueRegion == CodeAttributesTypeValueRegion.ChoiceList ? CodeAttributeRegion.Choicelist : (hexagonValueRegion == CodeAttributesTypeValueRegion.Range ? CodeAttributeRegion.Range : CodeAttributeRegion.None);
    }

    /// <summary>
    /// Returns null for a null entry or one without a code, so callers skip it instead of failing
    /// validation.
    /// </summary>
    private FreeCode CreateFreeCode(HexagonLandXMLFreeCode hexagonFreeCode)
    {
      if (hexagonFreeCode == null)
        return (FreeCode) null;
      FreeCode freeCode;
      if (string.IsNullOrEmpty(hexagonFreeCode.code))
      {
        freeCode = (FreeCode) null;
      }
      else
      {
        freeCode = new FreeCode()
        {
#if OTHER_DOMAIN_VERSION // FreeCode.CreationTime
          CreationTime = hexagonFreeCode.timeStamp
#endif
        };
        ((Groupable) freeCode).DataSource = (IDataSource) DataSource;
        CodeInstance codeInstance = new CodeInstance(hexagonFreeCode.code, (IDataSource) DataSource);
        freeCode.CodeInstances = new List<ICodeInstance>()
        {
          (ICodeInstance) codeInstance
        };
        if (hexagonFreeCode.Attribute == null)
          return freeCode;
        foreach (AttributeType attributeType in hexagonFreeCode.Attribute)
        {
          // Unnamed attributes are dropped; TryAdd keeps the first value when a name repeats.
          if (!string.IsNullOrEmpty(attributeType.name))
          {
            if (codeInstance.Attributes == null)
              codeInstance.Attributes = (IDictionary<string, object>) new Dictionary<string, object>();
            codeInstance.Attributes.TryAdd(attributeType.name, (object) attributeType.value);
          }
        }
      }
      return freeCode;
    }

    private void CreateFreeCodes()
    {
      if (rawHexagonLandXml.FreeCodes == null)
        return;
      HexagonLandXMLFreeCode[] freeCode = rawHexagonLandXml.FreeCodes;
      for (int index = 0; index < freeCode.Length; ++index)
      {
        HexagonLandXMLFreeCode hexagonFreeCode = freeCode[index];
        FreeCode item = CreateFreeCode(hexagonFreeCode);
        if (item != null)
        {
          // A free code that has a code but fails validation aborts the whole import rather than
          // being skipped.
          if (!item.IsValid)
            throw new InvalidDataException("No valid free code");
          FreeCodes.Add(item);
        }
      }
    }

    private void ProcessAreaCodes(IFeature area, HexagonLandXMLParcelAreaCode hexagonAreaCode)
    {
      // Lazy so a style is only created when a colour is actually present; IsValueCreated later
      // tells whether any colour was set.
      Lazy<FeatureStyle> featureStyle = new Lazy<FeatureStyle>((Func<FeatureStyle>) (() => new FeatureStyle()));
      CodeInstance areaCodeInstance = (CodeInstance) null;
      CodeGroup codeGroup = (CodeGroup) null;
      Code code = (Code) null;
      Color strokeColor;
      if (!string.IsNullOrEmpty(hexagonAreaCode.color) && Conversion.TryParseColor(hexagonAreaCode.color, out strokeColor))
        featureStyle.Value.StrokeColor = strokeColor;
      // An area value of 0 means no fill colour is given.
#if OTHER_DOMAIN_VERSION // ColorHelper (guarded above)
      if (hexagonAreaCode.area != 0)
        featureStyle.Value.ShadingColor = ColorHelper.ColorFromColorCode(hexagonAreaCode.area);
#endif
      if (!string.IsNullOrEmpty(hexagonAreaCode.code))
      {
        areaCodeInstance = new CodeInstance(hexagonAreaCode.code, (IDataSource) DataSource);
        code = new Code(hexagonAreaCode.code, CodeKind.Area);
      }
      if (!string.IsNullOrEmpty(hexagonAreaCode.codeDesc))
      {
        // A description alone still yields an area code, whose name may then be null or empty.
        if (code == null)
          code = new Code(hexagonAreaCode.code, CodeKind.Area);
        code.Description = hexagonAreaCode.codeDesc;
      }
      if (!string.IsNullOrEmpty(hexagonAreaCode.codeGroup))
        codeGroup = new CodeGroup(hexagonAreaCode.codeGroup);
      if (hexagonAreaCode.Attribute != null)
      {
        // Attributes without a code still get an instance and a code, so their names and values
        // are collected, but an instance with an empty code is not attached to the area.
        if (areaCodeInstance == null)
          areaCodeInstance = new CodeInstance()
          {
            DataSource = DataSource
          };
        if (areaCodeInstance.Attributes == null)
          areaCodeInstance.Attributes = (IDictionary<string, object>) new Dictionary<string, object>();
        if (code == null)
          code = new Code()
          {
            CodeKind = CodeKind.Area
          };
        AttributeType[] attribute = hexagonAreaCode.Attribute;
        foreach (AttributeType attributeType in attribute)
        {
          if (attributeType.name == null)
            continue;
          areaCodeInstance.Attributes.TryAdd(attributeType.name, (object) attributeType.value);
          // Unlike the instance dictionary, duplicate or empty attribute names are added to the
          // code as they come.
          code.Attributes.Add((ICodeAttribute) new CodeAttribute(attributeType.name));
        }
      }
      // The code joins the table only through its group; a code with no group is never added to
      // the code table.
      if (code != null && codeGroup != null)
        codeGroup.Codes.Add((ICode) code);
#if OTHER_DOMAIN_VERSION // CodeInstance.Code
      if (!string.IsNullOrEmpty(areaCodeInstance?.Code))
        area.GetOrAddCodeInstance((ICodeInstance) areaCodeInstance);
#endif
      // Both group and code must be valid, otherwise the group, and the code with it, is left out.
      if (codeGroup != null && codeGroup.IsValid && code != null && code.IsValid)
        CodeTableBuilder.AddCodeGroup((ICodeGroup) codeGroup);
      // Nothing is styled unless a colour was parsed and the resulting style is valid.
      if (!featureStyle.IsValueCreated || !featureStyle.Value.IsValid)
        return;
      area.Style = (IFeatureStyle) featureStyle.Value;
      if (code == null)
        return;
      // Area and code share one style instance, so a change to one is seen by the other.
      code.Style = (IFeatureStyle) featureStyle.Value;
    }

    private void ProcessCodeList(HexagonLandXMLCodelist hexagonCodeList)
    {
      HexagonLandXMLCodelistCodeGroup[] source = hexagonCodeList.CodeGroup;
      if (source == null)
        return;
      // Groups that CreateCodeGroup rejects come back as null and are skipped.
      foreach (CodeGroup current in source.Select<HexagonLandXMLCodelistCodeGroup, CodeGroup>(CreateCodeGroup).Where<CodeGroup>(cg => cg != null))
        CodeTableBuilder.AddCodeGroup((ICodeGroup) current);
    }

    private void ProcessCodeLists()
    {
      HexagonLandXMLCodelist[] codelist = rawHexagonLandXml?.Codelist;
      if (codelist == null)
        return;
      for (int index = 0; index < codelist.Length; ++index)
      {
        HexagonLandXMLCodelist hexagonCodeList = codelist[index];
        ProcessCodeList(hexagonCodeList);
      }
    }
  }
}
