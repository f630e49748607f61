using System;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Data.LandXml.HeXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class HeXml11FileImport : LandXml12FileImport
    {
#if OTHER_VERSION // another version of ToTransformationSetKind; the fuller one is built from HeXml11FileImport.CoordinateSystemReading.cs
        /// <summary>
        /// Maps the file's coordinate system type to the kind of transformation set: one step gives
        /// a 3D Helmert, two steps a 4D Helmert, classic a 2D Helmert.
        /// </summary>
        private static TransformationSetKind ToTransformationSetKind(CoordinateSystemType hexagonCoordinateSystemType)
        {
            switch (hexagonCoordinateSystemType)
            {
                case CoordinateSystemType.Item1step:
                    return TransformationSetKind.ThreeDimensionalHelmert;

                case CoordinateSystemType.Item2step:
                    return TransformationSetKind.FourDimensionalHelmert;

                case CoordinateSystemType.classic:
                    return TransformationSetKind.TwoDimensionalHelmert;
            }

            // Any other type, including values added to the file format later, falls through to
            // Undefined instead of throwing, so callers must handle Undefined.
            return TransformationSetKind.Undefined;
        }
#endif

        /// <summary>
        /// Builds 1D approximation parameters from the file element; returns null when the element
        /// is absent so the caller can try the other transformation kinds.
        /// </summary>
        private ITransformationParam CreateApprox1DTransformationParameters(
            Approx1DTransformationType hexagonApproxTransformation)
        {
            if (hexagonApproxTransformation == null)
            {
                return null;
            }

            var approx1DTransformationParam = new Approx1D();

            // Local origin and rotation origin are filled by shared helpers before the axis
            // coefficient, translation and height kind are set on the same object.
#if OTHER_DOMAIN_VERSION
            this.SetLocalOriginParameters(approx1DTransformationParam, hexagonApproxTransformation);
#endif
#if OTHER_DOMAIN_VERSION
            this.SetRotationOriginParameters(approx1DTransformationParam, hexagonApproxTransformation);
#endif

#if OTHER_DOMAIN_VERSION
            approx1DTransformationParam.C =
                this.ParseAxisTypesCoefficient(hexagonApproxTransformation);
#endif

            // Translation is read from X0 and Y0 in the file's linear unit, in that order, as the
            // X and Y parts of the vector.
#if OTHER_DOMAIN_VERSION
            approx1DTransformationParam.Translation =
                new Vector2D(
                    this.ParseDouble(hexagonApproxTransformation.X0, LinearUnit),
                    this.ParseDouble(hexagonApproxTransformation.Y0, LinearUnit));
#endif

            // Height kind comes from the element's application attribute, not from its mode.
            approx1DTransformationParam.HeightKind =
                this.ParseHeightKindFromMode(hexagonApproxTransformation.application);

            return approx1DTransformationParam;
        }

        /// <summary>
        /// Returns null when the file has no Cassini-Soldner element, so an absent projection
        /// yields no parameters rather than an error.
        /// </summary>
        private IProjectionParam CreateCassiniSoldnerProjectionParameters(HexagonLandXMLCoordinateSystemProjectionCassiniSoldnerProjection hexagonCassiniSoldnerProjection)
        {
            if (hexagonCassiniSoldnerProjection == null)
            {
                return null;
            }

            // Easting and northing offsets use the linear unit, while both origin angles use the
            // latitude and longitude unit.
            var cassiniSoldnerProjection = new CassiniSoldner
            {
                FalseE = this.ParseDouble(hexagonCassiniSoldnerProjection.falseE, LinearUnit),
                FalseN = hexagonCassiniSoldnerProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = this.ParseAngularValue(hexagonCassiniSoldnerProjection.lambda0, LatLongAngularUnit),
                Phi0 = this.ParseAngularValue(hexagonCassiniSoldnerProjection.phi0, LatLongAngularUnit)
            };

            return cassiniSoldnerProjection;
        }

        /// <summary>
        /// Returns null when the element is absent; scale is taken as given, with no unit
        /// conversion.
        /// </summary>
        private IProjectionParam CreateDoubleStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionDoubleStereographicProjection hexagonDoubleStereographicProjection)
        {
            if (hexagonDoubleStereographicProjection == null)
            {
                return null;
            }

            var doubleStereographicProjection = new DoubleStereographic
            {
                FalseE = this.ParseDouble(hexagonDoubleStereographicProjection.falseE, LinearUnit),
                FalseN = hexagonDoubleStereographicProjection.falseN.ToDistance(LinearUnit),
                Lambda0 = this.ParseAngularValue(hexagonDoubleStereographicProjection.lambda0, LatLongAngularUnit),
                Phi0 = hexagonDoubleStereographicProjection.phi0.ToLatitude(LatLongAngularUnit),
                Scale = hexagonDoubleStereographicProjection.scale0
            };

            return doubleStereographicProjection;
        }

        /// <summary>
        /// Unlike the projection and transformation builders, a missing ellipsoid throws instead of
        /// returning null, because a coordinate system cannot be built without one.
        /// </summary>
        private Ellipsoid CreateEllipsoid(HexagonLandXMLCoordinateSystemEllipsoid hexagonEllipsoid)
        {
            if (hexagonEllipsoid == null)
            {
                throw new ArgumentNullException("hexagonEllipsoid");
            }

            var ellipsoid = new Ellipsoid
            {
                Name = hexagonEllipsoid.Name,
                Flattening = 1 / hexagonEllipsoid.ReciprocFlattening,
                SemiMajorAxis = this.ParseDouble(hexagonEllipsoid.semiMajorAxis, LinearUnit)
            };

            return ellipsoid;
        }

        /// <summary>
        /// Builds 2D Helmert parameters; returns null when the element is absent.
        /// </summary>
        private ITransformationParam CreateHelmert2DTransformationParameters(
            Helmert2DTransformationType hexagonHelmert2DTransformation)
        {
            if (hexagonHelmert2DTransformation == null)
            {
                return null;
            }

            var helmert2DTransformation = new Helmert2D();

            // Rotation uses the general angular unit, not the latitude and longitude unit used for
            // projection origins.
            helmert2DTransformation.Rotation = hexagonHelmert2DTransformation.rotation.ToRawAngle(AngularUnit);
            helmert2DTransformation.RotationOrigin =
                new Vector2D(
                    this.ParseDouble(hexagonHelmert2DTransformation.rotationOriginalX, LinearUnit),
                    this.ParseDouble(hexagonHelmert2DTransformation.rotationOriginalY, LinearUnit));

            helmert2DTransformation.Shift =
                new Vector2D(
                    hexagonHelmert2DTransformation.shiftdX.ToDistance(LinearUnit),
                    this.ParseDouble(hexagonHelmert2DTransformation.shiftdY, LinearUnit));

            // Scale is copied as it stands, with no unit conversion.
            helmert2DTransformation.Scale = hexagonHelmert2DTransformation.scale;
#if OTHER_DOMAIN_VERSION
            helmert2DTransformation.TransformationMode =
                this.ParseTransformationMode(hexagonHelmert2DTransformation.mode);
#endif

            return helmert2DTransformation;
        }

        /// <summary>
        /// Builds 3D Helmert parameters; returns null when the element is absent. Rotations use the
        /// general angular unit and offsets use the linear unit.
        /// </summary>
        private ITransformationParam CreateHelmert3DTransformationParameters(Helmert3DTransformationType hexagonHelmert3DTransformation)
        {
            if (hexagonHelmert3DTransformation == null)
            {
                return null;
            }

            var helmert3DTransformation = new Helmert3D
                                          {
                                              Rotation =
                                                  new Vector3D(
                                                  this.ParseAngularValue(hexagonHelmert3DTransformation.rotationX, AngularUnit),
                                                  this.ParseAngularValue(hexagonHelmert3DTransformation.rotationY, AngularUnit),
                                                  this.ParseAngularValue(hexagonHelmert3DTransformation.rotationZ, AngularUnit)),
                                              RotationOrigin =
                                                  new Vector3D(
                                                  hexagonHelmert3DTransformation.rotationOriginalX.ToDistance(LinearUnit),
                                                  this.ParseDouble(hexagonHelmert3DTransformation.rotationOriginalY, LinearUnit),
                                                  this.ParseDouble(hexagonHelmert3DTransformation.rotationOriginalZ, LinearUnit))
                                          };

            helmert3DTransformation.Shift =
                new Vector3D(
                    this.ParseDouble(hexagonHelmert3DTransformation.shiftdX, LinearUnit),
                    hexagonHelmert3DTransformation.shiftdY.ToDistance(LinearUnit),
                    this.ParseDouble(hexagonHelmert3DTransformation.shiftdZ, LinearUnit));

            helmert3DTransformation.Scale = hexagonHelmert3DTransformation.scale;
            // As with the 1D approximation, height kind is taken from the application attribute,
            // while the transformation mode is taken from mode.
            helmert3DTransformation.HeightKind =
                this.ParseHeightKindFromMode(hexagonHelmert3DTransformation.application);
#if OTHER_DOMAIN_VERSION
            helmert3DTransformation.TransformationMode =
                this.ParseTransformationMode(hexagonHelmert3DTransformation.mode);
#endif

            return helmert3DTransformation;
        }

        /// <summary>
        /// Lambert with two standard parallels, Phi1 and Phi2, and no scale factor; returns null
        /// when the element is absent.
        /// </summary>
        private IProjectionParam CreateLambert2ProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertProjectionWithoutScale hexagonLambertProjectionWithoutScale)
        {
            if (hexagonLambertProjectionWithoutScale == null)
            {
                return null;
            }

            var lambert2Projection = new Lambert2
            {
                FalseE = this.ParseDouble(hexagonLambertProjectionWithoutScale.falseE, LinearUnit),
                FalseN = this.ParseDouble(hexagonLambertProjectionWithoutScale.falseN, LinearUnit),
                Lambda0 = this.ParseAngularValue(hexagonLambertProjectionWithoutScale.lambda0, LatLongAngularUnit),
                Phi0 = hexagonLambertProjectionWithoutScale.phi0.ToLatitude(LatLongAngularUnit),
                Phi1 = this.ParseAngularValue(hexagonLambertProjectionWithoutScale.phi1, LatLongAngularUnit),
                Phi2 = this.ParseAngularValue(hexagonLambertProjectionWithoutScale.phi2, LatLongAngularUnit)
            };

            return lambert2Projection;
        }

        /// <summary>
        /// Lambert conformal conic with one standard parallel, Phi, and a scale factor; returns
        /// null when the element is absent.
        /// </summary>
        private IProjectionParam CreateLambertProjectionParameters(HexagonLandXMLCoordinateSystemProjectionLambertConformalConicProjection hexagonLambertConformalConicProjection)
        {
            if (hexagonLambertConformalConicProjection == null)
            {
                return null;
            }

            var lambertProjection = new Lambert
            {
                FalseE = this.ParseDouble(hexagonLambertConformalConicProjection.falseE, LinearUnit),
                FalseN = this.ParseDouble(hexagonLambertConformalConicProjection.falseN, LinearUnit),
                Lambda0 = this.ParseAngularValue(hexagonLambertConformalConicProjection.lambda0, LatLongAngularUnit),
                Phi0 = hexagonLambertConformalConicProjection.phi0.ToLatitude(LatLongAngularUnit),
                Phi = this.ParseAngularValue(hexagonLambertConformalConicProjection.phi, LatLongAngularUnit),
                Scale = hexagonLambertConformalConicProjection.scale0
            };

            return lambertProjection;
        }

        /// <summary>
        /// Only false easting, false northing and the central meridian are read; no origin latitude
        /// or scale is set here.
        /// </summary>
        private IProjectionParam CreateMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionMercatorProjection hexagonMercatorProjection)
        {
            if (hexagonMercatorProjection == null)
            {
                return null;
            }

            var mercatorProjection = new Mercator
                                     {
                                         FalseE = this.ParseDouble(hexagonMercatorProjection.falseE, LinearUnit),
                                         FalseN = this.ParseDouble(hexagonMercatorProjection.falseN, LinearUnit),
                                         Lambda0 = this.ParseAngularValue(hexagonMercatorProjection.lambda0, LatLongAngularUnit),
                                     };

            return mercatorProjection;
        }

        /// <summary>
        /// Returns null when the element is absent. Alpha is read in the general angular unit,
        /// while the origin angles use the latitude and longitude unit.
        /// </summary>
        private IProjectionParam CreateObliqueMercatorProjectionParameters(HexagonLandXMLCoordinateSystemProjectionObliqueMercator hexagonProjectionObliqueMercator)
        {
            if (hexagonProjectionObliqueMercator == null)
            {
                return null;
            }

            var obliqueMercatorProjection = new ObliqueMercator()
                                            {
                                                FalseE = hexagonProjectionObliqueMercator.falseE.ToDistance(LinearUnit),
                                                FalseN = this.ParseDouble(hexagonProjectionObliqueMercator.falseN, LinearUnit),
                                                Lambda0 = this.ParseAngularValue(hexagonProjectionObliqueMercator.lambda0, LatLongAngularUnit),
                                                Phi0 = hexagonProjectionObliqueMercator.phi0.ToLatitude(LatLongAngularUnit),
#if OTHER_DOMAIN_VERSION
                                                Alpha = this.ParseAngularValue(hexagonProjectionObliqueMercator.alpha, AngularUnit),
#endif
                                                AngleKind = ToAngleKind(hexagonProjectionObliqueMercator.angleChoice),
                                                Scale = hexagonProjectionObliqueMercator.scale0
                                            };

            return obliqueMercatorProjection;
        }

        /// <summary>
        /// Returns null when the element is absent; Phi0 is read as a plain angle rather than as a
        /// latitude.
        /// </summary>
        private IProjectionParam CreatePolarStereographicProjectionParameters(HexagonLandXMLCoordinateSystemProjectionPolarStereographicProjection hexagonPolarStereographicProjection)
        {
            if (hexagonPolarStereographicProjection == null)
            {
                return null;
            }

            var polarStereographicProjection = new PolarStereographic
                                               {
                                                   FalseE = this.ParseDouble(hexagonPolarStereographicProjection.falseE, LinearUnit),
                                                   FalseN = hexagonPolarStereographicProjection.falseN.ToDistance(LinearUnit),
                                                   Lambda0 = this.ParseAngularValue(hexagonPolarStereographicProjection.lambda0, LatLongAngularUnit),
                                                   Phi0 = this.ParseAngularValue(hexagonPolarStereographicProjection.phi0, LatLongAngularUnit),
                                                   Scale = hexagonPolarStereographicProjection.scale0
                                               };

            return polarStereographicProjection;
        }

        /// <summary>
        /// Wraps the parameters in a named projection. The projection argument must not be null,
        /// and an Item with no parameters leaves Parameters to the dispatch in
        /// CreateProjectionParameters.
        /// </summary>
        private Projection CreateProjection(HexagonLandXMLCoordinateSystemProjection hexagonProjection)
        {
            var projection = new Projection()
                             {
                                 Name = hexagonProjection.name,
#if OTHER_DOMAIN_VERSION
                                 Parameters = this.CreateProjectionParameters(hexagonProjection.Item)
#endif
                             };

            return projection;
        }
    }
}
