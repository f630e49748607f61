/*
 * Turns LandXML plan feature-line codes and parcel data into domain features, codes, code groups,
 * styles and areas. ImportFeatureLine maps one line code's color, line style, value, description,
 * group and attributes onto a feature, a code instance, a code added to its group, and a style
 * shared by the feature and the code. ImportParcelAreas builds an Area from each parcel's
 * coordinate geometry and stores it in Areas under the parcel name or oid. ImportParcels only
 * handles Hexagon parcels whose name is already a key in Areas, so it finds nothing unless areas
 * were imported first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;

namespace LandXmlImport
{
    internal sealed partial class BaselineAccessors : ImportBase.AccessorBase
    {
        private void ImportFeatureLine(IFeature a, HexagonLandXMLPlanFeatureLineCode b)
        {
            // CreateFeatureStyle runs on the first read of Value, and the stroke-pattern step
            // below always reads it, so one style object is shared by the feature and the code.
            Lazy<FeatureStyle> lazyModelStyle = new Lazy<FeatureStyle>(CreateFeatureStyle);

            CodeInstance planCodeInstance = null;
            CodeGroup planCodeGroup = null;
            Code planCode = null;

            // style
            uint drawingColor;
            // TrimStart removes any leading '0' and 'x' characters, so "0xFF8000" becomes "FF8000"
            // and parses to 0xFF8000. PadLeft turns a fully trimmed string such as "0x0" back into
            // "0", which parses to zero. If the text is not valid hex, the stroke color is left
            // unset.
            if (!String.IsNullOrEmpty((string)GetLineCodeColor(b))
                && uint.TryParse(((string)GetLineCodeColor(b)).TrimStart('0', 'x').PadLeft(1, '0'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out drawingColor))
            {
                SetStrokeColor(lazyModelStyle.Value, ColorFromRgb(drawingColor));
            }
            SetStrokePattern(lazyModelStyle.Value, ConvertLineStyleType(GetLineCodeStyle(b)));

            if (!String.IsNullOrEmpty((string)GetLineCodeValue(b)))
            {
                // A non-empty code value creates both the feature's code instance, tied to
                // DataSource, and a Line-kind code definition.
                planCodeInstance = new CodeInstance((string)GetLineCodeValue(b), DataSource);
                planCode = new Code((string)GetLineCodeValue(b), CodeKind.Line);
            }

            // description
            if (!String.IsNullOrEmpty((string)GetLineCodeDescription(b)))
            {
                if (planCode == null)
                {
                    // A description without a value still produces a code, built from the same
                    // value string, which may be null or empty here.
                    planCode = new Code((string)GetLineCodeValue(b), CodeKind.Line);
                }
                SetCodeDescription(planCode, GetLineCodeDescription(b));
            }

            if (!String.IsNullOrEmpty((string)GetLineCodeGroup(b)))
            {
                planCodeGroup = new CodeGroup((string)GetLineCodeGroup(b));
            }

            // add attributes if defined
            if (GetLineCodeAttribute(b) != null)
            {
                // Attributes force a code instance and a code to exist even when no value was
                // given. The data source is then set separately because the parameterless
                // constructor does not take it.
                if (planCodeInstance == null)
                {
                    planCodeInstance = new CodeInstance();
                    SetCodeInstanceDataSource(planCodeInstance, DataSource);
                }

                if (planCodeInstance.Attributes == null)
                {
                    planCodeInstance.Attributes = new Dictionary<string, object>();
                }

                if (planCode == null)
                {
                    planCode = new Code();
                    SetCodeKind(planCode, CodeKind.Line);
                }

                // attribute
                foreach (var attribute in (AttributeType[])GetLineCodeAttribute(b))
                {
                    // TryAdd keeps the first value for a repeated attribute name. The code's
                    // attribute list still gets one entry for each attribute read.
                    DictionaryExtensions.TryAdd<string, object>(planCodeInstance.Attributes, (string)GetAttributeName(attribute), GetAttributeValue(attribute));
                    planCode.Attributes.Add(new CodeAttribute((string)GetAttributeName(attribute)));
                }
            }

            if (planCode != null && planCodeGroup != null)
            {
                planCodeGroup.Codes.Add(planCode);
            }

            // An instance built only from attributes has no code string, so it is not attached to
            // the feature.
            if (planCodeInstance != null && !String.IsNullOrEmpty((string)GetCodeInstanceCode(planCodeInstance)))
            {
                GetOrAddFeatureCode(a, planCodeInstance);
            }

            // The group is added to the code table only when both the group and its code pass
            // validation.
            if (planCodeGroup != null && IsDomainObjectValid(planCodeGroup) && planCode != null && IsDomainObjectValid(planCode))
            {
                AddCodeGroup2(CodeTableBuilder, planCodeGroup);
            }

            if (lazyModelStyle.IsValueCreated && IsDomainObjectValid(lazyModelStyle.Value))
            {
                SetFeatureStyle(a, lazyModelStyle.Value);

                if (planCode != null)
                {
                    SetCodeStyle(planCode, lazyModelStyle.Value);
                }
            }
        }

        private void ImportParcelAreas()
        {
            // Collects Parcel entries from every Parcels element in the file, kept only if they
            // pass HasNonNullParcels.
            var parcels = ((IEnumerable)GetLandXmlItems(GetLandXml())).OfType<Parcels>()
                .SelectMany<Parcels, Parcel>(GetParcels)
                .Where<Parcel>(HasNonNullParcels);

            foreach (var parcel in parcels)
            {
                var coordGeoms = ((IEnumerable)GetParcelItems(parcel)).OfType<CoordGeom>();
                // All CoordGeom items of a parcel are combined into one 3D polygon. A parcel that
                // yields no outer boundary is skipped.
                var polygon = new Polygon(coordGeoms.SelectMany<CoordGeom, ICurve>(ToCurves), DimensionKind.ThreeD);
                if (GetOuterBoundaryCount(polygon) <= 0)
                {
                    continue;
                }

                var area = new Area();
                SetFeatureShape(area, polygon);
                // The parcel name is used as the id, falling back to the oid when the name is
                // empty.
                SetFeatureId(area, !String.IsNullOrEmpty((string)GetParcelName(parcel)) ? GetParcelName(parcel) : GetParcelOid(parcel));

                if (GetParcelFeature(parcel) != null)
                {
                    // The first parcel feature matching the lookup key is converted into a line
                    // code whose settings are applied to the area's codes.
                    var feature = ((IEnumerable<Feature>)GetParcelFeature(parcel)).FirstOrDefault<Feature>(MatchesLookupKeyB);
                    ProcessAreaCodes(area, LandXmlFileExtensions.ToPlanFeatureLineCode(feature));
                }

                // Areas without an id are never stored, so ImportParcels cannot find them later.
                if (!String.IsNullOrEmpty((string)GetFeatureId(area)))
                {
                    ModelExtension.TryAddChecked<string, Area, Area>(Areas, (string)GetFeatureId(area), area);
                }

                // Validity is checked after storing, so an invalid area stops the whole import
                // with InvalidDataException.
                if (!IsDomainObjectValid(area))
                {
                    throw new InvalidDataException();
                }
            }
        }

        private void ImportParcels()
        {
            if (surveySource == null)
            {
                return;
            }

            var parcels = (HexagonLandXMLParcel[])GetHexagonParcel(surveySource);
            if (parcels == null)
            {
                return;
            }

            foreach (var parcel in parcels)
            {
                Area area;
                if (!Areas.TryGetValue((string)GetHexagonParcelName(parcel), out area))
                {
                    continue;
                }

                // Only the first onboard image reference is used, and it is ignored if it cannot
                // be resolved.
                if (GetParcelOnboardImages(parcel) != null
                    && ((IEnumerable<DocFileRef>)GetParcelOnboardImages(parcel)).FirstOrDefault() != null)
                {
                    DocFileRef docRef = ((IEnumerable<DocFileRef>)GetParcelOnboardImages(parcel)).FirstOrDefault();
                    Image image = ResolveImage(docRef);
                    if (image != null)
                    {
                        // set area image
                        AddImageOwner(image, area);
                    }
                }

                var parcelAreaCode = (HexagonLandXMLParcelAreaCode)GetParcelAreaCode(parcel);
                if (parcelAreaCode == null)
                {
                    continue;
                }

                // Area codes are exported when there is a color, or both a value and a group, or a
                // non-zero style.
                if (!String.IsNullOrEmpty((string)GetAreaCodeColor(parcelAreaCode))
                    || (!String.IsNullOrEmpty((string)GetAreaCodeValue(parcelAreaCode)) && !String.IsNullOrEmpty((string)GetAreaCodeGroup(parcelAreaCode)))
                    || (int)GetAreaCodeStyle(parcelAreaCode) != 0)
                {
                    ExportFeatureCodes(area, parcelAreaCode);
                }
            }
        }
    }
}
