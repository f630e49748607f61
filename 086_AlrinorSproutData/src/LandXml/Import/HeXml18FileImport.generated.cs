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

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        private void CreateAreas()
        {
            foreach (var parcel in this.RawLandXml.Items.OfType<Parcels>().SelectMany(pf => pf.Parcel).Where(pf => pf != null))
            {
                var areaShape = new Polygon(parcel.Items.OfType<CoordGeom>().SelectMany(cg => this.Map(cg)).Select(c => c.Curve).WhereNotNull(), DimensionKind.TwoD);

                // Parcels with no mappable curves are skipped silently rather than failing
                // validation.
                if (areaShape.Count == 0)
                {
                    continue;
                }

                // The parcel name becomes the feature id when staId is null or empty.
                var area = new Area { Shape = areaShape, FeatureId = string.IsNullOrEmpty(parcel.staId) ? parcel.name : parcel.staId };

                if (parcel.Feature != null)
                {
                    // Only the first Feature of the parcel provides the area codes.
                    var areaCodes = parcel.Feature.FirstOrDefault().ToDictionary();

                    this.ProcessAreaCodes(area, areaCodes);
                }

                var areaName = area.Name();

                if (!string.IsNullOrEmpty(areaName))
                {
                    // An area is registered before the validity check, so an area without a name
                    // is never added to the map before the import stops.
                    this.Areas.TryAddChecked(areaName, area);
                }

                if (!area.IsValid())
                {
                    throw new InvalidDataException("Areas must have a name defined");
                }
            }
        }

        private void CreateLines()
        {
            foreach (var planFeature in this.RawLandXml.Items.OfType<PlanFeatures>().SelectMany(pf => pf.PlanFeature).Where(pf => pf != null))
            {
                var lineShape = new Polyline(
                    planFeature.Items.OfType<CoordGeom>().SelectMany(c => this.Map(c)).Select(c => c.Curve).WhereNotNull(), DimensionKind.TwoD);

                // Plan features with no mappable curves are skipped silently rather than failing
                // validation.
                if (lineShape.Count == 0)
                {
                    continue;
                }

                var line = new Line
                {
                    Shape = lineShape.Count > 1 ? lineShape : (ICurve)lineShape[0],
                };

                line.Type = planFeature.PlanFeatureType;
                var lineCodes = planFeature.Items.OfType<Feature>().FirstOrDefault().ToDictionary();
                this.ProcessLineCodes(line, lineCodes);

                // A line is registered before the validity check, so a line without a feature id
                // is never added to the map before the import stops.
                if (!string.IsNullOrEmpty(line.FeatureId))
                {
                    this.Lines.TryAddChecked(line.FeatureId, line);
                }

                if (!line.IsValid())
                {
                    throw new InvalidDataException("lines must have a feature id defined");
                }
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
                        this.ProcessAreaCodes(area, myFormatArea);
                    }
                }

                // The Specified flags show which style attributes were present in the file, so a
                // parcel with none of them keeps its existing style.
                if (parcel.areaBorderColorSpecified || parcel.areaShadingPatternSpecified || parcel.areaBorderWidthSpecified || parcel.areaShadingColorSpecified)
                {
                    this.ProcessAreaStyle(area, parcel);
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
                        this.ProcessLineCodes(line, myFormatLine);
                    }
                }

                // The Specified flags show which style attributes were present in the file, so a
                // plan feature with none of them keeps its existing style.
                if (planFeature.lineColorSpecified || planFeature.lineWidthSpecified || planFeature.lineStyleSpecified)
                {
                    this.ProcessLineStyle(line, planFeature);
                }
            }
        }
    }
}
