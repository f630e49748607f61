using static Alrinor.Sprout.Math.Units.UnitExtensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Persistence.Contracts;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        #region Create Methods

        private object CreateProjectionParameters(IProjectionParam projectionParam)
        {
            #region LandXML

            // Type tests run in this order and the first match wins, so a parameter object that
            // implements more than one of these interfaces is written as the earliest one listed.
            var cassiniSoldner = projectionParam as ICassiniSoldner;
            if (cassiniSoldner != null)
            {
                return CreateCassiniSoldnerProjectionParameters(cassiniSoldner);
            }

            var customized = projectionParam as ICustomized;
            if (customized != null)
            {
                return CreateCustomizedProjectionParameters(customized);
            }

            var doubleStereographic = projectionParam as IDoubleStereographic;
            if (doubleStereographic != null)
            {
                return CreateDoubleStereographicProjectionParameters(doubleStereographic);
            }

            var lambert = projectionParam as ILambert;
            if (lambert != null)
            {
                return CreateLambertProjectionParameters(lambert);
            }

            var lambert2 = projectionParam as ILambert2;
            if (lambert2 != null)
            {
                return CreateLambert2ProjectionParameters(lambert2);
            }

            var mercator = projectionParam as IMercator;
            if (mercator != null)
            {
                return CreateMercatorProjectionParameters(mercator);
            }

            var obliqueMercator = projectionParam as IObliqueMercator;
            if (obliqueMercator != null)
            {
                return CreateObliqueMercatorProjectionParameters(obliqueMercator);
            }

            var polarStereographic = projectionParam as IPolarStereographic;
            if (polarStereographic != null)
            {
                return CreatePolarStereographicProjectionParameters(polarStereographic);
            }

            var rectifiedSkewedOrthometric = projectionParam as IRectifiedSkewedOrthometric;
            if (rectifiedSkewedOrthometric != null)
            {
                return CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometric);
            }

            var transverseMercator = projectionParam as ITransverseMercator;
            if (transverseMercator != null)
            {
                return CreateTraverseMercatorProjectionParameters(transverseMercator);
            }

            var utm = projectionParam as IUtm;
            if (utm != null)
            {
                return CreateUtmProjectionParameters(utm);
            }

            #endregion

            // Any projection parameter type not tested above produces null rather than an
            // exception, so the caller gets no parameter element for it.
            return null;
        }

        private object CreateRectifiedSkewedOrthometricProjectionParameters(IRectifiedSkewedOrthometric projectionParam)
        {
            // A null parameter gives null, so the projection element carries no parameters.
            if (projectionParam == null)
                return null;

            #region LandXML 1.2

            var doubleStereographic = new HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection();
            doubleStereographic.falseEasting = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            doubleStereographic.falseNorthing = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);

            // Lambda0 and Phi0 use the lat/long angular unit, while the azimuth below uses the
            // general angular unit; the two units can differ.
            doubleStereographic.longitude = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
            doubleStereographic.latitude = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);

            doubleStereographic.azimuthAtCenterPoint = projectionParam.Angle.ToAngleInUnit(AngularUnit);
            // The angle kind and the delta X axis are converted by helpers of this class, not by
            // unit extensions.
            doubleStereographic.angleChoice = ToAngleChoice(projectionParam.AngleKind);
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            doubleStereographic.deltaXaxis = ToDoubleInUnit(projectionParam);
#endif

            doubleStereographic.scaleFactor = projectionParam.Scale;

            #endregion

            return doubleStereographic;
        }

        private HexagonLandXMLCoordinateSystem CreateTransformationSet(ITransformationSet transformationSet, ICatalogOperationUnit workUnit)
        {
            var xmlCoordinateSystem = new HexagonLandXMLCoordinateSystem {name = transformationSet.Name};

            var transformationSetKind = transformationSet.TransformationSetKind;

            #region Hexagon

            // Only the Datum, Projected and ProjectedDatum kinds get a HeightKind and BaseRefPlane
            // set to true; every other kind leaves both at their defaults.
            if (transformationSetKind == TransformationSetKind.Datum ||
                transformationSetKind == TransformationSetKind.Projected ||
                transformationSetKind == TransformationSetKind.ProjectedDatum)
            {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                xmlCoordinateSystem.HeightKind = ToHeightKind(transformationSet.TransformationSetKind);
#endif
                xmlCoordinateSystem.BaseRefPlane = true;
            }

            #endregion

            #region LandXML

            // Projected sets are written from their stored Transformation, which is onestep or
            // twostep; every other kind is written from its own ellipsoid, projection and datum
            // transformation.
            if (transformationSetKind == TransformationSetKind.Projected ||
                transformationSetKind == TransformationSetKind.ProjectedDatum)
            {
#if OTHER_DOMAIN_VERSION
                if (transformationSet.Transformation == null)
                {
                    //Must be in order due to Xml Schema validation
                    xmlCoordinateSystem.ProjectedTransformation = null;
                    xmlCoordinateSystem.DatumTransformation = null;
                }
                else
                {
                    // ProjectedTransformation is read from
                    // transformationSet.ProjectedTransformation, but the onestep and twostep tests
                    // below read transformationSet.Transformation. The cast to ITransformation
                    // throws InvalidCastException if Transformation is some other type.
                    xmlCoordinateSystem.ProjectedTransformation = CreateProjectedTransformation(transformationSet.ProjectedTransformation);

                    var onestepTransformation = ((ITransformation) transformationSet.Transformation).TransformationParam as IOnestep;

                    if (onestepTransformation != null)
                    {
                        // A onestep transformation always writes the WGS84 ellipsoid and never
                        // writes a datum transformation, whatever the set itself holds.
                        xmlCoordinateSystem.Ellipsoid = CreateEllipsoid(Ellipsoid.WGS84EllipsoidDeprecated);

                        if (onestepTransformation.Projection == null)
                        {
                            xmlCoordinateSystem.Projection = null;
                        }
                        else
                        {
                            // If OriginalProjectionName is null or empty, the name is the set name
                            // followed by the resource suffix.
                            var onestepProjection = new Projection();
                            //Must be prefixed to comply with original transformation
                            onestepProjection.Name = string.IsNullOrEmpty(onestepTransformation.OriginalProjectionName) ? string.Concat(transformationSet.Name, Resources.ProjectionNameSuffix) : onestepTransformation.OriginalProjectionName;
                            onestepProjection.Parameter = onestepTransformation.Projection;

                            xmlCoordinateSystem.Projection = CreateProjection(onestepProjection);
                        }

                        xmlCoordinateSystem.DatumTransformation = null;
                    }
                    else
                    {
                        // If the parameter is neither onestep nor twostep, Ellipsoid, Projection
                        // and DatumTransformation are not assigned here and keep their defaults.
                        var twostepTransformation = ((ITransformation) transformationSet.Transformation).TransformationParam as ITwostep;

                        if (twostepTransformation != null)
                        {
                            // For twostep, the ellipsoid, projection and datum transformation are
                            // each written independently, and each becomes null when its source is
                            // missing.
                            xmlCoordinateSystem.Ellipsoid = twostepTransformation.Ellipsoid != null
                                ? CreateEllipsoid(twostepTransformation.Ellipsoid)
                                : null;

                            if (twostepTransformation.Projection != null)
                            {
                                var twostepProjection = new Projection();
                                //Must be prefixed to comply with original transformation
                                twostepProjection.Name = string.IsNullOrEmpty(twostepTransformation.OriginalProjectionName) ? string.Concat(transformationSet.Name, Resources.ProjectionNameSuffix) : twostepTransformation.OriginalProjectionName;
                                twostepProjection.Parameter = twostepTransformation.Projection;

                                xmlCoordinateSystem.Projection = CreateProjection(twostepProjection);
                            }
                            else
                            {
                                xmlCoordinateSystem.Projection = null;
                            }

                            if (twostepTransformation.DatumTransformation != null)
                            {
                                // The datum transformation name follows the same fallback as the
                                // projection name, using the datum transformation suffix instead.
                                var datumTransformation = new Transformation
                                {
                                    Name = string.IsNullOrEmpty(twostepTransformation.OriginalDatumTransformationName) ? string.Concat(transformationSet.Name, Resources.DatumTransformationNameSuffix) : twostepTransformation.OriginalDatumTransformationName
                                };
                                datumTransformation.TransformationParam = twostepTransformation.DatumTransformation;

                                xmlCoordinateSystem.DatumTransformation = CreateDatumTransformation(datumTransformation);
                            }
                            else
                            {
                                xmlCoordinateSystem.DatumTransformation = null;
                            }
                        }
                    }
                }
#endif
            }
            else
            {
                // Non-projected kinds copy their own members directly, and ProjectedTransformation
                // is always cleared.
                xmlCoordinateSystem.Ellipsoid = transformationSet.Ellipsoid != null
                    ? CreateEllipsoid(transformationSet.Ellipsoid)
                    : null;
                xmlCoordinateSystem.Projection = transformationSet.Projection != null
                    ? CreateProjection(transformationSet.Projection)
                    : null;
                //Must be in order due to Xml Schema validation
                xmlCoordinateSystem.DatumTransformation = transformationSet.DatumTransformation != null
                    ? CreateDatumTransformation((ITransformation) transformationSet.DatumTransformation)
                    : null;
                xmlCoordinateSystem.ProjectedTransformation = null;
            }

            #endregion

            // The geoid and CSCS models are written for every kind, not only projected ones;
            // workUnit is passed through only to these two builders.
            xmlCoordinateSystem.GeoidModel = transformationSet.GeoidModel != null
                ? CreateGeoidModel(transformationSet.GeoidModel, workUnit)
                : null;

            xmlCoordinateSystem.CsCsModel = transformationSet.CscsModel != null
                ? CreateCscsModel(transformationSet.CscsModel, workUnit)
                : null;

            // The check correction is created for every set, whether or not CheckPoint is set.
#if OTHER_DOMAIN_VERSION
            xmlCoordinateSystem.CheckCorrection = CreateCheckCorrection(transformationSet.CheckPoint);
#endif

            return xmlCoordinateSystem;
        }

        private object CreateTraverseMercatorProjectionParameters(ITransverseMercator projectionParam)
        {
            // A null parameter gives null, like the other parameter builders.
            if (projectionParam == null)
                return null;

            var doubleStereographic = new HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection();

            doubleStereographic.falseEasting = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
            doubleStereographic.falseNorthing = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
            doubleStereographic.centralMeridian = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
            doubleStereographic.latOfProjOrigin = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
            doubleStereographic.scalingFactor = projectionParam.K0;
#endif
#if OTHER_DOMAIN_VERSION
            doubleStereographic.meridianProjection = projectionParam.LaborMeridianProjection;
#endif

            return doubleStereographic;
        }

        protected override Parcel CreateArea(IFeature feature)
        {
            var parcel = new Parcel
            {
#if OTHER_DOMAIN_VERSION
                name = feature.Name,
#endif
            };

            // The parcel holds a single CoordGeom built from the feature shape with an empty name.
            parcel.Items = (new List<object>
            {
                this.CreateCoordGeom(string.Empty, feature.Shape)
            }).ToArray();

            // Every parcel exported through this override also adds one companion entry to
            // hexagonXmlParcels.
            var hexagonParcel = CreateHexagonLandXMLParcel(feature);
            hexagonXmlParcels.Add(hexagonParcel);

            return parcel;
        }
        
        protected override PlanFeature CreateLine(IFeature feature)
        {
            var planFeature = new PlanFeature
            {
                oID = feature.FeatureId,
            };
           
            planFeature.Items = new List<object>
            {
                CreateCoordGeom(string.Empty, feature.Shape)
            }.ToArray();

            // Each line likewise adds one companion entry to hexagonXmlPlanFeatures.
            var hexagonPlanFeature = CreateHexagonLandXMLPlanFeature(feature);
            hexagonXmlPlanFeatures.Add(hexagonPlanFeature);

            return planFeature;
        }

        private IEnumerable<Parcel> CreateAreas()
        {
            var areas = new List<Parcel>();

            // Areas are exported only when closed geometry goes out as Polygon2D; otherwise the
            // list is empty and no companion parcels are added.
            if (Options.ClosedGeometryExportKind != ShapeKind.Polygon2D)
                return areas;

            #region Areas

            var extendedAreas = this.DataContext.GetFiltered(QueryCache.LibraryAreas);

            foreach (var area in extendedAreas)
            {
                // Each area is written from its local grid shape, so the stored shape is not used
                // here.
                var extendedArea = new ExtendedArea((IArea)area, this.DataContext.TransformationSetProvider);
                areas.Add(CreateParcel(area, extendedArea.LocalGridShape.Value, false, string.Empty));

                var hexagonParcel = CreateHexagonLandXMLParcel(area);
                hexagonXmlParcels.Add(hexagonParcel);
            }

            #endregion

            #region closed Lines

            var lines = this.DataContext.GetFiltered(QueryCache.LibraryLines);

            foreach (var line in lines)
            {
                var extendedLine = new ExtendedLine((ILine)line, this.DataContext.TransformationSetProvider);

                // Open lines are skipped here. Closed ones become parcels with the "_2" argument,
                // where areas pass an empty string.
                if (extendedLine.IsClosed)
                {
                    areas.Add(CreateParcel(line, extendedLine.LocalGridShape.Value, false, "_2"));
                    var hexagonParcel = CreateHexagonLandXMLParcel(line);
                    hexagonXmlParcels.Add(hexagonParcel);
                }
            }

            #endregion

            return areas;
        }

        private HexagonLandXMLParcel CreateHexagonLandXMLParcel(IFeature feature)
        {
            // Every caller expects a companion parcel, so a null feature throws rather than adding
            // an empty entry.
            if (feature == null)
                throw new ArgumentNullException(nameof(feature));

            var hexagonParcel = new HexagonLandXMLParcel
            {
#if OTHER_DOMAIN_VERSION
                name = feature.Name,
#endif
                AreaCode = CreateAreaCode(feature),
            };

            //assigned images create docfilerefs
            if (assignedImages != null)
            {
                // Features with no entry in assignedImages, or with no dictionary at all, get no
                // Items. An entry with an empty collection gives an empty array.
                if (assignedImages.TryGetValue(feature, out var images))
                {
                    // The list is sized to the image count, so AddRange does not need to grow it.
                    var docFileRefs = new List<DocFileRef>(images.Count);
                    docFileRefs.AddRange(images.Select(ToDocFileRef));
                    hexagonParcel.Items = docFileRefs.ToArray();
                }
            }

            return hexagonParcel;
        }

        #endregion
    }
}
