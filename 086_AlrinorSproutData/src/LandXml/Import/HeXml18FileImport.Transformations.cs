using System.Linq;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Math.Units;
using Ellipsoid = Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <inheritdoc />
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        /// <summary>
        /// The name is copied even when the parameters come back null, so an unknown projection
        /// type still yields a named projection.
        /// </summary>
        Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            Projection projection = new Projection();
            projection.Name = hexagonProjection.name;
            projection.ProjectionParam = this.CreateProjectionParameters(hexagonProjection.Item);
            return projection;
        }

        /// <summary>
        /// Maps the parameter object from the file to the model type by testing each known
        /// projection type in turn. An unrecognised type or a null input returns null, so the
        /// caller gets a projection without parameters.
        /// </summary>
        IProjectionParam CreateProjectionParameters(object hexagonProjectionParameters)
        {
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator objectMercator = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionObliqueMercator;
            if(objectMercator!=null)
            {
                return this.CreateObliqueMercatorProjectionParameters(objectMercator);
            }

            HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection;
            if(hexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection!=null)
            {
                return this.CreateRectifiedSkewedOrthometricProjectionParameters(hexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection polarStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection;
            if(polarStereographicProjection!=null)
            {
                return this.CreatePolarStereographicProjectionParameters(polarStereographicProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection lambertConformalConicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection;
            if(lambertConformalConicProjection!=null)
            {
                return this.CreateLambertProjectionParameters(lambertConformalConicProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale lambertProjectionWithoutScale = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale;
            if(lambertProjectionWithoutScale!=null)
            {
                return this.CreateLambert2ProjectionParameters(lambertProjectionWithoutScale);
            }

            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonLandXMLCoordinateSystemProjectionMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionMercatorProjection;
            if(hexagonLandXMLCoordinateSystemProjectionMercatorProjection!=null)
            {
                return this.CreateMercatorProjectionParameters(hexagonLandXMLCoordinateSystemProjectionMercatorProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection hexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection;
            if(hexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection!=null)
            {
                return this.CreateTraverseMercatorProjectionParameters(hexagonLandXMLCoordinateSystemProjectionTransverseMercatorProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionUTMProjection hexagonLandXMLCoordinateSystemProjectionUTMProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionUTMProjection;
            if(hexagonLandXMLCoordinateSystemProjectionUTMProjection!=null)
            {
                return CreateUtmProjectionParameters(hexagonLandXMLCoordinateSystemProjectionUTMProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection;
            if (hexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection != null)
            {
                return this.CreateCassiniSoldnerProjectionParameters(hexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionCustomizedProjection hexagonLandXMLCoordinateSystemProjectionCustomizedProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionCustomizedProjection;
            if (hexagonLandXMLCoordinateSystemProjectionCustomizedProjection != null)
            {
                // The customized creator's return value is cast explicitly, unlike the other
                // branches, so a result that is not an IProjectionParam throws an
                // InvalidCastException here.
                return (IProjectionParam)CreateCustomizedProjectionParameters(hexagonLandXMLCoordinateSystemProjectionCustomizedProjection);
            }

            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection = hexagonProjectionParameters as HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection;
            if (hexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection != null)
            {
                return this.CreateDoubleStereographicProjectionParameters(hexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection);
            }

            return null;
        }

        /// <summary>
        /// Offsets are converted with the linear unit. Lambda0 and Phi0 use the lat/long angular
        /// unit, and Gamma0 uses the general angular unit, so the two angle units can differ.
        /// </summary>
        IProjectionParam CreateObliqueMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null)
            {
                return null;
            }

            var projectionObliqueMercator = new Alrinor.Sprout.Dom.CoordinateSystems.Projections.ObliqueMercator
            {
                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(LinearUnit),
                FalseN = hexagonProjectionObliqueMercator.falseN.ToDistance(LinearUnit),
                Lambda0 = ToAngle(hexagonProjectionObliqueMercator.lambda0, LatLongAngularUnit),
                Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                Gamma0 = ToAngle(hexagonProjectionObliqueMercator.gamma0, AngularUnit),
                AngleChoice = ToAngleKind(hexagonProjectionObliqueMercator.angleChoice),
                K0ConstantOrPoint = hexagonProjectionObliqueMercator.k0ConstantOrPoint
#endif
            };

            return projectionObliqueMercator;
        }

        /// <summary>
        /// Returns null for a null input. Lambda0 and Phi0 use the lat/long angular unit, and the
        /// false offsets use the linear unit.
        /// </summary>
        IProjectionParam CreatePolarStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null)
            {
                return null;
            }

            var projectionPolarStereographic = new PolarStereographic()
            {
                FalseE = hexagonPolarStereographicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = ToAngle(hexagonPolarStereographicProjection.lambda0, LatLongAngularUnit),
                Phi0 = hexagonPolarStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                K0OrScaleFactor = hexagonPolarStereographicProjection.k0OrScaleFactor
#endif
            };

            return projectionPolarStereographic;
        }

        /// <summary>
        /// PhiC is read as a latitude in the lat/long unit. The skew angle uses the general angular
        /// unit, and both scale-factor values are copied unchanged.
        /// </summary>
        IProjectionParam CreateRectifiedSkewedOrthometricProjectionParameters(HexagonLandXMLCoordinateSystemProjectionRectifiedSkewedOrthometricProjection hexagonRectifiedSkewedOrthometricProjection)
        {
            if (hexagonRectifiedSkewedOrthometricProjection == null)
            {
                return null;
            }

            var projectionRectifiedSkewedOrthometric = new RectifiedSkewedOrthometric()
            {
                FalseE = hexagonRectifiedSkewedOrthometricProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonRectifiedSkewedOrthometricProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = ToAngle(hexagonRectifiedSkewedOrthometricProjection.lambda0, LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                PhiC = hexagonRectifiedSkewedOrthometricProjection.phiC.ToLatitude(LatLongAngularUnit),
#endif
                Angle = hexagonRectifiedSkewedOrthometricProjection.angle.ToAngle(AngularUnit),
#if OTHER_DOMAIN_VERSION
                AngleChoice = ToAngleKind(hexagonRectifiedSkewedOrthometricProjection.angleChoice),
                K0OrScaleFactor = hexagonRectifiedSkewedOrthometricProjection.k0OrScaleFactor,
                K0OrScaleFactorPoint = hexagonRectifiedSkewedOrthometricProjection.k0OrScaleFactorPoint
#endif
            };

            return projectionRectifiedSkewedOrthometric;
        }

        /// <summary>
        /// Parameters and control point pairs are read only when the item is a Helmert 3D
        /// transformation. For any other item the pairs are null, and the parameter creator
        /// receives null.
        /// </summary>
        Transformation CreateTransformation(HexagonLandXMLCoordinateSystemDatumTransformation hexagonDatumTransformation)
        {
            if(hexagonDatumTransformation==null)
            {
                return null;
            }

            var helmert3DTransformation = hexagonDatumTransformation.Item as Helmert3DTransformationType;
            var transformation = new Transformation
            {
                Name = (string) hexagonDatumTransformation.name,
                TransformationParam = this.CreateHelmert3DTransformationParameters(helmert3DTransformation),
                ControlPointPairs = helmert3DTransformation?.CommonPointPair != null
                    ? this.CreateControlPointPairs(helmert3DTransformation.CommonPointPair).ToList()
                    : null
            };
            return transformation;
        }

        /// <summary>
        /// Builds the transformation for a hybrid coordinate system, or returns null when the kind
        /// is absent, is neither hybrid one-step nor hybrid two-step, or the system has no
        /// projected transformation.
        /// </summary>
        Transformation CreateTransformation(HexagonLandXMLCoordinateSystem hexagonCoordinateSystem)
        {
            if (!hexagonCoordinateSystem.kindSpecified)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION
            TransformationSetKind kind = Alrinor.Sprout.Dom.CoordinateSystems.Conversion.ToTransformationSetKind(hexagonCoordinateSystem.kind);
#endif
            // Any other transformation set kind is not handled here, so only the two hybrid kinds
            // produce a result.
#if OTHER_DOMAIN_VERSION
            if (kind != TransformationSetKind.HybridOnestep && kind != TransformationSetKind.HybridTwostep)
            {
                return null;
            }
#endif

            HexagonLandXMLCoordinateSystemProjectedTransformation hexagonProjectedTransformation = hexagonCoordinateSystem.ProjectedTransformation;
            if (hexagonProjectedTransformation == null)
            {
                return null;
            }

            // Both stay null when the coordinate system has no projection or it cannot be
            // resolved, and the step parameters then carry a null projection and name.
            IProjectionParam projectionParam = null;
            string projectionName = null;
            if (hexagonCoordinateSystem.Projection != null)
            {
                Projection projection = this.GetOrCreateProjection(hexagonCoordinateSystem.Projection);
                if (projection != null)
                {
                    projectionParam = (IProjectionParam)projection.ProjectionParam;
                    projectionName = (string)projection.Name;
                }
            }

            Transformation transformationParam = new Transformation();
            transformationParam.Name = (string)hexagonProjectedTransformation.name;
            // Hybrid3DTransformation is dereferenced without a null check, so a projected
            // transformation without one throws here instead of returning null.
            transformationParam.ControlPointPairs = hexagonProjectedTransformation.Hybrid3DTransformation.CommonPointPair != null
                ? this.CreateControlPointPairs(hexagonProjectedTransformation.Hybrid3DTransformation.CommonPointPair).ToList()
                : null;

            // A one-step result takes only the projection. Datum transformation and ellipsoid are
            // read only on the two-step path below.
#if OTHER_DOMAIN_VERSION
            if (kind == TransformationSetKind.HybridOnestep)
            {
                IOnestep onestep = CreatOneStepTransformationParameters(hexagonProjectedTransformation.Hybrid3DTransformation);
                onestep.Projection = projectionParam;
                onestep.OriginalProjectionName = projectionName;
                transformationParam.TransformationParam = onestep;
                return transformationParam;
            }
#endif

            ITwostep twostep = CreatTwoStepTransformationParameters(hexagonProjectedTransformation.Hybrid3DTransformation);
            twostep.Projection = projectionParam;
            twostep.OriginalProjectionName = projectionName;
            // The ellipsoid check sits inside this block, so an ellipsoid given without a datum
            // transformation is never applied to the two-step result.
            if (hexagonCoordinateSystem.DatumTransformation != null)
            {
                Transformation datumTransformation = this.GetOrCreateTransformation(hexagonCoordinateSystem.DatumTransformation);
                if (datumTransformation != null)
                {
                    // This is a direct cast, so a datum transformation whose parameters are not an
                    // IHelmert3D throws an InvalidCastException instead of being skipped.
#if OTHER_DOMAIN_VERSION
                    twostep.ProjectionTransformation = (IHelmert3D)datumTransformation.TransformationParam;
                    twostep.OriginalTransformationName = datumTransformation.Name;
#endif
                }

                if (hexagonCoordinateSystem.Ellipsoid != null)
                {
                    Ellipsoid ellipsoid = this.GetOrCreateEllipsoid(hexagonCoordinateSystem.Ellipsoid);
                    if (ellipsoid != null)
                    {
                        twostep.Ellipsoid = ellipsoid;
                    }
                }
            }

            transformationParam.TransformationParam = twostep;
            return transformationParam;
        }
    }
}
