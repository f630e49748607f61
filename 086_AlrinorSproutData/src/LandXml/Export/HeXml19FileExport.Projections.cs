using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml;
using Alrinor.Sprout.Data.LandXml.HeXml.V19;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    ///     Internal implementation of <see cref="IFileExport" /> supporting
    ///     Hexagon LandXML 1.2 (HeXML 1.9) schema files.
    /// </summary>
    internal sealed partial class HeXml19FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the datum-level Helmert 3D element. Rotations use AngularUnit, while the rotation
        /// origin and shifts use LinearUnit; scale is written as a plain factor.
        /// </summary>
        private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation CreateHelmert3DTransformationType(IHelmert3D transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
        {
            var helmert3DTransformationType = new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation()
            {
                rotationX = transformationParam.Rotation.X.ToRawAngleInUnit(AngularUnit),
                rotationY = transformationParam.Rotation.Y.ToRawAngleInUnit(AngularUnit),
                rotationZ = transformationParam.Rotation.Z.ToRawAngleInUnit(AngularUnit),

                rotationOriginalX = transformationParam.RotationOrigin.X.ToDistanceInUnit(LinearUnit),
                rotationOriginalY = transformationParam.RotationOrigin.Y.ToDistanceInUnit(LinearUnit),
                rotationOriginalZ = transformationParam.RotationOrigin.Z.ToDistanceInUnit(LinearUnit),

                shiftdX = transformationParam.Shift.X.ToDistanceInUnit(LinearUnit),
                shiftdY = transformationParam.Shift.Y.ToDistanceInUnit(LinearUnit),
                shiftdZ = transformationParam.Shift.Z.ToDistanceInUnit(LinearUnit),

                scale = transformationParam.Scale,

                heightKind = ToHeightKindType(transformationParam.HeightKind),
                transformationModel = ToTransformationModelType(transformationParam.ModelKind),
            };

            // A null pair list leaves CommonPointPairCart unset, while an empty list produces an
            // empty array, so the two cases can serialize differently.
            if (controlPointPairs != null)
            {
                // Pairs that cannot be exported come back as null and are filtered out here, so
                // the array may be shorter than the input.
                helmert3DTransformationType.CommonPointPairCart =
                    controlPointPairs.Select(CreateHelmert3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return helmert3DTransformationType;
        }

        /// <summary>
        /// Hybrid 3D, one-step and two-step parameters all map to the same Hybrid3D element: a
        /// height part plus a 2D Helmert position part.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(IHybrid3D transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
        {
            var hybrid3DTransformationType =
                new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation()
                {
                    Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                    Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D),
                };

            // Same null-versus-empty rule as for the Helmert 3D pairs: a null list writes no
            // CommonPointPair at all.
            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair =
                    controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }

        /// <summary>
        /// Same output as the Hybrid 3D overload; only the source parameter type differs.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(IOnestep transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
        {
            var hybrid3DTransformationType =
                new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
                {
                    Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                    Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D),
                };

            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair = 
                    controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }

        /// <summary>
        /// Same output as the Hybrid 3D overload; only the source parameter type differs.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(ITwostep transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
        {
            var hybrid3DTransformationType =
                new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
                {
                    Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                    Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D),
                };

            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair =
                    controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }

        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair
            CreateHybrid3DTransformationCommonPointPair(IControlPointPair controlPointPair)
        {
            // Each guard returns null rather than throwing, so a missing or incomplete pair is
            // dropped by WhereNotNull in the caller instead of aborting the whole export.
            if (controlPointPair is null)
            {
                return null;
            }

            var controlPoint = controlPointPair.SourcePoint;
            if (controlPoint is null)
            {
                return null;
            }

#if OTHER_DOMAIN_VERSION // IControlPointPair.TargetPoint
            if (controlPointPair.TargetPoint is null)
            {
                return null;
            }
#endif

            var hybrid3DTransformationCommonPointPair =
                new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair();
#if OTHER_DOMAIN_VERSION // IControlPointPair.Usage
            hybrid3DTransformationCommonPointPair.usage = ToUsageType(controlPointPair.Usage);
#endif

            var sourcePosition = controlPoint.Position;
            // An invalid source position drops the whole pair, even though usage has already been
            // set on the new object; nothing partial is returned.
#if OTHER_DOMAIN_VERSION // IPosition.IsValid
            if (!sourcePosition.IsValid())
            {
                return null;
            }
#endif

            hybrid3DTransformationCommonPointPair.pntRef = controlPoint.PointId;
            hybrid3DTransformationCommonPointPair.systemAX = sourcePosition.X.ToDistanceInUnit(LinearUnit);
            hybrid3DTransformationCommonPointPair.systemAY = sourcePosition.Y.ToDistanceInUnit(LinearUnit);
            hybrid3DTransformationCommonPointPair.systemAZ = sourcePosition.Z.ToDistanceInUnit(LinearUnit);

            // A position without a CRS leaves systemAHeightKind unset instead of failing, so only
            // the coordinates are written.
            if (sourcePosition.CRS != null)
            {
                hybrid3DTransformationCommonPointPair.systemAHeightKind = ToHeightKindType(sourcePosition.CRS.HeightKind);
            }

            // The cast to IPosition lets the target point be read through the same X, Y, Z and CRS
            // members as the source.
#if OTHER_DOMAIN_VERSION // IControlPointPair.TargetPoint
            var targetPosition = (IPosition) controlPointPair.TargetPoint.Position;
#endif
            // Both positions must be valid before the pair is emitted; a valid source with an
            // invalid target still yields null.
#if OTHER_DOMAIN_VERSION // targetPosition guarded above
            if (!targetPosition.IsValid())
            {
                return null;
            }
#endif

#if OTHER_DOMAIN_VERSION // IControlPoint.Code
            hybrid3DTransformationCommonPointPair.code = controlPoint.Code;
#endif
#if OTHER_DOMAIN_VERSION // targetPosition guarded above
            hybrid3DTransformationCommonPointPair.systemBX = targetPosition.X.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // targetPosition guarded above
            hybrid3DTransformationCommonPointPair.systemBY = targetPosition.Y.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // targetPosition guarded above
            hybrid3DTransformationCommonPointPair.systemBZ = targetPosition.Z.ToDistanceInUnit(LinearUnit);
#endif

#if OTHER_DOMAIN_VERSION // targetPosition guarded above
            var targetCRS = targetPosition.CRS;
#endif
#if OTHER_DOMAIN_VERSION // targetCRS guarded above
            if (targetCRS != null)
            {
                hybrid3DTransformationCommonPointPair.systemBHeightKind = ToHeightKindType(targetCRS.HeightKind);
            }
#endif

            // Residuals are copied as they stand, with no conversion to LinearUnit, unlike the
            // coordinates above.
#if OTHER_DOMAIN_VERSION // IControlPointPair.Residuals
            var residuals = controlPointPair.Residuals;
#endif
#if OTHER_DOMAIN_VERSION // residuals guarded above
            hybrid3DTransformationCommonPointPair.residualX = residuals.X;
#endif
#if OTHER_DOMAIN_VERSION // residuals guarded above
            hybrid3DTransformationCommonPointPair.residualY = residuals.Y;
#endif
#if OTHER_DOMAIN_VERSION // residuals guarded above
            hybrid3DTransformationCommonPointPair.residualZ = residuals.Z;
#endif

            return hybrid3DTransformationCommonPointPair;
        }

        /// <summary>
        /// Lambert with two standard parallels phi1 and phi2 and no scale factor. Longitudes use
        /// ToRawAngleInUnit and latitudes use ToLatitudeInUnit, both in LatLongAngularUnit.
        /// </summary>
        private object CreateLambert2ProjectionParameters(ILambert2 projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var lambert2ProjectionType = new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();
#if OTHER_DOMAIN_VERSION // ILambert2.E0
            lambert2ProjectionType.falseE = projectionParam.E0.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILambert2.N0
            lambert2ProjectionType.falseN = projectionParam.N0.ToDistanceInUnit(LinearUnit);
#endif
            lambert2ProjectionType.lambda0 = projectionParam.Lambda0.ToRawAngleInUnit(LatLongAngularUnit);
            lambert2ProjectionType.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
            lambert2ProjectionType.phi1 = projectionParam.Phi1.ToLatitudeInUnit(LatLongAngularUnit);
            lambert2ProjectionType.phi2 = projectionParam.Phi2.ToLatitudeInUnit(LatLongAngularUnit);
            return lambert2ProjectionType;
        }

        /// <summary>
        /// Single-parallel Lambert conformal conic, which carries a scale factor instead of a
        /// second parallel.
        /// </summary>
        private object CreateLambertProjectionParameters(ILambert projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var lambertProjectionType = new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();
#if OTHER_DOMAIN_VERSION // ILambert.E0
            lambertProjectionType.falseE = projectionParam.E0.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // ILambert.N0
            lambertProjectionType.falseN = projectionParam.N0.ToDistanceInUnit(LinearUnit);
#endif
            lambertProjectionType.lambda0 = projectionParam.Lambda0.ToRawAngleInUnit(LatLongAngularUnit);
            lambertProjectionType.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
            lambertProjectionType.phi = projectionParam.Phi.ToLatitudeInUnit(LatLongAngularUnit);
            lambertProjectionType.scale = projectionParam.Scale;
            return lambertProjectionType;
        }

        /// <summary>
        /// Only the false origin and central meridian are written for Mercator; no latitude or
        /// scale is exported.
        /// </summary>
        private object CreateMercatorProjectionParameters(IMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var mercatorProjectionMType = new HexagonLandXMLCoordinateSystemProjectionMercatorProjection();
#if OTHER_DOMAIN_VERSION // IMercator.E0
            mercatorProjectionMType.falseE = projectionParam.E0.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IMercator.N0
            mercatorProjectionMType.falseN = projectionParam.N0.ToDistanceInUnit(LinearUnit);
#endif
            mercatorProjectionMType.lambda0 = projectionParam.Lambda0.ToRawAngleInUnit(LatLongAngularUnit);
            return mercatorProjectionMType;
        }

        /// <summary>
        /// Unlike the other angles here, alpha0 is converted with AngularUnit rather than
        /// LatLongAngularUnit.
        /// </summary>
        private object CreateObliqueMercatorProjectionParameters(IObliqueMercator projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var obliqueMercatorType = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();
#if OTHER_DOMAIN_VERSION // IObliqueMercator.E0
            obliqueMercatorType.falseE = projectionParam.E0.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IObliqueMercator.N0
            obliqueMercatorType.falseN = projectionParam.N0.ToDistanceInUnit(LinearUnit);
#endif
            obliqueMercatorType.lambda0 = projectionParam.Lambda0.ToRawAngleInUnit(LatLongAngularUnit);
            obliqueMercatorType.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION // IObliqueMercator.Alpha0
            obliqueMercatorType.alpha0 = projectionParam.Alpha0.ToAngleInUnit(AngularUnit);
#endif
            // lambdac is read from Value with no unit conversion applied.
#if OTHER_DOMAIN_VERSION // IObliqueMercator.LambdaC
            obliqueMercatorType.lambdac = projectionParam.LambdaC.Value;
#endif
            obliqueMercatorType.scale = projectionParam.Scale;
            return obliqueMercatorType;
        }

        private object CreatePolarStereographicProjectionParameters(IPolarStereographic projectionParam)
        {
            if (projectionParam == null)
            {
                return null;
            }

            var polarStereographicProjectionType =
                new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();

#if OTHER_DOMAIN_VERSION // IPolarStereographic.E0
            polarStereographicProjectionType.falseE = projectionParam.E0.ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION // IPolarStereographic.N0
            polarStereographicProjectionType.falseN = projectionParam.N0.ToDistanceInUnit(LinearUnit);
#endif
            polarStereographicProjectionType.lambda0 = projectionParam.Lambda0.ToRawAngleInUnit(LatLongAngularUnit);
            polarStereographicProjectionType.phi0 = projectionParam.Phi0.ToLatitudeInUnit(LatLongAngularUnit);
            polarStereographicProjectionType.scale = projectionParam.Scale;

            return polarStereographicProjectionType;
        }

        /// <summary>
        /// Returns null when there is no transformation, and also when its parameters are none of
        /// the three hybrid-style kinds, so other kinds are silently not written.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformation CreateProjectedTransformation(ITransformation transformation)
        {
            if (transformation == null)
            {
                return null;
            }

            // The type checks run in order and the first match wins, so a parameter object
            // implementing more than one of these interfaces is exported as the earliest one.
            if (transformation.TransformationParam is IHybrid3D hybrid3D)
            {
                var projectedTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projectedTransformation.name = transformation.Name;
                projectedTransformation.Item = CreateHybrid3DTransformation(hybrid3D, transformation.ControlPointPairs);
                return projectedTransformation;
            }

            if (transformation.TransformationParam is IOnestep oneStep)
            {
                var projTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projTransformation.name = transformation.Name;
                projTransformation.Item = CreateHybrid3DTransformation(oneStep, transformation.ControlPointPairs);
                return projTransformation;
            }

            var twoStep = transformation.TransformationParam as ITwostep;
            if (twoStep != null)
            {
                var projTransformation = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                projTransformation.name = transformation.Name;
                projTransformation.Item = CreateHybrid3DTransformation(twoStep, transformation.ControlPointPairs);
                return projTransformation;
            }

            return null;
        }

        /// <summary>
        /// The parameter type is resolved by CreateProjectionParameters, and each
        /// Create*ProjectionParameters method returns null for a null input.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjection CreateProjection(IProjection projection)
        {
            var projType = new HexagonLandXMLCoordinateSystemProjection();
            projType.name = projection.Name;
            projType.Item = CreateProjectionParameters(projection.ProjectionParam);
            return projType;
        }
    }
}
