/*
 * Turns the projection, datum, horizontal adjustment, vertical adjustment and calibration records
 * of a job XML file into the library's projection parameter, transformation and control point
 * objects. Each builder first checks the Specified flags of the fields it needs and returns null
 * when one is missing, so null from any of them means the record could not be imported.
 * CreateProjectionParam chooses a projection builder from the projection type. The instance
 * methods add a warning to the shared dataAuditInfos list when a feature is not supported, while
 * the static ones return null or drop the value without any message. FromSequentialToParallel
 * rewrites a vertical inclined plane so that it takes the coordinates a horizontal Helmert
 * receives as input instead of the coordinates it produces.
 */
using Alrinor.Sprout.Data.TrimbleXml.Base;
using Alrinor.Sprout.Data.TrimbleXml.JobXml;
using Alrinor.Sprout.Data.TrimbleXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;
using System.Collections.Generic;
using Projection = Alrinor.Sprout.Data.TrimbleXml.JobXml.Projection;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.TrimbleXml.Import
{
    internal partial class TrimbleJobXmlFileImport : TrimbleXmlFile
    {
        /// <summary>
        /// Needs all six values, from false easting and northing to the second standard parallel;
        /// if any one is missing the method returns null without a warning. The angles are read as
        /// decimal degrees.
        /// </summary>
        private static ProjectionParam CreateLambert2(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified ||
                !projection.Parallel1Specified || !projection.Parallel2Specified)
            {
                return null;
            }

            return new Lambert2
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Phi1 = projection.Parallel1.ToLatitude(AngularUnit.DecimalDegrees),
                Phi2 = projection.Parallel2.ToLatitude(AngularUnit.DecimalDegrees)
            };
        }

        /// <summary>
        /// The azimuth is a required field, but the scale is not; without a scale the method uses
        /// 1.0. The angle counts as measured at the projection centre only when AzimuthAt is
        /// ProjectionCentre, and any other value gives OnSurface.
        /// </summary>
        private static ProjectionParam CreateObliqueMercator(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified ||
                !projection.AzimuthSpecified)
            {
                return null;
            }

            return new ObliqueMercator
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Angle = projection.Azimuth.ToRawAngle(AngularUnit.DecimalDegrees),
                AngleKind = projection.AzimuthAt == azimuthOriginAtType.ProjectionCentre ? AngleKind.AtCenter : AngleKind.OnSurface,
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0
            };
        }

        /// <summary>
        /// The required fields match those of transverse Mercator. A missing scale factor becomes
        /// 1.0.
        /// </summary>
        private static ProjectionParam CreatePolarStereographic(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified)
            {
                return null;
            }

            return new PolarStereographic
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0
            };
        }

        /// <summary>
        /// Builds the same parameters as the oblique Mercator builder and also requires the Rectify
        /// flag, which is true only when the file holds booleanType.@true.
        /// </summary>
        private static ProjectionParam CreateRectifiedSkewedOrthometric(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified ||
                !projection.AzimuthSpecified || !projection.RectifySpecified)
            {
                return null;
            }

            return new RectifiedSkewedOrthometric
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Angle = projection.Azimuth.ToRawAngle(AngularUnit.DecimalDegrees),
                AngleKind = projection.AzimuthAt == azimuthOriginAtType.ProjectionCentre ? AngleKind.AtCenter : AngleKind.OnSurface,
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0,
                Rectify = projection.Rectify == booleanType.@true
            };
        }

        /// <summary>
        /// Accepts only a plane adjustment record that has both origin components and both
        /// translation components. Both vectors are built as (north, east), so X holds the north
        /// value. A missing rotation becomes 0 and a missing scale becomes 1, which together make a
        /// pure shift.
        /// </summary>
        private static Helmert2D CreateTransformationParam(horizAdjRecType horizontalAdjustment)
        {
            if (horizontalAdjustment == null || horizontalAdjustment.Type != horizAdjType.PlaneAdjustment ||
                !horizontalAdjustment.OriginNorthSpecified || !horizontalAdjustment.OriginEastSpecified
                || !horizontalAdjustment.TranslationNorthSpecified || !horizontalAdjustment.TranslationEastSpecified)
            {
                return null;
            }

            return new Helmert2D
            {
                ModelKind = TransformationModelKind.Similarity,
                RotationOrigin = new Vector2D(horizontalAdjustment.OriginNorth, horizontalAdjustment.OriginEast),
                Rotation = horizontalAdjustment.RotationSpecified ? horizontalAdjustment.Rotation.ToRawAngle(AngularUnit.DecimalDegrees) : 0.0,
                Shift = new Vector2D(horizontalAdjustment.TranslationNorth, horizontalAdjustment.TranslationEast),
                Scale = horizontalAdjustment.ScaleFactorSpecified ? horizontalAdjustment.ScaleFactor : 1.0
            };
        }

        /// <summary>
        /// The zone width is always set to 6 degrees, whatever the file says. The scale defaults to
        /// 1.0.
        /// </summary>
        private static ProjectionParam CreateTransverseMercator(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified)
            {
                return null;
            }

            return new TransverseMercator
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees),
                Scale = projection.ScaleSpecified ? projection.Scale.ToDouble() : 1.0,
                ZoneWidth = 6.0.ToAngle(AngularUnit.DecimalDegrees)
            };
        }

        /// <summary>
        /// Only the central longitude and the presence of the false values are used. The zone is
        /// floor((lon + 180) / 6) + 1, so 9° gives floor(31.5) + 1 = 32 and -3° gives floor(29.5) +
        /// 1 = 30. A positive false northing selects the southern hemisphere, and zero selects the
        /// northern one.
        /// </summary>
        private static ProjectionParam CreateUniversalTransverseMercator(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified ||
                !projection.CentralLongitudeSpecified)
            {
                return null;
            }

            return new Utm
            {
                ZoneNumber = (int)System.Math.Floor((projection.CentralLongitude.ToDouble() + 180.0) / 6.0) + 1,
                Hemisphere = projection.FalseNorthing > 0.0 ? Hemisphere.South : Hemisphere.North
            };
        }

        /// <summary>
        /// Takes an inclined plane h = A·(x − b) + B·(y − b) + C that is written in the Helmert's
        /// output coordinates and returns a copy written in its input coordinates. Because the
        /// plane no longer has to wait for the Helmert result, both can be applied side by side. If
        /// either argument is null, the method returns null.
        /// </summary>
        private static Approx1D FromSequentialToParallel(Helmert2D helmert2D, Approx1D approx1D)
        {
            if (helmert2D == null || approx1D == null)
            {
                return null;
            }

            var result = new Approx1D(approx1D);

            // A NaN scale counts as 1 and a NaN rotation counts as 0, so a Helmert with unset
            // values acts as a pure shift.
            var num1 = double.IsNaN(helmert2D.Scale) ? 1.0 : helmert2D.Scale;
            var num2 = double.IsNaN(helmert2D.Rotation) ? 0.0 : helmert2D.Rotation;
            // num3 and num4 are scale·cos and scale·sin of the rotation value. The rotation is
            // passed straight to Math.Cos and Math.Sin without any unit conversion.
            var num3 = num1 * System.Math.Cos(num2);
            var num4 = num1 * System.Math.Sin(num2);
            // The slopes are rotated by the transpose of the scaled rotation, and the constant
            // term is copied unchanged.
            result.A = num3 * approx1D.A + num4 * approx1D.B;
            result.B = -num4 * approx1D.A + num3 * approx1D.B;
            result.C = approx1D.C;
            // num5 is the squared scale. Dividing by it undoes the scaling in the inverse mapping,
            // so a scale of 0 leaves the barycentre non-finite.
            var num5 = num3 * num3 + num4 * num4;
            // The barycentre is taken back through the inverse similarity: the shift and origin
            // are subtracted, the transposed rotation is applied, the result is divided by num5
            // and the origin is added back. With scale 1 and rotation 0 this reduces to barycentre
            // − shift, so a barycentre of (100, 50) with a shift of (10, 5) becomes (90, 45).
            var num6 = (num3 * (-helmert2D.Shift.X - helmert2D.RotationOrigin.X + approx1D.Barycentre.X +
                                 num3 * helmert2D.RotationOrigin.X) +
                         num4 * (-helmert2D.Shift.Y - helmert2D.RotationOrigin.Y + approx1D.Barycentre.Y +
                                 num4 * helmert2D.RotationOrigin.X)) / num5;
            var num7 = (-num4 * (-helmert2D.Shift.X - helmert2D.RotationOrigin.X + approx1D.Barycentre.X -
                                  num4 * helmert2D.RotationOrigin.Y) +
                         num3 * (-helmert2D.Shift.Y - helmert2D.RotationOrigin.Y + approx1D.Barycentre.Y +
                                 num3 * helmert2D.RotationOrigin.Y)) / num5;
            result.Barycentre = new Vector2D(num6, num7);
            return result;
        }

        /// <summary>
        /// Reports seven-parameter, three-parameter and templated-file datums as supported. Every
        /// other type falls through to false, grid datums included.
        /// </summary>
        private static bool IsDatumTypeSupported(datumType datumType)
        {
            switch (datumType)
            {
                case datumType.TemplatedFile:
                case datumType.SevenParameter:
                case datumType.ThreeParameter:
                    return true;
                case datumType.VertCorr:
                case datumType.RTCMGrid:
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Maps the dimension count of a calibration point onto the coordinates it controls: 1D
        /// controls height, 2D controls position and 3D controls both. Unknown values give None.
        /// </summary>
        private static ControlPointUsage ToControlPointUsage(calibDimensionType dimension)
        {
            switch (dimension)
            {
                case calibDimensionType.Item0D:
                    return ControlPointUsage.None;
                case calibDimensionType.Item1D:
                    return ControlPointUsage.Height;
                case calibDimensionType.Item2D:
                    return ControlPointUsage.Position;
                case calibDimensionType.Item3D:
                    return ControlPointUsage.PositionAndHeight;
                default:
                    return ControlPointUsage.None;
            }
        }
        /// <summary>
        /// The scale factor is not passed on to the result. When the file gives a value that
        /// differs from 1, a warning is logged and the projection is still built with only its
        /// false values and origin.
        /// </summary>
        private ProjectionParam CreateCassiniSoldner(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified || !projection.CentralLongitudeSpecified || !projection.CentralLatitudeSpecified)
                return null;
            if (projection.ScaleSpecified && !string.IsNullOrEmpty(projection.Scale) && !Alrinor.Sprout.Math.MathPrecision.AlmostEqual(projection.Scale.ToDouble(), 1.0))
                dataAuditInfos.Add(new DataAuditInfo(string.Format(Resources.DataAuditInfo_Not_Supported_Projection_ScaleFactor, projection.Type), DataAuditInfoLevel.Warning));
            return new CassiniSoldner()
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees),
                Phi0 = projection.CentralLatitude.ToLatitude(AngularUnit.DecimalDegrees)
            };
        }
        /// <summary>
        /// Looks up both points of a calibration pair in technicalPointsByName, which must already
        /// be filled before this runs. A blank name or a name that matches no point gives null.
        /// </summary>
        private IControlPointPair CreateControlPointPair(CalibrationPointPair calibrationPointPair)
        {
            if (calibrationPointPair == null || string.IsNullOrEmpty(calibrationPointPair.GridPointName) ||
                string.IsNullOrEmpty(calibrationPointPair.WGS84PointName))
            {
                return null;
            }

            TechnicalPoint technicalPoint1;
            if (!this.technicalPointsByName.TryGetValue(calibrationPointPair.GridPointName, out technicalPoint1))
            {
                return null;
            }

            TechnicalPoint technicalPoint2;
            if (!this.technicalPointsByName.TryGetValue(calibrationPointPair.WGS84PointName, out technicalPoint2))
            {
                return null;
            }

            // The WGS84 point becomes the source and the grid point becomes the destination, so
            // the pair maps from geodetic to grid coordinates.
            return new ControlPointPair
            {
                SourcePoint = new ControlPoint(technicalPoint2),
                DestinationPoint = new ControlPoint(technicalPoint1),
                ControlPointUsage = TrimbleJobXmlFileImport.ToControlPointUsage(calibrationPointPair.Dimension)
            };
        }

        /// <summary>
        /// Always returns a list, which is empty when the record or its items are null. A pair that
        /// cannot be resolved gives null from CreateControlPointPair and is passed to AddIfNotNull
        /// instead of ending the loop.
        /// </summary>
        private List<IControlPointPair> CreateControlPointPairs(CalibrationPointPairs calibrationPointPairs)
        {
            var controlPointPairList = new List<IControlPointPair>();
            if (calibrationPointPairs?.Items != null)
            {
                foreach (var calibrationPointPair in calibrationPointPairs.Items)
                    CollectionExtensions.AddIfNotNull(controlPointPairList, this.CreateControlPointPair(calibrationPointPair));
            }

            return controlPointPairList;
        }
        /// <summary>
        /// As with Cassini-Soldner, a scale factor other than 1 only produces a warning and is left
        /// out. The central latitude is neither required nor read.
        /// </summary>
        private ProjectionParam CreateMercator(Projection projection)
        {
            if (projection == null || !projection.FalseEastingSpecified || !projection.FalseNorthingSpecified || !projection.CentralLongitudeSpecified)
                return null;
            if (projection.ScaleSpecified && !string.IsNullOrEmpty(projection.Scale) && !Alrinor.Sprout.Math.MathPrecision.AlmostEqual(projection.Scale.ToDouble(), 1.0))
                dataAuditInfos.Add(new DataAuditInfo(string.Format(Resources.DataAuditInfo_Not_Supported_Projection_ScaleFactor, projection.Type), DataAuditInfoLevel.Warning));
            return new Mercator()
            {
                FalseE = projection.FalseEasting,
                FalseN = projection.FalseNorthing,
                Lambda0 = projection.CentralLongitude.ToLongitude(AngularUnit.DecimalDegrees)
            };
        }
        /// <summary>
        /// Returns null when the type is missing. Types listed as unsupported add a warning before
        /// falling through to null. NoProjection, ScaleOnly and any type not listed here also give
        /// null, but without a warning.
        /// </summary>
        private ProjectionParam CreateProjectionParam(Projection projection)
        {
            if (projection == null || !projection.TypeSpecified)
            {
                return null;
            }

            switch (projection.Type)
            {
                case projectionType.Plane:
                case projectionType.ObliqueMercatorAngle:
                case projectionType.ObliqueConformalCylindrical:
                case projectionType.ObliqueStereographic:
                case projectionType.PolarStereographic:
                case projectionType.AlbersEqualAreaConic:
                case projectionType.Krovak:
                case projectionType.NewZealandMapGrid:
                case projectionType.UnitedKingdomNationalGrid:
                case projectionType.Denmark:
                case projectionType.RSO:
                case projectionType.UPSNorth:
                case projectionType.UPSSouth:
                case projectionType.ProjectionGrid:
                case projectionType.SnakeGrid:
                case projectionType.SCAPICustom:
                    this.dataAuditInfos.Add(new DataAuditInfo(
                        string.Format(Properties.Resources.DataAuditInfo_Not_Supported_ProjectionType,
                            projection.Type), DataAuditInfoLevel.Warning));
                    break;
                case projectionType.NoProjection:
                    break;
                case projectionType.Mercator:
                    return this.CreateMercator(projection);
                case projectionType.TransverseMercator:
                    return TrimbleJobXmlFileImport.CreateTransverseMercator(projection);
                case projectionType.UniversalTransverseMercator:
                    return TrimbleJobXmlFileImport.CreateUniversalTransverseMercator(projection);
                // The one-parallel Lambert and double stereographic builders are not static and
                // may also add to dataAuditInfos.
                case projectionType.Lambert1Parallel:
                    return CreateLambert(projection);
                case projectionType.Lambert2Parallel:
                    return TrimbleJobXmlFileImport.CreateLambert2(projection);
                case projectionType.CassiniSoldner:
                    return this.CreateCassiniSoldner(projection);
                case projectionType.StereographicDouble:
                    return CreateDoubleStereographic(projection);
                // The Hungarian and Dutch projections are identified by kind alone, and none of
                // the projection's fields are copied.
                case projectionType.HungarianEOV:
                    return new Customized {ProjectionKind = CustomizedProjectionKind.Hungarian};
                case projectionType.RDStereographic:
                    return new Customized {ProjectionKind = CustomizedProjectionKind.Dutch};
                case projectionType.ScaleOnly:
                    break;
            }

            return null;
        }
        /// <summary>
        /// Builds a plane h = A·(north − origin north) + B·(east − origin east) + C. A missing
        /// slope or constant becomes 0. An inclined plane with no origin is rejected with a
        /// warning, and so is any type that uses a geoid model. Every other type except
        /// NoAdjustment reaches the builder.
        /// </summary>
        private Approx1D CreateTransformationParam(vertAdjRecType verticalAdjustment)
        {
            if (verticalAdjustment == null || verticalAdjustment.Type == vertAdjType.NoAdjustment)
                return null;
            if (verticalAdjustment.Type == vertAdjType.GeoidModel || verticalAdjustment.Type == vertAdjType.GeoidModelAndInclinedPlane || (verticalAdjustment.Type == vertAdjType.InclinedPlane && (!verticalAdjustment.OriginNorthSpecified || !verticalAdjustment.OriginEastSpecified)))
            {
                dataAuditInfos.Add(new DataAuditInfo(string.Format(Resources.DataAuditInfo_Not_Supported_VerticalAdjustmentType, verticalAdjustment.Type), DataAuditInfoLevel.Warning));
                return null;
            }
            return new Approx1D()
            {
                HeightKind = HeightKind.Ellipsoidal,
                Barycentre = new Vector2D(verticalAdjustment.OriginNorth, verticalAdjustment.OriginEast),
                A = !verticalAdjustment.SlopeNorthPerUnitSpecified ? 0.0 : verticalAdjustment.SlopeNorthPerUnit,
                B = !verticalAdjustment.SlopeEastPerUnitSpecified ? 0.0 : verticalAdjustment.SlopeEastPerUnit,
                C = !verticalAdjustment.ConstantAdjustmentSpecified ? 0.0 : verticalAdjustment.ConstantAdjustment
            };
        }
        /// <summary>
        /// Picks the Helmert form from the datum type. The seven-parameter form needs all three
        /// translations, all three rotations and the scale. The three-parameter form builds a
        /// shift-only Bursa-Wolf with a scale of 1.
        /// </summary>
        private TransformationParam CreateTransformationParam(datumRecType coordinateSystemDatum)
        {
            if (coordinateSystemDatum == null || !coordinateSystemDatum.TypeSpecified)
                return null;
            switch (coordinateSystemDatum.Type)
            {
                case datumType.SevenParameter:
                    if (!coordinateSystemDatum.TranslationXSpecified || !coordinateSystemDatum.TranslationYSpecified || !coordinateSystemDatum.TranslationZSpecified || (!coordinateSystemDatum.RotationXSpecified || !coordinateSystemDatum.RotationYSpecified) || (!coordinateSystemDatum.RotationZSpecified || !coordinateSystemDatum.ScaleSpecified))
                        return null;
                    return new Helmert3D()
                    {
                        HeightKind = HeightKind.Ellipsoidal,
                        ModelKind = TransformationModelKind.BursaWolf,
                        Shift = new Vector3D(coordinateSystemDatum.TranslationX, coordinateSystemDatum.TranslationY, coordinateSystemDatum.TranslationZ),
                        Rotation = new Vector3D(coordinateSystemDatum.RotationX.ToRawAngle(AngularUnit.DecimalDegrees), coordinateSystemDatum.RotationY.ToRawAngle(AngularUnit.DecimalDegrees), coordinateSystemDatum.RotationZ.ToRawAngle(AngularUnit.DecimalDegrees)),
                        Scale = coordinateSystemDatum.Scale
                    };
                case datumType.ThreeParameter:
                    // Because && binds more tightly than ||, the method returns null when any
                    // translation is missing, or when all three are close to zero. A shift of (0,
                    // 0, 0) therefore gives null, while (0, 0, 1) gives a transform.
                    if (!coordinateSystemDatum.TranslationXSpecified || !coordinateSystemDatum.TranslationYSpecified || !coordinateSystemDatum.TranslationZSpecified || Alrinor.Sprout.Math.MathPrecision.AlmostZero(coordinateSystemDatum.TranslationX) && Alrinor.Sprout.Math.MathPrecision.AlmostZero(coordinateSystemDatum.TranslationY) && Alrinor.Sprout.Math.MathPrecision.AlmostZero(coordinateSystemDatum.TranslationZ))
                        return null;
                    return new Helmert3D()
                    {
                        HeightKind = HeightKind.Ellipsoidal,
                        ModelKind = TransformationModelKind.BursaWolf,
                        Shift = new Vector3D(coordinateSystemDatum.TranslationX, coordinateSystemDatum.TranslationY, coordinateSystemDatum.TranslationZ),
                        Rotation = Vector3D.Zero,
                        Scale = 1.0
                    };
                // Grid-based datums produce a warning. Any type not listed, including templated
                // files, returns null without one.
                case datumType.GridDatum:
                case datumType.RTCMGrid:
                    this.dataAuditInfos.Add(new DataAuditInfo(string.Format(Resources.DataAuditInfo_Not_Supported_TransformationType, coordinateSystemDatum.Type), DataAuditInfoLevel.Warning));
                    return null;
                default:
                    return null;
            }
        }
    }
}
