using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;

namespace Alrinor.Sprout.Data.LandXml.Import
{
   internal sealed partial class HeXml15FileImport : LandXml12FileImport
   {
      #region Private Static Methods

      private static void ProcessCodeAttribute(Object codeAttribute, Object codeAttributeTypeInteger)
      {
         var attribute = (ICodeAttribute)codeAttribute;

         // Only a string default is considered, and it must parse with the invariant culture, so
         // "1,000" or "1.0" leaves the default unset rather than failing the import.
#if OTHER_DOMAIN_VERSION // object.DefaultValue
         if (codeAttributeTypeInteger.DefaultValue() is String defaultValueString)
         {
            if (Int32.TryParse(defaultValueString, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var defaultValue) == true)
            {
               attribute.DefaultValue = defaultValue;
            }
         }
#endif

         var item = ((CodeAttributesTypeInteger)codeAttributeTypeInteger).Item;

         var integerChoiceList = item as CodeAttributesTypeIntegerIntegerChoiceList;
         // A choice list takes precedence over a range; an item that is neither leaves the
         // attribute without choices or range.
         var integerChoices = integerChoiceList != null ? integerChoiceList.integerList : null;
         if (integerChoices != null)
         {
            attribute.Choicelist = new List<Object>();

            for (var i = 0; i < integerChoices.Length; ++i)
            {
               // Choices that fail invariant-culture integer parsing are skipped silently, so the
               // list can hold fewer entries than the file, and may be empty.
               if (Int32.TryParse(integerChoices[i].integerValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var choiceValue) == true)
               {
                  ((List<Object>)attribute.Choicelist).Add(choiceValue);
               }
            }
         }
         else if (item is CodeAttributesTypeIntegerIntegerRange integerRange)
         {
            // The range is set only when both bounds parse; if either fails, neither RangeFrom nor
            // RangeTo is touched, so a half-open integer range is never produced.
            if (Int32.TryParse(integerRange.integerMinimumValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var minimumValue) == true
               && Int32.TryParse(integerRange.integerMaximumValue, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var maximumValue) == true)
            {
               attribute.RangeFrom = minimumValue;
               attribute.RangeTo = maximumValue;
            }
         }
      }

      private static void ProcessRealCodeAttribute(Object codeAttribute, Object codeAttributeTypeReal)
      {
         var attribute = (ICodeAttribute)codeAttribute;
         var codeAttributeReal = (CodeAttributesTypeReal)codeAttributeTypeReal;

         // The specified flag separates an absent default from a real default of 0, which would
         // otherwise be indistinguishable.
         if (codeAttributeReal.realDefaultValueSpecified == true)
         {
            attribute.DefaultValue = codeAttributeReal.realDefaultValue;
         }

         var realChoiceList = codeAttributeReal.Item as CodeAttributesTypeRealRealChoiceList;
         if (realChoiceList != null && realChoiceList.realList != null)
         {
            attribute.Choicelist = new List<Object>();

            // Entries whose value was not specified are dropped rather than added as zero, so the
            // choice list may be shorter than the source list or empty.
            var realChoiceLists = realChoiceList.realList.Where(x => x.realValueSpecified == true);
            foreach (var realValueSpecified in realChoiceLists)
            {
               ((List<Object>)attribute.Choicelist).Add(realValueSpecified.realValue);
            }
         }
         else if (codeAttributeReal.Item is CodeAttributesTypeRealRealRange val_8)
         {
            // Unlike the integer range, each real bound is applied on its own, so a real attribute
            // can end up with only RangeFrom or only RangeTo.
            if (val_8.realRangeFromSpecified == true)
            {
               attribute.RangeFrom = val_8.realRangeFrom;
            }

            if (val_8.realRangeToSpecified == true)
            {
               attribute.RangeTo = val_8.realRangeTo;
            }
         }
      }

      private static void ProcessTextCodeAttribute(Object codeAttribute, Object codeAttributeTypeText)
      {
         var attribute = (ICodeAttribute)codeAttribute;

#if OTHER_DOMAIN_VERSION // object.DefaultValue
         if (codeAttributeTypeText.DefaultValue() != null)
         {
            attribute.DefaultValue = codeAttributeTypeText.DefaultValue();
         }
#endif

         // This cast assumes the only possible item of a text attribute is a choice list; any
         // other item type would throw here instead of being ignored.
         var textChoiceList = (CodeAttributesTypeTextTextChoiceList)((CodeAttributesTypeText)codeAttributeTypeText).Item;

         if (textChoiceList != null)
         {
            var textChoices = textChoiceList.textList;
            if (textChoices != null)
            {
               attribute.Choicelist = new List<Object>();

               for (var i = 0; i < textChoices.Length; ++i)
               {
                  ((List<Object>)attribute.Choicelist).Add(textChoices[i].textValue);
               }
            }
         }
      }

      private static void ProcessFreeCodes(Object code, Object hexagonFreeCode)
      {
         var codeAttributes = ((HexagonLandXMLCodelistCodeGroupCodeFreeCode)hexagonFreeCode).CodeAttributes;

         if (codeAttributes != null)
         {
            for (var i = 0; i < codeAttributes.Length; ++i)
            {
               // Attributes the factory cannot build come back null and are skipped, so a code
               // keeps only the attributes it could convert.
               var codeAttribute = CreateCodeAttribute(codeAttributes[i]);
               if (codeAttribute != null)
               {
                  ((ICode)code).Attributes.Add(codeAttribute);
               }
            }
         }
      }

      private static void ProcessLineCodes(Object code, Object hexagonLineCode)
      {
#if OTHER_DOMAIN_VERSION // HeXml15TypeExtensions (guarded above)
         var featureStyle = (FeatureStyle)HeXml15TypeExtensions.GetStyle(hexagonLineCode);
#endif
#if OTHER_DOMAIN_VERSION // featureStyle (guarded above)
         if (featureStyle != null)
         {
            ((ICode)code).SetFeatureStyle(featureStyle);
         }
#endif

#if OTHER_DOMAIN_VERSION // object.CodeAttributes
         var codeAttributes = hexagonLineCode.CodeAttributes();
#endif
#if OTHER_DOMAIN_VERSION // codeAttributes (guarded above)
         if (codeAttributes != null)
         {
            for (var i = 0; i < codeAttributes.Length; ++i)
            {
               if (CreateCodeAttribute(codeAttributes[i]) is ICodeAttribute codeAttribute)
               {
                  ((ICode)code).Attributes.Add(codeAttribute);
               }
            }
         }
#endif
      }

      private static void ProcessPointCodes(Object code, Object hexagonPointCode)
      {
#if OTHER_DOMAIN_VERSION // HeXml15TypeExtensions (guarded above)
         var featureStyle = (FeatureStyle)HeXml15TypeExtensions.GetStyle(hexagonPointCode);
#endif
#if OTHER_DOMAIN_VERSION // featureStyle (guarded above)
         if (featureStyle != null)
         {
            ((ICode)code).SetFeatureStyle(featureStyle);
         }
#endif

         // Linework is applied only for point codes; an unmapped linework value throws from
         // ToStringableCode and aborts this code.
#if OTHER_DOMAIN_VERSION // ICode.SetStringableCode, object.GetLinework
         if (hexagonPointCode.GetLinework() != null)
         {
            ((ICode)code).SetStringableCode(ToStringableCode(hexagonPointCode.GetLinework()));
         }
#endif

#if OTHER_DOMAIN_VERSION // object.CodeAttributes
         if (hexagonPointCode.CodeAttributes() != null)
         {
            var codeAttributes = hexagonPointCode.CodeAttributes();
            for (var i = 0; i < codeAttributes.Length; ++i)
            {
               if (CreateCodeAttribute(codeAttributes[i]) is ICodeAttribute codeAttribute)
               {
                  ((ICode)code).Attributes.Add(codeAttribute);
               }
            }
         }
#endif
      }

      /// <summary>
      /// Maps the file's attribute category onto the model; an unlisted value throws instead of
      /// falling back, unlike ToAttributeType.
      /// </summary>
      private static CodeAttributeKind ToAttributeKind(AttributeTypes hexagonAttributeType)
      {
         switch (hexagonAttributeType)
         {
            case AttributeTypes.Normal:
               return CodeAttributeKind.Normal;
            case AttributeTypes.Mandatory:
               return CodeAttributeKind.Mandatory;
            case AttributeTypes.Fixed:
               return CodeAttributeKind.Fixed;
         }

         throw new ArgumentOutOfRangeException("hexagonAttributeType");
      }

      /// <summary>
      /// Unlisted value types map to Unknown rather than throwing, leaving the caller to decide
      /// what to do with them.
      /// </summary>
      private static CodeAttributeType ToAttributeType(CodeAttributesTypeValueType hexagonValueType)
      {
         switch (hexagonValueType)
         {
            case CodeAttributesTypeValueType.Text:
               return CodeAttributeType.Text;
            case CodeAttributesTypeValueType.Real:
               return CodeAttributeType.Real;
            case CodeAttributesTypeValueType.Integer:
               return CodeAttributeType.Integer;
         }

         return CodeAttributeType.Unknown;
      }

      private static CodeKind ToCodeKind(Object codeType)
      {
         // Surface codes map to CodeKind.Area like Area codes, so the two are indistinguishable
         // after import; any other or null string yields CodeKind.Unknown.
         if ((String)codeType == "Hexagon.Decoding.Point")
            return CodeKind.Point;

         if ((String)codeType == "Hexagon.Decoding.Line")
            return CodeKind.Line;

         if ((String)codeType == "Hexagon.Decoding.Area")
            return CodeKind.Area;

         if ((String)codeType == "Hexagon.Decoding.Surface")
            return CodeKind.Area;

         if ((String)codeType == "Hexagon.Decoding.Volume")
            return CodeKind.Volume;

         return CodeKind.Unknown;
      }

      /// <summary>
      /// Only none, open line and open area are mapped; any other linework value throws
      /// ArgumentOutOfRangeException.
      /// </summary>
      private static StringableCode ToStringableCode(CodeLineworkType codeLinework)
      {
         switch (codeLinework)
         {
            case CodeLineworkType.none:
               return StringableCode.None;
            case CodeLineworkType.openline:
               return StringableCode.OpenLine;
            case CodeLineworkType.openarea:
               return StringableCode.OpenArea;
         }

         throw new ArgumentOutOfRangeException("codeLinework", codeLinework, null);
      }

      #endregion Private Static Methods
   }
}
