using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Utility;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    using LandXml.HeXml.V19;
    using LandXml.V12;

    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        private CoordinateTypeCoordinatesLocal CreateLocalCoordinateType(ITechnicalPoint technicalPoint)
        {
            // Grid and geodetic positions share Item1, so when both exist the geodetic one,
            // assigned later, replaces the grid one. The cartesian position goes into the separate
            // Item slot and is kept alongside either of them. The result stays null when none of
            // the three local positions exist.
            CoordinateTypeCoordinatesLocal result = null;
            var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider,
                this.DataContext.TransformationSetProvider);

            if (extendedPosition.LocalGridPosition != null)
            {
                var coordinateTypeCoordinatesLocal = new CoordinateTypeCoordinatesLocal();
                coordinateTypeCoordinatesLocal.Item1 =
                    CreateGridCoordinateType(extendedPosition.LocalGridPosition);
                result = coordinateTypeCoordinatesLocal;
            }

#if OTHER_DOMAIN_VERSION // ExtendedPosition.LocalGeodeticPosition
            if (extendedPosition.LocalGeodeticPosition != null)
            {
                if (result == null)
                {
                    result = new CoordinateTypeCoordinatesLocal();
                }

                result.Item1 = this.CreateGeodeticCoordinateType(extendedPosition.LocalGeodeticPosition);
            }
#endif

            if (extendedPosition.LocalCartesianPosition != null)
            {
                if (result == null)
                {
                    result = new CoordinateTypeCoordinatesLocal();
                }

                result.Item = this.CreateCartesianCoordinateType(extendedPosition.LocalCartesianPosition);
            }

            return result;
        }

        private HexagonLandXMLPointPointQuality CreatePointQuality(ITechnicalPoint technicalPoint)
        {
            HexagonLandXMLPointPointQuality result = null;

            IQuality coordinateQuality = null;

            // A null point gives no quality, so the method returns null rather than an empty
            // element.
            if (technicalPoint != null)
            {
                var extendedPosition = new ExtendedPosition(technicalPoint, this.DataContext.OrdinateProvider, this.DataContext.TransformationSetProvider);
#if OTHER_DOMAIN_VERSION // ExtendedPosition.CoordinateQuality
                coordinateQuality = extendedPosition.CoordinateQuality;
#endif
            }

            if (coordinateQuality != null)
            {
                result = new HexagonLandXMLPointPointQuality();

#if OTHER_DOMAIN_VERSION // ConvertToMetres missing
                ProcessQuality(result, coordinateQuality, ConvertToMetres);
#endif

                // Each figure is written only when it is a number. For example, a NaN elevation
                // leaves CQHorz unspecified while CQPos can still be written.
                if (ComputeCoordinateQuality(technicalPoint, out var cqPos, out var elevation, out var meanError))
                {
                    if (!double.IsNaN(cqPos))
                    {
                        result.CQPosSpecified = true;
                        result.CQPos = cqPos;
                    }

                    if (!double.IsNaN(elevation))
                    {
                        result.CQHorzSpecified = true;
                        result.CQHorz = elevation;
                    }

                    if (!double.IsNaN(meanError))
                    {
                        result.CREGMeanErrorSpecified = true;
                        result.CREGMeanError = meanError;
                    }
                }
            }

            return result;
        }

        private IEnumerable<CgPoints> CreatePoints()
        {
            this.PrepareDisplayLinework();

            List<CgPoints> cgPointsCollection = new List<CgPoints>();

            var cgPoints = new List<CgPoint>();

            // Each point is mapped to its cg point reference before the identity set is built.
            // Several source points that resolve to the same reference therefore produce one entry
            // and one exported point. They are sorted by last access time, newest first, before
            // being added to the set.
            var pointsByDateAccess = this.DataContext.GetFiltered(QueryCache.TechnicalPoints)
                    .WhereNotNull()
                    .Select<TechnicalPoint, ITechnicalPoint>(this.GetCgPointReference)
#if OTHER_DOMAIN_VERSION // ITechnicalPoint.TimestampAccess
                    .OrderByDescending(p => p.TimestampAccess)
#endif
                   .ToHashSet(Alrinor.Sprout.Utility.Comparer.IdentityComparer<ITechnicalPoint>.Instance);

            foreach (ITechnicalPoint technicalPoint in pointsByDateAccess)
            {
                if (technicalPoint.AbstractPoint != null)
                {
                    var currentCgPoint = this.CreateCgPoint(technicalPoint);

                    if (currentCgPoint != null)
                    {
                        cgPoints.Add(currentCgPoint);
                        // The extended point record is added only when a cg point was created, so
                        // the extended list and the exported cg points stay in step.
                        this.hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint, null));
                    }
                }
            }

            // This always returns exactly one CgPoints group, even when no point qualified, in
            // which case its array is empty.
            cgPointsCollection.Add(new CgPoints { CgPoint = cgPoints.ToArray() });

            return cgPointsCollection;
        }

        private void ProcessQuality(QualityType qualityType, IQuality quality,
            Func<double, double> unitConversion)
        {
            // With no quality or no converter, nothing is set and every Specified flag keeps its
            // default.
            if (quality == null || unitConversion == null)
            {
                return;
            }

            // The cofactor entries are written only when a mean error exists. Only the mean error
            // goes through the unit conversion; the cofactors are copied as they are.
            if (!double.IsNaN(quality.MeanError))
            {
                qualityType.MeanError = unitConversion(quality.MeanError);
                qualityType.MeanErrorSpecified = true;

                if (!double.IsNaN(quality.Q11))
                {
                    qualityType.Qxx = quality.Q11;
                    qualityType.QxxSpecified = true;
                }

                if (!double.IsNaN(quality.Q12))
                {
                    qualityType.Qxy = quality.Q12;
                    qualityType.QxySpecified = true;
                }

                if (!double.IsNaN(quality.Q13))
                {
                    qualityType.Qxz = quality.Q13;
                    qualityType.QxzSpecified = true;
                }

                if (!double.IsNaN(quality.Q22))
                {
                    qualityType.Qyy = quality.Q22;
                    qualityType.QyySpecified = true;
                }

                if (!double.IsNaN(quality.Q23))
                {
                    qualityType.Qyz = quality.Q23;
                    qualityType.QyzSpecified = true;
                }

                if (!double.IsNaN(quality.Q33))
                {
                    qualityType.Qzz = quality.Q33;
                    qualityType.QzzSpecified = true;
                }
            }
        }

        private bool TryGetUniqueId(ITechnicalPoint technicalPoint, out string uniqueId)
        {
            if (technicalPoint != null)
            {
                // A point that already has a cg point reference reuses that id, and no second
                // point is emitted.
                if (this.TryGetCgPointReference(ref technicalPoint, out uniqueId))
                {
                    return true;
                }

                if (technicalPoint.AbstractPoint != null)
                {
                    var currentCgPoint = this.CreateCgPoint(technicalPoint, out uniqueId);
                    if (currentCgPoint != null)
                    {
                        uniqueId = currentCgPoint.name;

                        // A point created here gets its own single-entry CgPoints group in
                        // LandXmlItems, along with its extended record.
                        var cgPoints = new CgPoints
                                           {
                                               CgPoint = new List<CgPoint>
                                                             {
                                                                 currentCgPoint
                                                             }.ToArray()
                                           };

                        this.LandXmlItems.Add(cgPoints);
                        this.hexagonXmlPoints.Add(CreateHexagonLandXMLPoint(technicalPoint, null));

                        return true;
                    }
                }
            }

            // On failure the out value is the empty string, never null.
            uniqueId = string.Empty;

            return false;
        }

#if OTHER_DOMAIN_VERSION // CreateArea inner guard left no return
        protected override Parcel CreateArea(IFeature feature)
        {
            // The standard parcel and its extended counterpart are both named after the feature,
            // which lets them be matched by name.
#if OTHER_DOMAIN_VERSION // IFeature.Name
            var result = new Parcel { name = feature.Name };
#endif
#if OTHER_DOMAIN_VERSION // IFeature.Name
            result.Items = new List<object> { this.CreateCoordGeom(feature.Name, feature.Shape) }.ToArray();
#endif
            this.hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(feature, feature.Shape));

#if OTHER_DOMAIN_VERSION // result guarded above
            return result;
#endif
        }
#endif

        protected override PlanFeature CreateLine(IFeature feature)
        {
            var result = new PlanFeature();
#if OTHER_DOMAIN_VERSION // IFeature.Name
            result.name = feature.Name;
#endif
#if OTHER_DOMAIN_VERSION // IFeature.Name
            result.Items = new List<object> { this.CreateCoordGeom(feature.Name, feature.Shape) }.ToArray();
#endif
            this.hexagonXmlPlanFeatures.Add(CreateHexagonLandXMLPlanFeature(feature, feature.Shape));

            return result;
        }

        private IEnumerable<Parcel> CreateAreas()
        {
            List<Parcel> lxAreas = new List<Parcel>();

            // Parcels are produced only when closed geometry is to be exported as areas. Otherwise
            // an empty list is returned and closed lines are not turned into parcels either.
#if OTHER_DOMAIN_VERSION // LandXmlExportOptions.ClosedGeometryExportKind
            if (this.Options.ClosedGeometryExportKind != ShapeKind.Area)
            {
                return lxAreas;
            }
#endif

            foreach (var area in this.DataContext.GetFiltered(QueryCache.LibraryAreas))
            {
                // The local grid shape of each library area is used for both the standard parcel
                // and the extended parcel, so the two describe the same geometry.
                var extendedArea = new ExtendedArea(area, this.DataContext.TransformationSetProvider);
                lxAreas.Add(this.CreateParcel(area, extendedArea.LocalGridShape.Value, false, string.Empty));
                this.hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(area, extendedArea.LocalGridShape.Value));
            }

            foreach (var line in this.DataContext.GetFiltered(QueryCache.LibraryLines))
            {
                var extendedLine = new ExtendedLine(line, this.DataContext.TransformationSetProvider);
                // Open lines are skipped here. Only closed lines become parcels, marked with
                // "Line" so they can be told apart from real areas.
                if (extendedLine.IsClosed)
                {
                    lxAreas.Add(this.CreateParcel(line, extendedLine.LocalGridShape.Value, false, "Line"));
                    this.hexagonXmlParcels.Add(CreateHexagonLandXMLParcel(line, extendedLine.LocalGridShape.Value));
                }
            }

            return lxAreas;
        }

        /// <summary>
        /// Creates a Chain
        /// </summary>
        private Chain CreateChain(IList<ITechnicalPoint> technicalPoints)
        {
            var result = new Chain();

            var chainBuilder = new System.Text.StringBuilder();

            int i = 0;
            foreach (var technicalPoint in technicalPoints)
            {
                var pointReference = technicalPoint;
                // Points without a cg point reference are left out of the chain. Ids are joined
                // with ";", for example "P1;P2;P3", and no separator is written after the last
                // point in the list.
                if (this.TryGetCgPointReference(ref pointReference, out var uniqueId))
                {
                    // The counter advances for every point, including skipped ones, so the
                    // separator test follows the position in the input list.
                    chainBuilder.Append(uniqueId + ( i == technicalPoints.Count - 1 ? string.Empty : ";"));
                }

                i++;
            }

            result.Text = new[] { chainBuilder.ToString() };

            return result;
        }

        private HexagonLandXMLParcel CreateHexagonLandXMLParcel(IFeature feature, IShape shape)
        {
            HexagonLandXMLParcel hexagonLandXMLParcel = null;

            // The null check comes first because the name, area code, style and images all read
            // from the feature.
            if (feature != null)
            {
                hexagonLandXMLParcel = new HexagonLandXMLParcel();
#if OTHER_DOMAIN_VERSION // IFeature.Name
                hexagonLandXMLParcel.name = feature.Name;
#endif
                hexagonLandXMLParcel.AreaCode = this.CreateAreaCode(feature);

#if OTHER_DOMAIN_VERSION // LandXml12FileExport.GetFeatureStyle stands nowhere built
                var featureStyle = this.GetFeatureStyle(feature);
#endif

#if OTHER_DOMAIN_VERSION // featureStyle guarded above
                if (featureStyle != null)
                {
                    // Blank colour strings are not converted, and the matching Specified flag
                    // stays false.
#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'Color' to 'string'
                    if (!string.IsNullOrWhiteSpace(featureStyle.StrokeColor))
                    {
                        hexagonLandXMLParcel.areaBorderColor = this.ConvertColorToHex(featureStyle.StrokeColor);
                        hexagonLandXMLParcel.areaBorderColorSpecified = true;
                    }
#endif

#if OTHER_DOMAIN_VERSION // FeatureStyle.ShadingTransparency
                    hexagonLandXMLParcel.areaTintLevel = featureStyle.ShadingTransparency.Value.ToString();
#endif
                    hexagonLandXMLParcel.areaBorderStyleSpecified = true;

                    // The hatch pattern is written as its numeric enum value.
#if OTHER_DOMAIN_VERSION // FeatureStyle.HatchPattern
                    hexagonLandXMLParcel.hatchStyle = ((int)featureStyle.HatchPattern).ToString(CultureInfo.CurrentCulture);
#endif
                    hexagonLandXMLParcel.areaTintLevelSpecified = true;

#if OTHER_DOMAIN_VERSION // CS1503 Argument 1: cannot convert from 'Color' to 'string'
                    if (!string.IsNullOrWhiteSpace(featureStyle.ShadingColor))
                    {
                        hexagonLandXMLParcel.areaTintColor = this.ConvertColorToHex(featureStyle.ShadingColor);
                        hexagonLandXMLParcel.areaTintColorSpecified = true;
                    }
#endif
                }
#endif

                if (this.assignedImages != null)
                {
                    // Photos are attached only when images were assigned to this exact feature.
                    // Each one becomes a document file reference.
                    if (this.assignedImages.TryGetValue(feature, out var images))
                    {
                        var images2 = new List<DocFileRef>(images.Select(LandXml12FileExport.ToDocFileRef));
                        hexagonLandXMLParcel.OnboardImages = images2.ToArray();
                    }
                }
            }
            else
            {
                throw new ArgumentNullException("feature");
            }

            // A feature without a shape still yields a parcel, with style and images but no
            // CoordGeom.
            if (shape != null)
            {
#if OTHER_DOMAIN_VERSION // IFeature.Name
                hexagonLandXMLParcel.CoordGeom = this.CreateHexagonLandXMLParcelCoordGeom(feature.Name, shape);
#endif
            }

            return hexagonLandXMLParcel;
        }

        private HexagonLandXMLParcelCoordGeomBestFitCurve CreateHexagonLandXMLParcelBestFitCurve(BestFitArc bestFitArc)
        {
            var technicalPoints = bestFitArc.GetConstructionVertices().ToList();
            // List.Remove drops only the first matching entry, so the start and end vertices are
            // each removed once. Only the interior construction points remain to form the chain.
            technicalPoints.Remove(bestFitArc.Start);
            technicalPoints.Remove(bestFitArc.End);

            var points = technicalPoints.OfType<ITechnicalPoint>().ToList();

            // A best-fit arc with no interior points yields no BestFitCurve element, and callers
            // receive null.
            if (points.Count == 0)
            {
                return null;
            }

            var landXMLParcelCoordGeomBestFitCurve = new HexagonLandXMLParcelCoordGeomBestFitCurve();
            landXMLParcelCoordGeomBestFitCurve.ItemElementName = ItemChoiceType2.Chain;
            landXMLParcelCoordGeomBestFitCurve.Item = this.CreateChain(points);

            return landXMLParcelCoordGeomBestFitCurve;
        }

    }
}
