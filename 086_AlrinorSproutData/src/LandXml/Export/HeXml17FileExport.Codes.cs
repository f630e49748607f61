using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Alrinor.Sprout.Data.LandXml.HeXml.V17;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Triangulation;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;
using Aras = Alrinor.Sprout.Data.LandXml.HeXml.V17;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml17FileExport : LandXml12FileExport
    {
        #region Private Methods

        /// <summary>
        /// Builds the text payload of a code attribute; it is only called for Text attributes, so
        /// the unconditional casts to ICodeAttribute below rely on that caller.
        /// </summary>
        private static Aras.CodeAttributesTypeText CreateCodeAttributesTypeText(object codeAttribute)
        {
            var hexAttribute = new Aras.CodeAttributesTypeText();

            // check textdefault
#if OTHER_DOMAIN_VERSION // ICodeAttribute.TextDefault stands in no part
            var textDefault = codeAttribute is ICodeAttribute ? ((ICodeAttribute)codeAttribute).TextDefault : null;
#endif
            // Converts with the invariant culture so numeric or date defaults are written the same
            // on every machine; an empty result is treated as no default.
#if OTHER_DOMAIN_VERSION // needs textDefault (guarded above)
            var textDefaultString = textDefault != null ? Convert.ToString(textDefault, CultureInfo.InvariantCulture) : null;
#endif
#if OTHER_DOMAIN_VERSION // needs textDefaultString (guarded above)
            if (!string.IsNullOrEmpty(textDefaultString))
            {
                // code attribute  has a text default
                hexAttribute.Item = textDefaultString;
            }
#endif

            // When both a text default and a non-empty choice list exist, the choice list
            // overwrites Item, so the default is dropped from the output.
            if ((((ICodeAttribute)codeAttribute).Choicelist != null) && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                // code attribute has textChoiceList
                var textList = ((ICodeAttribute)codeAttribute).Choicelist.Select(listItem => new Aras.CodeAttributesTypeTextTextChoiceListTextList { Text = listItem.ToString() }).ToList();
                if (textList.Any())
                {
#if OTHER_DOMAIN_VERSION // CodeAttributesTypeTextTextChoiceList.Items: a HeXML element of another schema generation
                    hexAttribute.Item = new Aras.CodeAttributesTypeTextTextChoiceList { Items = textList.ToArray() };
#endif
                }
            }

            return hexAttribute;
        }

        /// <summary>
        /// Maps an area code to its XML entry. Styling is only exported when the style is a
        /// FeatureStyle; otherwise only attributes are written.
        /// </summary>
        private static Aras.HexagonLandXMLCodelistCodeGroupCodeAreaCode CreateHexagonAreaCode(object code)
        {
            var areaCode = new Aras.HexagonLandXMLCodelistCodeGroupCodeAreaCode();

            // add style information
            var style = ((ICode)code).Style as FeatureStyle;
            if (style != null)
            {
                if (!style.ShadingColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION // Color.ToHexRGBString stands in no part
                    areaCode.areaColor = style.ShadingColor.ToHexRGBString();
#endif
                }

                if (!style.StrokeColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION // Color.ToHexRGBString stands in no part
                    areaCode.areaBorderColor = style.StrokeColor.ToHexRGBString();
#endif
                }

                // A non-empty dash array is written as space-separated values, for example {4, 2}
                // becomes "4 2"; an empty array means a continuous border, written as "none".
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeDashArray stands in no part
                areaCode.areaBorderStyle = style.StrokeDashArray.Count > 0 ? style.StrokeDashArray.ToStringDelimited(" ") : "none";
#endif
                // Thickness is written in 1/7200 inch units with the invariant culture, so the
                // decimal separator is always a point.
                areaCode.areaBorderThickness = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);
                // Fill style follows the shading colour: transparent means "none", anything else
                // "solid". This compares against Colors.Transparent exactly, while the colour test
                // above uses IsTransparent(), so the two checks may not agree for every colour.
                areaCode.areaStyle = style.ShadingColor == Alrinor.Sprout.Media.Color.Transparent ? "none" : "solid";
            }

            // code attributes
            var codeAttributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(codeAttribute => codeAttribute != null).ToList();
            if (codeAttributes.Any())
            {
                areaCode.CodeAttributes = codeAttributes.ToArray();
            }

            return areaCode;
        }

        /// <summary>
        /// Returns null for a null code or one without a name, and callers filter those out. A
        /// CodeKind not listed in the switch leaves Item unset and still yields an entry.
        /// </summary>
        private static Aras.HexagonLandXMLCodelistCodeGroupCode CreateHexagonCode(object code)
        {
            Aras.HexagonLandXMLCodelistCodeGroupCode hexagonCode = null;

            if (code == null)
            {
                return hexagonCode;
            }

            if (!string.IsNullOrEmpty(((ICode)code).Name))
            {
                // create hexagon code
                hexagonCode = new Aras.HexagonLandXMLCodelistCodeGroupCode { name = ((ICode)code).Name };

                // code description
                if (!string.IsNullOrEmpty(((ICode)code).Description))
                {
                    hexagonCode.desc = ((ICode)code).Description;
                }

                // quick code
                if (!string.IsNullOrEmpty(((ICode)code).QuickCode))
                {
                    hexagonCode.quickCode = ((ICode)code).QuickCode;
                }

                // symbol
#if OTHER_DOMAIN_VERSION // ICode.Symbol stands in no part
                var symbolName = Convert.ToString(((ICode)code).Symbol);
#endif
#if OTHER_DOMAIN_VERSION // needs symbolName (guarded above)
                if (!string.IsNullOrEmpty(symbolName))
                {
                    hexagonCode.symbol = symbolName;
                }
#endif

                // code type
                switch (((ICode)code).CodeKind)
                {
                    case CodeKind.CodeList:
#if OTHER_DOMAIN_VERSION // CreateCodeType (no part)
                        hexagonCode.Item = CreateCodeType(code);
#endif
                        break;

                    case CodeKind.Free:
                        hexagonCode.Item = CreateHexagonFreeCode(code);
                        break;

                    case CodeKind.Line:
                        hexagonCode.Item = CreateHexagonLineCode(code);
                        break;

                    case CodeKind.Area:
                        hexagonCode.Item = CreateHexagonAreaCode(code);
                        break;
                }
            }

            return hexagonCode;
        }

        /// <summary>
        /// Returns null when the attribute is missing or unnamed; the callers rely on that to skip
        /// it. apply and valueRegionSpecified are always set, so those fields are always
        /// serialised.
        /// </summary>
        private static Aras.CodeAttributesType CreateHexagonCodeAttributesType(object codeAttribute)
        {
            Aras.CodeAttributesType hexagonCodeAttributes = null;

            if (codeAttribute == null || string.IsNullOrEmpty(((ICodeAttribute)codeAttribute).Name))
            {
                return hexagonCodeAttributes;
            }

            // create hexagon code attribute
            hexagonCodeAttributes = new Aras.CodeAttributesType
                {
                    name = ((ICodeAttribute)codeAttribute).Name,
#if OTHER_DOMAIN_VERSION // CodeAttributeKind.ToValueType stands in no part
                    attributeType = ((ICodeAttribute)codeAttribute).AttributeKind.ToValueType(),
#endif
                    apply = true,
#if OTHER_DOMAIN_VERSION // CodeAttributeRegion.ToValueType stands in no part
                    valueRegion = ((ICodeAttribute)codeAttribute).ValueRegion.ToValueType(),
#endif
                    valueRegionSpecified = true
                };

            // value type
            if (((ICodeAttribute)codeAttribute).AttributeType != CodeAttributeType.None)
            {
                hexagonCodeAttributes.valueType = ToValueType(((ICodeAttribute)codeAttribute).AttributeType);
                hexagonCodeAttributes.valueTypeSpecified = true;
            }

            // hexagon code attribute type
            switch (((ICodeAttribute)codeAttribute).AttributeType)
            {
                // text
                case CodeAttributeType.Text:
                    hexagonCodeAttributes.Item = CreateCodeAttributesTypeText(codeAttribute);
                    break;

                // line number
                case CodeAttributeType.NumericLine:
                    // The Numeric attribute types assume the object also implements the line or
                    // area attribute interface; otherwise this cast throws InvalidCastException.
#if OTHER_DOMAIN_VERSION // ILineCodeAttribute (no part)
                    hexagonCodeAttributes.Item = ((ILineCodeAttribute)codeAttribute).LineNumber;
#endif
                    break;

                // area number
                case CodeAttributeType.NumericArea:
#if OTHER_DOMAIN_VERSION // IAreaCodeAttribute (no part)
                    hexagonCodeAttributes.Item = ((IAreaCodeAttribute)codeAttribute).AreaNumber;
#endif
                    break;
            }

            return hexagonCodeAttributes;
        }

        /// <summary>
        /// Returns null for a null or unnamed group. The description is copied even when empty,
        /// unlike the codes, where empty descriptions are left out.
        /// </summary>
        private static Aras.HexagonLandXMLCodelistCodeGroup CreateHexagonCodeGroup(object codeGroup)
        {
            if ((codeGroup == null) || string.IsNullOrEmpty(((ICodeGroup)codeGroup).Name))
            {
                return null;
            }

            // create hexagon code group
            var hexagonCodeGroup = new Aras.HexagonLandXMLCodelistCodeGroup { name = ((ICodeGroup)codeGroup).Name, desc = ((ICodeGroup)codeGroup).Description };

            // hexagon codes
            var codes = ((ICodeGroup)codeGroup).Codes.Select(CreateHexagonCode).Where(code => code != null).ToList();

            // Leaves Code null rather than an empty array when no exportable codes remain.
            if (codes.Any())
            {
                hexagonCodeGroup.Code = codes.ToArray();
            }

            return hexagonCodeGroup;
        }

        /// <summary>
        /// A free code has no style and carries only its named attributes.
        /// </summary>
        private static Aras.HexagonLandXMLCodelistCodeGroupCodeFreeCode CreateHexagonFreeCode(object code)
        {
            var hexagonFreeCode = new Aras.HexagonLandXMLCodelistCodeGroupCodeFreeCode();

            // get code attributes 
            var codeAttributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(codeAttribute => codeAttribute != null).ToList();

            if (codeAttributes.Any())
            {
                // code attributes
                hexagonFreeCode.CodeAttributes = codeAttributes.ToArray();
            }

            return hexagonFreeCode;
        }

        /// <summary>
        /// Maps a line code; dash pattern and thickness follow the same rules as the area border,
        /// and a transparent stroke leaves lineColor unset.
        /// </summary>
        private static Aras.HexagonLandXMLCodelistCodeGroupCodeLineCode CreateHexagonLineCode(object code)
        {
            var lineCode = new Aras.HexagonLandXMLCodelistCodeGroupCodeLineCode();

            // check style
            var style = ((ICode)code).Style as FeatureStyle;
            if (style != null)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.StrokeDashArray stands in no part
                lineCode.lineStyle = style.StrokeDashArray.Count > 0 ? style.StrokeDashArray.ToStringDelimited(" ") : "none";
#endif
                lineCode.lineThickness = style.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);

                if (!style.StrokeColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION // Color.ToHexRGBString stands in no part
                    lineCode.lineColor = style.StrokeColor.ToHexRGBString();
#endif
                }
            }

            // code attributes
            var codeAttributes = ((ICode)code).Attributes.Select(CreateHexagonCodeAttributesType).Where(codeAttribute => codeAttribute != null).ToList();
            if (codeAttributes.Any())
            {
                // attributes
                lineCode.CodeAttributes = codeAttributes.ToArray();
            }

            return lineCode;
        }

        #endregion
    }
}
