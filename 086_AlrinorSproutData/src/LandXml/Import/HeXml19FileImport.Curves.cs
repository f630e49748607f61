namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Workspace;
    using Chain = Alrinor.Sprout.Data.LandXml.V12.Chain;

    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps any of the six spline, curve or best-fit element kinds to its numeric curve id.
        /// Returns false with -1 for any other type, or when the id text is null or empty.
        /// </summary>
        private static bool TryGetCurveId(object item, out int curveId)
        {
            string curveIdText;

            HexagonLandXMLPlanFeatureCoordGeomSpline planFeatureCoordGeomSpline;
            if ((planFeatureCoordGeomSpline = item as HexagonLandXMLPlanFeatureCoordGeomSpline) != null)
            {
                // Spline elements carry their id in the first text of the Chain, while curve and
                // best-fit elements carry it in oID.
                curveIdText = planFeatureCoordGeomSpline.Chain == null ? null : planFeatureCoordGeomSpline.Chain.Text?.FirstOrDefault();
            }
            else
            {
                HexagonLandXMLParcelCoordGeomSpline parcelCoordGeomSpline;
                if ((parcelCoordGeomSpline = item as HexagonLandXMLParcelCoordGeomSpline) != null)
                {
                    curveIdText = parcelCoordGeomSpline.Chain == null ? null : parcelCoordGeomSpline.Chain.Text?.FirstOrDefault();
                }
                else
                {
                    HexagonLandXMLPlanFeatureCoordGeomCurve planFeatureCoordGeomCurve;
                    if ((planFeatureCoordGeomCurve = item as HexagonLandXMLPlanFeatureCoordGeomCurve) != null)
                    {
                        curveIdText = planFeatureCoordGeomCurve.oID;
                    }
                    else
                    {
                        HexagonLandXMLParcelCoordGeomCurve parcelCoordGeomCurve;
                        if ((parcelCoordGeomCurve = item as HexagonLandXMLParcelCoordGeomCurve) != null)
                        {
                            curveIdText = parcelCoordGeomCurve.oID;
                        }
                        else
                        {
                            HexagonLandXMLPlanFeatureCoordGeomBestFitCurve planFeatureCoordGeomBestFitCurve;
                            if ((planFeatureCoordGeomBestFitCurve = item as HexagonLandXMLPlanFeatureCoordGeomBestFitCurve) != null)
                            {
                                curveIdText = planFeatureCoordGeomBestFitCurve.oID;
                            }
                            else
                            {
                                HexagonLandXMLParcelCoordGeomBestFitCurve parcelCoordGeomBestFitCurve;
                                if ((parcelCoordGeomBestFitCurve = item as HexagonLandXMLParcelCoordGeomBestFitCurve) != null)
                                {
                                    curveIdText = parcelCoordGeomBestFitCurve.oID;
                                }
                                else
                                {
                                    curveId = -1;
                                    return false;
                                }
                            }
                        }
                    }
                }
            }

            // Checked here so an absent id yields -1 and false without handing an empty string to
            // the base parser.
            if (string.IsNullOrEmpty(curveIdText))
            {
                curveId = -1;
                return false;
            }

            // Numeric parsing is left to the base class, so ids are read the same way as in the
            // base import.
            return LandXml12FileImport.TryGetCurveId(curveIdText, out curveId);
        }

        /// <summary>
        /// Creates the <see cref="Area"/>s which are part of this <see cref="LandXmlFile"/>.
        /// </summary>
        private void CreateAreas()
        {
            // Parcels without coordinate geometry are skipped rather than producing an empty area.
#if OTHER_DOMAIN_VERSION // CoordGeom missing, GetCurveInfos missing, LandXML.OfType, Parcels missing
            foreach (var parcel in this.RawLandXml.OfType<Parcels>().SelectMany(p => p.Parcel).Where(pa => pa.CoordGeom != null))
            {
                // Curves that could not be built come back as null and are dropped, so a parcel
                // keeps whatever segments did resolve.
                var polygon = new Polygon(parcel.CoordGeom.OfType<CoordGeom>().SelectMany(GetCurveInfos).Select(info => info.Curve).WhereNotNull());

                // A parcel whose geometry yields no usable curve at all stops the whole import,
                // rather than adding an empty area.
#if OTHER_DOMAIN_VERSION // Polygon.Count
                if (polygon.Count <= 0)
                {
                    throw new InvalidDataException(HeXml19FileImportDomRes.SPROUT_UnknownCoordGeomFormat);
                }
#endif

                var area = new Area { Shape = polygon };
                // Without an id the full type name is used as the key, so a second parcel without
                // an id gets the same key as the first.
#if OTHER_DOMAIN_VERSION // Area.SetOrAddLandXmlID
                area.SetOrAddLandXmlID(!string.IsNullOrEmpty(parcel.id) ? parcel.id : parcel.GetType().FullName);
#endif
                this.ProcessAreaCodes(
                    area, parcel.Feature?.FirstOrDefault(feature => feature != null).ToDictionary());
#if OTHER_DOMAIN_VERSION // Area.LandXmlID
                Areas.TryAddChecked(area.LandXmlID, area);
#endif
            }
#endif
        }

        /// <summary>
        /// Creates the spline curve.
        /// </summary>
        /// <param name="hexagonCoordGeomSpline">The hexagonCoordGeomSpline.</param>
        /// <returns>A new instance of the <see cref="Spline"/> class.</returns>
        private Spline CreateCurve(HexagonLandXMLPlanFeatureCoordGeomSpline hexagonCoordGeomSpline)
        {
            if (hexagonCoordGeomSpline == null)
            {
                return null;
            }

            // The Chain text is the list of point references that make up the spline.
            var chain = hexagonCoordGeomSpline.Chain?.Text?.FirstOrDefault();

            if (string.IsNullOrEmpty(chain))
            {
                return null;
            }

            var points = ParsePntRefList(hexagonCoordGeomSpline.Chain.Text.FirstOrDefault())
                .ToList();
            // An empty reference list gives null instead of a spline with no points. The inner
            // polyline spline is passed straight to the Spline constructor.
            return points.Count > 0 ? new Spline(new Spline(InterpolationKind.Polyline, points)) : null;
        }

        /// <summary>
        /// Creates the spline curve.
        /// </summary>
        /// <param name="hexagonCoordGeomSpline">The hexagonCoordGeomSpline.</param>
        /// <returns>A new instance of the <see cref="Spline"/> class.</returns>
        private Spline CreateCurve(HexagonLandXMLParcelCoordGeomSpline hexagonCoordGeomSpline)
        {
            if (hexagonCoordGeomSpline == null)
            {
                return null;
            }

            var chain = hexagonCoordGeomSpline.Chain?.Text?.FirstOrDefault();

            if (string.IsNullOrEmpty(chain))
            {
                return null;
            }

            var points = ParsePntRefList(hexagonCoordGeomSpline.Chain.Text.FirstOrDefault()).ToList();
            // Same rule as the plan-feature overload: no resolved points means no spline.
            return points.Count > 0 ? new Spline(new Spline(InterpolationKind.Polyline, points)) : null;
        }

        /// <summary>
        /// Creates the curve.
        /// </summary>
        /// <param name="hexagonCoordGeomBestFitCurve">The hexagon coord geom best fit curve.</param>
        /// <returns>
        /// A circular arc fitted through the specified polyline.
        /// </returns>
#if OTHER_DOMAIN_VERSION // CreateCurve inner guard left no return
        private BestFitArc CreateCurve(HexagonLandXMLPlanFeatureCoordGeomBestFitCurve hexagonCoordGeomBestFitCurve)
        {
            // Item holds the point source, and ItemElementName says which of Chain, PntList2D or
            // PntList3D it is.
            if (hexagonCoordGeomBestFitCurve == null || hexagonCoordGeomBestFitCurve.Item == null)
            {
                return null;
            }

            List<IPoint3> points = new List<IPoint3>();
            switch (hexagonCoordGeomBestFitCurve.ItemElementName)
            {
                case ItemChoiceType1.Chain:
                    var chain = hexagonCoordGeomBestFitCurve.Item as Chain;
                    // A missing Chain or empty text is passed on as null, so the result depends on
                    // how ParsePntRefList handles null.
                    points.AddRange(ParsePntRefList(chain?.Text?.FirstOrDefault()));
                    break;
                case ItemChoiceType1.PntList2D:
                    var pnts = hexagonCoordGeomBestFitCurve.Item as string;
                    // A 2D list has no heights, so NaN is given as the elevation for every point.
                    points.AddRange(ParsePntList2D(pnts, double.NaN));
                    break;
                case ItemChoiceType1.PntList3D:
                    var elevation = hexagonCoordGeomBestFitCurve.Item as string;
                    points.AddRange(ParsePntList3D(elevation));
                    break;
                default:
                    // Any other element kind gives no arc rather than an error.
                    return null;
            }

            // The arc is only fitted when at least one point was read. DifferentialSpeed from the
            // project settings is passed to the fit.
#if OTHER_DOMAIN_VERSION // ProjectSettings.DifferentialSpeed
            return points.Count > 0 ? new BestFitArc(points, this.ProjectSettings.DifferentialSpeed()) : null;
#endif
        }
#endif

        /// <summary>
        /// Creates the curve.
        /// </summary>
        /// <param name="hexagonCoordGeomBestFitCurve">The hexagon coord geom best fit curve.</param>
        /// <returns>
        /// A circular arc fitted through the specified polyline.
        /// </returns>
#if OTHER_DOMAIN_VERSION // CreateCurve inner guard left no return
        private BestFitArc CreateCurve(HexagonLandXMLParcelCoordGeomBestFitCurve hexagonCoordGeomBestFitCurve)
        {
            // Mirrors the plan-feature overload. It switches on ItemChoiceType2 because parcel
            // elements have their own generated choice enum.
            if (hexagonCoordGeomBestFitCurve == null || hexagonCoordGeomBestFitCurve.Item == null)
            {
                return null;
            }

            List<IPoint3> points = new List<IPoint3>();
            switch (hexagonCoordGeomBestFitCurve.ItemElementName)
            {
                case ItemChoiceType2.Chain:
                    var chain = hexagonCoordGeomBestFitCurve.Item as Chain;
                    points.AddRange(ParsePntRefList(chain?.Text?.FirstOrDefault()));
                    break;
                case ItemChoiceType2.PntList2D:
                    var pnts = hexagonCoordGeomBestFitCurve.Item as string;
                    points.AddRange(ParsePntList2D(pnts, double.NaN));
                    break;
                case ItemChoiceType2.PntList3D:
                    var elevation = hexagonCoordGeomBestFitCurve.Item as string;
                    points.AddRange(ParsePntList3D(elevation));
                    break;
                default:
                    return null;
            }

            // An empty point set yields null, which CreateAreas filters out before the polygon is
            // built.
#if OTHER_DOMAIN_VERSION // ProjectSettings.DifferentialSpeed
            return points.Count > 0 ? new BestFitArc(points, this.ProjectSettings.DifferentialSpeed()) : null;
#endif
        }
#endif
    }
}
