using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        private readonly List<HexagonLandXMLPoint> hexagonXmlPoints;
        private readonly List<HexagonLandXMLSurvey> hexagonXmlSurveys;
        private readonly HexagonLandXML rawHexagonLandXml;
        private readonly List<HexagonLandXMLParcel> hexagonXmlParcels;
        private readonly List<HexagonLandXMLPlanFeature> hexagonXmlPlanFeatures;

        private readonly Dictionary<ICameraCalibration, HexagonLandXMLSurveyTPSCalibrationCameraInfo> cameraCalibrations;
        private readonly Dictionary<IChipWindow, HexagonLandXMLSurveyTPSCalibrationChipWindow> chipWindows;
        private readonly Dictionary<IImage, HexagonLandXMLSurveyInstrumentSetupTPSImage> images;
        private readonly Dictionary<IInteriorOrientation, HexagonLandXMLSurveyTPSCalibrationInteriorOrientation> interiorOrientations;
        private readonly Dictionary<IPanorama, HexagonLandXMLSurveyInstrumentSetupPanoramaImage> panoramas;
        private Dictionary<Alrinor.Sprout.Model.IMetadataProvider, IList<Alrinor.Sprout.Dom.Imaging.Image>> assignedImages;

        private readonly IdentitySet<IAlignment> processedHexagonAlignments;
        private readonly Dictionary<string, IScan> scans;

        internal static HeXml19FileExport Instance = null;

        #region Implementation

        /// <summary>
        /// Items are added in file order: units, then project, then the root that carries the code
        /// list. If no code list can be built, the method returns false before WriteObject and
        /// nothing is written, but the units and project entries stay in LandXmlItems.
        /// </summary>
        public bool ExportCodeTable(ICodeTable codeTable, DataContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException(nameof(context));
            }


            this.DataContext = context;

            // DataContext and QueryCache are set before any Create call, because the Create
            // helpers below run against them.
#if OTHER_DOMAIN_VERSION // DataContext.GetQueryInterface
            QueryCache = context.GetQueryInterface<IQueryCache>();
#endif

            LandXmlItems.Add(this.CreateUnits(context));
#if OTHER_DOMAIN_VERSION // HeXml19FileExport.CreateProject
            LandXmlItems.Add(this.CreateProject(context));
#endif

            var codeList = this.CreateHexagonCodeList(codeTable);
            if (codeList == null)
            {
                return false;
            }

            var result = new[] { codeList };
            this.rawHexagonLandXml.Codelist = result;
            LandXmlItems.Add(this.rawHexagonLandXml);

#if OTHER_DOMAIN_VERSION // LandXML.WriteObject
            RawLandXml.WriteObject(LandXmlItems.ToArray());
#endif
            return true;
        }

        /// <summary>
        /// Builds the attribute values of one code instance, in the order of the code's attribute
        /// definitions. Returns null if the code is null or no value matches.
        /// </summary>
        private static AttributeType[] CreateAttributeTypes(object codeInstance, object code)
        {
            var attributes = new List<AttributeType>();

            // This cast runs before the null check on code, so codeInstance must always be an
            // ICodeInstance.
            IDictionary<string, object> codeType = ((ICodeInstance)codeInstance).Attributes;
            if (code == null)
            {
                return null;
            }

            List<ICodeAttribute> codeAttributes = ((ICode)code).Attributes;
            if (codeAttributes != null && codeType != null && codeType.Count > 0)
            {
                for (int index = 0; index < codeAttributes.Count; index++)
                {
                    ICodeAttribute codeAttribute = codeAttributes[index];
#if OTHER_DOMAIN_VERSION // HeXml19FileExport.GetCodeAttributeName
                    string attributeName = HeXml19FileExport.GetCodeAttributeName(codeAttribute);
#endif
#if OTHER_DOMAIN_VERSION // attributeName guarded above
                    if (!codeType.ContainsKey(attributeName))
                    {
                        continue;
                    }
#endif

#if OTHER_DOMAIN_VERSION // attributeName guarded above
                    object value = codeType[attributeName];
#endif
                    // The invariant culture keeps the output locale-independent, so 1.5 is written
                    // as "1.5" and never as "1,5".
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'object' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
                    string text = value == null ? null : Conversion.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
#endif

                    var attribute = new AttributeType();
#if OTHER_DOMAIN_VERSION // attributeName guarded above
                    attribute.name = attributeName;
#endif
                    // A null value is still written, as an empty string, so the attribute and its
                    // index stay in the output.
#if OTHER_DOMAIN_VERSION // text guarded above
                    attribute.value = text ?? string.Empty;
#endif
                    // Index is the 1-based position in the code's full attribute list, not among
                    // the written ones. If the code defines A, B and C and the instance holds only
                    // A and C, they get indexes 1 and 3.
                    attribute.index = index + 1;
                    attribute.indexSpecified = true;
                    attributes.Add(attribute);
                }
            }

            // The method returns null rather than an empty array when no attribute matched.
            if (attributes.Count == 0)
            {
                return null;
            }

            return attributes.ToArray();
        }

        private static CodeAttributesTypeInteger CreateCodeAttributesTypeInteger(object codeAttribute)
        {
            var type = new CodeAttributesTypeInteger();
            List<CodeAttributesTypeIntegerIntegerChoiceListIntegerList> source;
            CodeAttributesTypeIntegerIntegerChoiceList choice;
            if (((ICodeAttribute)codeAttribute).DefaultValue is int integer)
            {
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'int' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
                type.integerDefaultValue = Conversion.ToString(integer, System.Globalization.CultureInfo.InvariantCulture);
#endif
            }

            // A non-empty choice list takes precedence, and the method returns before any range is
            // written.
            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                source = ((ICodeAttribute)codeAttribute).Choicelist.Select(
                    p => new CodeAttributesTypeIntegerIntegerChoiceListIntegerList
                    {
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'object' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
                        Value = Conversion.ToString(p, System.Globalization.CultureInfo.InvariantCulture)
#endif
                    }).ToList();

                if (source.Any())
                {
                    choice = new CodeAttributesTypeIntegerIntegerChoiceList();
                    choice.integerList = source.ToArray();
                    type.Item = choice;
                }

                return type;
            }

            // A range is written only when both bounds are boxed ints. A null, long or double
            // bound means no range at all.
            if (!(((ICodeAttribute)codeAttribute).RangeFrom is int) || !(((ICodeAttribute)codeAttribute).RangeTo is int))
            {
                return type;
            }

            var range = new CodeAttributesTypeIntegerIntegerRange();
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'object' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
            range.integerRangeFrom = Conversion.ToString(((ICodeAttribute)codeAttribute).RangeFrom, System.Globalization.CultureInfo.InvariantCulture);
#endif
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'object' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
            range.integerRangeTo = Conversion.ToString(((ICodeAttribute)codeAttribute).RangeTo, System.Globalization.CultureInfo.InvariantCulture);
#endif
            type.Item = range;

            return type;
        }

        /// <summary>
        /// DefaultValue and the range bounds are unboxed directly, so each must be a boxed double
        /// when not null. A boxed int throws InvalidCastException.
        /// </summary>
        private static CodeAttributesTypeReal CreateCodeAttributesTypeReal(object codeAttribute)
        {
            var type = new CodeAttributesTypeReal();
            if (((ICodeAttribute)codeAttribute).DefaultValue != null)
            {
                var defaultValue = (double)((ICodeAttribute)codeAttribute).DefaultValue;
                // NaN stands for "no default", so nothing is marked as specified.
                if (!double.IsNaN(defaultValue))
                {
                    type.realDefaultValue = defaultValue;
                    type.realDefaultValueSpecified = true;
                }
            }

            // As for integers, a choice list suppresses the range.
            if (((ICodeAttribute)codeAttribute).Choicelist != null && ((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                var list = ((ICodeAttribute)codeAttribute).Choicelist.Select(
                        p => new CodeAttributesTypeRealRealChoiceListRealList
                        {
                            Value = Convert.ToDouble(p)
                        }).ToList();

                if (list.Any())
                {
                    var choiceList = new CodeAttributesTypeRealRealChoiceList();
                    choiceList.realList = list.ToArray();

                    type.Item = choiceList;
                }

                return type;
            }

            if (((ICodeAttribute)codeAttribute).RangeFrom == null || ((ICodeAttribute)codeAttribute).RangeTo == null)
            {
                return type;
            }

            var from = (double)((ICodeAttribute)codeAttribute).RangeFrom;
            var to = (double)((ICodeAttribute)codeAttribute).RangeTo;
            // A NaN in either bound drops the whole range, never half of it.
            if (double.IsNaN(from) || double.IsNaN(to))
            {
                return type;
            }

            var range = new CodeAttributesTypeRealRealRange();
            range.realRangeFrom = from;
            range.realRangeFromSpecified = true;
            range.realRangeTo = to;
            range.realRangeToSpecified = true;

            type.Item = range;

            return type;
        }

        private static CodeAttributesTypeText CreateCodeAttributesTypeText(object codeAttribute)
        {
            var type = new CodeAttributesTypeText();

            object item = ((ICodeAttribute)codeAttribute).DefaultValue;
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'object' to 'IPosition', CS1503 Argument 2: cannot convert from 'System.Globalization.CultureInfo' to 
            string defaultValue = item == null ? null : Conversion.ToString(item, System.Globalization.CultureInfo.InvariantCulture);
#endif
            // An empty default text is treated like a missing one and is not written.
#if OTHER_DOMAIN_VERSION // defaultValue guarded above
            if (!string.IsNullOrEmpty(defaultValue))
            {
                type.textDefaultValue = defaultValue;
            }
#endif

            if (((ICodeAttribute)codeAttribute).Choicelist == null || !((ICodeAttribute)codeAttribute).Choicelist.Any())
            {
                return type;
            }

            // The cast requires string elements; any other element type throws
            // InvalidCastException, while a null element passes through as null.
            var list = ((ICodeAttribute)codeAttribute).Choicelist.Select(
                    p => new CodeAttributesTypeTextTextChoiceListTextList
                    {
                        Value = (string)p
                    }).ToList();

            if (list.Any())
            {
                var choiceList = new CodeAttributesTypeTextTextChoiceList();
                choiceList.textList = list.ToArray();

                type.Item = choiceList;
            }

            return type;
        }
        #endregion
    }
}
