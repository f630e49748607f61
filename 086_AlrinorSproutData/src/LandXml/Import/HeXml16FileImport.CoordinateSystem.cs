namespace Alrinor.Sprout.Data.LandXml.Import
{
    using Alrinor.Sprout.Data.LandXml.HeXml.V16;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Model;
    using System;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Hexagon导线XML文件
    /// </summary>
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Returns null when the file has no hybrid 3D transformation, so callers must allow for a
        /// missing one-step parameter set.
        /// </summary>
        private IOnestep CreatOneStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null) return null;
            Onestep onestep = new Onestep()
            {
#if OTHER_DOMAIN_VERSION
                Approx1DParameter = CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
#endif
#if OTHER_DOMAIN_VERSION
                Helmert2DParameter = CreateHelmert2DTransformationParameters((Helmert2DTransformationType)hexagonHybrid3DTransformation.Helmert2DTransformation)
#endif
            };
            // With no 1D approximation, heights are treated as ellipsoidal; otherwise the height
            // kind is taken from the Approx1D parameters.
#if OTHER_DOMAIN_VERSION
            onestep.HeightKind = (onestep.Approx1DParameter == null) ? HeightKind.Ellipsoidal : ((Approx1D)onestep.Approx1DParameter).HeightKind;
#endif
            return onestep;
        }
        private ITwostep CreatTwoStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null) return null;
            Twostep twostep = new Twostep()
            {
#if OTHER_DOMAIN_VERSION
                Approx1DParameter = CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
#endif
#if OTHER_DOMAIN_VERSION
                Helmert2DParameter = CreateHelmert2DTransformationParameters((Helmert2DTransformationType)hexagonHybrid3DTransformation.Helmert2DTransformation)
#endif
            };
            // Same height-kind rule as the one-step case: ellipsoidal unless Approx1D parameters
            // supply their own.
#if OTHER_DOMAIN_VERSION
            twostep.HeightKind = (twostep.Approx1DParameter == null) ? HeightKind.Ellipsoidal : ((Approx1D)twostep.Approx1DParameter).HeightKind;
#endif
            return twostep;
        }
        private CscsModel GetOrCreateCscsModel(HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            // Models without a usable name are not created or cached, because the name is the
            // cache key; later calls with the same name reuse the first instance.
            if (String.IsNullOrWhiteSpace(hexagonCscsModel.name)) return null;
            if (!CSCSModels.TryGetValue(hexagonCscsModel.name, out var cscsModel))
                CSCSModels.AddChecked(hexagonCscsModel.name, cscsModel = CreateCscsModel(hexagonCscsModel));
            return cscsModel;
        }
        private Ellipsoid GetOrCreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // Same name-keyed reuse as the other lookups: a blank name returns null, and a
            // repeated name returns the cached ellipsoid.
            if (String.IsNullOrWhiteSpace(hexagonEllipsoid.name)) return null;
            if (!Ellipsoids.TryGetValue(hexagonEllipsoid.name, out var ellipsoid))
                Ellipsoids.AddChecked(hexagonEllipsoid.name, ellipsoid = CreateEllipsoid(hexagonEllipsoid));
            return ellipsoid;
        }
        private GeoidModel GetOrCreateGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            if (String.IsNullOrWhiteSpace(hexagonGeoidModel.name)) return null;
            if (!GeoidModels.TryGetValue(hexagonGeoidModel.name, out var geoidModel))
            {
                geoidModel = (GeoidModel)CreateGeoidModel(hexagonGeoidModel);
                GeoidModels.AddChecked(hexagonGeoidModel.name, geoidModel);
            }
            return geoidModel;
        }
        private Projection GetOrCreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            if (String.IsNullOrWhiteSpace(hexagonProjection.name)) return null;
            if (!Projections.TryGetValue(hexagonProjection.name, out var projection))
                Projections.AddChecked(hexagonProjection.name, projection = CreateProjection(hexagonProjection));
            return projection;
        }
        private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (String.IsNullOrWhiteSpace(hexagonDatumTransformation.name)) return null;
            if (!Transformations.TryGetValue(hexagonDatumTransformation.name, out var transformation))
                Transformations.AddChecked(hexagonDatumTransformation.name, transformation = CreateTransformation(hexagonDatumTransformation));
            return transformation;
        }
        private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // The name is read from the projected transformation; a missing projected
            // transformation yields a null name and so returns null.
            if (String.IsNullOrWhiteSpace(hexagonCoordinateSystem.ProjectedTransformation?.name)) return null;
            if (!Transformations.TryGetValue(hexagonCoordinateSystem.ProjectedTransformation.name, out var transformation))
                Transformations.AddChecked(hexagonCoordinateSystem.ProjectedTransformation.name, transformation = CreateTransformation(hexagonCoordinateSystem));
            return transformation;
        }
        private TransformationSet GetOrCreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // Transformation sets are keyed by the coordinate system's units value, not by a name,
            // so two coordinate systems with equal units share one set.
            if (String.IsNullOrEmpty(hexagonCoordinateSystem.units)) return null;
            if (!TransformationSets.TryGetValue(hexagonCoordinateSystem.units, out var transformationSet))
                TransformationSets.AddChecked(hexagonCoordinateSystem.units, transformationSet = CreateTransformationSet(hexagonCoordinateSystem));
            return transformationSet;
        }
        private void ProcessCoordinateSystem()
        {
            var hexagonLandXmlCoorSys = this.rawHexagonLandXml?.CoordinateSystem;
            // Files with no coordinate system leave TransformationSet unchanged.
            if (hexagonLandXmlCoorSys == null) return;
            this.TransformationSet = this.GetOrCreateTransformationSet(hexagonLandXmlCoorSys);
        }
        private void CreateAreas()
        {
            // Only parcels of category DividedArea become areas; every other parcel category is
            // ignored here.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            foreach (Parcel parcel in this.RawLandXml.OfType<Parcels>().SelectMany(p => p).Where(d => d.ParcelCategory == ParcelCategory.DividedArea))
            {
                // A DividedArea without a parcel feature stops the whole import with an exception
                // rather than being skipped, since its name fallback and area codes both come from
                // that feature.
                if (parcel.ParcelFeature == null) throw new InvalidDataException("DividedArea不存在IParcelFeature");
                Area area = new Area()
                {
#if OTHER_DOMAIN_VERSION
                    AreaName = !string.IsNullOrWhiteSpace(parcel.ParcelName) ? parcel.ParcelName : parcel.ParcelFeature.FeatureName,
#endif
                };
                Polygon polygon = new Polygon(parcel.OfType<CoordGeom>().SelectMany(g => g.Curves()).Select(c => c.Curve).WhereNotNull(), DimensionKind.Xyz);
                // A parcel whose curves form no outer boundary is skipped without an error, so it
                // produces no area.
                if (polygon.OuterBoundaryCount <= 0) continue;
                area.Shape = polygon;
                // Area codes are read only from the first child feature whose type matches the
                // property-data feature type; when there is none, null is passed.
                this.ProcessAreaCodes(area, parcel.ParcelFeature?.OfType<LandXml.V12.Feature>().FirstOrDefault(h => h.FeatureType == XmlConstants.PropertyDataFeatureType)?.ToDictionary());
                // The feature id is expected to come from the area codes applied just above; an
                // area left without one is dropped, because it serves as the key in Areas.
                if (string.IsNullOrWhiteSpace(area.FeatureId)) continue;
                Areas.TryAddChecked(area.FeatureId, area);
            }
#endif
        }
    }
}
