using System;
using NLog;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Math.Units;
#if OTHER_DOMAIN_VERSION // Dom.Units.LinearUnit.getDistanceUnitByName stands in no part
using PlainDistance = Alrinor.Sprout.Dom.Units.LinearUnit;
#endif
using SproutDom = Alrinor.Sprout.Dom;
using SproutProjection = Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using SproutTransformation = Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using System.Xml.Serialization;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
        /// <summary>
        /// Maps a deserialized projection element to the matching parameter object by testing it
        /// against each known element type. Returns null when the input is null or of an
        /// unrecognized type, so callers must handle a missing projection.
        /// </summary>
        private SproutProjection.IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection cassiniSoldnerProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection customizedprojection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection doublestereographicprojection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambertConformalConicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambertProjectionWithoutScale = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection mercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator obliqueMercator = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection polarStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection transverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            HexagonLandXMLCoordinateSystemProjectionUTMProjection utmProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection rectifiedSkewedOrthometricProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            // Each element is a single concrete type, so at most one cast succeeds and the order
            // of these checks does not change the result.
            if (cassiniSoldnerProjection != null)
                return CreateCassiniSoldnerProjectionParameters(cassiniSoldnerProjection);

            if (mercatorProjection != null)
                return CreateMercatorProjectionParameters(mercatorProjection);

            if (polarStereographicProjection != null)
                return CreatePolarStereographicProjectionParameters(polarStereographicProjection);

            if (transverseMercatorProjection != null)
                return CreateTraverseMercatorProjectionParameters(transverseMercatorProjection);

#if OTHER_DOMAIN_VERSION
            if (utmProjection != null)
                return CreateUtmProjectionParameters(utmProjection);
#endif

            if (rectifiedSkewedOrthometricProjection != null)
                return CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometricProjection);

#if OTHER_DOMAIN_VERSION
            if (customizedprojection != null)
                return CreateCustomizedProjectionParameters(customizedprojection);
#endif

            if (doublestereographicprojection != null)
                return CreateDoubleStereographicProjectionParameters(doublestereographicprojection);

            if (lambertConformalConicProjection != null)
                return CreateLambertProjectionParameters(lambertConformalConicProjection);

            if (lambertProjectionWithoutScale != null)
                return CreateLambert2ProjectionParameters(lambertProjectionWithoutScale);

            if (obliqueMercator != null)
                return CreateObliqueMercatorProjectionParameters(obliqueMercator);

            // Reached for null input and for any projection type not listed above.
            return null;

        }

        /// <summary>
        /// Builds the rectified skewed orthometric parameters. Returns null when no element is
        /// given.
        /// </summary>
        private SproutProjection.IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
        {
            if (hexagonRectifiedSkewedOrthometricProjection == null)
                return null;
            var sproutRectifiedSkewedOrthometric = new SproutProjection.RectifiedSkewedOrthometric();

            // False easting and northing are read in the file's linear unit.
            sproutRectifiedSkewedOrthometric.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE.ToDistance(LinearUnit);
            sproutRectifiedSkewedOrthometric.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN.ToDistance(LinearUnit);
            // The azimuth and the latitude of origin are read in the latitude/longitude angular
            // unit. The central longitude below uses the general angular unit, so the two units
            // are not interchangeable here.
#if OTHER_DOMAIN_VERSION
            sproutRectifiedSkewedOrthometric.Alpha = hexagonRectifiedSkewedOrthometricProjection.azimuth.ToPlainAngle(LatLongAngularUnit);
#endif
            sproutRectifiedSkewedOrthometric.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0.ToLatitude(LatLongAngularUnit);
            sproutRectifiedSkewedOrthometric.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.longitude0.ToAngle(AngularUnit);
#if OTHER_DOMAIN_VERSION
            sproutRectifiedSkewedOrthometric.ScaleFactor = hexagonRectifiedSkewedOrthometricProjection.scale.ToDouble();
#endif
            // The north and south scale values are copied as they stand, with no unit conversion.
#if OTHER_DOMAIN_VERSION
            sproutRectifiedSkewedOrthometric.ScaleN = hexagonRectifiedSkewedOrthometricProjection.scaleN;
#endif
#if OTHER_DOMAIN_VERSION
            sproutRectifiedSkewedOrthometric.ScaleS = hexagonRectifiedSkewedOrthometricProjection.scaleS;
#endif

            return sproutRectifiedSkewedOrthometric;
        }


        /// <summary>
        /// A datum transformation carries only its name and Helmert 3D parameters. Any other
        /// content of the element is not read.
        /// </summary>
        private SproutTransformation.Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if (hexagonDatumTransformation == null)
                return null;
            var sproutTransformation = new SproutTransformation.Transformation();

            sproutTransformation.Name = hexagonDatumTransformation.name;
            sproutTransformation.TransformationParam = CreateHelmert3DTransformationParameters(hexagonDatumTransformation.Helmert3DTransformation);
            return sproutTransformation;
        }

        /// <summary>
        /// Builds the projected transformation for one-step and two-step coordinate systems.
        /// Returns null when the type is absent, when it is another kind, or when the projected
        /// transformation element is missing.
        /// </summary>
        private SproutTransformation.Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            if (!hexagonCoordinateSystem.typeSpecified)
                return null;

            var transformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);
            if (transformationSetKind != SproutDom.CoordinateSystems.TransformationSetKind.TwoStep && transformationSetKind !=
                SproutDom.CoordinateSystems.TransformationSetKind.OneStep)
                return null;
            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonCoordinateSystemProjectedTransformation =
                hexagonCoordinateSystem.ProjectedTransformation;

            if (hexagonCoordinateSystemProjectedTransformation == null)
                return null;


            // Both stay null when the system has no projection or it cannot be resolved. They are
            // assigned as null rather than aborting the transformation.
            SproutProjection.IProjectionParam projectionParameters = null;
            String projection = null;


            if (hexagonCoordinateSystem.Projection != null)
            {
                var projectionIns = GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (projectionIns != null)
                {
#if OTHER_DOMAIN_VERSION
                    projectionParameters = projectionIns.Projection;
#endif
                    projection = projectionIns.Name;

                }

            }

            var transformation = new SproutTransformation.Transformation();
            transformation.Name = hexagonCoordinateSystemProjectedTransformation.name;
            // The two-step kind adds a datum shift and an ellipsoid on top of the hybrid
            // parameters. The one-step kind carries only the projection.
            if (transformationSetKind == SproutDom.CoordinateSystems.TransformationSetKind.TwoStep)
            {
                SproutTransformation.ITwostep twoStepTransformation = this.CreatTwoStepTransformationParameters(hexagonCoordinateSystemProjectedTransformation.Hybrid3DTransformation);
                twoStepTransformation.Projection = projectionParameters;
#if OTHER_DOMAIN_VERSION
                twoStepTransformation.ProjectionName = projection;
#endif

                // The ellipsoid is taken only inside this block, so a two-step system without a
                // datum transformation gets no ellipsoid even when the file defines one.
                if (hexagonCoordinateSystem.DatumTransformation != null)
                {
                    var sproutTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                    if (sproutTransformation != null)
                    {
#if OTHER_DOMAIN_VERSION
                        twoStepTransformation.Transformation3D = sproutTransformation.Helmert3D;
#endif
#if OTHER_DOMAIN_VERSION
                        twoStepTransformation.Transformation3DName = sproutTransformation.Name;
#endif
                    }

                    if (hexagonCoordinateSystem.Ellipsoid != null)
                    {
                        var ellipsoid = GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                        if (ellipsoid != null)
                            twoStepTransformation.Ellipsoid = ellipsoid;
                    }
                }

                transformation.TransformationParam = twoStepTransformation;
            }
            else
            {
                // The one-step parameters come from the same hybrid element that the two-step
                // branch uses.
                SproutTransformation.IOnestep oneStepTransformation =
                    this.CreatOneStepTransformationParameters(
                        hexagonCoordinateSystemProjectedTransformation.Hybrid3DTransformation);
                if (oneStepTransformation == null)
                    return null;
                oneStepTransformation.Projection = projectionParameters;
#if OTHER_DOMAIN_VERSION
                oneStepTransformation.ProjectionName = projection;
#endif
                transformation.TransformationParam = oneStepTransformation;
            }

            return transformation;
        }

        /// <summary>
        /// Converts one coordinate system element into a transformation set. One-step and two-step
        /// systems store a combined transformation. Other kinds store the projection, ellipsoid and
        /// datum transformation separately.
        /// </summary>
        private SproutDom.CoordinateSystems.TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            var transformationSet = new SproutDom.CoordinateSystems.TransformationSet();
            transformationSet.Name = hexagonCoordinateSystem.name;
            // When the type is absent, the kind keeps its default value and the separate-parts
            // branch below decides what is stored.
            if (hexagonCoordinateSystem.typeSpecified)
                transformationSet.TransformationSetKind = ToTransformationSetKind(hexagonCoordinateSystem.type);

            if (transformationSet.TransformationSetKind == SproutDom.CoordinateSystems.TransformationSetKind.OneStep ||
                transformationSet.TransformationSetKind == SproutDom.CoordinateSystems.TransformationSetKind.TwoStep)
            {
                var transformationTemp = this.GetOrCreateTransformation(hexagonCoordinateSystem);
                if (transformationTemp != null)
                {
                    // Only a two-step transformation holds an ellipsoid, and it is copied up so
                    // the set exposes it directly. One-step sets are left without an ellipsoid.
                    if (transformationTemp.TransformationParam as SproutTransformation.Twostep != null)
                    {
                        var twostep = transformationTemp.TransformationParam as SproutTransformation.Twostep;
                        if (twostep.Ellipsoid != null)
                            transformationSet.Ellipsoid = twostep.Ellipsoid;
                    }

                    // Stored under TransformationParameter, not Transformation, which the other
                    // branch uses for the datum shift.
#if OTHER_DOMAIN_VERSION
                    transformationSet.TransformationParameter = transformationTemp;
#endif
                }
            }
            else
            {
                if (hexagonCoordinateSystem.Projection != null)
                {
                    var projection = GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                    if (projection != null)
                        transformationSet.Projection = projection;

                }

                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    var ellipsoid = GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                    if (ellipsoid != null)
                        transformationSet.Ellipsoid = ellipsoid;

                }

                if (hexagonCoordinateSystem.DatumTransformation != null)
                {
                    var transformation = GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
#if OTHER_DOMAIN_VERSION
                    if (transformation != null)
                        transformationSet.Transformation = transformation;
#endif
                }
            }

            // The geoid, the CSCS model and the distance unit are read for every kind of system,
            // whatever the branch above.
            if (hexagonCoordinateSystem.GeoidModel != null)
            {
#if OTHER_DOMAIN_VERSION
                transformationSet.Geoid = GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
#endif
            }

            if (hexagonCoordinateSystem.CsCsModel != null)
            {
                transformationSet.CscsModel = GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            }

            if (hexagonCoordinateSystem.LinearUnit != null)
            {
                // The unit is looked up by the text name of the enum value, so the file's unit
                // names must match the names that the lookup knows.
#if OTHER_DOMAIN_VERSION // Dom.Units.LinearUnit.getDistanceUnitByName stands in no part
                transformationSet.DistanceUnit = PlainDistance.getDistanceUnitByName(hexagonCoordinateSystem.LinearUnit.ToString());
#endif

            }
            return transformationSet;

        }

        /// <summary>
        /// Builds the transverse Mercator parameters. Returns null when no element is given.
        /// Distances use the linear unit, the azimuth and latitude of origin use the
        /// latitude/longitude angular unit, and the central longitude uses the general angular
        /// unit.
        /// </summary>
        private SproutProjection.IProjectionParam CreateTraverseMercatorProjectionParameters(
         HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            if (hexagonTransverseMercatorProjection == null)
                return null;
            var sproutTransverseMercatorProjectionParams = new SproutProjection.TransverseMercator();

            sproutTransverseMercatorProjectionParams.FalseE =
                hexagonTransverseMercatorProjection.falseE.ToDistance(LinearUnit);
            sproutTransverseMercatorProjectionParams.FalseN =
                hexagonTransverseMercatorProjection.falseN.ToDistance(LinearUnit);
#if OTHER_DOMAIN_VERSION
            sproutTransverseMercatorProjectionParams.Alpha =
                hexagonTransverseMercatorProjection.azimuth.ToPlainAngle(LatLongAngularUnit);
#endif
            sproutTransverseMercatorProjectionParams.Phi0 =
                hexagonTransverseMercatorProjection.phi0.ToLatitude(LatLongAngularUnit);
            sproutTransverseMercatorProjectionParams.Lambda0 =
                hexagonTransverseMercatorProjection.longitude0.ToAngle(AngularUnit);
#if OTHER_DOMAIN_VERSION
            sproutTransverseMercatorProjectionParams.ScaleFactor = hexagonTransverseMercatorProjection.scale;
#endif
            return sproutTransverseMercatorProjectionParams;
        }

        /// <summary>
        /// Builds one-step parameters from the hybrid element. Returns null when the element is
        /// missing.
        /// </summary>
        private SproutTransformation.IOnestep CreatOneStepTransformationParameters(
            HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation hexagonHybrid3DTransformation)
        {
            if (hexagonHybrid3DTransformation == null)
                return null;

            var onestep = new SproutTransformation.Onestep();
            // The 2D Helmert part is built from the calculation type alone.
#if OTHER_DOMAIN_VERSION
            onestep.Transformation2D =
                CreateHelmert2DTransformationParameters(hexagonHybrid3DTransformation.calculationType);
#endif
            onestep.HeightTransformation = this.CreateApprox1DTransformationParameters(hexagonHybrid3DTransformation.CoordinateTransformation);
            // The height kind follows the height transformation's own type. It is None when there
            // is no height transformation, so the two values never disagree.
#if OTHER_DOMAIN_VERSION
            onestep.HeightKind = onestep.HeightTransformation != null ? this.ToHeightType(onestep.HeightTransformation.Type) : SproutDom.HeightKind.None;
#endif
            return onestep;

        }

    }
}
