using Alrinor.Sprout.Data.LandXml.HeXml.V12;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml12FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps each parsed projection element to the matching model parameters by testing the
        /// runtime type in turn. An unknown type or null input returns null, so callers must allow
        /// a missing projection.
        /// </summary>
        IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection;
            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection hexagonCustomizedProjection;
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection;
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection;
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambert2Projection;
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection;
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonObliqueMercatorProjection;
            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection;
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection;
            HexagonLandXMLCoordinateSystemProjectionUTMProjection hexagonUTMProjection;
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection;

            hexagonCassiniSoldnerProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (hexagonCassiniSoldnerProjection != null)
                return this.CreateCassiniSoldnerProjectionParameters(hexagonCassiniSoldnerProjection);
            hexagonCustomizedProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            // The customized projection is returned by casting the parsed element itself, with no
            // unit conversion. This relies on that element type implementing the parameter
            // interface; if it does not, the cast throws.
            if (hexagonCustomizedProjection != null)
                return (IProjectionParam)hexagonCustomizedProjection;
            hexagonDoubleStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (hexagonDoubleStereographicProjection != null)
                return this.CreateDoubleStereographicProjectionParameters(hexagonDoubleStereographicProjection);
            hexagonLambertConformalConicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if (hexagonLambertConformalConicProjection != null)
                return this.CreateLambertProjectionParameters(hexagonLambertConformalConicProjection);
            hexagonLambert2Projection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if (hexagonLambert2Projection != null)
                return this.CreateLambert2ProjectionParameters(hexagonLambert2Projection);
            hexagonMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if (hexagonMercatorProjection != null)
                return this.CreateMercatorProjectionParameters(hexagonMercatorProjection);
            hexagonObliqueMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if (hexagonObliqueMercatorProjection != null)
                return this.CreateObliqueMercatorProjectionParameters(hexagonObliqueMercatorProjection);
            hexagonPolarStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if (hexagonPolarStereographicProjection != null)
                return this.CreatePolarStereographicProjectionParameters(hexagonPolarStereographicProjection);
            hexagonRectifiedSkewedOrthometricProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if (hexagonRectifiedSkewedOrthometricProjection != null)
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(hexagonRectifiedSkewedOrthometricProjection);
            hexagonTransverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if (hexagonTransverseMercatorProjection != null)
                return this.CreateTraverseMercatorProjectionParameters(hexagonTransverseMercatorProjection);
            hexagonUTMProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if (hexagonUTMProjection != null)
                return CreateUtmProjectionParameters(hexagonUTMProjection);
            return (IProjectionParam)null;
        }

        /// <summary>
        /// Distances and false origin use the linear unit, latitude and longitude use the lat/long
        /// angular unit, and the azimuth uses the general angular unit. These three units can
        /// differ, so swapping them gives wrong values without any error.
        /// </summary>
        IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
        {
            if (hexagonRectifiedSkewedOrthometricProjection == null)
                return (IProjectionParam)null;
            RectifiedSkewedOrthometric skewedOrthometric = new RectifiedSkewedOrthometric();
            skewedOrthometric.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE.ToDistance(this.LinearUnit);
            skewedOrthometric.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN.ToDistance(this.LinearUnit);
            skewedOrthometric.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.lambda0.ToLongitude(this.LatLongAngularUnit);
            skewedOrthometric.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0.ToLatitude(this.LatLongAngularUnit);
            skewedOrthometric.Angle = hexagonRectifiedSkewedOrthometricProjection.azimuth.ToAngle(this.AngularUnit);
#if OTHER_DOMAIN_VERSION
            skewedOrthometric.RectifiedSkewedOrthometric2PointHeightReductionType = hexagonRectifiedSkewedOrthometricProjection.secondHeightReduction.ConvertHexagonHeightReductionToHeightReduction();
#endif
            // The projected azimuth and the scale are copied as raw numbers with no unit
            // conversion, unlike the azimuth just above.
#if OTHER_DOMAIN_VERSION
            skewedOrthometric.ProjectedAzimuthAngle = hexagonRectifiedSkewedOrthometricProjection.rsoAzimuth;
#endif
            skewedOrthometric.Scale = hexagonRectifiedSkewedOrthometricProjection.scale0;
            return skewedOrthometric;
        }

        Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            // A datum transformation element always yields Helmert 3D parameters. A null element
            // gives null, which callers check before use.
            if (hexagonDatumTransformation != null)
                return new Transformation()
                {
                    Name = hexagonDatumTransformation.name,
                    TransformationParam = (ITransformationParam)this.CreateHelmert3DTransformationParameters(hexagonDatumTransformation.Helmert3DTransformation)
                };
            return (Transformation)null;
        }

        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // Without a type attribute the kind cannot be decided, so no transformation is built.
            // The set still gets a name and its other models.
            if (!hexagonCoordinateSystem.typeSpecified)
                return (Transformation)null;
            TransformationSetKind transformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            // Only the two projected kinds produce a combined transformation. Other kinds keep
            // their ellipsoid, projection and datum transformation as separate members of the set.
            if (transformationSetKind != TransformationSetKind.GeodeticToProjected && transformationSetKind != TransformationSetKind.ProjectedToGeodetic)
                return (Transformation)null;
            HexagonLandXMLCoordinateSystemProjectedTransformation projectedTransformation = hexagonCoordinateSystem.projectedTransformation;
            if (projectedTransformation == null)
                return (Transformation)null;
            // Both stay null when there is no projection or it cannot be built. The transformation
            // is still created, with no projection parameters.
            IProjectionParam projectionParam = null;
            string matrixName = null;
            if (hexagonCoordinateSystem.Projection != null)
            {
                Projection projection = (Projection)this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (projection != null)
                {
                    projectionParam = projection.ProjectionParam;
                    matrixName = projection.Name;
                }
            }
            Transformation transformation = new Transformation()
            {
                Name = projectedTransformation.name
            };
            if (transformationSetKind == TransformationSetKind.GeodeticToProjected)
            {
                // Only the geodetic-to-projected kind reaches this point with a one-step result;
                // the projected-to-geodetic kind falls through to the two-step path below. The
                // result is dereferenced at once, so a missing hybrid 3D element, which makes the
                // call return null, throws here rather than yielding a transformation without
                // parameters.
                IOnestep onestepParam = this.CreatOneStepTransformationParameters((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)projectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION
                onestepParam.ProjectionParam = projectionParam;
#endif
                onestepParam.OriginalProjectionName = matrixName;
                transformation.TransformationParam = (ITransformationParam)onestepParam;
                return transformation;
            }
            // The same hybrid 3D element feeds the two-step parameters, and the result is
            // dereferenced on the next line, so this path assumes the element is present.
            ITwostep twoStepTransformationParameters = this.CreatTwoStepTransformationParameters((HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation)projectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION
            twoStepTransformationParameters.ProjectionParam = projectionParam;
#endif
            twoStepTransformationParameters.OriginalProjectionName = matrixName;
            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                Transformation datumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                if (datumTransformation != null)
                {
                    // The cast assumes every datum transformation carries Helmert 3D parameters,
                    // which holds for transformations built from the datum transformation
                    // overload. A transformation cached under the same key with other parameters
                    // would throw here.
                    twoStepTransformationParameters.DatumTransformation = (IHelmert3D)datumTransformation.TransformationParam;
                    twoStepTransformationParameters.OriginalDatumTransformationName = datumTransformation.Name;
                }
                // The ellipsoid is attached only when a datum transformation element exists. A
                // coordinate system with an ellipsoid but no datum transformation leaves the
                // two-step ellipsoid unset.
                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    Ellipsoid ellipsoid = (Ellipsoid)this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                    if (ellipsoid != null)
                        twoStepTransformationParameters.Ellipsoid = ellipsoid;
                }
            }
            transformation.TransformationParam = (ITransformationParam)twoStepTransformationParameters;
            return transformation;
        }

        /// <summary>
        /// Builds a transformation set from one coordinate system element. The name is always
        /// copied, and the geoid, CSCS model and residual distribution are read for every kind.
        /// </summary>
        TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            TransformationSet transformationSet = new TransformationSet();
            transformationSet.Name = hexagonCoordinateSystem.name;
            // When the type is missing, the kind keeps its default value, so the set falls into
            // the branch for kinds that are neither projected.
            if (hexagonCoordinateSystem.typeSpecified)
                transformationSet.TransformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            if (transformationSet.TransformationSetKind == TransformationSetKind.GeodeticToProjected || transformationSet.TransformationSetKind == TransformationSetKind.ProjectedToGeodetic)
            {
                // The cached lookup means several sets can share one transformation instance for
                // the same coordinate system element.
                Transformation transformation = this.GetOrCreateTransformation(hexagonCoordinateSystem);
                if (transformation != null)
                {
                    // Only a two-step transformation carries an ellipsoid. For one-step results
                    // the set's ellipsoid stays unset.
                    Twostep twostep = transformation.TransformationParam as Twostep;
                    if (twostep != null)
                        transformationSet.Ellipsoid = twostep.Ellipsoid;
#if OTHER_DOMAIN_VERSION
                    transformationSet.Transformation = transformation;
#endif
                }
            }
            else
            {
                if (hexagonCoordinateSystem.Ellipsoid != null)
                    transformationSet.Ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                if (hexagonCoordinateSystem.Projection != null)
                    transformationSet.Projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (hexagonCoordinateSystem.DatumTransformation != null)
                    transformationSet.DatumTransformation = (ITransformation)this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
            }
            if (hexagonCoordinateSystem.GeoidModel != null)
                transformationSet.GeoidModel = this.GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            if (hexagonCoordinateSystem.CsCsModel != null)
                transformationSet.CscsModel = this.GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            transformationSet.ResidualDistributionKind = ToResidualDistributionKind(hexagonCoordinateSystem.residualDistribution);
            return transformationSet;
        }

        /// <summary>
        /// The structure matches the rectified skewed orthometric projection: false origin in
        /// linear units, origin in lat/long units, azimuth in general angular units. The scale is
        /// taken as is.
        /// </summary>
        IProjectionParam CreateTraverseMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            if (hexagonTransverseMercatorProjection == null)
                return (IProjectionParam)null;
            Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator transverseMercator = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator();
            transverseMercator.FalseE = hexagonTransverseMercatorProjection.falseE.ToDistance(this.LinearUnit);
            transverseMercator.FalseN = hexagonTransverseMercatorProjection.falseN.ToDistance(this.LinearUnit);
            transverseMercator.Lambda0 = hexagonTransverseMercatorProjection.lambda0.ToLongitude(this.LatLongAngularUnit);
            transverseMercator.Phi0 = hexagonTransverseMercatorProjection.phi0.ToLatitude(this.LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
            transverseMercator.Angle = hexagonTransverseMercatorProjection.azimuth.ToAngle(this.AngularUnit);
#endif
            transverseMercator.Scale = hexagonTransverseMercatorProjection.scale0;
            return transverseMercator;
        }

        /// <summary>
        /// Returns null when the hybrid element is absent. The height and position parts are each
        /// built independently and may be null.
        /// </summary>
        IOnestep CreatOneStepTransformationParameters(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
                return (IOnestep)null;
            Onestep onestep = new Onestep();
            onestep.HeightTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.Approx1DTransformation);
            onestep.PositionTransformation = this.CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.Helmert2DTransformation);
            // The height kind is read from the height transformation, and the cast assumes it is
            // an Approx1D. Without a height transformation the kind is the enum default.
            onestep.HeightKind = onestep.HeightTransformation != null ? ((Approx1D)onestep.HeightTransformation).HeightKind : default(HeightKind);
            return (IOnestep)onestep;
        }
    }
}
