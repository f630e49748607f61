#pragma warning disable SA1204, SA1512, SA1515

namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Data.LandXml.HeXml.V19;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
    using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Math.Units;

    using Projection = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Projection;

    /// <summary>
    /// Defines the <see cref="HeXml19FileImport" />
    /// This class handles the import of HeXml 1,9 Data.
    /// </summary>
    internal sealed partial class HeXml19FileImport : LandXml12FileImport
    {
        #region Methods

        /// <summary>
        /// Creates a single <see cref="IControlPointPair"/>.
        /// </summary>
        /// <param name="hexagonControlPointPair">The hexagon control point pair.</param>
        /// <returns>CreateControlPointPair.</returns>
        private IControlPointPair CreateControlPointPair(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair hexagonControlPointPair)
        {
            // Each side of the pair is first looked up among the already imported points by its
            // unique ID. Only if that fails is it built from the inline coordinates of the pair.
            ControlPoint controlPointProjection = null;
            ControlPoint controlPointWGS84 = null;

            // For coordsyst: projected
            if (!string.IsNullOrEmpty(hexagonControlPointPair.uniqueIDA))
            {
                // An existing technical point is wrapped in a new ControlPoint, so the pair does
                // not hold the imported point instance itself.
                var coordSystPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDA);

                if (coordSystPoint != null)
                {
                    controlPointProjection = new ControlPoint(coordSystPoint);
                }
            }

            // For datum: WGS84
            if (!string.IsNullOrEmpty(hexagonControlPointPair.uniqueIDB))
            {
                var datumPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDB);

                if (datumPoint != null)
                {
                    controlPointWGS84 = new ControlPoint(datumPoint);
                }
            }

            // If not found in points, create the point
            if (controlPointProjection == null)
            {
                var cp = new ControlPoint();
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.InitializeTechnicalProperties
                this.InitializeTechnicalProperties(cp, hexagonControlPointPair.name);
#endif

                cp.Position = new Position(
                    new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                    hexagonControlPointPair.systemAX.ToDistance(this.LinearUnit),
                    hexagonControlPointPair.systemAY.ToDistance(this.LinearUnit),
                    hexagonControlPointPair.systemAZ.ToDistance(this.LinearUnit),
                    DimensionKind.Dim3d);
#if OTHER_DOMAIN_VERSION // ControlPoint.Role
                cp.Role = PointRole.ControlPoint;
#endif
                controlPointProjection = cp;
                // HeightKind is written through Position.CRS, so it must come after Position is
                // assigned at the line above.
                controlPointProjection.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKindB);
            }

            // This is the same fallback for the B side, using the systemB coordinates.
            if (controlPointWGS84 == null)
            {
                var cp = new ControlPoint();
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.InitializeTechnicalProperties
                this.InitializeTechnicalProperties(cp, hexagonControlPointPair.name);
#endif
#if OTHER_DOMAIN_VERSION // double.ToDouble
                cp.Position = new Position(
                        new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                        hexagonControlPointPair.systemBX.ToDouble(this.LinearUnit),
                        hexagonControlPointPair.systemBY.ToDistance(this.LinearUnit),
                        hexagonControlPointPair.systemBZ.ToDistance(this.LinearUnit),
                        DimensionKind.Dim3d);
#endif
#if OTHER_DOMAIN_VERSION // ControlPoint.Role
                cp.Role = PointRole.ControlPoint;
#endif
                controlPointWGS84 = cp;
                controlPointWGS84.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKindB);
            }

            // The usage is a plain numeric cast, so the file's enum values must line up with
            // ControlPointUsage. An unmatched value still casts without error.
            var controlPointPair = new ControlPointPair
            {
#if OTHER_DOMAIN_VERSION // HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair.controlPointUsage
                ControlPointUsage = (ControlPointUsage)hexagonControlPointPair.controlPointUsage,
#endif
#if OTHER_DOMAIN_VERSION // ControlPointPair.FirstPoint
                FirstPoint = controlPointProjection,
#endif
#if OTHER_DOMAIN_VERSION // ControlPointPair.SecondPoint
                SecondPoint = controlPointWGS84,
#endif
#if OTHER_DOMAIN_VERSION // ControlPointPair.ResidualEigenvector
                ResidualEigenvector = new Vector3D(
                    hexagonControlPointPair.residualNorthing.ToDistance(this.LinearUnit),
                    hexagonControlPointPair.residualEasting.ToDistance(this.LinearUnit),
                    hexagonControlPointPair.userDefinedResidualHeight.ToDouble(this.LinearUnit))
#endif
            };

            return controlPointPair;
        }

        /// <summary>
        /// Creates a new list.
        /// </summary>
        /// <param name="hexagonCommonPointPairCart">The hexagon common point pairs.</param>
        /// <returns>CreatePoints.</returns>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart> hexagonCommonPointPairCart)
        {
            // This returns null, not an empty sequence, when the input is null. The projection is
            // lazy, so point lookups run each time the result is enumerated.
            return hexagonCommonPointPairCart?.Select(this.CreateControlPointPair);
        }

        /// <summary>
        /// Creates a new list.
        /// </summary>
        /// <param name="hexagonCommonPointPair">The hexagon common point pairs.</param>
        /// <returns>CreatePoints.</returns>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair> hexagonCommonPointPair)
        {
            // This has the same null passthrough and lazy evaluation as the overload above.
            return hexagonCommonPointPair?.Select(this.CreateControlPointPair);
        }

        /// <summary>
        /// Creates the double stereographic projection parameters.
        /// </summary>
        /// <param name="hexagonDoubleStereographicProjection">The hexagon double stereographic projection.</param>
        /// <returns>CreateDoubleStereographicProjectionParameters.</returns>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            // A null input yields null, so callers can pass an absent choice element without
            // checking first.
            if (hexagonDoubleStereographicProjection == null)
            {
                return null;
            }

            // Scale is a unitless factor and is copied without conversion. Longitudes and
            // latitudes use the lat/long angular unit, not the general angular unit.
            var projection = new DoubleStereographic
            {
                FalseE = hexagonDoubleStereographicProjection.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonDoubleStereographicProjection.lambda0.ToLongitude(this.LatLongAngularUnit),
                Phi0 = hexagonDoubleStereographicProjection.phi0.ToLatitude(this.LatLongAngularUnit),
                Scale = hexagonDoubleStereographicProjection.scale
            };
            return projection;
        }

        /// <summary>
        /// Creates the ellipsoid.
        /// </summary>
        /// <param name="hexagonEllipsoid">The hexagon ellipsoid.</param>
        /// <returns>CreateEllipsoid.</returns>
        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            if (hexagonEllipsoid == null)
            {
                // Unlike the projection and transformation creators, a missing ellipsoid is an
                // error, so this throws instead of returning null.
                throw new ArgumentNullException("hexagonEllipsoid");
            }

            // SemiMajorAxis is taken as stored, with no linear-unit conversion, while C is
            // converted. Flattening is the reciprocal of the stored value, so an inverse
            // flattening of 298.257223563 gives about 0.0033528. A stored 0 gives positive
            // infinity rather than an exception, because this is double division.
            var ellipsoid = new Ellipsoid
            {
                SemiMajorAxis = hexagonEllipsoid.SemiMajorAxis,
                Flattening = 1.0 / hexagonEllipsoid.ReciprocFlattening,
#if OTHER_DOMAIN_VERSION // Ellipsoid.C
                C = hexagonEllipsoid.polarCircumference.ToDouble(this.LinearUnit)
#endif
            };
            return ellipsoid;
        }

        /// <summary>
        /// Creates the helmert2 d transformation parameters.
        /// </summary>
        /// <param name="hexagonHelmert2DTransformation">The hexagon helmert2 d transformation.</param>
        /// <returns>CreateHelmert2DTransformationParameters.</returns>
        private ITransformationParam CreateHelmert2DTransformationParameters(Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            // A null input yields null, which means there is no 2D Helmert in the file.
            if (hexagonHelmert2DTransformation == null)
            {
                return null;
            }

            // Rotation is converted with the general angular unit, and origin and shift with the
            // linear unit. Scale is copied as a raw factor.
            var transformation = new Helmert2D
            {
                Rotation = hexagonHelmert2DTransformation.rotation.ToRawAngle(this.AngularUnit),
#if OTHER_DOMAIN_VERSION // Helmert2D.Origin
                Origin = new Vector2D(
                    hexagonHelmert2DTransformation.originalX.ToDouble(this.LinearUnit),
                    hexagonHelmert2DTransformation.originalY.ToDouble(this.LinearUnit)),
#endif
                Shift = new Vector2D(
                    hexagonHelmert2DTransformation.shiftdX.ToDistance(this.LinearUnit),
                    hexagonHelmert2DTransformation.shiftdY.ToDistance(this.LinearUnit)),
                Scale = hexagonHelmert2DTransformation.scale,
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.ToControlPointConnectionModelKind
                ModelKind = this.ToControlPointConnectionModelKind(hexagonHelmert2DTransformation.usedControlPointConnectionModel)
#endif
            };
            return transformation;
        }

        /// <summary>
        /// Creates the helmert3 d transformation parameters.
        /// </summary>
        /// <param name="hexagonHelmert3DTransformation">The hexagon helmer t3 d transformation.</param>
        /// <returns>CreateHelmert3DTransformationParameters.</returns>
        private ITransformationParam CreateHelmert3DTransformationParameters(
            Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            // A null input yields null, which means there is no 3D Helmert in the file.
            if (hexagonHelmert3DTransformation == null)
            {
                return null;
            }

            // The three rotations use the general angular unit, and the origin and shift use the
            // linear unit. Scale is copied raw.
            var transformation = new Helmert3D
            {
                Rotation = new Vector3D(
                    hexagonHelmert3DTransformation.rotationX.ToRawAngle(this.AngularUnit),
                    hexagonHelmert3DTransformation.rotationY.ToRawAngle(this.AngularUnit),
                    hexagonHelmert3DTransformation.rotationZ.ToRawAngle(this.AngularUnit)),
#if OTHER_DOMAIN_VERSION // Helmert3D.Origin
                Origin = new Vector3D(
                    hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(this.LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(this.LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(this.LinearUnit)),
#endif
                Shift = new Vector3D(
                    hexagonHelmert3DTransformation.shiftdX.ToDistance(this.LinearUnit),
                    hexagonHelmert3DTransformation.shiftdY.ToDistance(this.LinearUnit),
                    hexagonHelmert3DTransformation.shiftdZ.ToDistance(this.LinearUnit)),
                Scale = hexagonHelmert3DTransformation.scale,
                HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightKind),
#if OTHER_DOMAIN_VERSION // HeXml19FileImport.ToControlPointConnectionModelKind
                ModelKind = this.ToControlPointConnectionModelKind(hexagonHelmert3DTransformation.usedControlPointConnectionModel)
#endif
            };

            return transformation;
        }

        /// <summary>
        /// Creates the lambert2 projection parameters.
        /// </summary>
        /// <param name="hexagonLambertProjectionWithoutScale">The hexagon lambert projection without scale.</param>
        /// <returns>CreateLambert2ProjectionParameters.</returns>
        private IProjectionParam CreateLambert2ProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null)
            {
                return null;
            }

            // This variant has no scale factor. Phi0 comes from originBaseAxialLat, and the two
            // standard parallels map to Phi1 and Phi2.
            var projection = new Lambert2
            {
                FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonLambertProjectionWithoutScale.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(this.LatLongAngularUnit),
                Phi0 = hexagonLambertProjectionWithoutScale.originBaseAxialLat.ToLatitude(this.LatLongAngularUnit),
                Phi1 = hexagonLambertProjectionWithoutScale.firstParallel.ToLatitude(this.LatLongAngularUnit),
                Phi2 = hexagonLambertProjectionWithoutScale.secondParallel.ToLatitude(this.LatLongAngularUnit)
            };
            return projection;
        }

        /// <summary>
        /// Creates the lambert projection parameters.
        /// </summary>
        /// <param name="hexagonLambertConformalConicProjection">The hexagon lambert conformal conic projection.</param>
        /// <returns>CreateLambertProjectionParameters.</returns>
        private IProjectionParam CreateLambertProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null)
            {
                return null;
            }

            // This is a single-parallel Lambert. Phi0 comes from originBaseAxialLat and Phi from
            // baseAxialLat, and it also carries a scale factor.
            var projection = new Lambert()
            {
                FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonLambertConformalConicProjection.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(this.LatLongAngularUnit),
                Phi0 = hexagonLambertConformalConicProjection.originBaseAxialLat.ToLatitude(this.LatLongAngularUnit),
                Phi = hexagonLambertConformalConicProjection.baseAxialLat.ToLatitude(this.LatLongAngularUnit),
                Scale = hexagonLambertConformalConicProjection.scale
            };
            return projection;
        }

        /// <summary>
        /// Creates the mercator projection parameters.
        /// </summary>
        /// <param name="hexagonMercatorProjection">The hexagon mercator projection.</param>
        /// <returns>CreateMercatorProjectionParameters.</returns>
        private IProjectionParam CreateMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null)
            {
                return null;
            }

            // Only the false origin and the central meridian are read for Mercator. No latitude or
            // scale is taken from the file.
            var projection = new Mercator()
            {
                FalseE = hexagonMercatorProjection.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonMercatorProjection.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(this.LatLongAngularUnit)
            };

            return projection;
        }

        /// <summary>
        /// Creates the oblique mercator projection parameters.
        /// </summary>
        /// <param name="hexagonProjectionObliqueMercator">The hexagon oblique mercator projection.</param>
        /// <returns>CreateObliqueMercatorProjectionParameters.</returns>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null)
            {
                return null;
            }

            // Gamma0 is converted with the general angular unit, while Lambda0 and Phi0 use the
            // lat/long angular unit. Scale comes from scale0.
            var projection = new ObliqueMercator
            {
                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonProjectionObliqueMercator.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonProjectionObliqueMercator.lambda0.ToLongitude(this.LatLongAngularUnit),
                Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(this.LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // ObliqueMercator.Gamma0
                Gamma0 = hexagonProjectionObliqueMercator.gamma0.ToDouble(this.AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // ObliqueMercator.AngleChoice
                AngleChoice = this.ToAngleChoice(hexagonProjectionObliqueMercator.angleChoice),
#endif
                Scale = hexagonProjectionObliqueMercator.scale0
            };
            return projection;
        }

        /// <summary>
        /// Creates the polar stereographic projection parameters.
        /// </summary>
        /// <param name="hexagonPolarStereographicProjection">The hexagon polar stereographic projection.</param>
        /// <returns>CreatePolarStereographicProjectionParameters.</returns>
        private IProjectionParam CreatePolarStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null)
            {
                return null;
            }

            // These are the polar stereographic parameters: a false origin, the central meridian,
            // the latitude of origin and a raw scale factor.
            var projection = new PolarStereographic()
            {
                FalseE = hexagonPolarStereographicProjection.falseE.ToDistance(this.LinearUnit),
                FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(this.LinearUnit),
                Lambda0 = hexagonPolarStereographicProjection.lambda0.ToLongitude(this.LatLongAngularUnit),
                Phi0 = hexagonPolarStereographicProjection.phi0.ToLatitude(this.LatLongAngularUnit),
                Scale = hexagonPolarStereographicProjection.scale
            };

            return projection;
        }

        /// <summary>
        /// Creates the projection.
        /// </summary>
        /// <param name="hexagonProjection">The hexagon projection.</param>
        /// <returns>CreateProjection.</returns>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            // hexagonProjection is not checked, so a null argument throws NullReferenceException.
            // The parameters may be null when the item matches no supported projection.
            return new Projection
            {
#if OTHER_DOMAIN_VERSION // Projection.HalfKnown
                HalfKnown = hexagonProjection.projectionHalfKnown,
#endif
#if OTHER_DOMAIN_VERSION // Projection.Parameters
                Parameters = this.CreateProjectionParameters(hexagonProjection.Item)
#endif
            };
        }

        #endregion

    }
}
