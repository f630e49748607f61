using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        private readonly List<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLParcel> hexagonXmlParcels;

        private readonly List<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPlanFeature> hexagonXmlPlanFeatures;

        private readonly Dictionary<ICameraCalibration, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraCalibrations;

        private readonly Dictionary<IChipWindow, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows;

        private readonly Dictionary<IImage, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupTPSImage> images;

        private readonly Dictionary<IInteriorOrientation, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyTPSCalibrationInteriorOrientation> interiorOrientations;

        private readonly Dictionary<IPanorama, Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurveyInstrumentSetupPanoramaImage> panoramas;

        private Dictionary<IMetadataProvider, IList<Image>> assignedImages;

        private readonly Dictionary<string, IScan> scans;

        private readonly IdentitySet<IAlignment> processedHexagonAlignments;

        private readonly List<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLPoint> hexagonXmlPoints;

        private readonly List<Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXMLSurvey> hexagonXmlSurveys;

        private readonly Alrinor.Sprout.Data.LandXml.HeXml.V16.HexagonLandXML rawHexagonLandXml;

        /// <summary>
        /// Returns false when the table yields no code list. The units and rule set are already
        /// added to LandXmlItems by then, but RawLandXml.Items is assigned only on the true path.
        /// </summary>
        public bool ExportCodeTable(Alrinor.Sprout.Dom.Coding.ICodeTable codeTable, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }

            this.DataContext = context;
            // The query cache comes from this context, so it must be replaced here before any code
            // or unit lookup runs.
#if OTHER_DOMAIN_VERSION
            QueryCache = (Sprout.Dom.Cache.IQueryCache)context.CreateTempCache();
#endif
            // Units and the file rule set go into LandXmlItems ahead of the Hexagon block, so they
            // come first in the written Items order.
            LandXmlItems.Add(CreateUnits(context));
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            LandXmlItems.Add(HexagonTPS1200LandXMLFileRuleSet(context));
#endif

#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            HexagonLandXMLCodelist hexagonLandXmlCodelist = CreateHexagonCodeList(codeTable);
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (hexagonLandXmlCodelist == null)
            {
                return false;
            }
#endif

            // The file always carries exactly one code list, built from the single table passed
            // in.
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            rawHexagonLandXml.Codelist = new HexagonLandXMLCodelist[1] { hexagonLandXmlCodelist };
#endif
            LandXmlItems.Add(this.rawHexagonLandXml);
            // Items is assigned only after every part has been added to LandXmlItems.
            RawLandXml.Items = LandXmlItems.ToArray();
            return true;
        }

        private static CodeAttributesTypeInteger CreateCodeAttributesTypeInteger(ICodeAttribute codeAttribute)
        {
            CodeAttributesTypeInteger codeAttributesTypeInteger = new CodeAttributesTypeInteger();
            // The default is written only when it is boxed as an int. Any other numeric type, such
            // as a long, leaves the default out.
            if (codeAttribute.DefaultValue is int)
            {
                codeAttributesTypeInteger.defaultValue = LandXmlFileExtensions.ToString(codeAttribute.DefaultValue, CultureInfo.InvariantCulture);
            }

            // A non-empty choice list takes precedence and returns early, so any range on the same
            // attribute is not exported.
            if (codeAttribute.Choicelist != null && codeAttribute.Choicelist.Any())
            {
                List<CodeAttributesTypeIntegerIntegerChoiceListIntegerList> list = codeAttribute.Choicelist.Select((object o) => new CodeAttributesTypeIntegerIntegerChoiceListIntegerList
                {
                    value = LandXmlFileExtensions.ToString(o, CultureInfo.InvariantCulture)
                }).ToList();
                if (list.Any())
                {
                    codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerChoiceList
                    {
                        integerList = list.ToArray()
                    };
                }
                return codeAttributesTypeInteger;
            }

            // The range is written only when both ends are boxed ints. With one end missing, no
            // range element is produced.
            if (codeAttribute.RangeFrom is int && codeAttribute.RangeTo is int)
            {
                codeAttributesTypeInteger.Item = new CodeAttributesTypeIntegerIntegerRange
                {
                    integerRangeFrom = LandXmlFileExtensions.ToString(codeAttribute.RangeFrom, CultureInfo.InvariantCulture),
                    integerRangeTo = LandXmlFileExtensions.ToString(codeAttribute.RangeTo, CultureInfo.InvariantCulture)
                };
            }
            return codeAttributesTypeInteger;
        }

        private static CodeAttributesTypeReal CreateCodeAttributesTypeReal(ICodeAttribute codeAttribute)
        {
            CodeAttributesTypeReal codeAttributesTypeReal = new CodeAttributesTypeReal();
            // Unboxing to double needs a boxed double. A boxed int or float here throws
            // InvalidCastException.
            if (codeAttribute.DefaultValue != null)
            {
                double defaultValue = (double)codeAttribute.DefaultValue;
                // NaN stands for "no default", so the value is left out. The Specified flag has to
                // be set for the serializer to write it.
                if (!double.IsNaN(defaultValue))
                {
                    codeAttributesTypeReal.defaultValue = defaultValue;
                    codeAttributesTypeReal.defaultValueSpecified = true;
                }
            }

            // Each choice must be a boxed double. As with integers, a non-empty choice list wins
            // over the range and returns early.
            if (codeAttribute.Choicelist != null && codeAttribute.Choicelist.Any())
            {
                List<CodeAttributesTypeRealRealChoiceListRealList> list = codeAttribute.Choicelist.Select((object o) => new CodeAttributesTypeRealRealChoiceListRealList
                {
                    value = (double)o
                }).ToList();
                if (list.Any())
                {
                    codeAttributesTypeReal.Item = new CodeAttributesTypeRealRealChoiceList
                    {
                        realList = list.ToArray()
                    };
                }
                return codeAttributesTypeReal;
            }

            if (codeAttribute.RangeFrom != null && codeAttribute.RangeTo != null)
            {
                double rangeFrom = (double)codeAttribute.RangeFrom;
                double rangeTo = (double)codeAttribute.RangeTo;
                // The range is written only when both ends are real numbers. If either end is NaN,
                // the whole range is dropped, not written half-filled.
                if (!double.IsNaN(rangeFrom) && !double.IsNaN(rangeTo))
                {
                    codeAttributesTypeReal.Item = new CodeAttributesTypeRealRealRange
                    {
                        realRangeFrom = rangeFrom,
                        realRangeFromSpecified = true,
                        realRangeTo = rangeTo,
                        realRangeToSpecified = true
                    };
                }
            }
            return codeAttributesTypeReal;
        }

        private static CodeAttributesTypeText CreateCodeAttributesTypeText(ICodeAttribute codeAttribute)
        {
            CodeAttributesTypeText codeAttributesTypeText = new CodeAttributesTypeText();
            object defaultValue = codeAttribute.DefaultValue;
            string text = defaultValue != null ? LandXmlFileExtensions.ToString(defaultValue, CultureInfo.InvariantCulture) : null;
            // An empty default string is treated as absent, so no empty defaultValue attribute is
            // written.
            if (!string.IsNullOrEmpty(text))
            {
                codeAttributesTypeText.defaultValue = text;
            }

            // Text attributes have no range form. Every choice must be a string, or the cast
            // throws.
            if (codeAttribute.Choicelist != null && codeAttribute.Choicelist.Any())
            {
                List<CodeAttributesTypeTextTextChoiceListTextList> list = codeAttribute.Choicelist.Select((object o) => new CodeAttributesTypeTextTextChoiceListTextList
                {
                    value = (string)o
                }).ToList();
                if (list.Any())
                {
                    codeAttributesTypeText.Item = new CodeAttributesTypeTextTextChoiceList
                    {
                        textList = list.ToArray()
                    };
                }
            }
            return codeAttributesTypeText;
        }

        private static HexagonLandXMLCodelistCodeGroupCodeAreaCode CreateHexagonAreaCode(object code)
        {
            HexagonLandXMLCodelistCodeGroupCodeAreaCode hexagonLandXmlCodelistCodeGroupCodeAreaCode = new HexagonLandXMLCodelistCodeGroupCodeAreaCode();
            // Styling is exported only for FeatureStyle. Any other style type, or none, leaves all
            // stroke and fill fields unset.
            FeatureStyle featureStyle = ((ICode)code).Style as FeatureStyle;
            if (featureStyle != null)
            {
                hexagonLandXmlCodelistCodeGroupCodeAreaCode.strokeType = featureStyle.StrokePattern.ToString();
                hexagonLandXmlCodelistCodeGroupCodeAreaCode.strokeThickness = featureStyle.GetStrokeThickness7200Dpi().ToString(CultureInfo.InvariantCulture);
                // Transparent colours are left out rather than written as RGB, so a reader sees no
                // stroke colour instead of an opaque one.
                if (!featureStyle.StrokeColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION
                    hexagonLandXmlCodelistCodeGroupCodeAreaCode.strokeColor = featureStyle.StrokeColor.ToRgbString();
#endif
                }
                // The fill pattern is still written even when the shading colour is transparent
                // and fillColor is omitted.
                if (!featureStyle.ShadingColor.IsTransparent())
                {
#if OTHER_DOMAIN_VERSION
                    hexagonLandXmlCodelistCodeGroupCodeAreaCode.fillColor = featureStyle.ShadingColor.ToRgbString();
#endif
                }
                hexagonLandXmlCodelistCodeGroupCodeAreaCode.fillType = featureStyle.ShadingPattern.ToString();
            }

            if (((ICode)code).Attributes.Any())
            {
                // Attributes for which no converter result is produced (null) are dropped. If none
                // remain, CodeAttributes stays null instead of becoming an empty array.
                List<CodeAttributesType> list = ((IEnumerable<ICodeAttribute>)((ICode)code).Attributes).Select(CreateHexagonCodeAttributesType).Where((CodeAttributesType codeAttributesType) => codeAttributesType != null).ToList();
                if (list.Any())
                {
                    hexagonLandXmlCodelistCodeGroupCodeAreaCode.CodeAttributes = list.ToArray();
                }
            }
            return hexagonLandXmlCodelistCodeGroupCodeAreaCode;
        }
    }
}
