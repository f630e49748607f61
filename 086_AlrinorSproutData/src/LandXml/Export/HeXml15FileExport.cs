using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using JetBrains.Annotations;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Code = Alrinor.Sprout.Dom.Coding.Code;
using CodeAttribute = Alrinor.Sprout.Dom.Coding.CodeAttribute;
using Image = Alrinor.Sprout.Dom.Imaging.Image;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml15FileExport : LandXml12FileExport
    {
        #region Fields

        private readonly List<HexagonLandXMLParcel> hexagonXmlParcels;
        private readonly List<HexagonLandXMLPlanFeature> hexagonXmlPlanFeatures;
        private readonly Dictionary<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraCalibrations;
        private readonly Dictionary<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows;
        private readonly Dictionary<IImage, HexagonLandXMLSurveyInstrumentSetupTPSImage> images;
        private readonly Dictionary<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation>
            interiorOrientations;

        private readonly Dictionary<IPanorama, HexagonLandXMLSurveyInstrumentSetupPanoramaImage> panoramas;

        private Dictionary<IMetadataProvider, IList<Image>> assignedImages;
        private readonly IdentitySet<IAlignment> processedHexagonAlignments;
        private readonly List<HexagonLandXMLPoint> hexagonXmlPoints;
        private readonly List<HexagonLandXMLSurvey> hexagonXmlSurveys;
        private readonly HexagonLandXML rawHexagonLandXml;

        #endregion

        public bool ExportCodeTable(ICodeTable codeTable, DataContext context)
        {
            if (context == null)
                throw new ArgumentNullException(nameof(context));
            // The data context and query cache are set before any item is built, because the
            // units, coordinate system and code list builders may rely on them.
            this.DataContext = context;
#if OTHER_DOMAIN_VERSION // DataContext.CreateDomQueryCache
            this.QueryCache = context.CreateDomQueryCache();
#endif
            LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION // CreateHexagonCoordinateSystem (guarded above)
            LandXmlItems.Add(CreateHexagonCoordinateSystem(context));
#endif
            var hexagonLandXmlCodelist = CreateHexagonCodeList(codeTable);
            // If the code list cannot be built, nothing is saved and false is returned, although
            // units and coordinate system have already been added to LandXmlItems.
            if (hexagonLandXmlCodelist == null)
                return false;

            this.rawHexagonLandXml.Codelist = new HexagonLandXMLCodelist[1]
                {hexagonLandXmlCodelist};
            // The extended document is added last so it follows the units and coordinate system in
            // the saved item order.
            LandXmlItems.Add(this.rawHexagonLandXml);

#if OTHER_DOMAIN_VERSION // SaveLandXml (guarded above)
            SaveLandXml(RawLandXml, LandXmlItems.ToArray());
#endif
            return true;
        }

        private static CodeAttributesTypeInteger CreateCodeAttributesTypeInteger(
            object codeAttribute)
        {
            // The parameter is typed as object and cast here, so passing anything other than an
            // ICodeAttribute throws InvalidCastException.
            var attribute = (ICodeAttribute) codeAttribute;
            CodeAttributesTypeInteger codeAttributesTypeInteger = new CodeAttributesTypeInteger();
            // The default is written only when it is boxed as an int; a long, string or null
            // default leaves integerDefaultValue unset rather than failing.
            if (attribute.DefaultValue is int)
                codeAttributesTypeInteger.integerDefaultValue =
                    Convert.ToString(attribute.DefaultValue, CultureInfo.InvariantCulture);

            if (attribute.Choicelist != null && attribute.Choicelist.Any())
            {
                List<CodeAttributesTypeIntegerIntegerChoiceListIntegerList> list = attribute.Choicelist
                    .Select(value => new CodeAttributesTypeIntegerIntegerChoiceListIntegerList
                    {
                        Value = Convert.ToString(value, CultureInfo.InvariantCulture)
                    }).ToList();
                if (list.Any())
                    codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerChoiceList
                    {
                        integerList = list.ToArray()
                    };
                // A non-empty choice list takes precedence: the method returns before the range is
                // checked, so an attribute with both choices and a range exports only the choices.
                return codeAttributesTypeInteger;
            }

            // Both bounds must be boxed ints; if either is missing or of another type, no range
            // element is written.
            if (attribute.RangeFrom is int && attribute.RangeTo is int)
                codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerRange
                {
                    integerRangeFrom = Convert.ToString(attribute.RangeFrom, CultureInfo.InvariantCulture),
                    integerRangeTo = Convert.ToString(attribute.RangeTo, CultureInfo.InvariantCulture)
                };
            return codeAttributesTypeInteger;
        }

        private static CodeAttributesTypeReal CreateCodeAttributesTypeReal(
         object codeAttribute)
        {
            var attribute = (ICodeAttribute) codeAttribute;
            CodeAttributesTypeReal attributesTypeReal = new CodeAttributesTypeReal();
            if (attribute.DefaultValue != null)
            {
                // This unboxing cast requires the default to be boxed as a double; a boxed int or
                // float throws InvalidCastException instead of converting.
                double defaultValue = (double) attribute.DefaultValue;
                // NaN is treated as "no default", so realDefaultValueSpecified stays false and the
                // serializer omits the element.
                if (!double.IsNaN(defaultValue))
                {
                    attributesTypeReal.realDefaultValue = defaultValue;
                    attributesTypeReal.realDefaultValueSpecified = true;
                }
            }

            if (attribute.Choicelist != null && attribute.Choicelist.Any())
            {
                List<CodeAttributesTypeRealRealChoiceListRealList> list = attribute.Choicelist
                    .Select(value => new CodeAttributesTypeRealRealChoiceListRealList
                    {
#if OTHER_DOMAIN_VERSION // CS0029
                        Value = Convert.ToDouble(value, CultureInfo.InvariantCulture)
#endif
                    }).ToList();
                if (list.Any())
                    attributesTypeReal.Item = new CodeAttributesTypeRealRealChoiceList
                    {
                        realList = list.ToArray()
                    };
                return attributesTypeReal;
            }

            // A range is written only when both ends are present; a half-open range is dropped.
            if (attribute.RangeFrom == null || attribute.RangeTo == null)
                return attributesTypeReal;

            // Like the default, both bounds must be boxed doubles or the cast throws.
            double realRangeFrom = (double) attribute.RangeFrom;
            double realRangeTo = (double) attribute.RangeTo;
            // If either bound is NaN the whole range is omitted rather than written with one end
            // missing.
            if (!double.IsNaN(realRangeFrom) && !double.IsNaN(realRangeTo))
                attributesTypeReal.Item = new CodeAttributesTypeRealRealRange
                {
                    realRangeFrom = realRangeFrom,
                    realRangeTo = realRangeTo
                };
            return attributesTypeReal;
        }

        private static CodeAttributesTypeText CreateCodeAttributesTypeText(
        object codeAttribute)
        {
            var attribute = (ICodeAttribute) codeAttribute;
            CodeAttributesTypeText attributesTypeText = new CodeAttributesTypeText();
            string textDefaultValue = attribute.DefaultValue == null
                ? null
                : Convert.ToString(attribute.DefaultValue, CultureInfo.InvariantCulture);
            // An empty string default is treated the same as null and is not written.
            if (!string.IsNullOrEmpty(textDefaultValue))
                attributesTypeText.textDefaultValue = textDefaultValue;

            // Text attributes carry only a default and a choice list; any RangeFrom or RangeTo on
            // the attribute is ignored here.
            if (attribute.Choicelist != null && attribute.Choicelist.Any())
            {
                List<CodeAttributesTypeTextTextChoiceListTextList> attributesTypeTextTextChoiceListTextLists = attribute.Choicelist
                    .Select(value => new CodeAttributesTypeTextTextChoiceListTextList
                    {
                        Value = Convert.ToString(value, CultureInfo.InvariantCulture)
                    }).ToList();
                if (attributesTypeTextTextChoiceListTextLists.Any())
                    attributesTypeText.Item = new CodeAttributesTypeTextTextChoiceList
                    {
                        textList = attributesTypeTextTextChoiceListTextLists.ToArray()
                    };
            }

            return attributesTypeText;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeAreaCode CreateHexagonAreaCode(
                        object code)
        {
            HexagonLandXMLCodelistCodeGroupCodeAreaCode groupCodeAreaCode = new HexagonLandXMLCodelistCodeGroupCodeAreaCode();
            // Style details are written only for a FeatureStyle; any other style leaves line
            // style, hatch, colours and classification unset while attributes are still exported.
            if (((ICode) code).Style is FeatureStyle featureStyle)
            {
#if OTHER_DOMAIN_VERSION // FeatureStyle.LineStyle, ToHexagonLineStyle (guarded above)
                groupCodeAreaCode.lineStyle = ToHexagonLineStyle(featureStyle.LineStyle);
#endif
                // The hatch pattern is written as the numeric value of the enum, so renumbering
                // HatchStyle members changes the exported file.
#if OTHER_DOMAIN_VERSION // FeatureStyle.HatchStyle
                groupCodeAreaCode.HatchStyle = ((int)featureStyle.HatchStyle).ToString(CultureInfo.InvariantCulture);
#endif
                // Transparent colours are omitted rather than written, so a reader falls back to
                // its own default colour.
#if OTHER_DOMAIN_VERSION // CS0023, ToCss (guarded above)
                if (!featureStyle.StrokeColor.IsTransparent)
                    groupCodeAreaCode.Color = ToCss(featureStyle.StrokeColor);
#endif
#if OTHER_DOMAIN_VERSION // CS0023, ToCss (guarded above)
                if (!featureStyle.ShadingColor.IsTransparent)
                    groupCodeAreaCode.FillColor = ToCss(featureStyle.ShadingColor);
#endif
#if OTHER_DOMAIN_VERSION // FeatureStyle.ClassificationStyle
                groupCodeAreaCode.Classification = featureStyle.ClassificationStyle.Name;
#endif
            }

            if (((ICode) code).Attributes.Any())
            {
                // Attributes for which CreateHexagonCodeAttributesType returns null are dropped;
                // if none remain, Description stays null instead of becoming an empty array.
                List<CodeAttributesType> list = ((ICode) code).Attributes.Select(new Func<ICodeAttribute, CodeAttributesType>(CreateHexagonCodeAttributesType)).Where(attribute => attribute != null).ToList();
                if (list.Any())
                    groupCodeAreaCode.Description = list.ToArray();
            }
            return groupCodeAreaCode;
        }
    }
}
