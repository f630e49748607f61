using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Averaging;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Tps;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using NLog;
using Position = Alrinor.Sprout.Dom.Position;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        private void ProcessTechnicalPoint(ITechnicalPoint technicalPoint, HexagonLandXMLPoint hexagonPoint)
        {
            //// feature role
            PointRole pointRole;
            // When a subclass is present it takes part in the role mapping together with pntSurv.
            // Otherwise pntSurv alone decides the role.
#if OTHER_DOMAIN_VERSION // GetPointRoleFromHexagonLandXmlSubClassTypeWerid missing: the subclass branch stays out, pntSurv alone gives the role
            if (hexagonPoint.subclassSpecified)
            {
                var subClassType = hexagonPoint.subclass;
                pointRole = GetPointRoleFromHexagonLandXmlSubClassTypeWerid(hexagonPoint.pntSurv, subClassType);
            }
            else
#endif
            {
                pointRole = GetPointRole(hexagonPoint.pntSurv);
            }

            // PointRole.None means no role could be derived, so the role the point already has is
            // kept instead of being cleared.
            if (pointRole != PointRole.None)
            {
                technicalPoint.PointRole = pointRole;
            }

            //// position
            Position position = technicalPoint.Position as Position;

            if (hexagonPoint.Coordinates != null)
            {
                var coordinates = (CoordinateTypeCoordinates)hexagonPoint.Coordinates;

                // Timestamp, coordinates and the subclass handling all need a Position instance.
                // If the point holds some other position type, this whole block is skipped.
                if (position != null)
                {
#if OTHER_DOMAIN_VERSION // Position.Timestamp
                    position.Timestamp = coordinates.timeStamp;
#endif

                    Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind geodeticDatum = coordinates.geodeticDatum;
#if OTHER_DOMAIN_VERSION // geodeticDatum guarded above
                    if (geodeticDatum == Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind.WGS84)
                    {
                        CoordSysKind originalCoordSysKind = coordinates.originalCoordSysKind;
                        if (originalCoordSysKind == CoordSysKind.Cartesian)
                        {
                            // WGS84 coordinates are read in the kind the file recorded as original
                            // (originalCoordSysKind), not the current coordSysKind; any other kind
                            // leaves the position untouched.
                            this.ProcessPosition(position, coordinates.WGS84.Cartesian);
                        }
                        else if (originalCoordSysKind == CoordSysKind.Ellipsoidal)
                        {
                            this.ProcessPosition(position, coordinates.WGS84.Geodetic);
                        }
                    }
                    else if (geodeticDatum == Alrinor.Sprout.Data.LandXml.HeXml.V19.GeodeticDatumKind.Local)
                    {
                        // Local coordinates are read in the current coordSysKind. Grid and
                        // Vertical both come from the Local.Grid block, and the kind is passed on
                        // so the callee can tell them apart.
                        CoordSysKind currentCoordSysKind = coordinates.coordSysKind;
                        switch (currentCoordSysKind)
                        {
                            case CoordSysKind.Cartesian:
                                this.ProcessPosition(position, coordinates.Local.Cartesian);
                                break;
                            case CoordSysKind.Ellipsoidal:
                                this.ProcessPosition(position, coordinates.Local.Geodetic);
                                break;
                            case CoordSysKind.Grid:
                            case CoordSysKind.Vertical:
                                this.ProcessPosition(position, coordinates.Local.Grid, ((CoordinateTypeCoordinates)hexagonPoint.Coordinates).coordSysKind);
                                break;
                        }
                    }
#endif

                    // This runs after the coordinates are read so that a heightOnly or
                    // positionOnly subclass overrides whatever components the file supplied.
                    if (hexagonPoint.subclassSpecified)
                    {
                        SubClassType subClass = hexagonPoint.subclass;
                        if (subClass == SubClassType.heightOnly)
                        {
                            // A heightOnly point keeps only Z. X and Y become NaN and Dimension is
                            // set to Z, so later code treats the point as having no plan position.
                            if (position.HasXY())
                            {
                                position.X = double.NaN;
                                position.Y = double.NaN;
                                position.Dimension = DimensionKind.Z;
                            }
                        }
                        else if (subClass == SubClassType.positionOnly)
                        {
                            // A positionOnly point drops Z to NaN and keeps XY. Dimension changes
                            // only when a height was actually present.
                            if (position.HasZ())
                            {
                                position.Z = double.NaN;
                                position.Dimension = DimensionKind.XY;
                            }
                        }
                    }
                }
            }

            //// position quality
            if (hexagonPoint.PointQuality != null && position != null)
            {
                this.ProcessPointQuality(position, hexagonPoint.PointQuality);
            }

            //// Point codes
            if (hexagonPoint.PointCode != null)
            {
                this.ProcessPointCodes(technicalPoint, hexagonPoint.PointCode);
            }

            //// Annotations
            if (hexagonPoint.Annotation != null)
            {
                ProcessAnnotations(technicalPoint, hexagonPoint.Annotation);
            }

            //// Images
            if (hexagonPoint.OnboardImages != null && hexagonPoint.OnboardImages.Any())
            {
                DocFileRef[] docFileRefCollection = hexagonPoint.OnboardImages;
                for (int i = 0; i < docFileRefCollection.Length; i++)
                {
                    DocFileRef docFileRef = docFileRefCollection[i];
                    // An image that cannot be resolved or created is skipped, so one bad reference
                    // does not stop the remaining images from being linked.
                    Image image = this.GetOrCreateImage(docFileRef);
                    if (image == null)
                    {
                        continue;
                    }

                    // Adding the point as an owner ties the image to this point. This cast
                    // requires every ITechnicalPoint reaching here to be a TechnicalPoint.
                    image.AddOwner((TechnicalPoint)technicalPoint);
                }
            }

            //// AveragingUsage
            if (hexagonPoint.includeInAverageSpecified)
            {
#if OTHER_DOMAIN_VERSION // IsIncludeInAverage missing
                technicalPoint.AveragingUsage = IsIncludeInAverage(hexagonPoint) ? AveragingUsage.UsedForAveraging : AveragingUsage.Excluded;
#endif
            }
        }

        /// <summary>
        /// Every file point goes through GetAndProcessTechnicalPoint. A missing document or a
        /// missing Point array imports nothing.
        /// </summary>
        private void ProcessTechnicalPoints()
        {
            var hexagonLandXml = rawHexagonLandXml;
            if (hexagonLandXml == null)
            {
                return;
            }

            HexagonLandXMLPoint[] points = hexagonLandXml.Point;
            if (points == null)
            {
                return;
            }

            foreach (HexagonLandXMLPoint point in points)
            {
                GetAndProcessTechnicalPoint(point);
            }
        }

        /// <summary>
        /// A best-fit arc is rebuilt from the old curve's start point, the arc's own construction
        /// vertices, and the old curve's end point, in that order, so the arc still joins the
        /// neighbouring geometry. For example, two construction vertices give a new arc through
        /// four points. Any other curve type replaces the old curve as is.
        /// </summary>
        private static ICurve GetOrConcatenateCurve(object newCurve, object oldCurve)
        {
            var bestFitArc = newCurve as BestFitArc;
            if (bestFitArc != null)
            {
#if OTHER_DOMAIN_VERSION // ICurve.StartPoint
                var constructionVertices = new List<IPoint3>{(IPoint3)((ICurve)oldCurve).StartPoint};
#endif
#if OTHER_DOMAIN_VERSION // constructionVertices guarded above
                constructionVertices.AddRange(bestFitArc.GetConstructionVertices());
#endif
#if OTHER_DOMAIN_VERSION // ICurve.EndPoint
                constructionVertices.Add((IPoint3)((ICurve)oldCurve).EndPoint);
#endif
                // The rebuilt arc is always XYZ, whatever dimension the old curve had.
#if OTHER_DOMAIN_VERSION // constructionVertices guarded above
                return new BestFitArc(constructionVertices, DimensionKind.XYZ);
#endif
            }

            return (ICurve)newCurve;
        }

        private static void ProcessAreaStyle(object area, object hexagonParcel)
        {
            // The style is created lazily, so a parcel that sets no styling attributes never gets
            // a style object.
            Lazy<FeatureStyle> featureStyle =
                new Lazy<FeatureStyle>(() => new FeatureStyle());

            Color color;
            if (!string.IsNullOrEmpty(((HexagonLandXMLParcel)hexagonParcel).areaBorderColor))
            {
                // Colour strings that fail to parse are ignored, and that attribute is left unset.
                if (Conversion.TryParseColor(((HexagonLandXMLParcel)hexagonParcel).areaBorderColor, out color))
                {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Stroke
                    featureStyle.Value.Stroke = color;
#endif
                }
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLParcel)hexagonParcel).areaShadingColor))
            {
                if (Conversion.TryParseColor(((HexagonLandXMLParcel)hexagonParcel).areaShadingColor, out color))
                {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Fill
                    featureStyle.Value.Fill = color;
#endif
                }
            }

            if (!string.IsNullOrEmpty(((HexagonLandXMLParcel)hexagonParcel).areaShadingStyle))
            {
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'string' to 'LineStyleType'
                featureStyle.Value.StrokePattern = ToStrokePattern(((HexagonLandXMLParcel)hexagonParcel).areaShadingStyle);
#endif
            }

            if (((HexagonLandXMLParcel)hexagonParcel).areaBorderWidthSpecified)
            {
                int strokeWidth;
                // A width is only applied when the text is a whole number. For example, "2" sets
                // width 2, while "2.5" is ignored.
                if (int.TryParse(((HexagonLandXMLParcel)hexagonParcel).areaBorderWidth,out strokeWidth))
                {
                    featureStyle.Value.StrokeThickness = strokeWidth;
                }
            }

            // A style is assigned only when at least one attribute created it and FeatureStyle
            // reports it as valid. In any other case the feature keeps its current style.
            if (featureStyle.IsValueCreated && featureStyle.Value.IsValid)
            {
                ((IFeature)area).Style = featureStyle.Value;
            }
        }

        /// <summary>
        /// This mirrors ProcessAreaStyle for plan-feature lines. The line pattern here depends on
        /// the lineStyleSpecified flag rather than on a non-empty string.
        /// </summary>
        private static void ProcessLineStyle(object line, object hexagonPlanFeature)
        {
            Lazy<FeatureStyle> featureStyle =
                new Lazy<FeatureStyle>(() => new FeatureStyle());

            if (!string.IsNullOrEmpty(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineColor))
            {
                Color color;
                if (Conversion.TryParseColor(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineColor,out color))
                {
#if OTHER_DOMAIN_VERSION // FeatureStyle.Stroke
                    featureStyle.Value.Stroke = color;
#endif
                }
            }

            if (((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineStyleSpecified)
            {
                featureStyle.Value.StrokePattern = ToStrokePattern(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineStyle);
            }

            if (((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineWidthSpecified)
            {
                int strokeWidth;
                if (int.TryParse(((HexagonLandXMLPlanFeature)hexagonPlanFeature).lineWidth,out strokeWidth))
                {
                    featureStyle.Value.StrokeThickness = strokeWidth;
                }
            }

            if (featureStyle.IsValueCreated && featureStyle.Value.IsValid)
            {
                ((IFeature)line).Style = featureStyle.Value;
            }
        }
    }
}
