using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math.Units;
using Math = System.Math;

namespace Alrinor.Sprout.Data.LandXml.Export
{
    /// <summary>
    /// Class for handling the export of coordinate system related data into LandXml 
    /// </summary>
    internal sealed partial class HeXml16FileExport : LandXml12FileExport
    {
        /// <summary>
        /// Builds the Helmert 3D datum transformation element. Rotations are converted to
        /// AngularUnit and the rotation origin and shift to LinearUnit, while scale is written
        /// unconverted as a plain factor.
        /// </summary>
        private HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation CreateHelmert3DTransformationType(IHelmert3D transformationParam,IEnumerable<IControlPointPair> controlPointPairs)
        {
            var helmert3DTransformationType = new HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformation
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
                                                      transformationModel = ToTransformationModelType(transformationParam.ModelKind)
                                                  };
            // A null sequence leaves CommonPointPairCart unset, while an empty sequence writes an
            // empty array.
            if (controlPointPairs != null)
            {
                helmert3DTransformationType.CommonPointPairCart =
                    controlPointPairs.Select(CreateHelmert3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return helmert3DTransformationType;
        }

        /// <summary>
        /// Builds the hybrid element from a height part (Approx1D) and a position part (Helmert2D),
        /// followed by the control point pairs.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(IHybrid3D transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
		{
            var hybrid3DTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D)
            };
            // A null pair sequence leaves CommonPointPair unset. Pairs that fail validation are
            // filtered out, not written as empty entries.
            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair = controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }

        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(IOnestep transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
		{
            var hybrid3DTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D)
            };
            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair = controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }

        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation CreateHybrid3DTransformation(ITwostep transformationParam, IEnumerable<IControlPointPair> controlPointPairs)
		{
            var hybrid3DTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformation
            {
                Approx1DTransformation = CreateApprox1DTransformationType(transformationParam.HeightTransformation as IApprox1D),
                Helmert2DTransformation = CreateHelmert2DTransformationType(transformationParam.PositionTransformation as IHelmert2D)
            };

            if (controlPointPairs != null)
            {
                hybrid3DTransformationType.CommonPointPair = controlPointPairs.Select(CreateHybrid3DTransformationCommonPointPair).WhereNotNull().ToArray();
            }

            return hybrid3DTransformationType;
        }
        
        // ReSharper disable once InconsistentNaming
        private HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair CreateHybrid3DTransformationCommonPointPair(IControlPointPair controlPointPair)
        {
            // A null pair, or one missing either coordinate, yields null, and the WhereNotNull in
            // the callers drops it, so the exported list can be shorter than the input.
#if OTHER_DOMAIN_VERSION
            if (controlPointPair?.SourceCoordinate != null && controlPointPair.DestinationCoordinate != null)
            {
                var commonPointPairType = new HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair
                {
                    useKind = ToUseKind(controlPointPair.ControlPointUsage),
                };
                // These are direct casts, not 'as', so a coordinate or position of another type
                // throws InvalidCastException instead of skipping the pair.
                var sourceControlPoint = (IControlPoint)controlPointPair.SourceCoordinate;
                var sourceCoordinate = (IPosition)sourceControlPoint.Position;
                // An invalid source position discards the whole pair rather than writing a
                // half-filled entry.
                if (!sourceCoordinate.IsValid)
                {
                    return null;
                }

                commonPointPairType.systemAName = sourceControlPoint.Name;
                commonPointPairType.systemAX = sourceCoordinate.X.ToDistanceInUnit(LinearUnit);
                commonPointPairType.systemAY = sourceCoordinate.Y.ToDistanceInUnit(LinearUnit);
                commonPointPairType.systemAZ = sourceCoordinate.Z.ToDistanceInUnit(LinearUnit);
                // The CRS is optional, and without it systemACRS is left unset.
                if (sourceCoordinate.CRS != null)
                {
                    commonPointPairType.systemACRS = sourceCoordinate.CRS.HeightKind.ToSystemReferenceType();
                }

                var destinationCoordinate = (IPosition)controlPointPair.DestinationCoordinate.Position;
                // The destination is checked separately, and an invalid destination discards the
                // pair just like an invalid source.
                if (!destinationCoordinate.IsValid)
                {
                    return null;
                }

                commonPointPairType.systemBName = sourceControlPoint.Name;
                commonPointPairType.systemBX = destinationCoordinate.X.ToDistanceInUnit(LinearUnit);
                commonPointPairType.systemBY = destinationCoordinate.Y.ToDistanceInUnit(LinearUnit);
                commonPointPairType.systemBZ = destinationCoordinate.Z.ToDistanceInUnit(LinearUnit);
                // Without a destination CRS, systemBCRS stays unset.
                if (destinationCoordinate.CRS != null)
                {
                    commonPointPairType.systemBCRS = ToHeightKindType(destinationCoordinate.CRS.HeightKind);
                }
                
                var destinationResidual = controlPointPair.DestinationResidual;
                // Easting takes the residual's Y and northing its X, because X is treated as
                // northing here; keep this mapping if the axes are touched.
                commonPointPairType.residualEasting = destinationResidual.Y;
                commonPointPairType.residualNorthing = destinationResidual.X;
                commonPointPairType.residualElevation = destinationResidual.Z;
                
                return commonPointPairType;
            }
#endif
            return null;
        }

        /// <summary>
        /// Returns null for a null parameter set so the caller can omit the element. Distances go
        /// to LinearUnit and latitudes and longitudes to LatLongAngularUnit.
        /// </summary>
        private object CreateLambert2ProjectionParameters(ILambert2 projectionParam)
        {
            if (projectionParam != null)
            {
                var lambert2Projection = new HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale();

#if OTHER_DOMAIN_VERSION
                lambert2Projection.radius = projectionParam.LAEQRadiusOfSphereOfReference().ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambert2Projection.falseN = projectionParam.LAEQFalseNorthing().ToDistanceInUnit(LinearUnit);
#endif
                lambert2Projection.lon0 = projectionParam.Lambda0.ToLongitudeInUnit(LatLongAngularUnit);
#if OTHER_DOMAIN_VERSION
                lambert2Projection.phi0 = projectionParam.LAEQLatitudeOfNaturalOrigin().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambert2Projection.phi1 = projectionParam.ellipsoidalLatitudeOfFirstStandardParallel().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambert2Projection.phi2 = projectionParam.ellipsoidalLatitudeOfSecondStandardParallel().ToLatitudeInUnit(LatLongAngularUnit);
#endif

                return lambert2Projection;
            }
            return null;
        }

        /// <summary>
        /// Lambert conformal conic parameters. A null input returns null.
        /// </summary>
        private object CreateLambertProjectionParameters(ILambert projectionParam)
        {
            if (projectionParam != null)
            {
                var lambertProjection = new HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection();

#if OTHER_DOMAIN_VERSION
                lambertProjection.radius = projectionParam.LambertRadiusOfSphereOfReference().ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambertProjection.falseN = projectionParam.LambertFalseNorthing().ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambertProjection.lambda0 = projectionParam.LambertLongitudeOfNaturalOrigin().ToLongitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambertProjection.phi0 = projectionParam.LambertLatitudeOfNaturalOrigin().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambertProjection.phi1 = projectionParam.ellipsoidalLatitudeOfFirstStandardParallel().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                lambertProjection.phi2 = projectionParam.ellipsoidalLatitudeOfSecondStandardParallel();
#endif

                return lambertProjection;
            }
            return null;
        }

        /// <summary>
        /// Mercator parameters. A null input returns null.
        /// </summary>
        private object CreateMercatorProjectionParameters(IMercator projectionParam)
        {
            if (projectionParam != null)
            {
                var mercatorProjection = new HexagonLandXMLCoordinateSystemProjectionMercatorProjection();

                mercatorProjection.falseN = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
#if OTHER_DOMAIN_VERSION
                mercatorProjection.radius = projectionParam.MercatorRadiusOfSphereOfReference().ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                mercatorProjection.lon0 = projectionParam.MercatorLongitudeOfNaturalOrigin().ToLongitudeInUnit(LatLongAngularUnit);
#endif

                return mercatorProjection;
            }
            return null;
        }

        /// <summary>
        /// Oblique Mercator parameters. The central line azimuth uses AngularUnit, not
        /// LatLongAngularUnit, and scale0 is a plain factor written unconverted.
        /// </summary>
        private object CreateObliqueMercatorProjectionParameters(IObliqueMercator projectionParam)
        {
            if (projectionParam != null)
            {
                var obliqueMercatorProjection = new HexagonLandXMLCoordinateSystemProjectionObliqueMercator();

                obliqueMercatorProjection.radius = projectionParam.FalseE.ToDistanceInUnit(LinearUnit);
#if OTHER_DOMAIN_VERSION
                obliqueMercatorProjection.falseN = projectionParam.OMRadiusOfSphereOfReference().ToDistanceInUnit(LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
                obliqueMercatorProjection.lambda0 = projectionParam.OMLongitudeOfNaturalOrigin().ToLongitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                obliqueMercatorProjection.phi0 = projectionParam.OMLatitudeOfNaturalOrigin().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                obliqueMercatorProjection.alphaC = projectionParam.CentralLineAzimuth().ToAzimuthInUnit(AngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                obliqueMercatorProjection.angleChoice = ToAngleChoiceType(projectionParam.AngleChoice());
#endif
                obliqueMercatorProjection.scale0 = projectionParam.Scale;

                return obliqueMercatorProjection;
            }        
            return null;
        }

        /// <summary>
        /// Polar stereographic parameters. A null input returns null, and the scale factor is
        /// written without unit conversion.
        /// </summary>
        private object CreatePolarStereographicProjectionParameters(IPolarStereographic projectionParam)
        {
            if (projectionParam != null)
            {
                var polarStereographicProjection = new HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection();

#if OTHER_DOMAIN_VERSION
                polarStereographicProjection.radius = projectionParam.PolarRadiusOfSphereOfReference().ToDistanceInUnit(LinearUnit);
#endif
                polarStereographicProjection.falseN = projectionParam.FalseN.ToDistanceInUnit(LinearUnit);
#if OTHER_DOMAIN_VERSION
                polarStereographicProjection.lambda0 = projectionParam.PolarLongitudeOfNaturalOrigin().ToLongitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                polarStereographicProjection.phi0 = projectionParam.PolarLatitudeOfNaturalOrigin().ToLatitudeInUnit(LatLongAngularUnit);
#endif
#if OTHER_DOMAIN_VERSION
                polarStereographicProjection.scale0 = projectionParam.PolarScaleFactor();
#endif

                return polarStereographicProjection;
            }

            return null;
        }

        
        /// <summary>
        /// Wraps a supported local transformation with its name and control point pairs. Returns
        /// null for unsupported or missing parameters.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjectedTransformation CreateProjectedTransformation(ITransformation transformation)
		{
            // A null transformation or a null parameter matches no case and returns null. Cases
            // are tried in order, so a parameter implementing more than one of these interfaces is
            // exported as the first match.
            switch (transformation?.TransformationParam)
            {
                case IHybrid3D hybrid3D:
                    var hybrid3DTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                    hybrid3DTransformationType.name = transformation.Name;
                    hybrid3DTransformationType.Item = CreateHybrid3DTransformation(hybrid3D, transformation.ControlPointPairs);
                    return hybrid3DTransformationType;
                // One-step parameters are written as the same hybrid 3D element as IHybrid3D, with
                // the same height and position split.
                case IOnestep onestepTransformation:
                    var onestepTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                    onestepTransformationType.name = transformation.Name;
                    onestepTransformationType.Item = CreateHybrid3DTransformation(onestepTransformation, transformation.ControlPointPairs);
                    return onestepTransformationType;
                // Two-step parameters also map to the hybrid 3D element, so the export does not
                // distinguish the three kinds.
                case ITwostep twostepTransformation:
                    var twostepTransformationType = new HexagonLandXMLCoordinateSystemProjectedTransformation();
                    twostepTransformationType.name = transformation.Name;
                    twostepTransformationType.Item = CreateHybrid3DTransformation(twostepTransformation, transformation.ControlPointPairs);
                    return twostepTransformationType;
            }
		    return null;
        }
        
        /// <summary>
        /// The projection itself is dereferenced without a check, so a null projection throws
        /// NullReferenceException. The parameter item may still be null when its parameters are
        /// missing.
        /// </summary>
        private HexagonLandXMLCoordinateSystemProjection CreateProjection(IProjection projection)
		{
            return new HexagonLandXMLCoordinateSystemProjection() { name = projection.Name, Item = CreateProjectionParameters(projection.ProjectionParam) };
        }
	}
}
