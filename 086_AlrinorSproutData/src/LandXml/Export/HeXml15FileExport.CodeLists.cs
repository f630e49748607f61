using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
#pragma warning disable 618

namespace Alrinor.Sprout.Data.LandXml.Export
{
  internal sealed partial class HeXml15FileExport : LandXml12FileExport
  {
    private static string ToCodeLineWork(StringableCode stringableCode)
    {
      switch (stringableCode)
      {
        case StringableCode.None:
          return "none";
        case StringableCode.OpenLine:
          return "openline";
        case StringableCode.Area:
          // An area is written as an open area; there is no closed form in this mapping.
          return "openarea";
      }
      // Any value other than the three listed cases throws, so new line work kinds must be added
      // here and in ToCodeLineWorkType together.
      throw new ArgumentOutOfRangeException(nameof(stringableCode), (object) stringableCode, (string) null);
    }

    private static HeXml.V15.CodeLineworkType ToCodeLineWorkType(StringableCode stringableCode)
    {
      switch (stringableCode)
      {
        case StringableCode.None:
          return HeXml.V15.CodeLineworkType.none;
        case StringableCode.OpenLine:
          return HeXml.V15.CodeLineworkType.openline;
        case StringableCode.Area:
          return HeXml.V15.CodeLineworkType.openarea;
      }
      throw new ArgumentOutOfRangeException(nameof(stringableCode), (object) stringableCode, (string) null);
    }

    private static string ToCodeType(CodeKind codeKind)
    {
      switch (codeKind)
      {
        case CodeKind.Feature:
          return "element";
        case CodeKind.Attribute:
          return "attribute";
        case CodeKind.Group:
          return "group";
        case CodeKind.Domain:
          return "domain";
        default:
          // Unknown kinds map to an empty type string rather than throwing, unlike the line work
          // and value type conversions.
          return string.Empty;
      }
    }

    private static HeXml.V15.CodeAttributesTypeValueRegion ToTypeValueRegion(CodeAttributeRegion region)
    {
      switch (region)
      {
        case CodeAttributeRegion.Choiced:
          return HeXml.V15.CodeAttributesTypeValueRegion.ChoiceList;
        case CodeAttributeRegion.Range:
          return HeXml.V15.CodeAttributesTypeValueRegion.Range;
        default:
          // Any region other than choice list or range is written as no region.
          return HeXml.V15.CodeAttributesTypeValueRegion.None;
      }
    }

    private static HeXml.V15.CodeAttributesTypeValueType ToValueType(CodeAttributeType codeAttributeType)
    {
      switch (codeAttributeType)
      {
        case CodeAttributeType.Text:
          return HeXml.V15.CodeAttributesTypeValueType.Text;
        case CodeAttributeType.Integer:
          return HeXml.V15.CodeAttributesTypeValueType.Integer;
        case CodeAttributeType.Real:
          return HeXml.V15.CodeAttributesTypeValueType.Real;
        default:
          // Only text, integer and real attribute types can be written; any other type stops the
          // export with an exception.
          throw new ArgumentOutOfRangeException(nameof(codeAttributeType));
      }
    }

    private HeXml.V15.HexagonLandXMLParcelAreaCode CreateAreaCode(IFeature feature)
    {
      ICodeInstance codeInstance = feature.CodeInstances?.FirstOrDefault<ICodeInstance>();
      if (codeInstance == null)
        return (HeXml.V15.HexagonLandXMLParcelAreaCode) null;
      HeXml.V15.HexagonLandXMLParcelAreaCode areaCode = new HeXml.V15.HexagonLandXMLParcelAreaCode()
      {
        code = string.Empty
      };
      CodeInfo codeInfo;
      // When there is no lookup table or the code is not found, an area code with an empty code
      // string is still returned; only a found entry that is null yields no area code at all.
      if (this.CodeLookupTable == null || !this.CodeLookupTable.TryGet(codeInstance, LandXmlFileExtensions.ToCodeKind(feature), out codeInfo))
        return areaCode;
      if (codeInfo == null)
        return (HeXml.V15.HexagonLandXMLParcelAreaCode) null;
#if OTHER_DOMAIN_VERSION // CodeInfo.Feature
      ICode code = codeInfo.Feature;
#endif
      // Description, group and attributes are copied only when the feature code has a name; style
      // is handled below even without one.
#if OTHER_DOMAIN_VERSION // code (guarded above), codeGroup (guarded above)
      if (!string.IsNullOrEmpty(code?.Name))
      {
        areaCode.code = code.Name;
        if (!string.IsNullOrEmpty(code.Description))
          areaCode.desc = code.Description;
        ICodeGroup codeGroup = codeInfo.Group;
        if (!string.IsNullOrEmpty(codeGroup?.Name))
          areaCode.codeGroup = codeGroup.Name;
        IDictionary<string, object> attributes = codeInstance.Attributes;
        if (attributes != null && attributes.Count > 0)
          areaCode.Item = (object) attributes.Select<KeyValuePair<string, object>, HeXml.V15.AttributeType>((Func<KeyValuePair<string, object>, HeXml.V15.AttributeType>) (a => new HeXml.V15.AttributeType()
          {
            attribute = a.Key,
            value = a.Value != null ? a.Value.ToString() : string.Empty
          })).ToArray<HeXml.V15.AttributeType>();
      }
#endif
      // Without a style, colour and line style stay unset; an empty colour is likewise left out.
#if OTHER_DOMAIN_VERSION // code (guarded above)
      if (code?.Style == null)
        return areaCode;
#endif
#if OTHER_DOMAIN_VERSION // IFeatureStyle.Color
      if (!code.Style.Color.IsEmpty)
        areaCode.color = code.Style.Color.ToString();
#endif
#if OTHER_DOMAIN_VERSION // IFeatureStyle.LineType
      areaCode.lineStyle = ToLineStyleType(code.Style.LineType);
#endif
      return areaCode;
    }

    private HeXml.V15.HexagonLandXMLCodelist CreateHexagonCodeList(ICodeTable codeTable)
    {
      // A table without code groups produces no code list at all, even if it has a name or
      // description.
      if (codeTable == null || codeTable.CodeGroups.Count == 0)
        return (HeXml.V15.HexagonLandXMLCodelist) null;
      object name = (object) codeTable.Name;
      object description = (object) codeTable.Description;
      DateTime created = codeTable.Created;
      IContact creator = codeTable.Creator;
      object creatorName = (object) (creator != null ? creator.Name : (string) null);
      return this.CreateHexagonCodeList((string) name, (string) description, created, (string) creatorName, (IEnumerable<ICodeGroup>) codeTable.CodeGroups);
    }

    private HeXml.V15.HexagonLandXMLCodelist CreateHexagonCodeList(
      string name,
      string description,
      DateTime created,
      string creatorName,
      IEnumerable<ICodeGroup> codeGroups)
    {
      HeXml.V15.HexagonLandXMLCodelist hexagonLandXmlCodelist = new HeXml.V15.HexagonLandXMLCodelist()
      {
        codelistName = string.IsNullOrEmpty(name) ? this.GetCodeTableName() : name
      };
      if (!string.IsNullOrEmpty(description))
        hexagonLandXmlCodelist.codelistDescription = description;
      // DateTime.MinValue marks an unknown creation date; the date is only flagged as specified
      // when a real value is present, so the element is left out otherwise.
      if (created != DateTime.MinValue)
      {
        hexagonLandXmlCodelist.dateCreatedSpecified = true;
        hexagonLandXmlCodelist.dateCreated = created;
      }
      if (!string.IsNullOrEmpty(creatorName))
        hexagonLandXmlCodelist.codelistCreator = creatorName;
      // Groups the converter turns into null are dropped; when none remain, CodeGroup stays unset
      // instead of holding an empty array.
      List<HeXml.V15.HexagonLandXMLCodelistCodeGroup> list = codeGroups.Select<ICodeGroup, HeXml.V15.HexagonLandXMLCodelistCodeGroup>(new Func<ICodeGroup, HeXml.V15.HexagonLandXMLCodelistCodeGroup>(CreateHexagonCodeGroup)).Where<HeXml.V15.HexagonLandXMLCodelistCodeGroup>((Func<HeXml.V15.HexagonLandXMLCodelistCodeGroup, bool>) (x => x != null)).ToList<HeXml.V15.HexagonLandXMLCodelistCodeGroup>();
      if (list.Any<HeXml.V15.HexagonLandXMLCodelistCodeGroup>())
        hexagonLandXmlCodelist.CodeGroup = list.ToArray();
      return hexagonLandXmlCodelist;
    }

#if OTHER_DOMAIN_VERSION // CS0161
    private HeXml.V15.HexagonLandXMLCodelist CreateHexagonCodeList()
    {
      string name;
      string description;
      string str;
      DateTime created;
      List<ICodeGroup> groups;
      // Yields null when the code groups cannot be resolved from the lookup table and project
      // metadata; otherwise it builds the list from the values returned.
      return !LandXmlFileExtensions.TryGetCodeGroups(this.CodeLookupTable, (IProjectMetadata) (this.DataContext as IProjectDataContext), out name, out description, out created, out str, out groups) ? (HeXml.V15.HexagonLandXMLCodelist) null : this.CreateHexagonCodeList(name, description, created, str, (IEnumerable<ICodeGroup>) groups);
    }
#endif

    private HeXml.V15.HexagonLandXMLFreeCode CreateHexagonFreeCode(
      FreeCode fc,
      ICodeInstance ci)
    {
      HeXml.V15.HexagonLandXMLFreeCode hexagonLandXmlFreeCode = new HeXml.V15.HexagonLandXMLFreeCode();
#if OTHER_DOMAIN_VERSION // FreeCode.Name
      hexagonLandXmlFreeCode.code = fc.Name;
#endif
      // The alias is the code instance's own text form, while the code is the free code's name.
      hexagonLandXmlFreeCode.codeAlias = ci.ToString();
      CodeInfo codeInfo;
      // Free codes are always looked up as feature codes, whatever the owning feature is.
      if (this.CodeLookupTable != null && this.CodeLookupTable.TryGet(ci, CodeKind.Feature, out codeInfo))
      {
#if OTHER_DOMAIN_VERSION // CodeInfo.Feature
        object obj1 = (codeInfo != null ? codeInfo.Feature : (ICode) null)?.Description;
#endif
#if OTHER_DOMAIN_VERSION // obj1 (guarded above)
        if (!string.IsNullOrEmpty((string) obj1))
          hexagonLandXmlFreeCode.codeDesc = (string) obj1;
#endif
#if OTHER_DOMAIN_VERSION // CodeInfo.Group
        object obj2 = (codeInfo != null ? codeInfo.Group : (ICodeGroup) null)?.Name;
#endif
#if OTHER_DOMAIN_VERSION // obj2 (guarded above)
        if (!string.IsNullOrEmpty((string) obj2))
          hexagonLandXmlFreeCode.codeGroup = (string) obj2;
#endif
      }
      // Unlike area codes, an empty attribute dictionary still produces an empty attribute array
      // here.
      if (ci.Attributes != null)
        hexagonLandXmlFreeCode.Item = (object) ci.Attributes.Select<KeyValuePair<string, object>, HeXml.V15.AttributeType>((Func<KeyValuePair<string, object>, HeXml.V15.AttributeType>) (a => new HeXml.V15.AttributeType()
        {
          attribute = a.Key,
          value = a.Value != null ? a.Value.ToString() : string.Empty
        })).ToArray<HeXml.V15.AttributeType>();
      return hexagonLandXmlFreeCode;
    }

#if OTHER_DOMAIN_VERSION // CS0161
    private IEnumerable<HeXml.V15.HexagonLandXMLFreeCode> CreateHexagonFreeCodes()
    {
      // Free codes are written in order of their modification time stamp, so the file keeps the
      // order in which they were last edited.
      IOrderedEnumerable<FreeCode> source = this.DataContext.GetFiltered<FreeCode>((IEnumerable<FreeCode>) this.DataContext.QueryCache.FreeCodes).OrderBy<FreeCode, DateTime>((Func<FreeCode, DateTime>) (fc => fc.ModifiedAtPosixTimeStamp));
      // Returns null, not an empty sequence, when the filtered set has no free codes; a non-empty
      // set whose codes all have zero instances yields an empty sequence instead. One free code
      // produces one entry per code instance, so a code with three instances gives three entries.
      return !source.Any<FreeCode>() ? (IEnumerable<HeXml.V15.HexagonLandXMLFreeCode>) null : source.Where<FreeCode>((Func<FreeCode, bool>) (fc => fc.NumberOfInstances > 0)).SelectMany<FreeCode, HeXml.V15.HexagonLandXMLFreeCode>((Func<FreeCode, IEnumerable<HeXml.V15.HexagonLandXMLFreeCode>>) (fc => ((IEnumerable<ICodeInstance>) fc.CodeInstances).Select<ICodeInstance, HeXml.V15.HexagonLandXMLFreeCode>((Func<ICodeInstance, HeXml.V15.HexagonLandXMLFreeCode>) (ci => this.CreateHexagonFreeCode(fc, ci)))));
    }
#endif
  }
}
