using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V15;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Area = Alrinor.Sprout.Dom.Features.Area;
using Line = Alrinor.Sprout.Dom.Features.Line;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml15FileImport : LandXml12FileImport
    {
        private void CreateAreas()
        {
            // Only parcels flagged as area parcels become areas; parcels inside a Parcels group
            // that are not Parcel elements are skipped.
#if OTHER_DOMAIN_VERSION // Area.AlternateName, GetCurvesInfo (guarded above), Parcels.Items, Resources (guarded above)
            foreach (
                var parcel in RawLandXml.Items.OfType<Parcels>().SelectMany(it => it.Items).OfType<Parcel>().Where(it => it.IsAreaParcel()))
            {
                var polygon = new Polygon(
                    parcel.Items.OfType<CoordGeom>().SelectMany(it => GetCurvesInfo(it)).Select(it => it.ValidCurve).WhereNotNull(), DimensionKind.Planar);

                // A parcel with no usable outer ring (all curves invalid or missing) is skipped
                // silently rather than rejected.
                if (polygon.OuterBoundaryCount <= 0)
                {
                    continue;
                }

                var area = new Area { Shape = polygon };

                // The area code takes precedence over the parcel name as the lookup key;
                // ProcessAreas later finds areas by this key.
                area.AlternateName = string.IsNullOrEmpty(parcel.AreaCode) ? parcel.Name : parcel.AreaCode;

                if (parcel.Feature != null)
                {
                    // Only the first feature element of the parcel supplies coded attributes.
                    ProcessAreaCodes(area, parcel.Feature.FirstOrDefault().ToDictionary());
                }

                if (!string.IsNullOrEmpty(area.AlternateName))
                {
                    // Registration happens before validation, so an invalid area is recorded under
                    // its name before the import is aborted.
                    Areas.TryAddChecked(area.AlternateName, area);
                }

                // One invalid area fails the whole import rather than being skipped.
                if (!area.IsValid)
                {
                    throw new InvalidDataException(Resources.ERROR_IMPORT_WRONG_FILE_FORMAT);
                }
            }
#endif
        }

        private void CreateLines()
        {
#if OTHER_DOMAIN_VERSION // GetCurvesInfo (guarded above), Line.AlternateName, PlanFeatures.Items, Resources (guarded above)
            foreach (var parcel in this.RawLandXml.Items.OfType<PlanFeatures>().SelectMany(it => it.Items).OfType<PlanFeature>().Where(it => it.HasValidLine()))
            {
                var multiLineString = new Polyline(
                    parcel.Items.OfType<CoordGeom>().SelectMany(it => GetCurvesInfo(it)).Select(it => it.ValidCurve).WhereNotNull(), DimensionKind.Planar);

                if (multiLineString.Count <= 0)
                {
                    continue;
                }

                // A single part is stored as that plain line shape; two or more parts keep the
                // multi-part polyline.
                var line = new Line { Shape = multiLineString.Count > 1 ? multiLineString : multiLineString[0] };
                line.AlternateName = parcel.Name;
                // Only the first Feature child of the plan feature supplies coded attributes.
                ProcessLineCodes(line, parcel.Items.OfType<Feature>().FirstOrDefault().ToDictionary());

                if (!string.IsNullOrEmpty(line.AlternateName))
                {
                    Lines.TryAddChecked(line.AlternateName, line);
                }

                // As with areas, the line is already recorded by name when an invalid one aborts
                // the import.
                if (!line.IsValid)
                {
                    throw new InvalidDataException(Resources.ERROR_IMPORT_WRONG_FILE_FORMAT);
                }
            }
#endif
        }

        /// <summary>
        /// Must run after CreateAreas, since extended parcels are matched to areas already recorded
        /// by name.
        /// </summary>
        private void ProcessAreas()
        {
            var parcels = rawHexagonLandXml?.Parcel;

            if (parcels == null)
            {
                return;
            }

            foreach (var parcel in parcels)
            {
                // Extended entries with no matching area are ignored.
                if (!Areas.TryGetValue(parcel.name, out var area))
                {
                    continue;
                }

                if (parcel.OnboardImages != null && parcel.OnboardImages.Any())
                {
                    // References that yield no image are skipped; every remaining image is linked
                    // to the area.
                    foreach (var image in from docFileRef
                                          in parcel.OnboardImages
                                          let image = GetOrCreateImage(docFileRef)
                                          where image != null
                                          select image)
                    {
#if OTHER_DOMAIN_VERSION // Image.Features
                        image.Features.Add(area);
#endif
                    }
                }

                var areaCode = parcel.AreaCode;

                if (areaCode == null)
                {
                    continue;
                }

                // A code with no reference, no complete code and group pair, and the default style
                // carries nothing to apply, so existing attributes are left unchanged.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLParcelAreaCodeStyle
                if (string.IsNullOrEmpty(areaCode.codeRef)
                    && (string.IsNullOrEmpty(areaCode.code) || string.IsNullOrEmpty(areaCode.codeGroup))
                    && areaCode.style == default(HexagonLandXMLParcelAreaCodeStyle))
                {
                    continue;
                }
#endif

                ProcessAreaCodes(area, areaCode);
            }
        }

        /// <summary>
        /// Must run after CreateLines for the same name lookup; it mirrors ProcessAreas for plan
        /// features.
        /// </summary>
        private void ProcessLines()
        {
            var planFeatures = rawHexagonLandXml?.PlanFeature;

            if (planFeatures == null)
            {
                return;
            }

            foreach (var planFeature in planFeatures)
            {
                if (planFeature.name == null || !Lines.TryGetValue(planFeature.name, out var line))
                {
                    continue;
                }

                if (planFeature.DocFileRef != null && planFeature.DocFileRef.Any())
                {
                    foreach (var image in from docFileRef
                                          in planFeature.DocFileRef
                                          let image = GetOrCreateImage(docFileRef)
                                          where image != null
                                          select image)
                    {
#if OTHER_DOMAIN_VERSION // Image.Features
                        image.Features.Add(line);
#endif
                    }
                }

                var lineCode = planFeature.LineCode;

                if (lineCode == null)
                {
                    continue;
                }

                // Same empty-code rule as for areas, using the plan feature line code style.
#if OTHER_DOMAIN_VERSION // HexagonLandXMLPlanFeatureLineCodeStyle
                if (string.IsNullOrEmpty(lineCode.codeRef)
                    && (string.IsNullOrEmpty(lineCode.code) || string.IsNullOrEmpty(lineCode.codeGroup))
                    && lineCode.style == default(HexagonLandXMLPlanFeatureLineCodeStyle))
                {
                    continue;
                }
#endif

                ProcessLineCodes(line, lineCode);
            }
        }
    }
}
