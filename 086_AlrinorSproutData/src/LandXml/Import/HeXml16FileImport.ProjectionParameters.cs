using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.HeXml.V16;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using ControlPoint = Alrinor.Sprout.Dom.CoordinateSystems.Transformations.ControlPoint;
using CRS = Alrinor.Sprout.Dom.CoordinateReferenceSystem;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml16FileImport : LandXml12FileImport
    {

        /// <summary>
        ///   Create a Control Point Pair.
        /// </summary>
        /// <param name="hexagonControlPointPair">The hexagon control point pair.</param>
        /// <returns>
        ///   Returns a <see cref="IControlPointPair" />.
        /// </returns>
        private IControlPointPair CreateControlPointPair(
            HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair hexagonControlPointPair)
        {
            // A side of the pair gets an existing technical point only when its id is non-empty
            // and the lookup returns a point. Otherwise the fallback below builds that point from
            // the raw values in the pair.
            IControlPoint cpA = null;
            IControlPoint cpB = null;
            TechnicalPoint ptA = null;
            TechnicalPoint ptB = null;

            if (!string.IsNullOrEmpty(hexagonControlPointPair.systemAPtId))
            {
                ptA = GetTechnicalPoint(hexagonControlPointPair.systemAPtId);
            }

            if (ptA != null)
            {
                cpA = new ControlPoint(ptA);
            }

            if (!string.IsNullOrEmpty(hexagonControlPointPair.uniqueIDB))
            {
                ptB = GetTechnicalPoint(hexagonControlPointPair.uniqueIDB);
            }

            if (ptB != null)
            {
                cpB = new ControlPoint(ptB);
            }

            if (cpA == null)
            {
                ControlPoint control = new ControlPoint();
#if OTHER_DOMAIN_VERSION
                control.SetName(hexagonControlPointPair.systemAPtId);
#endif
                // A points without a match are placed in the unknown projected CRS and get 3D
                // distances in the file's linear unit. A new CRS is wrapped around the shared one
                // so that setting HeightKind below touches only this point's CRS.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                control.Position = new Position(new CRS((CRS) ImportUtility.UnknownProjectedCrs),
                    (hexagonControlPointPair.systemAX).ToDistance(LinearUnit),
                    (hexagonControlPointPair.systemAY).ToDistance(LinearUnit),
                    (hexagonControlPointPair.systemAZ).ToDistance(LinearUnit), DimensionKind.D3);
#endif
#if OTHER_DOMAIN_VERSION
                control.SetPointRole(PointRole.ControlPoint);
#endif
                cpA = control;
                // HeightKind is set after Position is assigned because it is reached through
                // Position.CRS. Moving this above the Position assignment would dereference a null
                // or a different CRS.
                cpA.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.systemAElevationKey);
            }

            // The B side follows the same rule as the A side. Each side is resolved on its own, so
            // a pair can mix a looked-up point with one built from the file.
            if (cpB == null)
            {
                ControlPoint control = new ControlPoint();
#if OTHER_DOMAIN_VERSION
                control.SetName(hexagonControlPointPair.uniqueIDB);
#endif
                // B points without a match are placed in the unknown geographic CRS. The northing
                // is passed first, then the easting, then the elevation.
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                control.Position = new Position(new CRS((CRS) ImportUtility.UnknownGeographicCrs),
                    (hexagonControlPointPair.systemBNorthing).ToDistance(LinearUnit),
                    (hexagonControlPointPair.systemBEasting).ToDistance(LinearUnit),
                    (hexagonControlPointPair.systemBElevation).ToDistance(LinearUnit), DimensionKind.D3);
#endif
#if OTHER_DOMAIN_VERSION
                control.SetPointRole(PointRole.ControlPoint);
#endif
                cpB = control;
                cpB.Position.CRS.HeightKind = ToHeightKind(hexagonControlPointPair.systemBElevationKey);
            }

            // Usage is mapped from the pair's type before the points are attached. The pair keeps
            // A as the source point and B as the destination point.
            ControlPointPair pair = new ControlPointPair
                                        {
#if OTHER_DOMAIN_VERSION // names no part holds (another HeXML 1.6 generation)
                                            ControlPointUsage = ToControlPointUsageKind(hexagonControlPointPair.type)
#endif
                                        };
            pair.SourcePoint = cpA;
            pair.DestinationPoint = cpB;
            // The residual is always taken from the file, whether or not the B point was found by
            // lookup. Its components are ordered easting, northing, elevation.
            pair.DestinationResidual = new Vector3D(hexagonControlPointPair.systemBEastingResidual.ToDistance(LinearUnit),
                hexagonControlPointPair.systemBNorthingResidual.ToDistance(LinearUnit),
                hexagonControlPointPair.systemBElevationResidual.ToDistance(LinearUnit));

            return pair;
        }

        /// <summary>
        ///   Create Control Point Pairs.
        /// </summary>
        /// <param name="hexagonCommonPointPairCart">The
        ///   hexagon common point pair cart.</param>
        /// <returns>
        ///   Returns IEnumerable{IControlPointPair}.
        /// </returns>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemDatumTransformationHelmert3DTransformationCommonPointPairCart>
                hexagonCommonPointPairCart)
        {
            // A missing list gives null rather than an empty sequence, so callers must check for
            // null. Mapping is deferred, so point lookups run only when the result is enumerated,
            // and they run again on each enumeration.
            if (hexagonCommonPointPairCart == null) return null;
            return hexagonCommonPointPairCart.Select(CreateControlPointPair);
        }

        /// <summary>
        ///   Create Control Point Pairs.
        /// </summary>
        /// <param name="hexagonCommonPointPair">The
        ///   hexagon common point pair.</param>
        /// <returns>
        ///   Returns IEnumerable{IControlPointPair}.
        /// </returns>
        private IEnumerable<IControlPointPair> CreateControlPointPairs(
            IEnumerable<HexagonLandXMLCoordinateSystemProjectedTransformationHybrid3DTransformationCommonPointPair>
                hexagonCommonPointPair)
        {
            // Same null and deferred-evaluation rules as the Cartesian overload. Each element goes
            // through the hybrid pair mapping above.
            if (hexagonCommonPointPair == null) return null;
            return hexagonCommonPointPair.Select(CreateControlPointPair);
        }

        /// <summary>
        ///   Create doublestereographic projection param.
        /// </summary>
        /// <param name="hexagonDoubleStereographicProjection">
        ///   The hexagon double stereographic projection.</param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            // Each projection builder returns null when its element is absent. The caller can then
            // try the other projection kinds without catching exceptions.
            if (hexagonDoubleStereographicProjection == null) return null;

            // Longitudes and latitudes use LatLongAngularUnit, while plain rotation angles
            // elsewhere use AngularUnit. The two units may differ, so keep each field on its own
            // unit.
            DoubleStereographic param = new DoubleStereographic
                                   {
#if OTHER_DOMAIN_VERSION
                                       M0 = hexagonDoubleStereographicProjection.scale.ToDistance(LinearUnit),
#endif
                                       FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit),
                                       Lambda0 = hexagonDoubleStereographicProjection.lambda0.ToLongitude(LatLongAngularUnit),
                                       Phi0 = (hexagonDoubleStereographicProjection.phi0).ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                                       Azimuth = ToAzimuth(hexagonDoubleStereographicProjection)
#endif
                                   };
            return param;
        }

        /// <summary>
        ///   Create a ellipsoid.
        /// </summary>
        /// <param name="hexagonEllipsoid">The hexagon ellipsoid.</param>
        /// <returns>
        ///   Returns a <see cref="Ellipsoid" />.
        /// </returns>
        private Ellipsoid CreateEllipsoid(
            HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            // An ellipsoid is required, so a missing one stops the import instead of yielding null
            // like the projection and transformation builders do.
            if (hexagonEllipsoid == null) throw new ArgumentNullException("hexagonEllipsoid");
            Ellipsoid ellipsoid = new Ellipsoid
                                      {
                                          Name = hexagonEllipsoid.name,
#if OTHER_DOMAIN_VERSION
                                          Rf = 1/(hexagonEllipsoid.inverseFlattening),
#endif
#if OTHER_DOMAIN_VERSION
                                          A = (hexagonEllipsoid.SemiMajorAxis).ToDistance(LinearUnit)
#endif
                                      };
            return ellipsoid;
        }

        /// <summary>
        ///   Create Helmert 2d transformation.
        /// </summary>
        /// <param name="hexagonHelmert2DTransformation">The
        ///   hexagon helm e r t2 d transformation.</param>
        /// <returns>
        ///   Returns a <see cref="ITransformationParam" />.
        /// </returns>
        private ITransformationParam CreateHelmert2DTransformationParameters(
            Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            // A missing Helmert element gives null, so an absent transformation does not stop the
            // import.
            if (hexagonHelmert2DTransformation == null) return null;

            // Rotation angles are kept as raw angles in AngularUnit, and shifts and rotation
            // origins are distances in LinearUnit. The scale is copied without unit conversion.
            Helmert2D parameters = new Helmert2D
                {
#if OTHER_DOMAIN_VERSION
                    Phi = hexagonHelmert2DTransformation.rotationXY.ToRawAngle(AngularUnit),
#endif
                    RotationOrigin =
                        new Vector2D(
                        hexagonHelmert2DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                        hexagonHelmert2DTransformation.rotationOriginalY.ToDistance(LinearUnit)),
                    Shift =
                        new Vector2D((hexagonHelmert2DTransformation.originalAX).ToDistance(LinearUnit),
                        (hexagonHelmert2DTransformation.originalAY).ToDistance(LinearUnit)),
                    Scale = hexagonHelmert2DTransformation.scale,
                    ModelKind = ToTransformationModelKind(hexagonHelmert2DTransformation.modelType)
                };
            return parameters;
        }

        /// <summary>
        ///   Create Helmert 3d transformation.
        /// </summary>
        /// <param name="hexagonHelmert3DTransformation">The
        ///   hexagon helmert 3d transformation.</param>
        /// <returns>
        ///   Returns the transformation param <see
        ///    cref="ITransformationParam" />.
        /// </returns>
        private ITransformationParam CreateHelmert3DTransformationParameters(
            Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            // Null in gives null out, the same rule as the 2D builder.
            if (hexagonHelmert3DTransformation == null) return null;

            // The 3D variant also carries the height state. The rotation, origin and shift are
            // each built as X, Y, Z triples in that order.
            Helmert3D parameters = new Helmert3D
            {
                Rotation = new Vector3D((hexagonHelmert3DTransformation.rotationX).ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationY.ToRawAngle(AngularUnit),
                    hexagonHelmert3DTransformation.rotationZ.ToRawAngle(AngularUnit)),
                RotationOrigin = new Vector3D(
                    hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit), 
                    hexagonHelmert3DTransformation.rotationOriginalY.ToDistance(LinearUnit), 
                    hexagonHelmert3DTransformation.rotationOriginalZ.ToDistance(LinearUnit)),
                Shift = new Vector3D(
                    hexagonHelmert3DTransformation.originalAX.ToDistance(LinearUnit), 
                    hexagonHelmert3DTransformation.originalAY.ToDistance(LinearUnit), 
                    hexagonHelmert3DTransformation.originalAZ.ToDistance(LinearUnit)),
#if OTHER_DOMAIN_VERSION
                ToScale = hexagonHelmert3DTransformation.scale,
#endif
                HeightKind = ToHeightKind(hexagonHelmert3DTransformation.heightState),
                ModelKind = ToTransformationModelKind(hexagonHelmert3DTransformation.modelType)
            };
            return parameters;
        }

        /// <summary>
        ///   Create Lambert2 project params.
        /// </summary>
        /// <param name="hexagonLambertProjectionWithoutScale">
        ///   The hexagon lambert projection without scale.
        ///   </param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreateLambert2ProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null) return null;

            // Lambert2 takes two standard parallels, Phi1 and Phi2, besides the origin latitude
            // Phi0. No scale factor is read for it.
            Lambert2 param = new Lambert2
                                 {
                                     FalseE =
                                         (hexagonLambertProjectionWithoutScale.falseE).ToDistance(LinearUnit),
                                     FalseN =
                                         (hexagonLambertProjectionWithoutScale.falseN).ToDistance(LinearUnit),
                                     Lambda0 =
                                         (hexagonLambertProjectionWithoutScale.lambda0).ToLongitude(
                                             LatLongAngularUnit),
                                     Phi0 =
                                         (hexagonLambertProjectionWithoutScale.phi0).ToLatitude(LatLongAngularUnit),
                                     Phi1 =
                                         (hexagonLambertProjectionWithoutScale.phi1).ToLatitude(LatLongAngularUnit),
                                     Phi2 =
                                         (hexagonLambertProjectionWithoutScale.phi2).ToLatitude(LatLongAngularUnit)
                                 };
            return param;
        }

        /// <summary>
        ///   Create a Lambert project param.
        /// </summary>
        /// <param name="hexagonLambertConformalConicProjection">
        ///   The hexagon lambert conformal conic projection.
        ///   </param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreateLambertProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null) return null;

            // The single-parallel Lambert keeps Phi and decides the two-parallel flag through
            // ToTwoSP from the whole element.
            Lambert param = new Lambert
                                {
                                    FalseE =
                                        (hexagonLambertConformalConicProjection.falseE).ToDistance(LinearUnit),
                                    FalseN =
                                        (hexagonLambertConformalConicProjection.falseN).ToDistance(LinearUnit),
                                    Lambda0 =
                                        (hexagonLambertConformalConicProjection.lambda0).ToLongitude(
                                            LatLongAngularUnit),
                                    Phi0 =
                                        (hexagonLambertConformalConicProjection.phi0).ToLatitude(LatLongAngularUnit),
                                    Phi =
                                        (hexagonLambertConformalConicProjection.phi).ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                                    TwoSP = ToTwoSP(hexagonLambertConformalConicProjection)
#endif
                                };
            return param;
        }

        /// <summary>
        ///   Create Mercator project param.
        /// </summary>
        /// <param name="hexagonMercatorProjection">The
        ///   hexagon mercator projection.</param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreateMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null) return null;

            // Mercator reads only false easting, false northing and the central meridian. Other
            // fields of the element are not imported.
            Mercator param = new Mercator
                                 {
                                     FalseE =
                                         (hexagonMercatorProjection.falseE).ToDistance(LinearUnit),
                                     FalseN =
                                         (hexagonMercatorProjection.falseN).ToDistance(LinearUnit),
                                     Lambda0 =
                                         (hexagonMercatorProjection.lambda0).ToLongitude(LatLongAngularUnit)
                                 };
            return param;
        }

        /// <summary>
        ///   Create ObliqueMercator projection param.
        /// </summary>
        /// <param name="hexagonProjectionObliqueMercator">
        ///   The hexagon projection oblique mercator.</param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionObliqueMercator
                hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null) return null;


            ObliqueMercator param = new ObliqueMercator
                                        {
                                            FalseE =
                                                (hexagonProjectionObliqueMercator.falseE).ToDistance(
                                                    LinearUnit),
                                            FalseN =
                                                (hexagonProjectionObliqueMercator.falseN).ToDistance(LinearUnit),
                                            Lambda0 =
                                                (hexagonProjectionObliqueMercator.lambda0).ToLongitude(
                                                    LatLongAngularUnit),
                                            Phi0 =
                                                (hexagonProjectionObliqueMercator.phi0).ToLatitude(
                                                    LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                                            Alpha =
                                                hexagonProjectionObliqueMercator.alpha.ToRawAngle(
                                                    AngularUnit),
#endif
#if OTHER_DOMAIN_VERSION
                                            M0 =
                                                Convert.ToDouble(hexagonProjectionObliqueMercator.scale),
#endif
#if OTHER_DOMAIN_VERSION
                                            Azimuth =
                                                ToAzimuth(hexagonProjectionObliqueMercator)
#endif
                                        };
            return param;
        }

        /// <summary>
        ///   Create PolarStereographic project param.
        /// </summary>
        /// <param name="hexagonPolarStereographicProjection">
        ///   The hexagon polar stereographic projection.
        ///   </param>
        /// <returns>
        ///   Returns a <see cref="IProjectionParam" />.
        /// </returns>
        private IProjectionParam CreatePolarStereographicProjectionParameters(
            HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection
                hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null) return null;

            // scale0 is copied as is into M0, with no unit applied.
            PolarStereographic param = new PolarStereographic
                                           {
                                               FalseE = (hexagonPolarStereographicProjection.falseE).ToDistance(
                                                   LinearUnit),
                                               FalseN = (hexagonPolarStereographicProjection.falseN).ToDistance(
                                                   LinearUnit),
                                               Lambda0 = (hexagonPolarStereographicProjection.lambda0).ToLongitude(
                                                   LatLongAngularUnit),
                                               Phi0 = (hexagonPolarStereographicProjection.phi0).ToLatitude(
                                                   LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                                               M0 = hexagonPolarStereographicProjection.scale0
#endif
                                           };
            return param;
        }

        /// <summary>
        ///   Create a projections.
        /// </summary>
        /// <param name="hexagonProjection">
        ///   The hexagon projection.
        ///   </param>
        /// <returns>
        ///   Returns a <see cref="Projection" />.
        /// </returns>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            // The projection parameters are chosen from the element's item name, so the concrete
            // projection kind is decided by CreateProjectionParameters. They may be null when no
            // builder matches.
            Projection projection = new Projection
            {
                Name = hexagonProjection.name
            };
            projection.ProjectionParam = CreateProjectionParameters(hexagonProjection.itemElementName);
            return projection;
        }

    }
}
