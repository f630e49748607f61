namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Linq;
    using Alrinor.Sprout.Data.LandXml.HeXml.V13;
    using Alrinor.Sprout.Data.LandXml.V12;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using HexagonLandXMLType = HeXml.V13.HexagonLandXML;
    using Area = Alrinor.Sprout.Dom.Features.Area;

    /// <summary>
    /// Class HeXml13FileImport.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.Data.LandXml.Import.LandXml12FileImport" />
    internal sealed partial class HeXml13FileImport : LandXml12FileImport
    {
#if OTHER_VERSION // another version of rawHexagonLandXml; the one built is in HeXml13FileImport.cs
        private readonly HexagonLandXMLType rawHexagonLandXml;
#endif

        /// <summary>
        /// Creates the traverse mercator projection parameters.
        /// </summary>
        /// <param name="hexagonTransverseMercatorProjection">The hexagon transverse mercator projection.</param>
        /// <returns>The transverse mercator projection.</returns>
        private IProjectionParam CreateTraverseMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            // A missing transverse mercator element yields null rather than a default projection.
            if (hexagonTransverseMercatorProjection != null)
            {
                return new TransverseMercator
                {
#if OTHER_DOMAIN_VERSION
                    ScaleFactor = hexagonTransverseMercatorProjection.scaleFactor.ToScalar(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                    Offset = hexagonTransverseMercatorProjection.offset.ToDistance(LinearUnit),
#endif
#if OTHER_DOMAIN_VERSION
                    LongitudeOfOrigin = hexagonTransverseMercatorProjection.CM.ToLongitude(LatLongAngularUnit),
#endif
#if OTHER_DOMAIN_VERSION
                    LatitudeOfOrigin = hexagonTransverseMercatorProjection.LTO.ToLatitude(LatLongAngularUnit),
#endif
#if OTHER_DOMAIN_VERSION
                    TrueNorthAzimuth = hexagonTransverseMercatorProjection.azimuth.ToAngle(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION
                    XAxisOrientationIsXAxisPositiveEast = hexagonTransverseMercatorProjection.XAxis,
#endif
                };
            }

            return null;
        }

        /// <summary>
        /// Creats the one step transformation parameters.
        /// </summary>
        /// <param name="hexagonHybrid3DTransformation">The hexagon hybrid 3D transformation.</param>
        /// <returns>IOnestep.</returns>
        private IOnestep CreatOneStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            // A missing hybrid 3D element yields null rather than an empty one-step
            // transformation.
            if (hexagonHybrid3DTransformation != null)
            {
                Onestep oneStepTransformation = new Onestep
                {
                    HeightTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
#if OTHER_DOMAIN_VERSION
                    HorizontalTransformation = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2DTransformation),
#endif
                };

                // Same rule as the two-step case written with a negated pattern: when the height
                // step is not an Approx1D, heights are treated as ellipsoidal; otherwise the kind
                // comes from the Approx1D step.
#if OTHER_DOMAIN_VERSION
                oneStepTransformation.HeightKind = oneStepTransformation.HeightTransformation is not Approx1D approx1D ? HeightKind.Ellipsoidal : approx1D.To();
#endif
                return oneStepTransformation;
            }

            return null;
        }

        /// <summary>
        /// Creats the two step transformation parameters.
        /// </summary>
        /// <param name="hexagonHybrid3DTransformation">The hexagon hybrid 3 d transformation.</param>
        /// <returns>ITwostep.</returns>
        private ITwostep CreatTwoStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            // A missing hybrid 3D element yields null rather than an empty two-step
            // transformation.
            if (hexagonHybrid3DTransformation != null)
            {
                Twostep twoStepTransformation = new Twostep
                {
#if OTHER_DOMAIN_VERSION
                   VerticalTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation),
#endif
#if OTHER_DOMAIN_VERSION
                   HorizontalTransformation = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2DTransformation),
#endif
                };
                // The height kind follows the vertical step: an Approx1D step supplies its own
                // kind through To(), and any other result, including null, falls back to
                // ellipsoidal heights.
#if OTHER_DOMAIN_VERSION
                twoStepTransformation.HeightKind = twoStepTransformation.VerticalTransformation is Approx1D approx1D ? approx1D.To() : HeightKind.Ellipsoidal;
#endif
                return twoStepTransformation;
            }

            return null;
        }

        /// <summary>
        /// Gets the or create CSCS model.
        /// </summary>
        /// <param name="hexagonCscsModel">The hexagon CSCS model.</param>
        /// <returns>CscsModel.</returns>
        private CscsModel GetOrCreateCscsModel(HexagonLandXMLCoordinateSystemCsCsModel hexagonCscsModel)
        {
            // Models are cached by name for the whole import, so two elements with the same name
            // share the first one built; an unnamed model is never built and yields null.
            if (string.IsNullOrEmpty(hexagonCscsModel.name))
            {
                return null;
            }

            CscsModel cscsModel;
            if (!this.CSCSModels.TryGetValue(hexagonCscsModel.name, out cscsModel))
            {
                cscsModel = CreateCscsModel(hexagonCscsModel);
                this.CSCSModels.AddChecked(hexagonCscsModel.name, cscsModel);
            }

            return cscsModel;
        }

        /// <summary>
        /// Gets the or create ellipsoid.
        /// </summary>
        /// <param name="hexagonEllipsoid">The hexagon ellipsoid.</param>
        /// <returns>Ellipsoid.</returns>
        private Ellipsoid GetOrCreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // Same name-keyed cache rule as for CSCS models: an unnamed ellipsoid yields null and
            // a repeated name reuses the first instance.
            if (string.IsNullOrEmpty(hexagonEllipsoid.name))
            {
                return null;
            }

            Ellipsoid ellipsoid;
            if (!this.Ellipsoids.TryGetValue(hexagonEllipsoid.name, out ellipsoid))
            {
                ellipsoid = this.CreateEllipsoid(hexagonEllipsoid);
                this.Ellipsoids.AddChecked(hexagonEllipsoid.name, ellipsoid);
            }

            return ellipsoid;
        }

        /// <summary>
        /// Gets the or create geoid model.
        /// </summary>
        /// <param name="hexagonGeoidModel">The hexagon geoid model.</param>
        /// <returns>GeoidModel.</returns>
        private GeoidModel GetOrCreateGeoidModel(HexagonLandXMLCoordinateSystemGeoidModel hexagonGeoidModel)
        {
            if (string.IsNullOrEmpty(hexagonGeoidModel.name))
            {
                return null;
            }

            GeoidModel geoidModel;
            if (!this.GeoidModels.TryGetValue(hexagonGeoidModel.name, out geoidModel))
            {
               // The extended transform built from the geoid element is cast to GeoidModel, so a
               // different result type throws InvalidCastException here.
               geoidModel = (GeoidModel)CreateGeoidModel(hexagonGeoidModel);
               this.GeoidModels.AddChecked(hexagonGeoidModel.name, geoidModel);
            }

            return geoidModel;
        }

        /// <summary>
        /// Gets the or create projection.
        /// </summary>
        /// <param name="hexagonProjection">The hexagon projection.</param>
        /// <returns>Projection.</returns>
        private Projection GetOrCreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            if (string.IsNullOrEmpty(hexagonProjection.name))
            {
                return null;
            }

            Projection projection;
            if (!this.Projections.TryGetValue(hexagonProjection.name, out projection))
            {
                projection = this.CreateProjection(hexagonProjection);
                this.Projections.AddChecked(hexagonProjection.name, projection);
            }

            return projection;
        }

        /// <summary>
        /// Gets the or create transformation.
        /// </summary>
        /// <param name="hexagonDatumTransformation">The hexagon datum transformation.</param>
        /// <returns>Transformation.</returns>
        private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            // Datum transformations share the Transformations cache with projected
            // transformations, so a datum and a projected transformation with the same name
            // resolve to the same instance.
            if (string.IsNullOrEmpty(hexagonDatumTransformation.name))
            {
                return null;
            }

            Transformation transformation;
            if (!this.Transformations.TryGetValue(hexagonDatumTransformation.name, out transformation))
            {
                transformation = this.CreateTransformation(hexagonDatumTransformation);
                this.Transformations.AddChecked(hexagonDatumTransformation.name, transformation);
            }

            return transformation;
        }

        /// <summary>
        /// Gets the or create projection transformation.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>Transformation.</returns>
        private Transformation GetOrCreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectTransformation = hexagonCoordinateSystem.ProjectedTransformation;
            // A missing ProjectedTransformation element and an empty name both yield null.
            if (string.IsNullOrEmpty(hexagonProjectTransformation?.name))
            {
                return null;
            }

            Transformation transformation;
            if (!this.Transformations.TryGetValue(hexagonProjectTransformation.name, out transformation))
            {
                // The whole coordinate system is passed, not just the projected transformation,
                // but the cache key is the projected transformation's name.
                transformation = this.CreateTransformation(hexagonCoordinateSystem);
                this.Transformations.AddChecked(hexagonProjectTransformation.name, transformation);
            }

            return transformation;
        }

        /// <summary>
        /// Gets the or create transformation set.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        private TransformationSet GetOrCreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // The transformation set is keyed by the coordinate system's name; an unnamed
            // coordinate system produces no set.
            if (string.IsNullOrEmpty(hexagonCoordinateSystem.name))
            {
                return null;
            }

            TransformationSet transformationSet;
            if (!this.TransformationSets.TryGetValue(hexagonCoordinateSystem.name, out transformationSet))
            {
                transformationSet = this.CreateTransformationSet(hexagonCoordinateSystem);
                this.TransformationSets.AddChecked(hexagonCoordinateSystem.name, transformationSet);
            }

            return transformationSet;
        }

        /// <summary>
        /// Processes the coordinate system.
        /// </summary>
        private void ProcessCoordinateSystem()
        {
            // With no raw document or no CoordinateSystem element, TransformationSet keeps its
            // previous value.
            if (this.rawHexagonLandXml?.CoordinateSystem is { } hexagonCoordinateSystem)
            {
                this.TransformationSet = GetOrCreateTransformationSet(hexagonCoordinateSystem);
            }
        }

        /// <summary>
        /// Creates the areas.
        /// </summary>
        private void CreateAreas()
        {
            // Only parcels whose usage was actually specified in the file become areas; the others
            // are skipped without error.
#if OTHER_DOMAIN_VERSION
            foreach (var parcel in this.RawLandXml.Items.OfType<Parcels>().SelectMany(x => x.Parcel).Where(y => y.UsageSpecified))
            {
                // The first item of each CoordGeom is cast to a CurveInfo array, so a CoordGeom
                // whose first item is something else throws here; null curves are dropped before
                // the XY polygon is built.
                var polygon = new Polygon(parcel.Items.OfType<CoordGeom>().SelectMany(q => (CurveInfo[])q.Items.First()).Select(t => t.Curve).WhereNotNull(), DimensionKind.XY);
                // A parcel whose curves form no outer boundary is skipped rather than imported as
                // an empty area.
                if (polygon.OuterBoundaryCount <= 0)
                {
                    continue;
                }

                // The parcel name is preferred; the parcel code is used only when the name is null
                // or empty.
#if OTHER_DOMAIN_VERSION
                var area = new Area { Shape = polygon, Name = string.IsNullOrEmpty(parcel.name) ? parcel.code : parcel.name };
#endif
                if (parcel.Feature != null)
                {
                    // Only the first Feature of the parcel supplies feature codes; any further
                    // Feature elements are ignored.
#if OTHER_DOMAIN_VERSION
                    this.ProcessAreaCodes(area, parcel.Feature.FirstOrDefault().ToDictionary());
#endif
                }

                // Areas without a feature id are not registered in the Areas lookup, but still
                // pass through the validity check below.
#if OTHER_DOMAIN_VERSION
                if (!string.IsNullOrEmpty(area.FeatureId))
                {
                    this.Areas.TryAddChecked(area.FeatureId, area);
                }
#endif

                // Validity is checked after registration, so an invalid area with a feature id is
                // already in Areas when the exception stops the import.
#if OTHER_DOMAIN_VERSION
                if (!area.IsValid)
                {
                    throw new System.IO.InvalidDataException("Invalid Parcel data does not contain Polygons.");
                }
#endif
            }
#endif
        }
    }
}
