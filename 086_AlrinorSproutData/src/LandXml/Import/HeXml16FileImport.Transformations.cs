using System;
using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using ProjectionRectifiedSkewedOrthometric = Alrinor.Sprout.Dom.CoordinateSystems.Projections.RectifiedSkewedOrthometric;
using ProjectionTransverseMercator = Alrinor.Sprout.Dom.CoordinateSystems.Projections.TransverseMercator;
using Twostep = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.Twostep;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Creates the projection parameters with the given parameter.
        /// </summary>
        /// <param name="hexagonProjectionParameters">The hexagon projection parameters.</param>
        /// <returns>
        /// The <see cref="IProjectionParam"/> value.
        /// </returns>
        private IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            // Types are tested one by one, and the first match decides the parameter set; an
            // object of any other type, or null, gives null.
            var hexagonCassiniSoldnerProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (hexagonCassiniSoldnerProjection != null)
            {
                return this.CreateCassiniSoldnerProjectionParameters(hexagonCassiniSoldnerProjection);
            }

            var hexagonCustomizedProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if (hexagonCustomizedProjection != null)
            {
                // The customized projection type is read as an LKT Lambert projection.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                return this.CreateLKTLambertProjectionParameters(hexagonCustomizedProjection);
#endif
            }


            var hexagonProjectionParametersDoubleStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (hexagonProjectionParametersDoubleStereographicProjection != null)
            {
                return this.CreateDoubleStereographicProjectionParameters(hexagonProjectionParametersDoubleStereographicProjection);
            }


            var hexagonLambertConformalConicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if (hexagonLambertConformalConicProjection != null)
            {
                return this.CreateLambertProjectionParameters(hexagonLambertConformalConicProjection);
            }

            // The Lambert projection without scale is handled by the separate Lambert2 parameter
            // builder, not by the conformal conic one.
            var lambert2Projection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if (lambert2Projection != null)
            {
                return this.CreateLambert2ProjectionParameters(lambert2Projection);
            }

            var mercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if (mercatorProjection != null)
            {
                return this.CreateMercatorProjectionParameters(mercatorProjection);
            }

            var obliqueMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if (obliqueMercatorProjection != null)
            {
                return this.CreateObliqueMercatorProjectionParameters(obliqueMercatorProjection);
            }

            var polarStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if (polarStereographicProjection != null)
            {
                return this.CreatePolarStereographicProjectionParameters(polarStereographicProjection);
            }

            var rectifiedSkewedOrthometricProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if (rectifiedSkewedOrthometricProjection != null)
            {
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(rectifiedSkewedOrthometricProjection);
            }

            var transverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if (transverseMercatorProjection != null)
            {
                return this.CreateTraverseMercatorProjectionParameters(transverseMercatorProjection);
            }

            var utmProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if (utmProjection != null)
            {
                return CreateUtmProjectionParameters(utmProjection);
            }

            return null;
        }

        /// <summary>
        /// Creates the rectified skewed orthometric projection parameters
        /// with the given parameter.
        /// </summary>
        /// <param name="hexagonRectifiedSkewedOrthometricProjection">
        /// The rectified skewed orthometric.
        /// </param>
        /// <returns>
        /// The <see cref="IProjectionParam"/> value.
        /// </returns>
        private IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection
            hexagonRectifiedSkewedOrthometricProjection)
        {
            // A null input gives null, so the dispatcher can pass through an unknown value without
            // a check of its own.
            if (hexagonRectifiedSkewedOrthometricProjection == null)
            {
                return null;
            }

            ProjectionRectifiedSkewedOrthometric rectifiedSkewedOrthometric = new ProjectionRectifiedSkewedOrthometric();
            // Distances are converted with the file's linear unit, while latitude and longitude
            // use the lat/long angular unit, which can differ from the general angular unit used
            // for the skew angle.
            rectifiedSkewedOrthometric.FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE
                .ToDistance(this.LinearUnit);
            rectifiedSkewedOrthometric.FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN
                .ToDistance(this.LinearUnit);
            rectifiedSkewedOrthometric.Lambda0 = hexagonRectifiedSkewedOrthometricProjection.lambda0
                .ToLongitude(this.LatLongAngularUnit);
            rectifiedSkewedOrthometric.Phi0 = hexagonRectifiedSkewedOrthometricProjection.phi0
                .ToLatitude(this.LatLongAngularUnit);
            // The skew angle uses AngularUnit and not LatLongAngularUnit, so a file giving degrees
            // for positions and gon for angles still converts each value correctly.
            rectifiedSkewedOrthometric.Angle = hexagonRectifiedSkewedOrthometricProjection.angle
                .ToAngle(this.AngularUnit);
            // The scale factor has no unit and is taken as a plain ratio.
#if OTHER_DOMAIN_VERSION
            rectifiedSkewedOrthometric.Co = hexagonRectifiedSkewedOrthometricProjection.co.ToScaleFactor();
#endif
            rectifiedSkewedOrthometric.Rectify = hexagonRectifiedSkewedOrthometricProjection.rectify;
            // The scale type is derived from the whole projection element rather than from a
            // single field.
#if OTHER_DOMAIN_VERSION
            rectifiedSkewedOrthometric.ScaleType = hexagonRectifiedSkewedOrthometricProjection
                .ToScaleTypeKind();
#endif
            return rectifiedSkewedOrthometric;
        }

        /// <summary>
        /// Creates the transformation with the given hexagon datum transformation.
        /// </summary>
        /// <param name="hexagonDatumTransformation">The hexagon datum transformation.</param>
        /// <returns>
        /// The <see cref="Transformation"/> value.
        /// </returns>
        private Transformation CreateTransformation(
            HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            // A missing datum transformation element gives null, which callers treat as no datum
            // step.
            if (hexagonDatumTransformation == null)
            {
                return null;
            }

            var transformation = new Transformation();
            transformation.Name = hexagonDatumTransformation.name;
            // The datum transformation item is expected to be a Helmert 3D type; any other item
            // type makes this cast throw InvalidCastException.
            transformation.TransformationParam
                = this.CreateHelmert3DTransformationParameters(
                    (Helmert3DTransformationType)hexagonDatumTransformation.Helmert3DTransformation);
            // Control point pairs stay null rather than empty when the file lists no common
            // points.
            transformation.ControlPointPairs = hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart != null
                ? this.CreateControlPointPairs(hexagonDatumTransformation.Helmert3DTransformation.CommonPointPairCart).ToList()
                : null;
            return transformation;
        }

        /// <summary>
        /// Creates the transformation with the given hexagon coordinate system.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>
        /// The <see cref="Transformation"/> value.
        /// </returns>
        private Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // Without the EPSG flag on the coordinate system, no projected transformation is built
            // and the caller receives null.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
            var hexagonCoordinateSystemEpsgSet = hexagonCoordinateSystem.IsEpsgSet();
#endif
#if OTHER_DOMAIN_VERSION // uses a guarded local or member
            if (!hexagonCoordinateSystemEpsgSet)
            {
                return null;
            }
#endif

            // The numeric type is cast straight to the set kind, so this filter is what keeps
            // every kind other than one-step and two-step from producing a projected
            // transformation here.
            var transformationSetKind = (TransformationSetKind)hexagonCoordinateSystem.type;
            if (transformationSetKind != TransformationSetKind.OneStep
                && transformationSetKind != TransformationSetKind.TwoStep)
            {
                return null;
            }

            // Both one-step and two-step parameters are read from the Hybrid3DTransformation of
            // this element, so a missing element ends the build with null rather than an empty
            // transformation.
            var hexagonProjectedTransformation = hexagonCoordinateSystem.ProjectedTransformation;
            if (hexagonProjectedTransformation == null)
            {
                return null;
            }

            // These stay null when the file has no projection or it cannot be resolved, and the
            // step parameters then carry no projection at all.
            IProjectionParam projectionParameter = null;
            string projectionName = null;

            if (hexagonCoordinateSystem.Projection != null)
            {
                // Going through the cache means a projection shared by several coordinate systems
                // becomes a single object, and its name is copied next to the parameters so the
                // pair stays consistent.
                var projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (projection != null)
                {
#if OTHER_DOMAIN_VERSION
                    projectionParameter = projection.CastToProjection();
#endif
                    projectionName = projection.Name;
                }
            }

            // The name and control point pairs come from the projected transformation for both
            // kinds; only the parameter object differs between them.
            Transformation transformation = new Transformation
            {
                Name = hexagonProjectedTransformation.name,
                ControlPointPairs = hexagonProjectedTransformation
                    .Hybrid3DTransformation.CommonPointPair != null
                        ? this.CreateControlPointPairs(
                            hexagonProjectedTransformation.Hybrid3DTransformation.CommonPointPair).ToList()
                        : null,
            };

            // A one-step result carries only the hybrid parameters and the projection; the datum
            // transformation and ellipsoid below are attached to two-step results only.
            if (transformationSetKind == TransformationSetKind.OneStep)
            {
                var oneStepTransformationParameters = this.CreatOneStepTransformationParameters(
                    hexagonProjectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION
                oneStepTransformationParameters.ProjectionParam = projectionParameter;
#endif
#if OTHER_DOMAIN_VERSION
                oneStepTransformationParameters.ProjectionName = projectionName;
#endif
                transformation.TransformationParam = oneStepTransformationParameters;
                return transformation;
            }

            var twoStepTransformationParameters = this.CreatTwoStepTransformationParameters(
                hexagonProjectedTransformation.Hybrid3DTransformation);
#if OTHER_DOMAIN_VERSION
            twoStepTransformationParameters.ProjectionParam = projectionParameter;
#endif
#if OTHER_DOMAIN_VERSION
            twoStepTransformationParameters.ProjectionName = projectionName;
#endif

            // The ellipsoid is read only inside this block, so a two-step system without a datum
            // transformation keeps no ellipsoid even when the file defines one.
            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                var datumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                if (datumTransformation != null)
                {
                    // The cast assumes the cached datum transformation holds Helmert 3D
                    // parameters, which is what the datum overload of CreateTransformation
                    // produces.
                    twoStepTransformationParameters.DatumTransformation = (IHelmert3D)datumTransformation.TransformationParam;
#if OTHER_DOMAIN_VERSION
                    twoStepTransformationParameters.DatumTransformationName = datumTransformation.Name;
#endif
                }

                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    var ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                    if (ellipsoid != null)
                    {
                        twoStepTransformationParameters.Ellipsoid = ellipsoid;
                    }
                }
            }

            transformation.TransformationParam = twoStepTransformationParameters;
            return transformation;
        }

        /// <summary>
        /// Creates the transformation set with the given hexagon coordinate system.
        /// </summary>
        /// <param name="hexagonCoordinateSystem">The hexagon coordinate system.</param>
        /// <returns>
        /// The <see cref="TransformationSet"/> value.
        /// </returns>
        private TransformationSet CreateTransformationSet(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            // The set is named after the coordinate system even when none of its parts can be
            // built.
            var transformationSet = new TransformationSet { Name = hexagonCoordinateSystem.name };

            // When the type is not specified, the set keeps its default kind, and that default
            // decides which branch below is taken.
            if (hexagonCoordinateSystem.typeSpecified)
            {
                transformationSet.TransformationSetKind = (TransformationSetKind)hexagonCoordinateSystem.type;
            }

            if (transformationSet.TransformationSetKind == TransformationSetKind.OneStep
                || transformationSet.TransformationSetKind == TransformationSetKind.TwoStep)
            {
                var projectedTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem);

                if (projectedTransformation != null)
                {
                    // Only a two-step result can supply the set's ellipsoid; for one-step sets it
                    // stays unset, because the file's ellipsoid is not read on this path.
                    var twostep = projectedTransformation.TransformationParam as Twostep;

                    if (twostep != null)
                    {
                        transformationSet.Ellipsoid = twostep.Ellipsoid;
                    }

#if OTHER_DOMAIN_VERSION
                    transformationSet.Transformation = projectedTransformation;
#endif
                }
            }
            else
            {
                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    transformationSet.Ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                }

                if (hexagonCoordinateSystem.Projection != null)
                {
                    transformationSet.Projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                }

                if (hexagonCoordinateSystem.DatumTransformation != null)
                {
                    // A datum transformation that fails to build leaves the set's Transformation
                    // null; this branch does not check it.
                    var datumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
#if OTHER_DOMAIN_VERSION
                    transformationSet.Transformation = datumTransformation;
#endif
                }
            }

            // Geoid and CSCS models are attached whatever the set kind is, after the kind-specific
            // parts have been built.
            if (hexagonCoordinateSystem.GeoidModel != null)
            {
                transformationSet.GeoidModel = this.GetOrCreateGeoidModel(hexagonCoordinateSystem.GeoidModel);
            }

            if (hexagonCoordinateSystem.CsCsModel != null)
            {
                transformationSet.CscsModel = this.GetOrCreateCscsModel(hexagonCoordinateSystem.CsCsModel);
            }

            // The kind from the file is applied only while the set still reports None, so a value
            // already present on the set is never overwritten.
            if (transformationSet.ResidualDistributionKind == Alrinor.Sprout.Dom.CoordinateSystems.ResidualDistributionKind.None)
            {
                transformationSet.ResidualDistributionKind = ToResidualDistributionKind(hexagonCoordinateSystem.residualDistributionKind);
            }

            return transformationSet;
        }

        /// <summary>
        /// Creates the traverse mercator projection parameters
        /// with the given parameter.
        /// </summary>
        /// <param name="hexagonTransverseMercatorProjection">
        /// The transverse mercator projection.
        /// </param>
        /// <returns>
        /// The <see cref="IProjectionParam"/> value.
        /// </returns>
        private IProjectionParam CreateTraverseMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonTransverseMercatorProjection)
        {
            // A null input gives null, matching the other projection builders.
            if (hexagonTransverseMercatorProjection == null)
            {
                return null;
            }

            ProjectionTransverseMercator transverseMercatorProjection = new ProjectionTransverseMercator();
            transverseMercatorProjection.FalseE = hexagonTransverseMercatorProjection.falseE
                .ToDistance(this.LinearUnit);
            transverseMercatorProjection.FalseN = hexagonTransverseMercatorProjection.falseN
                .ToDistance(this.LinearUnit);
            // Longitude and latitude of origin use the lat/long angular unit, whereas zone width
            // is an angle in AngularUnit.
            transverseMercatorProjection.Lambda0 = hexagonTransverseMercatorProjection.lambda0
                .ToLongitude(this.LatLongAngularUnit);
            transverseMercatorProjection.Phi0 = hexagonTransverseMercatorProjection.phi0.ToLatitude(this.LatLongAngularUnit);
            // The zone width is converted as a general angle, so it follows the file's angular
            // unit rather than its lat/long unit.
            transverseMercatorProjection.ZoneWidth = hexagonTransverseMercatorProjection.zoneWidth
                .ToAngle(this.AngularUnit);
#if OTHER_DOMAIN_VERSION
            transverseMercatorProjection.ScaleType
                        = hexagonTransverseMercatorProjection.ToScaleTypeKind();
#endif
            return transverseMercatorProjection;
        }
        #endregion
    }
}
