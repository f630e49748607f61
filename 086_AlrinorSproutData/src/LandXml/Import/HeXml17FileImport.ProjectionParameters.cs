using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Data.LandXml.HeXml.V17;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml17FileImport : LandXml12FileImport
    {
        #region Projections

        /// <summary>
        /// Maps a double stereographic block to the model type. Returns null for a missing block so
        /// callers can pass an optional choice element straight through.
        /// </summary>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            if (hexagonDoubleStereographicProjection == null) return null;

            return new DoubleStereographic
                       {
#if OTHER_DOMAIN_VERSION // DoubleStereographic.RadiusR stands in no part
                           RadiusR = hexagonDoubleStereographicProjection.r.ToDistance(LinearUnit),
#endif
                           FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit),
                           Lambda0 = hexagonDoubleStereographicProjection.k.ToLongitude(LatLongAngularUnit),
                           Phi0 = hexagonDoubleStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
                           Scale = hexagonDoubleStereographicProjection.scale0
                       };
        }

        /// <summary>
        /// Lambert variant that has no scale factor in the file; there is no false northing either,
        /// only false easting.
        /// </summary>
        private IProjectionParam CreateLambert2ProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null) return null;

            return new Lambert2
            {
                FalseE = hexagonLambertProjectionWithoutScale.falseE.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // Lambert2.R stands in no part
                R = hexagonLambertProjectionWithoutScale.r.ToDistance(LinearUnit),
#endif
                Lambda0 = hexagonLambertProjectionWithoutScale.lambda0.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonLambertProjectionWithoutScale.phi0.ToLatitude(LatLongAngularUnit),
                Phi1 = hexagonLambertProjectionWithoutScale.phi1.ToLatitude(LatLongAngularUnit),
                Phi2 = hexagonLambertProjectionWithoutScale.phi2.ToLatitude(LatLongAngularUnit)
            };
        }

        /// <summary>
        /// Lambert conformal conic with a single standard parallel plus a scale factor. The
        /// constant c is read as a distance in the file's linear unit.
        /// </summary>
        private IProjectionParam CreateLambertProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null) return null;

            return new Lambert
                       {
                           FalseE = hexagonLambertConformalConicProjection.falseE.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // Lambert.C stands in no part
                           C = hexagonLambertConformalConicProjection.c.ToDistance(LinearUnit),
#endif
                           Lambda0 = hexagonLambertConformalConicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                           Phi0 = hexagonLambertConformalConicProjection.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // Lambert.Phi1 stands in no part
                           Phi1 = hexagonLambertConformalConicProjection.phi1.ToLatitude(LatLongAngularUnit),
#endif
                           Scale = hexagonLambertConformalConicProjection.scale0,
                       };
        }

        /// <summary>
        /// Mercator carries only false easting, radius and central meridian; it has no latitude of
        /// origin or scale.
        /// </summary>
        private IProjectionParam CreateMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null) return null;

            return new Mercator
            {
                FalseE = hexagonMercatorProjection.falseE.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // Mercator.R stands in no part
                R = hexagonMercatorProjection.r.ToDistance(LinearUnit),
#endif
                Lambda0 = hexagonMercatorProjection.lambda0.ToLongitude(LatLongAngularUnit)
            };
        }

        /// <summary>
        /// Alpha is the azimuth of the central line. It uses the general angular unit, while
        /// Lambda0 and Phi0 use the latitude and longitude unit.
        /// </summary>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null) return null;

            return new ObliqueMercator
            {
                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // ObliqueMercator.R stands in no part
                R = hexagonProjectionObliqueMercator.r.ToDistance(LinearUnit),
#endif
                Lambda0 = hexagonProjectionObliqueMercator.k.ToLongitude(LatLongAngularUnit),
                Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION // ObliqueMercator.Alpha stands in no part
                Alpha = hexagonProjectionObliqueMercator.alpha.ToAngle(AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION // ObliqueMercator.Direction stands in no part
                Direction = hexagonProjectionObliqueMercator.direction.ToDirectionKind(),
#endif
                Scale = hexagonProjectionObliqueMercator.scale0
            };
        }

        /// <summary>
        /// Polar stereographic keeps a false northing only, and the scale factor is applied at the
        /// latitude of origin.
        /// </summary>
        private IProjectionParam CreatePolarStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null) return null;

            return new PolarStereographic
                       {
#if OTHER_DOMAIN_VERSION // PolarStereographic.RadiusR stands in no part
                           RadiusR = hexagonPolarStereographicProjection.r.ToDistance(LinearUnit),
#endif
                           FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(LinearUnit),
                           Lambda0 = hexagonPolarStereographicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                           Phi0 = hexagonPolarStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
                           Scale = hexagonPolarStereographicProjection.scale0
                       };
        }

        /// <summary>
        /// Builds the projection wrapper; the parameter block comes from the file's choice element,
        /// so the projection kind follows whichever element type the file carries.
        /// </summary>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            // No null check here, unlike the other factories: a null argument throws
            // NullReferenceException when its members are read.
            return new Projection
                       {
#if OTHER_DOMAIN_VERSION // Projection.ProjectionConvention stands in no part
                           ProjectionConvention = hexagonProjection.projectionConvention,
#endif
                           ProjectionParam = CreateProjectionParameters(hexagonProjection.Item)
                       };
        }
        #endregion
        #region Ellipsoids

        /// <summary>
        /// Unlike the projection factories, a missing ellipsoid is treated as an error rather than
        /// returning null.
        /// </summary>
        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            if (hexagonEllipsoid == null) throw new ArgumentNullException("hexagonEllipsoid");

            return new Ellipsoid
            {
                Name = hexagonEllipsoid.ellipsoidName,
                SemiMajorAxis = hexagonEllipsoid.SemiMajorAxis.ToDistance(LinearUnit),
#if OTHER_DOMAIN_VERSION // Ellipsoid.OneDividedByFlattening stands in no part
                OneDividedByFlattening = 1d / hexagonEllipsoid.flattening,
#endif
            };
        }

        #endregion
        #region Parameters / ControlPointPair
        /// <summary>
        /// Builds one pair for the hybrid 3D transformation. Each side is taken from a referenced
        /// technical point when its unique ID resolves. Otherwise that side is built from the
        /// coordinates written inline in the file.
        /// </summary>
        private IControlPointPair CreateControlPointPair(HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair hexagonControlPointPair)
        {
            IControlPoint observedPoint = null;
            // An empty or missing ID skips the lookup and falls back to the inline coordinates.
            if (!string.IsNullOrEmpty(hexagonControlPointPair.uniqueIDA))
            {
                ITechnicalPoint sourceTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDA);
                if (sourceTechnicalPoint != null)
                {
                    observedPoint = new ControlPoint(sourceTechnicalPoint);
                }
            }

            IControlPoint generatedDestinationPoint = null;
            if (!string.IsNullOrEmpty(hexagonControlPointPair.uniqueIDB))
            {
                ITechnicalPoint destinationTechnicalPoint = this.GetTechnicalPoint(hexagonControlPointPair.uniqueIDB);
                if (destinationTechnicalPoint != null)
                {
                    generatedDestinationPoint = new ControlPoint(destinationTechnicalPoint);
                }
            }

            // The fallback point is placed in a copy of the project CRS. Its height kind is then
            // set on that copy, so the project CRS itself is not changed.
            if (observedPoint == null)
            {
                observedPoint = new ControlPoint
                                    {
                                        PointId = hexagonControlPointPair.systemAPtId,
#if OTHER_DOMAIN_VERSION // needs projectCrs (guarded above)
                                        Position = new Position( new CoordinateReferenceSystem( this.projectCrs ), hexagonControlPointPair.systemAX.ToDistance(this.LinearUnit), hexagonControlPointPair.systemAY.ToDistance(this.LinearUnit), hexagonControlPointPair.systemAZ.ToDistance( this.LinearUnit ), DimensionKind.Volumetric),
#endif
                                        PointRole = PointRole.FixedControl
                                    };
                // This has to run after the object initializer, because Position and its CRS do
                // not exist until then.
                observedPoint.Position.CRS.HeightKind = ToHeightKind( hexagonControlPointPair.heightKindA );
            }

            if (generatedDestinationPoint == null)
            {
                // System B is written as northing, easting and height. They are passed in that
                // order into the same slots that take X, Y and Z for system A.
                generatedDestinationPoint = new ControlPoint
                                                {
                                                    PointId = hexagonControlPointPair.systemBPtId,
#if OTHER_DOMAIN_VERSION // needs projectCrs (guarded above)
                                                    Position = new Position( new CoordinateReferenceSystem( this.projectCrs ),hexagonControlPointPair.systemBNorthing.ToDistance( this.LinearUnit ), hexagonControlPointPair.systemBEasting.ToDistance( this.LinearUnit ), hexagonControlPointPair.systemBHeight.ToDistance( this.LinearUnit ), DimensionKind.Volumetric),
#endif
                                                    PointRole = PointRole.FixedControl
                                                };
                generatedDestinationPoint.Position.CRS.HeightKind = ToHeightKind( hexagonControlPointPair.heightKindB );
            }
            
            var controlPointPair = new ControlPointPair
            {
                ControlPointUsage = ToControlPointUsage(hexagonControlPointPair.usageType),
                SourcePoint = observedPoint,
                DestinationPoint = generatedDestinationPoint,
#if OTHER_DOMAIN_VERSION // ControlPointPair.ResidualPosition stands in no part
                ResidualPosition = new Vector3D( hexagonControlPointPair.residualX.ToDistance( this.LinearUnit ), hexagonControlPointPair.residualY.ToDistance( this.LinearUnit ), hexagonControlPointPair.residualHeight.ToDistance( this.LinearUnit ) )
#endif
            }; 

            return controlPointPair;
        }

        /// <summary>
        /// Select is lazy: point lookups and object creation run each time the result is
        /// enumerated, not when this method is called. Returns null, not an empty sequence, when
        /// the file has no pairs.
        /// </summary>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(IEnumerable<HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair> hexagonCommonPointPair)
        {
            return hexagonCommonPointPair == null
                       ? null
                       : hexagonCommonPointPair.Select(this.CreateControlPointPair);
        }

        /// <summary>
        /// Builds one pair for the Cartesian Helmert 3D transformation. Returns null when uniqueIDB
        /// does not resolve, so the sequence from CreateControlPointPairs can contain null entries.
        /// </summary>
        private IControlPointPair CreateControlPointPair(HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart hexagonControlPointPair)
        {
            // The A-side lookup only counts when the resolved point is already an IControlPoint;
            // other technical points fall back to the inline coordinates.
#if OTHER_DOMAIN_VERSION // call/conversion of another domain version (CS0039)
            IControlPoint observedPoint = this.GetTechnicalPoint( hexagonControlPointPair.uniqueIDA ) as IControlPoint;
#endif

            ITechnicalPoint technicalPoint = this.GetTechnicalPoint( hexagonControlPointPair.uniqueIDB );

            if(technicalPoint == null)
            {
                return null;
            }

            IControlPoint controlPoint;
            // When the A point was found, the source becomes a new control point wrapped around
            // the B technical point, not around the A point.
#if OTHER_DOMAIN_VERSION // needs observedPoint (guarded above)
            if ( observedPoint == null )
            {
                observedPoint = new ControlPoint
                                    {
                                        PointId = hexagonControlPointPair.systemAPtId,
                                        Position = new Position( new CoordinateReferenceSystem( this.projectCrs ), hexagonControlPointPair.systemAX.ToDistance(LinearUnit), hexagonControlPointPair.systemAY.ToDistance(LinearUnit), hexagonControlPointPair.systemAHeight.ToDistance(LinearUnit), DimensionKind.Volumetric),
                                        PointRole = PointRole.FixedControl
                                    };
                controlPoint = observedPoint;
            }
            else
            {
                controlPoint = new ControlPoint(technicalPoint);
            }
#endif

            // This sets the height kind on whichever source was chosen above. It affects the CRS
            // object that source's Position holds.
#if OTHER_DOMAIN_VERSION // needs controlPoint (guarded above)
            controlPoint.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.heightKindA);
#endif

            // The destination is always taken from the inline system B coordinates and uses the
            // system B point ID.
            var trafoControlpoint = new ControlPoint
            {
                PointId = hexagonControlPointPair.systemBPtId,
#if OTHER_DOMAIN_VERSION // needs projectCrs (guarded above)
                Position = new Position( new CoordinateReferenceSystem( this.projectCrs ), hexagonControlPointPair.systemBX.ToDistance( LinearUnit ), hexagonControlPointPair.systemBY.ToDistance( LinearUnit ), hexagonControlPointPair.systemBHeight.ToDistance( LinearUnit ), DimensionKind.Volumetric ),
#endif
                PointRole = PointRole.FixedControl
            };

            var controlPointPair = new ControlPointPair
                                       {
                                           ControlPointUsage = ToControlPointUsage( hexagonControlPointPair.usageType ),
#if OTHER_DOMAIN_VERSION // needs controlPoint (guarded above)
                                           SourcePoint = controlPoint,
#endif
                                           DestinationPoint = trafoControlpoint,
#if OTHER_DOMAIN_VERSION // ControlPointPair.ResidualPosition stands in no part
                                           ResidualPosition =
                                               new Vector3D(
                                                   hexagonControlPointPair.residualX.ToDistance( LinearUnit ),
                                                   hexagonControlPointPair.residualY.ToDistance( LinearUnit ),
                                                   hexagonControlPointPair.residualHeight.ToDistance( LinearUnit ) )
#endif
                                       };

            return controlPointPair;
        }

        /// <summary>
        /// Lazy like the hybrid overload, and it returns null for a missing list.
        /// </summary>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(IEnumerable<HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart> hexagonCommonPointPairCart)
        {
            return hexagonCommonPointPairCart == null
                       ? null
                       : hexagonCommonPointPairCart.Select(this.CreateControlPointPair);
        }
        #endregion
        #region Transformations

        /// <summary>
        /// The 2D Helmert uses only the Z rotation. Rotation origin and shift are converted with
        /// the file's linear unit, and the scale is copied unconverted.
        /// </summary>
        private ITransformationParam CreateHelmert2DTransformationParameters(Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            if (hexagonHelmert2DTransformation == null) return null;

            return new Helmert2D
                       {
#if OTHER_DOMAIN_VERSION // Helmert2D.Phi stands in no part
                           Phi =
                               hexagonHelmert2DTransformation.rotationZ.ToAngle(this.AngularUnit),
#endif
                           RotationOrigin =
                               new Vector2D(
                               hexagonHelmert2DTransformation.rotationOriginalX.ToDistance(this.LinearUnit),
                               hexagonHelmert2DTransformation.rotationOriginalY.ToDistance(this.LinearUnit)),
                           Shift =
                               new Vector2D(
                               hexagonHelmert2DTransformation.shiftdX.ToDistance(this.LinearUnit),
                               hexagonHelmert2DTransformation.shiftdY.ToDistance(this.LinearUnit)),
                           Scale =
                               hexagonHelmert2DTransformation.scale,
#if OTHER_DOMAIN_VERSION // Helmert2D.TransformationModelKind stands in no part
                           TransformationModelKind =
                               this.ToTransformationModelKind(hexagonHelmert2DTransformation.transformationModel)
#endif
                       };
        }

        /// <summary>
        /// Returns null for a missing block so an absent transformation passes through as no
        /// parameters.
        /// </summary>
        private ITransformationParam CreateHelmert3DTransformationParameters(Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            if (hexagonHelmert3DTransformation == null)
            {
                return null;
            }

            return new Helmert3D
            {
                Rotation = new Vector3D(
                    hexagonHelmert3DTransformation.rotationX.ToAngle(this.AngularUnit),
                    hexagonHelmert3DTransformation.rotationY.ToAngle(this.AngularUnit),
                    hexagonHelmert3DTransformation.rotationZ.ToRawAngle(AngularUnit)),

                RotationOrigin = new Vector3D(
                    hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(LinearUnit)),

                Shift = new Vector3D(
                    hexagonHelmert3DTransformation.shiftdX.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftdY.ToDistance(LinearUnit),
                    hexagonHelmert3DTransformation.shiftdZ.ToDistance(LinearUnit)),

                Scale = hexagonHelmert3DTransformation.scale,
                HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightKind),
#if OTHER_DOMAIN_VERSION // Helmert3D.TransformationModelKind stands in no part
                TransformationModelKind = this.ToTransformationModelKind(hexagonHelmert3DTransformation.transformationModel)
#endif
            };
        }
        #endregion
    }
}
