using System;
using System.IO;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl;
using Line = Alrinor.Sprout.Dom.Features.Line;
using Feature = Alrinor.Sprout.Data.LandXml.V12.Feature;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        private void CreateAreas()
        {
            foreach (var parcel in this.RawLandXml.Items.OfType<Parcels>().SelectMany(pf => pf.Parcel).Where(pf => pf != null))
            {
#if OTHER_DOMAIN_VERSION
                var areaShape = new Polygon(parcel.Items.OfType<CoordGeom>().SelectMany(cg => this.CreateParcelCurves(cg)).Select(c => c.Curve).WhereNotNull(), DimensionKind.TwoD);
#endif

                // Parcels with no mappable curves are skipped silently rather than failing
                // validation.
#if OTHER_DOMAIN_VERSION
                if (areaShape.Count == 0)
                {
                    continue;
                }
#endif

                // The parcel name becomes the feature id when staId is null or empty.
#if OTHER_DOMAIN_VERSION
                var area = new Area { Shape = areaShape, FeatureId = string.IsNullOrEmpty(parcel.staId) ? parcel.name : parcel.staId };
#endif

                if (parcel.Feature != null)
                {
                    // Only the first Feature of the parcel provides the area codes.
                    var areaCodes = parcel.Feature.FirstOrDefault().ToDictionary();

#if OTHER_DOMAIN_VERSION
                    ProcessAreaCodes(area, areaCodes);
#endif
                }

#if OTHER_DOMAIN_VERSION
                var areaName = area.Name();
#endif

#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(areaName))
                {
                    // An area is registered before the validity check, so an area without a name
                    // is never added to the map before the import stops.
                    this.Areas.TryAddChecked(areaName, area);
                }
#endif

#if OTHER_DOMAIN_VERSION
                if (!area.IsValid())
                {
                    throw new InvalidDataException("Areas must have a name defined");
                }
#endif
            }
        }

        private void CreateLines()
        {
            foreach (var planFeature in this.RawLandXml.Items.OfType<PlanFeatures>().SelectMany(pf => pf.PlanFeature).Where(pf => pf != null))
            {
#if OTHER_DOMAIN_VERSION
                var lineShape = new Polyline(
                    planFeature.Items.OfType<CoordGeom>().SelectMany(c => this.CreatePlanFeatureCurves(c)).Select(c => c.Curve).WhereNotNull(), DimensionKind.TwoD);
#endif

                // Plan features with no mappable curves are skipped silently rather than failing
                // validation.
#if OTHER_DOMAIN_VERSION
                if (lineShape.Count == 0)
                {
                    continue;
                }
#endif

                var line = new Line
                {
#if OTHER_DOMAIN_VERSION
                    Shape = lineShape.Count > 1 ? lineShape : (ICurve)lineShape[0],
#endif
                };

#if OTHER_DOMAIN_VERSION
                line.Type = planFeature.PlanFeatureType;
#endif
                var lineCodes = planFeature.Items.OfType<Feature>().FirstOrDefault().ToDictionary();
                ProcessLineCodes(line, lineCodes);

                // A line is registered before the validity check, so a line without a feature id
                // is never added to the map before the import stops.
                if (!string.IsNullOrEmpty(line.FeatureId))
                {
                    this.Lines.TryAddChecked(line.FeatureId, line);
                }

#if OTHER_DOMAIN_VERSION
                if (!line.IsValid())
                {
                    throw new InvalidDataException("lines must have a feature id defined");
                }
#endif
            }
        }

        private void ProcessAreas()
        {
            var parcels = this.rawHexagonLandXml?.Parcel;

            if (parcels == null)
            {
                return;
            }

            foreach (var parcel in parcels)
            {
                Area area;
                // Areas are keyed by the name from their codes, so this lookup only works after
                // CreateAreas has run. Parcels whose name matches no registered area get no
                // images, codes or styles.
                if (!Areas.TryGetValue(parcel.name, out area))
                {
                    continue;
                }

                if (parcel.OnboardImages != null && parcel.OnboardImages.Any())
                {
                    foreach (var onboardImage in parcel.OnboardImages)
                    {
                        var image = this.GetOrCreateImage(onboardImage);

                        // Images that cannot be resolved are skipped, and the rest stay attached.
                        if (image == null)
                        {
                            continue;
                        }

                        image.AddOwner(area);
                    }
                }

                var myFormatArea = (HexagonLandXMLParcelAreaCode)parcel.AreaCode;

                if (myFormatArea != null)
                {
                    // Codes are applied only when there is a color, a nonzero style, or both code
                    // and code group. A code without its group is ignored.
                    if (!string.IsNullOrEmpty(myFormatArea.color)
                        || (!string.IsNullOrEmpty(myFormatArea.code) && !string.IsNullOrEmpty(myFormatArea.codeGroup))
                        || myFormatArea.style != 0)
                    {
                        ProcessAreaCodes(area, myFormatArea);
                    }
                }

                // The Specified flags show which style attributes were present in the file, so a
                // parcel with none of them keeps its existing style.
                if (parcel.areaBorderColorSpecified || parcel.areaShadingPatternSpecified || parcel.areaBorderWidthSpecified || parcel.areaShadingColorSpecified)
                {
                    ProcessAreaStyle(area, parcel);
                }
            }
        }

        private void ProcessLines()
        {
            var planFeatures = this.rawHexagonLandXml?.PlanFeature;

            if (planFeatures == null)
            {
                return;
            }

            foreach (var planFeature in planFeatures)
            {
                Line line;
                // Lines are keyed by feature id, so this lookup only works after CreateLines has
                // run. Plan features whose name matches no registered line are skipped.
                if (!Lines.TryGetValue(planFeature.name, out line))
                {
                    continue;
                }

                if (planFeature.OnboardImages != null && planFeature.OnboardImages.Any())
                {
                    foreach (var onboardImage in planFeature.OnboardImages)
                    {
                        var image = this.GetOrCreateImage(onboardImage);

                        if (image == null)
                        {
                            continue;
                        }

                        image.AddOwner(line);
                    }
                }

                var myFormatLine = (HexagonLandXMLPlanFeatureLineCode)planFeature.LineCode;

                if (myFormatLine != null)
                {
                    // Codes are applied only when there is a color, a nonzero style, or both code
                    // and code group. A code without its group is ignored.
                    if (!string.IsNullOrEmpty(myFormatLine.color)
                        || (!string.IsNullOrEmpty(myFormatLine.code) && !string.IsNullOrEmpty(myFormatLine.codeGroup))
                        || myFormatLine.style != 0)
                    {
                        ProcessLineCodes(line, myFormatLine);
                    }
                }

                // The Specified flags show which style attributes were present in the file, so a
                // plan feature with none of them keeps its existing style.
                if (planFeature.lineColorSpecified || planFeature.lineWidthSpecified || planFeature.lineStyleSpecified)
                {
                    ProcessLineStyle(line, planFeature);
                }
            }
        }
    }
}
