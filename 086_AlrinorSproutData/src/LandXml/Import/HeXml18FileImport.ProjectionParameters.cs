using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V18;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    /// <c>LandXml</c> format file loader.
    /// </summary>
    internal sealed partial class HeXml18FileImport : LandXml12FileImport
    {
        #region Create projection parameter methods

        /// <summary>
        /// Creates double stereographic projection parameters used in a coordinate system.
        /// </summary>
        /// <param name="hexagonDoubleStereographicProjection">Hexagon double stereographic projection parameters.</param>
        /// <returns>The projection parameters.</returns>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            // A missing projection element yields null rather than an error, so absent optional
            // projections pass through.
            if (hexagonDoubleStereographicProjection == null)
            {
                return null;
            }

            // Easting and northing offsets are converted with LinearUnit, and the origin angles
            // with LatLongAngularUnit. The scale factor is unitless and copied as is.
            var param = new DoubleStereographic
            {
                FalseE = hexagonDoubleStereographicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonDoubleStereographicProjection.longitudeOfOrigin.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonDoubleStereographicProjection.latitudeOfOrigin.ToLatitude(LatLongAngularUnit),
                Scale = hexagonDoubleStereographicProjection.scale0
            };

            return param;
        }

        /// <summary>
        /// Creates Lambert2 projection parameters used in a coordinate system.
        /// </summary>
        /// <param name="hexagonLambertProjectionWithoutScale">Hexagon lambert projection without scale.</param>
        /// <returns>The projection parameters.</returns>
        private IProjectionParam CreateLambert2ProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            // A missing element yields null.
            if (hexagonLambertProjectionWithoutScale == null)
            {
                return null;
            }

            // This form has two standard parallels and an origin latitude but no scale factor,
            // matching the file element it reads.
            var param = new Lambert2
            {
                FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(LinearUnit),
                FalseN = hexagonLambertProjectionWithoutScale.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(LatLongAngularUnit),
                Phi1 = hexagonLambertProjectionWithoutScale.phi1.ToLatitude(LatLongAngularUnit),
                Phi2 = hexagonLambertProjectionWithoutScale.phi2.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                Lat0 = hexagonLambertProjectionWithoutScale.latOfOrigin.ToLatitude(LatLongAngularUnit),
#endif
            };
            
            return param;
        }

        /// <summary>
        /// Creates Lambert projection parameters used in a coordinate system.
        /// </summary>
        /// <param name="hexagonLambertConformalConicProjection">Hexagon lambert conformal conic projection.</param>
        /// <returns>The projection parameters.</returns>
        private IProjectionParam CreateLambertProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            // A missing element yields null.
            if (hexagonLambertConformalConicProjection == null)
            {
                return null;
            }

            // This form carries a single parallel in Phi, and rho is copied without unit
            // conversion.
            var param = new Lambert
            {
                FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonLambertConformalConicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                Lat0 = hexagonLambertConformalConicProjection.latOfOrigin.ToLatitude(LatLongAngularUnit),
#endif
                Phi = hexagonLambertConformalConicProjection.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                Rho = hexagonLambertConformalConicProjection.rho
#endif
            };

            return param;
        }

        /// <summary>
        /// Creates mercator projection parameters used in a coordinate system.
        /// </summary>
        /// <param name="hexagonMercatorProjection">Hexagon mercator projection.</param>
        /// <returns>The projection parameters.</returns>
        private IProjectionParam CreateMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            // A missing element yields null.
            if (hexagonMercatorProjection == null)
            {
                return null;
            }

            // Only the false offsets and the central meridian are read. No latitude of origin or
            // scale is taken from the file.
            var param = new Mercator
            {
                FalseE = hexagonMercatorProjection.falseE.ToDistance(LinearUnit),
                FalseN = hexagonMercatorProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(LatLongAngularUnit)
            };

            return param;
        }

        #endregion Create projection parameter methods

        #region Create transformation parameter methods

        /// <summary>
        /// Creates Helmert2D transformation parameters.
        /// </summary>
        /// <param name="hexagonHelmert2DTransformation">Hexagon Helmert2D transformation.</param>
        /// <returns>The transformation parameters.</returns>
        private ITransformationParam CreateHelmert2DTransformationParameters(Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            // A missing element yields null, so callers can pass optional file elements through
            // directly.
            if (hexagonHelmert2DTransformation == null)
            {
                return null;
            }

            // Rotation is converted with AngularUnit, whereas projection latitudes and longitudes
            // use LatLongAngularUnit. The two settings can differ, so they must not be swapped.
            // Scale is copied unitless.
            var transformationParams = new Helmert2D
            {
                Rotation = hexagonHelmert2DTransformation.rotation.ToRawAngle(AngularUnit),
                RotationOrigin = new Vector2D(
                    hexagonHelmert2DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                    hexagonHelmert2DTransformation.rotationOriginalY.ToDistance(LinearUnit)),
                Shift = new Vector2D(
                    hexagonHelmert2DTransformation.shiftX.ToDistance(LinearUnit),
                    hexagonHelmert2DTransformation.shiftY.ToDistance(LinearUnit)),
                Scale = hexagonHelmert2DTransformation.scale,
                ModelKind = ToTransformationModelKind(hexagonHelmert2DTransformation.transformationModel)
            };

            return transformationParams;
        }

        /// <summary>
        /// Creates Helmert3D transformation parameters.
        /// </summary>
        /// <param name="hexagonHelmert3DTransformation">Hexagon Helmert3D transformation.</param>
        /// <returns>The transformation parameters.</returns>
        private ITransformationParam CreateHelmert3DTransformationParameters(Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            // A missing element yields null, as in the 2D case.
            if (hexagonHelmert3DTransformation == null)
            {
                return null;
            }

            // Each rotation component is converted separately with AngularUnit, and origin and
            // shift components with LinearUnit. HeightKind is carried only by the 3D form.
            var transformationParams = new Helmert3D
            {
                Rotation = new Vector3D(
                    hexagonHelmert3DTransformation.rotationX.ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationY.ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationZ.ToRawAngle(AngularUnit)),

                RotationOrigin = new Vector3D(
                    hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(LinearUnit)),

                Shift = new Vector3D(
                    hexagonHelmert3DTransformation.shiftX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftZ.ToDistance(LinearUnit)),

                Scale = hexagonHelmert3DTransformation.scale,
                HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightKind),
                ModelKind = ToTransformationModelKind(hexagonHelmert3DTransformation.transformationModel)
            };

            return transformationParams;
        }

        #endregion Create transformation parameter methods

        #region Create object methods

        /// <summary>
        /// Creates ellipsoid part of a coordinate system.
        /// </summary>
        /// <param name="hexagonEllipsoid">Hexagon ellipsoid.</param>
        /// <returns>The created ellipsoid.</returns>
        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // Unlike the projection and transformation factories, which return null for missing
            // input, a missing ellipsoid is treated as an error. The exception carries no
            // parameter name.
            if (hexagonEllipsoid == null)
            {
                throw new ArgumentNullException();
            }

            // The file stores the flattening f, while Ellipsoid holds its inverse. For example, f
            // = 0.0033528 gives OneOverF ≈ 298.26. A flattening of zero does not throw in double
            // arithmetic; it yields positive infinity.
            var ellipsoid = new Ellipsoid
            {
                Name = hexagonEllipsoid.name,
#if OTHER_DOMAIN_VERSION
                OneOverF = 1.0 / hexagonEllipsoid.flattening,
#endif
                SemiMajorAxis = hexagonEllipsoid.SemiMajorAxis.ToDistance(LinearUnit),
            };

            return ellipsoid;
        }

        /// <summary>
        /// Creates control point pair part of a transformation.
        /// </summary>
        /// <param name="hexagonControlPointPair">Hexagon control point pair.</param>
        /// <returns>The control point pairs.</returns>
        private IControlPointPair CreateControlPointPair(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart hexagonControlPointPair)
        {
            // Each side is resolved independently. A linked technical point is preferred, and the
            // inline coordinates in the file are the fallback, so one side can be linked while the
            // other is built from raw values.
            IControlPoint originalControlPoint = null;
            TechnicalPoint originalControlTechnicalPoint = null;
            TechnicalPoint targetControlTechnicalPoint = null;
            IControlPoint targetControlPoint = null;

            // A blank or whitespace ID skips the lookup entirely. A non-blank ID that
            // GetTechnicalPoint cannot resolve also leaves the point null, which triggers the
            // inline fallback below.
            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.uniqueIDA))
            {
                originalControlTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDA);
                if (originalControlTechnicalPoint != null)
                {
                    originalControlPoint = new ControlPoint(originalControlTechnicalPoint);
                }
            }

            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.uniqueIDB))
            {
                targetControlTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDB);
                if (targetControlTechnicalPoint != null)
                {
                    targetControlPoint = new ControlPoint(targetControlTechnicalPoint);
                }
            }

            // This fallback runs when uniqueIDA is blank or does not resolve to a technical point.
            // The source point is then rebuilt from the inline systemA coordinates in a WGS84
            // Cartesian reference system.
            if (originalControlPoint == null)
            {
                var cp = new ControlPoint
                {
                    PointId = hexagonControlPointPair.systemAPtId,
                    Position = new Position(
                        new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                        hexagonControlPointPair.systemAX.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemAY.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemAZ.ToDistance(LinearUnit),
                        DimensionKind.ThreeD),
                    PointRole = PointRole.Control,
                };

                originalControlPoint = cp;

                // HeightKind is set on the CRS after the object initializer, so it applies only to
                // a freshly built point. A point wrapped from a technical point keeps its own
                // height kind.
                originalControlPoint.Position.CRS.HeightKind =
                    ToHeightKind(hexagonControlPointPair.heightKindA);
            }

            // Same fallback for the target side. Its reference system is resolved from systemBName
            // through MapCoordinateSystem, unlike the fixed WGS84 Cartesian system used for the
            // source.
            if (targetControlPoint == null)
            {
                targetControlPoint = new ControlPoint
                {
                    PointId = hexagonControlPointPair.systemBPtId,
                    Position = new Position(
                        new CoordinateReferenceSystem(this.MapCoordinateSystem(hexagonControlPointPair.systemBName)),
                        hexagonControlPointPair.systemBX.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemBY.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemBZ.ToDistance(LinearUnit),
                        DimensionKind.ThreeD),
                    PointRole = PointRole.Control,
                };

                targetControlPoint.Position.CRS.HeightKind =
                    ToHeightKind(hexagonControlPointPair.heightKindB);
            }

            // Residual components are converted with the same linear unit as the coordinates, so
            // they stay comparable with the point positions.
            var pair = new ControlPointPair
            {
#if OTHER_DOMAIN_VERSION
                MarkedForExclusion = hexagonControlPointPair.exclude.ToBoolean(),
#endif
                SourcePoint = originalControlPoint,
#if OTHER_DOMAIN_VERSION
                TargetPoint = targetControlPoint,
                Residual = new Math.Vector3D(
                hexagonControlPointPair.residualX.ToDistance(LinearUnit),
                hexagonControlPointPair.residualY.ToDistance(LinearUnit),
                hexagonControlPointPair.residualZ.ToDistance(LinearUnit))
#endif
            };

            return pair;
        }

        /// <summary>
        /// Creates control point pair part of a transformation.
        /// </summary>
        /// <param name="hexagonControlPointPair">Hexagon control point pair.</param>
        /// <returns>The control point pairs.</returns>
        private IControlPointPair CreateControlPointPair(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair hexagonControlPointPair)
        {
            // Resolution order matches the Cartesian overload: a technical point looked up by ID
            // first, then inline coordinates.
            IControlPoint originalControlPoint = null;
            TechnicalPoint originalControlTechnicalPoint = null;
            TechnicalPoint targetControlTechnicalPoint = null;
            IControlPoint targetControlPoint = null;

            // Blank IDs skip the lookup, and an unresolved ID leaves the point null for the
            // fallback.
            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.uniqueIDA))
            {
                originalControlTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDA);
                if (originalControlTechnicalPoint != null)
                {
                    originalControlPoint = new ControlPoint(originalControlTechnicalPoint);
                }
            }

            if (!string.IsNullOrWhiteSpace(hexagonControlPointPair.uniqueIDB))
            {
                targetControlTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDB);
                if (targetControlTechnicalPoint != null)
                {
                    targetControlPoint = new ControlPoint(targetControlTechnicalPoint);
                }
            }

            // The fallback source point is built from the inline systemA northing, easting and
            // height values.
            if (originalControlPoint == null)
            {
                // Northing is passed in the first coordinate slot and easting in the second.
                // Anything reading this position must expect that order, not easting first.
                var cp = new ControlPoint
                {
                    PointId = hexagonControlPointPair.systemAPtId,
                    Position = new Position(
                        new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84Cartesian),
                        hexagonControlPointPair.systemANorthing.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemAEasting.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemAHeight.ToDistance(LinearUnit),
                        DimensionKind.ThreeD),
                    PointRole = PointRole.Control,
                };

                originalControlPoint = cp;

                // As in the Cartesian overload, the height kind is applied only to points built
                // here.
                originalControlPoint.Position.CRS.HeightKind =
                    ToHeightKind(hexagonControlPointPair.heightKindA);
            }

            // The fallback target uses a fixed WGS84 reference system instead of resolving a
            // system by name.
            if (targetControlPoint == null)
            {
                // Same northing-first coordinate order as the source point, so both sides of the
                // pair line up.
                targetControlPoint = new ControlPoint
                {
                    PointId = hexagonControlPointPair.systemBPtId,
                    Position = new Position(
                        new CoordinateReferenceSystem(CoordinateReferenceSystem.WGS84),
                        hexagonControlPointPair.systemBNorthing.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemBEasting.ToDistance(LinearUnit),
                        hexagonControlPointPair.systemBHeight.ToDistance(LinearUnit),
                        DimensionKind.ThreeD),
                    PointRole = PointRole.Control,
                };

                targetControlPoint.Position.CRS.HeightKind =
                    ToHeightKind(hexagonControlPointPair.heightKindB);
            }

            // The residual follows the northing, easting, height order of the coordinates above.
            var pair = new ControlPointPair
            {
#if OTHER_DOMAIN_VERSION
                MarkedForExclusion = hexagonControlPointPair.exclude.ToBoolean(),
#endif
                SourcePoint = originalControlPoint,
#if OTHER_DOMAIN_VERSION
                TargetPoint = targetControlPoint,
                Residual = new Math.Vector3D(
                hexagonControlPointPair.residualNorthing.ToDistance(LinearUnit),
                hexagonControlPointPair.residualEasting.ToDistance(LinearUnit),
                hexagonControlPointPair.residualHeight.ToDistance(LinearUnit))
#endif
            };

            return pair;
        }

        /// <summary>
        /// Creates a list of control point pairs part of a coordinate system.
        /// </summary>
        /// <param name="hexagonCommonPointPairCart">Hexagon common point pair cartesian.</param>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart>
                hexagonCommonPointPairCart)
        {
            // Select is deferred, so no pair is built until the result is enumerated, and every
            // enumeration builds new ControlPoint and ControlPointPair objects. A null input
            // returns null, not an empty sequence, so callers must check for null before
            // enumerating.
            return hexagonCommonPointPairCart?.Select(this.CreateControlPointPair);
        }

        /// <summary>
        /// Creates a list of control point pairs part of a coordinate system.
        /// </summary>
        /// <param name="hexagonCommonPointPair">Hexagon common point pair.</param>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair>
                hexagonCommonPointPair)
        {
            // Same deferred, rebuild-on-each-enumeration behaviour as the Cartesian overload. A
            // null input gives null, not an empty sequence.
            return hexagonCommonPointPair?.Select(this.CreateControlPointPair);
        }

        #endregion Create object methods
    }
}
