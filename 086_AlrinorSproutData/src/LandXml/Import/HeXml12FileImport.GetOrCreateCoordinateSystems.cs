using System;
using System.IO;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V12;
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

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Builds a two-step transformation (height part plus 2D Helmert part) from the hybrid 3D
        /// element, or returns null when the element is absent.
        /// </summary>
        private ITwostep CreatTwoStepTransformationParameters(
            HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
                return null;

            var transformationParameters = new Twostep();
            transformationParameters.HeightTransformation =
                this.CreateApprox1DTransformationParameters(
                    (Approx1DTransformationType)
                    hexagonHybrid3DTransformation.Approx1DTransformationType);

#if OTHER_DOMAIN_VERSION
            transformationParameters.CoordinateTransformation =
                this.CreateHelmert2DTransformationParameters(
                    hexagonHybrid3DTransformation.Helmert2DTransformation);
#endif


            // Without a height transformation, heights stay ellipsoidal; otherwise the height kind
            // follows the Approx1D result, so the cast assumes
            // CreateApprox1DTransformationParameters yields an Approx1D.
#if OTHER_DOMAIN_VERSION
            transformationParameters.HeightKind = transformationParameters.HeightTransformation == null
                ? HeightKind.Ellipsoidal
                : ToHeightKind((Approx1D)transformationParameters.HeightTransformation);
#endif

            return transformationParameters;
        }

        /// <summary>
        /// The GetOrCreate methods share one rule: an unnamed element yields null and is never
        /// cached, and a name seen before returns the first object built under it, so later
        /// elements with the same name are ignored even if their contents differ.
        /// </summary>
        private CscsModel GetOrCreateCscsModel(HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            if (string.IsNullOrEmpty(hexagonCscsModel.name))
                return null;

            if (this.CSCSModels.TryGetValue(hexagonCscsModel.name, out var cscsModel))
                return cscsModel;

            // Creation comes before registration, so a failing create leaves nothing cached under
            // the name.
#if OTHER_DOMAIN_VERSION
            cscsModel = (CscsModel)this.CreateHexagonCscsModel(hexagonCscsModel);
#endif
            this.CSCSModels.AddChecked(hexagonCscsModel.name, cscsModel);
            return cscsModel;
        }

        private Ellipsoid GetOrCreateEllipsoid(
            HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            if (string.IsNullOrEmpty(hexagonEllipsoid.name))
                return null;

            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out var ellipsoid))
            {
                ellipsoid = this.CreateEllipsoid(hexagonEllipsoid);
                this.Ellipsoids.AddChecked(hexagonEllipsoid.name, ellipsoid);
            }

            return ellipsoid;
        }

        private GeoidModel GetOrCreateGeoidModel(
            HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            if (string.IsNullOrEmpty(hexagonGeoidModel.name))
                return null;

            if (this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out var result))
                return result;

            result = (GeoidModel)CreateGeoidModel(hexagonGeoidModel);
            this.GeoidModels.AddChecked(hexagonGeoidModel.name, result);
            return result;
        }

        private Projection GetOrCreateProjection(
            HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            Projection projection;
            if (string.IsNullOrEmpty(hexagonProjection.name))
                return null;

            if (!this.Projections.TryGetValue(hexagonProjection.name, out projection))
            {
                projection = this.CreateProjection(hexagonProjection);
                this.Projections.AddChecked(hexagonProjection.name, projection);
            }

            return projection;
        }

        private Transformation GetOrCreateTransformation(
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (string.IsNullOrEmpty(hexagonDatumTransformation.name))
                return null;

            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out var transformation))
            {
                transformation = this.CreateTransformation(hexagonDatumTransformation);
                this.Transformations.AddChecked(hexagonDatumTransformation.name, transformation);
            }

            return transformation;
        }

        /// <summary>
        /// Keyed by the projected transformation's name, yet built from the whole coordinate
        /// system, so it shares the Transformations cache with datum transformations; a datum
        /// transformation and a projected transformation with the same name resolve to one object.
        /// </summary>
        private Transformation GetOrCreateTransformation(
            HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var projectedTransformation = hexagonCoordinateSystem.ProjectedTransformation;
            // The null-conditional guards against a coordinate system without a projected
            // transformation; the null-or-empty check below then covers both that case and an
            // empty name.
            string currentValue = projectedTransformation?.name;

            if (string.IsNullOrEmpty(currentValue))
                return null;

            if (!this.Transformations.TryGetValue(
                    projectedTransformation.name,
                    out var result))
            {
                result = this.CreateTransformation(hexagonCoordinateSystem);
                this.Transformations.AddChecked(
                    projectedTransformation.name, result);
            }

            return result;
        }

        private TransformationSet GetOrCreateTransformationSet(
            HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.name))
                return null;

            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out var transformationSet))
            {
                transformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
                this.TransformationSets.AddChecked(hexagonCoordinateSystem.name, transformationSet);
            }

            return transformationSet;
        }

        /// <summary>
        /// Leaves TransformationSet untouched when the file has no coordinate system or the system
        /// is unnamed in the sense that GetOrCreateTransformationSet then assigns null.
        /// </summary>
        private void ProcessCoordinateSystem()
        {
            var coordinateSystem = this.rawHexagonLandXml?.CoordinateSystem;
            if (coordinateSystem == null)
                return;

            this.TransformationSet = this.GetOrCreateTransformationSet(coordinateSystem);
        }

        /// <summary>
        /// Turns each non-null parcel into an Area whose polygon is built from the lines and arcs
        /// of its coordinate geometry; curve infos without a line or arc are dropped.
        /// </summary>
        private void CreateAreas()
        {
            foreach (var parcel in from parcels in this.RawLandXml.Items.OfType<Parcels>()
                     from parcel in parcels.Parcel
                     where parcel != null
                     select parcel)
            {
#if OTHER_DOMAIN_VERSION
                var polygon =
                    new Polygon(parcel.CoordGeom.OfType<CoordGeom>().SelectMany(_ =>
                                    GenerateCurveInfos(_.Items.OfType<HexagonLandXMLCoordGeomCurveInfo>()))
                                .Select(info => info.LineOrArc).WhereNotNull(), DimensionKind.Surface);
#endif
                // Parcels with no boundary segments are skipped instead of raising an error.
#if OTHER_DOMAIN_VERSION
                if (polygon.Count <= 0)
                    continue;
#endif

                var area = new Area();
#if OTHER_DOMAIN_VERSION
                area.Shape = polygon;
#endif
                // The id takes precedence over the name; when both are empty the area is still
                // validated but not registered.
#if OTHER_DOMAIN_VERSION
                area.Name = string.IsNullOrEmpty(parcel.id) ? parcel.name : parcel.id;
#endif
                if (parcel.Feature != null)
                    this.ProcessAreaCodes(area, parcel.Feature.FirstOrDefault(f => f != null).ToDictionary());

#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(area.Name))
                    this.Areas.TryAddChecked(area.Name, area);
#endif
                // Validity is checked after registration, so an invalid parcel is already in Areas
                // when the exception aborts the import.
                if (!area.IsValid)
                    throw new InvalidDataException("Invalid Parcel");
            }
        }
    }
}
