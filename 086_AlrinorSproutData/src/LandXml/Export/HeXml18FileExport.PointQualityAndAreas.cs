using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;

using NLog;

using XmlCgPoint = Alrinor.Sprout.Data.LandXml.V12.CgPoint;
using XmlCgPoints = Alrinor.Sprout.Data.LandXml.V12.CgPoints;
using XmlParcel = Alrinor.Sprout.Data.LandXml.V12.Parcel;
using XmlPlanFeature = Alrinor.Sprout.Data.LandXml.V12.PlanFeature;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Represents a 1.8 Hexagon LandXml export file.
    /// </summary>
    internal sealed partial class HeXml18FileExport : LandXml12FileExport
    {
        #region Private Methods -----------------------------------------------
        private CoordinateTypeCoordinatesLocal CreateLocalCoordinateType(ITechnicalPoint technicalPoint)
        {
            CoordinateTypeCoordinatesLocal retVal = null;
            var position = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.TransformationSetProvider);

            // Local, Geodetic and Cartesian each overwrite Item, so the last one present wins. The
            // priority order is Cartesian, then Geodetic, then Local. The result is null when none
            // is set.
#if OTHER_DOMAIN_VERSION
            if (position.Local != null)
            {
                retVal = new CoordinateTypeCoordinatesLocal();
                retVal.Item = this.CreateGridCoordinateType(position.Local);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (position.Geodetic != null)
            {
                if (retVal == null)
                {
                    retVal = new CoordinateTypeCoordinatesLocal();
                }

                retVal.Item = this.CreateGeodeticCoordinateType(position.Geodetic);
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (position.Cartesian != null)
            {
                if (retVal == null)
                {
                    retVal = new CoordinateTypeCoordinatesLocal();
                }

                retVal.Item = this.CreateCartesianCoordinateType(position.Cartesian);
            }
#endif

            return retVal;
        }

        private HexagonLandXMLPointPointQuality CreatePointQuality(ITechnicalPoint technicalPoint)
        {
            var quality = (technicalPoint?.Position as IPosition)?.Quality as IQuality;
            if (quality == null)
            {
                return null;
            }

            var pointQuality = new HexagonLandXMLPointPointQuality();

            // The Q cofactor entries are written only when a mean error exists. Without one they
            // are omitted even if they are defined.
            if (double.IsNaN(quality.MeanError) == false)
            {
                // Only the mean error is converted to the linear unit. The cofactors are written
                // unconverted.
                pointQuality.MeanError = Alrinor.Sprout.Math.Units.UnitExtensions.ToDistanceInUnit(quality.MeanError, this.LinearUnit);
                pointQuality.MeanErrorSpecified = true;

                if (double.IsNaN(quality.Q11) == false)
                {
                    pointQuality.Qxx = quality.Q11;
                    pointQuality.QxxSpecified = true;
                }

                if (double.IsNaN(quality.Q12) == false)
                {
                    pointQuality.Qxy = quality.Q12;
                    pointQuality.QxySpecified = true;
                }

                if (double.IsNaN(quality.Q13) == false)
                {
                    pointQuality.Qxz = quality.Q13;
                    pointQuality.QxzSpecified = true;
                }

                if (double.IsNaN(quality.Q22) == false)
                {
                    pointQuality.Qyy = quality.Q22;
                    pointQuality.QyySpecified = true;
                }

                if (double.IsNaN(quality.Q23) == false)
                {
                    pointQuality.Qyz = quality.Q23;
                    pointQuality.QyzSpecified = true;
                }

                if (double.IsNaN(quality.Q33) == false)
                {
                    pointQuality.Qzz = quality.Q33;
                    pointQuality.QzzSpecified = true;
                }
            }

            double normal;
            double offset;
            double directional;
            // Coordinate quality figures are added independently of the mean error. Each one is
            // written only if it is not NaN.
            bool qualityIsDefined = ComputeCoordinateQuality(technicalPoint, out normal, out offset, out directional);

            if (qualityIsDefined)
            {
                if (double.IsNaN(normal) == false)
                {
                    pointQuality.CQHZSpecified = true;
                    pointQuality.CQHZ = normal;
                }

                if (double.IsNaN(offset) == false)
                {
                    pointQuality.CQVASpecified = true;
                    pointQuality.CQVA = offset;
                }

                if (double.IsNaN(directional) == false)
                {
                    pointQuality.CQ3DSpecified = true;
                    pointQuality.CQ3D = directional;
                }
            }

            return pointQuality;
        }

        /// <summary>
        /// Creates a list of LandXML V12 CgPoints (technical points) based on the internal Sprout DataContext.
        /// </summary>
        /// <returns>A list of LandXML V12 CgPoints.</returns>
        private IEnumerable<XmlCgPoints> CreatePoints()
        {
            this.PrepareDisplayLinework();
            List<XmlCgPoints> xmlCgPoints = new List<XmlCgPoints>();
            List<XmlCgPoint> cgPoints = new List<XmlCgPoint>();

            var allTechnicalPoints = this.DataContext.GetFiltered(QueryCache.TechnicalPoints.Where(tp => tp.AbstractPoint != null)).WhereNotNull().Select(GetCgPointReference);
            // Points are ordered newest first before deduplication. Whether the newest copy of a
            // repeated point is the one kept depends on the hash set keeping the first of equal
            // items.
            var technicalPoints = allTechnicalPoints
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.ModificationTime
                .OrderByDescending(tp => tp.ModificationTime)
#endif
                ;
            // Deduplication is by identity, so distinct objects with equal content are each
            // exported.
            var hashSetTechnicalPoints = technicalPoints.ToHashSet(Utility.Comparer.IdentityComparer<ITechnicalPoint>.Instance);

            foreach (var technicalPoint in hashSetTechnicalPoints)
            {
                // This repeats the filter in the query because GetCgPointReference may swap in a
                // different point whose AbstractPoint is null.
                if (technicalPoint.AbstractPoint == null)
                {
                    continue;
                }

                var cgPoint = this.CreateCgPoint(technicalPoint);
                if (cgPoint == null)
                {
                    continue;
                }

                cgPoints.Add(cgPoint);

                // The Hexagon point list is filled in the same order as cgPoints, and only for
                // points that produced a CgPoint, so the two stay paired.
                this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(technicalPoint, null));
            }

            // All points go into a single CgPoints group, which is added even when it is empty.
            xmlCgPoints.Add(new XmlCgPoints()
            {
                CgPoint = cgPoints.ToArray()
            });

            return xmlCgPoints;
        }

        private bool TryGetUniqueId(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            if (technicalPoint is not null)
            {
                // A point that already has a reference is reused, so it is not written a second
                // time.
                if (this.TryGetCgPointReference(ref technicalPoint, out uniqueId))
                {
                    return true;
                }

                if (technicalPoint.AbstractPoint is not null)
                {
                    // Points not exported yet are created on demand here and appended as their own
                    // CgPoints group, which gives them an id the caller can reference.
                    var cgPoint = this.CreateCgPoint(technicalPoint, out uniqueId);

                    if (cgPoint is not null)
                    {
                        // The id becomes the CgPoint name, replacing whatever the out argument
                        // returned.
                        uniqueId = cgPoint.name;

                        var xmlCgPoints = new XmlCgPoints();
                        xmlCgPoints.CgPoint = new List<XmlCgPoint> { cgPoint }.ToArray();

                        this.hexagonXmlPoints.Add(this.CreateHexagonLandXMLPoint(technicalPoint, null));

                        LandXmlItems.Add(xmlCgPoints);
                        return true;
                    }
                }
            }

            uniqueId = string.Empty;
            return false;
        }

        protected override XmlParcel CreateArea(IFeature feature)
        {
            var area = new XmlParcel();
            area.name = feature.FeatureId;
            // The area geometry is keyed by FeatureId, while CreateLine passes Name.
            area.Items = new List<object> { this.CreateCoordGeom(feature.FeatureId, feature.Shape) }.ToArray();

            this.hexagonXmlParcels.Add(this.CreateHexagonLandXMLParcel(feature, feature.Shape));

            return area;
        }

        protected override XmlPlanFeature CreateLine(IFeature feature)
        {
            var planFeature = new XmlPlanFeature();
            planFeature.name = feature.FeatureId;
#if OTHER_DOMAIN_VERSION
            planFeature.Items = new List<object> { this.CreateCoordGeom(feature.Name, feature.Shape) }.ToArray();
#endif

            this.hexagonXmlPlanFeatures.Add(this.CreateHexagonLandXMLPlanFeature(feature, feature.Shape));

            return planFeature;
        }

        /// <summary>
        /// Creates LandXML V12 parcels based on the internal Sprout DataContext.
        /// </summary>
        /// <returns>A list of LandXML V12 parcels.</returns>
        private IEnumerable<XmlParcel> CreateAreas()
        {
            var retVal = new List<XmlParcel>();
            // Parcels are produced only when closed geometry is exported as polygons. Any other
            // kind returns an empty list.
            if (this.Options.ClosedGeometryExportKind != ShapeKind.Polygon)
            {
                return retVal;
            }

            foreach (var libraryArea in this.DataContext.GetFiltered(QueryCache.LibraryAreas))
            {
                ExtendedArea extendedArea = new ExtendedArea(libraryArea, this.DataContext.TransformationSetProvider);
                retVal.Add(this.CreateParcel(libraryArea, extendedArea.LocalGridShape.Value, false, string.Empty));

                this.hexagonXmlParcels.Add(this.CreateHexagonLandXMLParcel(libraryArea, extendedArea.LocalGridShape.Value));
            }

            foreach (var libraryLine in this.DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                ExtendedLine extendedLine = new ExtendedLine(libraryLine, this.DataContext.TransformationSetProvider);
                // Only closed library lines become parcels, and they are tagged WALL. Open lines
                // are handled elsewhere.
                if (extendedLine.IsClosed)
                {
                    retVal.Add(this.CreateParcel(libraryLine, extendedLine.LocalGridShape.Value, false, VersionConstants.WALL));

                    this.hexagonXmlParcels.Add(this.CreateHexagonLandXMLParcel(libraryLine, extendedLine.LocalGridShape.Value));
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates a LandXML V12 Chain object based on the provided list of technical points.
        /// </summary>
        /// <param name="technicalPoints">The list of technical points.</param>
        /// <returns>A LandXML V12 Chain object representing the provided technical points.</returns>
        private Chain CreateChain(IList<ITechnicalPoint> technicalPoints)
        {
            var chain = new Chain();
            var text = new StringBuilder();

            var count = 0;
            foreach (var item in technicalPoints)
            {
                ITechnicalPoint technicalPoint = item;
                // Points without a CgPoint reference are skipped silently, so the chain can name
                // fewer points than it was given.
                if (this.TryGetCgPointReference(ref technicalPoint, out var uniqueId))
                {
                    // The separator is left out only after the last list position, not the last
                    // point that resolved. If the last point has no reference, the text ends with
                    // a trailing separator.
                    text.Append(uniqueId + (count != technicalPoints.Count - 1 ? VersionConstants.SEPARATOR : string.Empty));
                }

                count++;
            }

            chain.Text = new[] { text.ToString() };

            return chain;
        }

        private HexagonLandXMLParcel CreateHexagonLandXMLParcel(IFeature feature, IShape shape)
        {
            HexagonLandXMLParcel hexagonLandXMLParcel = null;

            if (feature != null)
            {
                hexagonLandXMLParcel = new HexagonLandXMLParcel();
#if OTHER_DOMAIN_VERSION
                hexagonLandXMLParcel.name = feature.Name;
#endif
                hexagonLandXMLParcel.code = this.CreateAreaCode(feature);
#if OTHER_DOMAIN_VERSION
                var featureStyle = this.GetFeatureStyle(feature);
                if (featureStyle != null)
                {
                    hexagonLandXMLParcel.areaBorderStyleSpecified = true;
                    // The indexer throws if the line style has no entry in the map.
#if OTHER_DOMAIN_VERSION
                    var areaBorderStyle = HexagonMapping.HexagonAreaLineStyleTypeMap[featureStyle.OutlineStyle.ColorAndPattern.LineStyle.ToString()];
                    hexagonLandXMLParcel.areaBorderStyle = areaBorderStyle.ToString();
#endif

                    // Set area border color.
#if OTHER_DOMAIN_VERSION
                    if (!featureStyle.OutlineStyle.ColorAndPattern.Color.IsEmpty)
                    {
                        hexagonLandXMLParcel.areaBorderColorSpecified = true;
                        hexagonLandXMLParcel.areaBorderColor = HexagonMapping.GetHexColorFromSproutColor(featureStyle.OutlineStyle.ColorAndPattern.Color).Item1;
                    }
#endif

                    // Set area shading color.
#if OTHER_DOMAIN_VERSION
                    if (!featureStyle.FillStyle.ColorAndPattern.Color.IsEmpty)
                    {
                        hexagonLandXMLParcel.areaShadingColor = HexagonMapping.GetHexColorFromSproutColor(featureStyle.FillStyle.ColorAndPattern.Color).Item1;
                        hexagonLandXMLParcel.areaShadingColorSpecified = true;
                    }
#endif

                    // Alpha is always written whenever a style exists, even if the fill colour is
                    // empty and no shading colour is set.
                    hexagonLandXMLParcel.areaShadingAlphaSpecified = true;
#if OTHER_DOMAIN_VERSION
                    hexagonLandXMLParcel.areaShadingAlpha = featureStyle.FillStyle.ColorAndPattern.Color.A.ToString(CultureInfo.InvariantCulture);
#endif
                }
#endif

                if (shape != null)
                {
#if OTHER_DOMAIN_VERSION
                    hexagonLandXMLParcel.CoordGeom = this.CreateHexagonLandXMLParcelCoordGeom(feature.Name, shape);
#endif
                }

                if (this.assignedImages != null)
                {
                    if (this.assignedImages.TryGetValue(feature, out var attachedImages))
                    {
                        // Each image is attached twice, first in the Hexagon form and then in the
                        // plain LandXML 1.2 form, in that order.
                        var xmlImages = new List<DocFileRef>(attachedImages.Select(ToHexagonDocFileRef));
                        xmlImages.AddRange(attachedImages.Select(LandXml12FileExport.ToDocFileRef));
                        hexagonLandXMLParcel.Attachments = xmlImages.ToArray();
                    }
                }
            }
            else
            {
                // The message string is passed as the parameter name, not as the message.
                throw new ArgumentNullException("Null feature not allowed.");
            }

            return hexagonLandXMLParcel;
        }

        private HexagonLandXMLParcelCoordGeomBestFitCurve CreateHexagonLandXMLParcelBestFitCurve(BestFitArc bestFitArc)
        {
            List<ITechnicalPoint> points;

            List<IPoint3> technicalPoints = bestFitArc.GetConstructionVertices().ToList();
            // Remove deletes only the first equal element, so a start or end vertex listed twice
            // stays in the list. Start and end are taken out so that only the inner construction
            // vertices go into the chain.
            technicalPoints.Remove(bestFitArc.Start);
            technicalPoints.Remove(bestFitArc.End);
            // Vertices that are plain IPoint3 and not ITechnicalPoint are dropped here, because a
            // chain can only reference exported CgPoints by id.
            points = technicalPoints.OfType<ITechnicalPoint>().ToList();

            // An arc with no inner technical vertices yields null, so callers must handle a
            // missing best-fit element.
            if (points.Count == 0)
            {
                return null;
            }

            var chain = new HexagonLandXMLParcelCoordGeomBestFitCurve
            {
                ItemElementName = ItemChoiceType2.Chain,
                Item = this.CreateChain(points)
            };

            return chain;
        }
        #endregion Private Methods --------------------------------------------
    }
}
