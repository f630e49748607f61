using MathNet.Numerics;
using NLog;

#region Using Directives
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cogo.Applications;
using static Alrinor.Sprout.Dom.CoordinateSystems.Ellipsoid;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using static System.Math;

#endregion

namespace Alrinor.Sprout.Geomatics.Math
{
    /// <summary>
    /// The numerics utility library methods.
    /// </summary>
    /// <intdoc>
    /// This module describes the different computing algorithms that are executed in the Cogo applications.
    /// - Distance3D
    /// - Distance
    /// - HorizontalDistance
    /// - ComputeSphereRadius
    /// - Elevation
    /// - Height
    /// - OrthometricHeightdifference
    /// - Pressure
    /// </intdoc>
    public static partial class Numerics
    {
        #region Fields

        /// <summary>
        /// NLog.
        /// </summary>
        internal static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #endregion Fields

        #region Methods

        /// <summary>
        /// Computes the azimuth.
        /// </summary>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <returns>
        /// The azimuth, from 0 -&gt; <see cref="Constants.TwoPi"/>, or a Double.NaN if it could not be computed.
        /// </returns>
        public static double ComputeAzimuth(IPosition startPosition, IPosition endPosition)
        {
            // Null positions are programming errors and throw. Positions without XY are data
            // problems, so they only log a warning and return NaN.
            if (startPosition == null)
            {
                throw new ArgumentNullException(nameof(startPosition), string.Format(CultureInfo.InvariantCulture, "Invalid position."));
            }

            if (endPosition == null)
            {
                throw new ArgumentNullException(nameof(endPosition), string.Format(CultureInfo.InvariantCulture, "Invalid position."));
            }

            if (!startPosition.HasXY())
            {
                Logger.Warn("The start position must have 2D coordinates.");
                return Double.NaN;
            }

            if (!endPosition.HasXY())
            {
                Logger.Warn("The end position must have 2D coordinates.");
                return Double.NaN;
            }

            // NaN heights are passed in so that only the horizontal result is computed. The
            // distance and zenith outputs are ignored.
            if (ComputeAzimuthDistanceZenith(startPosition, endPosition, double.NaN, double.NaN, out var distance, out var azimuth, out var zenith))
            {
                return azimuth;
            }
            else
            {
                return double.NaN;
            }
        }

        /// <summary>
        /// Computes the azimuth, distance and zenith between two technical points.
        /// </summary>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <param name="distance">The computed distance.</param>
        /// <param name="azimuth">The computed azimuth from 0 -&gt; <see cref="Constants.TwoPi"/>.</param>
        /// <param name="zenith">The computed zenith from 0 -&gt; <see cref="Constants.Pi"/>.</param>
        /// <returns>
        /// <see langword="false"/> in case of errors; otherwise, <see langword="true"/>.
        /// </returns>
        public static bool ComputeAzimuthDistanceZenith(IPosition startPosition, IPosition endPosition, out double distance, out double azimuth, out double zenith)
        {
            return ComputeAzimuthDistanceZenith(startPosition, endPosition, double.NaN, double.NaN, out distance, out azimuth, out zenith);
        }

        /// <summary>
        /// Computes the distance between two technical points.
        /// </summary>
        /// <param name="startTechnicalPoint">The start point.</param>
        /// <param name="endTechnicalPoint">The end point.</param>
        /// <returns>The computed distance.</returns>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="startTechnicalPoint"/> must contain valid positions.
        /// or
        /// <paramref name="endTechnicalPoint"/> must contain valid positions.
        /// </exception>
        public static double ComputeDistance(ITechnicalPoint startTechnicalPoint, ITechnicalPoint endTechnicalPoint)
        {
            if (startTechnicalPoint == null)
            {
                throw new ArgumentNullException(nameof(startTechnicalPoint), string.Format(CultureInfo.InvariantCulture, "Invalid point"));
            }

            if (endTechnicalPoint == null)
            {
                throw new ArgumentNullException(nameof(endTechnicalPoint), string.Format(CultureInfo.InvariantCulture, "Invalid point"));
            }

            return ComputeDistance(startTechnicalPoint.Position, endTechnicalPoint.Position);
        }

        /// <summary>
        /// Computes the distance between two 2D positions.
        /// </summary>
        /// <param name="x1">X of start position.</param>
        /// <param name="y1">Y of start position.</param>
        /// <param name="x2">X of end position.</param>
        /// <param name="y2">Y of end position.</param>
        /// <returns>The computed distance.</returns>
        public static double ComputeDistance(double x1, double y1, double x2, double y2)
        {
            if (double.IsNaN(x1))
            {
                Logger.Warn("X1 argument is NaN.");
                return double.NaN;
            }

            if (double.IsNaN(y1))
            {
                Logger.Warn("Y1 argument is NaN.");
                return double.NaN;
            }

            if (double.IsNaN(x2))
            {
                Logger.Warn("X2 argument is NaN.");
                return double.NaN;
            }

            if (double.IsNaN(y2))
            {
                Logger.Warn("Y2 argument is NaN.");
                return double.NaN;
            }

            double deltaX = x2 - x1;
            double deltaY = y2 - y1;

            return ComputeDistance(deltaX, deltaY);
        }

        /// <summary>
        /// Computes the 3D distance.
        /// </summary>
        /// <param name="deltaX">Delta X.</param>
        /// <param name="deltaY">Delta Y.</param>
        /// <param name="deltaZ">Delta Z.</param>
        /// <returns>The computed distance.</returns>
        public static double ComputeDistance(double deltaX, double deltaY, double deltaZ)
        {
            // Returns NaN only when all three deltas are NaN. Any single NaN component counts as
            // zero, so a missing height gives the horizontal distance.
            if (double.IsNaN(deltaX) && double.IsNaN(deltaY) && double.IsNaN(deltaZ))
            {
                return double.NaN;
            }

            double deltaXSquare = double.IsNaN(deltaX) ? 0.0 : deltaX * deltaX;
            double deltaYSquare = double.IsNaN(deltaY) ? 0.0 : deltaY * deltaY;
            double deltaZSquare = double.IsNaN(deltaZ) ? 0.0 : deltaZ * deltaZ;

            // No scaling is applied, so extremely large deltas can overflow to infinity before the
            // square root.
            return Sqrt(deltaYSquare + deltaXSquare + deltaZSquare);
        }

        /// <summary>
        /// Computes the 2D distance.
        /// </summary>
        /// <param name="deltaX">Delta X.</param>
        /// <param name="deltaY">Delta Y.</param>
        /// <returns>
        /// The computed distance.
        /// </returns>
        public static double ComputeDistance(double deltaX, double deltaY)
        {
            // Unlike the 3D overload, any NaN component here gives NaN.
            if (double.IsNaN(deltaX))
            {
                Logger.Warn("DeltaX argument is NaN.");
                return double.NaN;
            }

            if (double.IsNaN(deltaY))
            {
                Logger.Warn("DeltaY argument is NaN.");
                return double.NaN;
            }

            return Sqrt((deltaX * deltaX) + (deltaY * deltaY));
        }

        /// <summary>
        /// Computes the elevation.
        /// </summary>
        /// <param name="pressure">The atmospheric pressure.</param>
        /// <returns>The computed elevation in <see cref="LengthUnit.Millimeter"/>.</returns>
        public static double ComputeElevation(double pressure)
        {
            // The pressure is converted to millibar first, because the conversion routine expects
            // that unit. It returns millimetres.
            var pressureInMbar = pressure.ToPressureInUnit(PressureUnit.Millibar);
            return Stuff.ConvertPressure(pressureInMbar, MAT.UnitPressureT.UnitPressure, MAT.UnitPressureT.UnitLengthMM);
        }

        /// <summary>
        /// Computes the geodetic azimuth and distance.
        /// </summary>
        /// <param name="latitudeStart">The start latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeStart">The start longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="latitudeEnd">The end latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeEnd">The end longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="semiMajorAxis">The ellipsoid semi major axis in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="flattening">The ellipsoid flattening in <see cref="FlatteningUnit.Single"/>.</param>
        /// <param name="geodeticDistance">The computed distance.</param>
        /// <param name="geodeticAzimuthStart">The computed start azimuth.</param>
        /// <param name="geodeticAzimuthEnd">The computed end azimuth.</param>
        public static void ComputeGeodeticAzimuthDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, double semiMajorAxis, double flattening, out double geodeticDistance, out double geodeticAzimuthStart, out double geodeticAzimuthEnd)
        {
            #region Argument checks

            // Any NaN input makes all three outputs NaN, so callers can test a single output.
            if (double.IsNaN(latitudeStart) || double.IsNaN(longitudeStart) || double.IsNaN(latitudeEnd) || double.IsNaN(longitudeEnd) || double.IsNaN(flattening) || double.IsNaN(semiMajorAxis))
            {
                geodeticDistance = double.NaN;
                geodeticAzimuthStart = double.NaN;
                geodeticAzimuthEnd = double.NaN;
                return;
            }

            // Convergence threshold for the iterative solution: the loop stops once the latitude
            // reached by integration differs from the end latitude by less than one
            // hundred-thousandth of an arc second, taken as an Angle value in radians.
            var gridDistanceCut = new Angle(0, 0, 1e-5).Value;

            // Coincident points get zero distance and zero azimuths and return early. Without
            // this, the general branch would divide by Sin(tue) and Sin(gridDifference1), both
            // zero, and the loop could produce NaN or never converge.
            if (Angle.AsAnglesEqual(latitudeStart, latitudeEnd) && Angle.AsAnglesEqual(longitudeStart, longitudeEnd))
            {
                geodeticDistance = 0;
                geodeticAzimuthStart = 0;
                geodeticAzimuthEnd = 0;
                return;
            }

            #endregion Argument checks

            // First eccentricity squared taken from the flattening, e^2 = 1 - (1 - f)^2. Example:
            // f = 1/298.257223563 gives e^2 ≈ 0.00669438.
            var eSqr = 1 - (1 - flattening) * (1 - flattening);
            // Second eccentricity squared, e'^2 = e^2 / (1 - e^2). Example: e^2 ≈ 0.00669438 gives
            // e'^2 ≈ 0.00673950. Every later series and radius term is written in this quantity.
            var lamd2 = eSqr / (1 - eSqr);
            // Polar radius of curvature c = a / (1 - f). It is the numerator of every radius
            // below: N = c / sqrt(1 + e'^2 cos^2 phi) and M = c / (1 + e'^2 cos^2 phi)^1.5.
            var aquer = semiMajorAxis / (1 - flattening);

            // meridian
            if (Angle.AsAnglesEqual(longitudeStart, longitudeEnd))
            {
                // Points on the same meridian: the general branch divides by Sin(gridDifference1),
                // which is zero here, so the distance becomes a meridian arc difference. The arc
                // is a series in e'^2 with sine terms of 2, 4 and 6 times the latitude.
                var bmtt = lamd2 * 0.75;

                // The coefficients are binomial-series constants in powers of e'^2 (0.75 = 3/4,
                // 0.703125 = 45/64, and so on). Truncating them at the fourth power sets the
                // accuracy of the meridian arc, so they must stay consistent with c, d and e.
                var b = aquer * (1 - bmtt + Pow(lamd2, 2) * 0.703125 - Pow(lamd2, 3) * 0.68359375 + Pow(lamd2, 4) * 0.67291259765625);
                var c = aquer * (bmtt - Pow(lamd2, 2) * 0.9375 + Pow(lamd2, 3) * 1.025390625 - Pow(lamd2, 4) * 1.07666015625) * -0.5;
                var d = aquer * (Pow(lamd2, 2) * 0.234375 - Pow(lamd2, 3) * 0.41015625 + Pow(lamd2, 4) * 0.538330078125) * 0.25;
                var e = aquer * (Pow(lamd2, 3) * 0.068359375 - Pow(lamd2, 4) * 0.15380859375) * -0.16666666666666666;

                // Meridian arc length from the equator to the end latitude, built up in three
                // steps, one for each sine harmonic.
                var gridFactor1 = Sin(latitudeEnd * 2) * c + b * latitudeEnd;
                var gridFactor2 = Sin(latitudeEnd * 4) * d + gridFactor1;
                var gridFactor3 = Sin(latitudeEnd * 6) * e + gridFactor2;

                // Same arc length for the start latitude. The distance is the absolute difference
                // of the two arcs, so the order of the points does not matter.
                var gridFactor4 = Sin(latitudeStart * 2) * c + b * latitudeStart;
                var gridFactor5 = Sin(latitudeStart * 4) * d + gridFactor4;
                var gridFactor6 = Sin(latitudeStart * 6) * e + gridFactor5;

                geodeticDistance = Abs(gridFactor3 - gridFactor6);
                geodeticAzimuthStart = 0.0;
                geodeticAzimuthEnd = 0.0;

                // On a meridian the azimuth is 0 when heading north or along a parallel-free equal
                // latitude, and PI when heading south. The same value is used at both ends,
                // because meridians keep a constant azimuth.
                if (latitudeEnd < latitudeStart)
                {
                    geodeticAzimuthStart = PI;
                    geodeticAzimuthEnd = PI;
                }
            }
            else
            {
                var gridValue3 = Cos(latitudeStart) * Tan(latitudeEnd);
                var gridDifference1 = longitudeEnd - longitudeStart;

                // Starting guess for the start azimuth, from the spherical formula tan A = sin dL
                // / (cos phi1 tan phi2 - sin phi1 cos dL). Later loop passes refine it with
                // distanceCorr.
                var tue = Atan2(Sin(gridDifference1), gridValue3 - Cos(gridDifference1) * Sin(latitudeStart));
                var distanceCorr = 0.0;

                // Prime vertical radius N at the start latitude. It is used only to size the
                // integration step below.
                var twoValue = aquer / Sqrt(Cos(latitudeStart) * Cos(latitudeStart) * lamd2 + 1);

                // The constant 40000.0 sizes the integration step in the same length unit as the
                // semi-major axis. gridValue2 is the longitude change that covers that length
                // along the line at the mean latitude.
                var gridValue1 = Sin(tue) * 40000.0;
                var gridValue2 = gridValue1 / (Cos((latitudeStart + latitudeEnd) * 0.5) * twoValue);

                // Number of integration steps is the total longitude change divided by the step
                // length, with a floor of 5. Example: a step count of 2 is raised to 5. A line
                // with Sin(tue) near zero gives a huge or non-finite count, and the cast to int is
                // then not meaningful.
                var boundaryCondition = (int)Abs(gridDifference1 / gridValue2);
                if (boundaryCondition < 5)
                {
                    boundaryCondition = 5;
                }

                // Step size in longitude is recomputed so that exactly boundaryCondition equal
                // steps span the longitude difference.
                gridValue2 = gridDifference1 / boundaryCondition;

                double dph;
                double tmt;
                double orf = 0;
                double cosa;
                double cosx;
                double tmt1;
                double orf1;
                double distanceLocal;
                double gridDistanceCorr2;
                do
                {
                    // The azimuth is corrected on each pass by the shooting correction from the
                    // previous pass. It is 0 on the first pass.
                    tue = distanceCorr + tue;
                    cosa = tue;

                    // Each pass restarts the integration at the start point: latitude = start
                    // latitude, azimuth = trial azimuth, and accumulated length dph = 0.
                    distanceLocal = latitudeStart;
                    dph = 0.0;

                    if (0 < boundaryCondition)
                    {
                        // Classic fourth-order Runge-Kutta step with longitude as the independent
                        // variable. The *_1 terms are dphi/dL, the *_2 terms are dA/dL = sin phi,
                        // and the *_4 terms are ds/dL. Stages 4, 5, 6 and 7 are k1 to k4. Stages 5
                        // and 6 evaluate at a half step and stage 7 at a full step.
                        for (var i = 0; i < boundaryCondition; i++)
                        {
                            // At each stage N = c / t and M = c / t^3, with t = sqrt(1 + e'^2
                            // cos^2 phi), evaluated at that stage's latitude.
                            tmt = Sqrt(Cos(distanceLocal) * Cos(distanceLocal) * lamd2 + 1);
                            twoValue = aquer / tmt;

                            tmt1 = aquer / Pow(tmt, 3);

                            var gridValue4_0 = Cos(distanceLocal) * twoValue;
                            var gridValue4_1 = gridValue4_0 / (Tan(cosa) * tmt1) * gridValue2;

                            var gridValue4_2 = Sin(distanceLocal) * gridValue2;

                            var gridValue4_3 = Cos(distanceLocal) * twoValue;
                            var gridValue4_4 = gridValue4_3 / Sin(cosa) * gridValue2;

                            cosx = gridValue4_1 * 0.5 + distanceLocal;
                            tmt = Sqrt(Cos(cosx) * Cos(cosx) * lamd2 + 1);
                            twoValue = aquer / tmt;

                            tmt1 = aquer / Pow(tmt, 3);

                            var gridValue5_0 = Cos(cosx) * twoValue;
                            var cosaCorr = gridValue4_2 * 0.5 + cosa;
                            var gridValue5_1 = gridValue5_0 / (Tan(cosaCorr) * tmt1) * gridValue2;

                            var gridValue5_2 = Sin(cosx) * gridValue2;

                            var gridValue5_3 = Cos(cosx) * twoValue;
                            var gridValue5_4 = gridValue5_3 / Sin(cosaCorr) * gridValue2;

                            orf = gridValue5_1 * 0.5 + distanceLocal;
                            tmt = Sqrt(Cos(orf) * Cos(orf) * lamd2 + 1);
                            twoValue = aquer / tmt;

                            tmt1 = aquer / Pow(tmt, 3);

                            var gridValue6_0 = Cos(orf) * twoValue;
                            var cosaCorr2 = gridValue5_2 * 0.5 + cosa;
                            var gridValue6_1 = gridValue6_0 / (Tan(cosaCorr2) * tmt1) * gridValue2;

                            var gridValue6_2 = Sin(orf) * gridValue2;

                            var gridValue6_3 = Cos(orf) * twoValue;
                            var gridValue6_4 = gridValue6_3 / Sin(cosaCorr2) * gridValue2;

                            orf1 = gridValue6_1 + distanceLocal;
                            tmt = Sqrt(Cos(orf1) * Cos(orf1) * lamd2 + 1);
                            twoValue = aquer / tmt;

                            tmt1 = aquer / Pow(tmt, 3);

                            var gridValue7_0 = Cos(orf1) * twoValue;
                            var cosaCorr3 = gridValue6_2 + cosa;
                            var gridValue7_1 = gridValue7_0 / (Tan(cosaCorr3) * tmt1) * gridValue2;

                            var gridValue7_2 = Sin(orf1) * gridValue2;

                            var gridValue7_3 = Cos(orf1) * twoValue;
                            var gridValue7_4 = gridValue7_3 / Sin(cosaCorr3) * gridValue2;

                            // Runge-Kutta combination (k1 + 2 k2 + 2 k3 + k4) / 6, applied to
                            // latitude, azimuth and arc length in the same way. The three updates
                            // must use the same stage values.
                            distanceLocal = (gridValue5_1 * 2 + gridValue4_1 + gridValue6_1 * 2 + gridValue7_1) * 0.16666666666666666 + distanceLocal;
                            cosa = (gridValue5_2 * 2 + gridValue4_2 + gridValue6_2 * 2 + gridValue7_2) * 0.16666666666666666 + cosa;
                            dph = (gridValue5_4 * 2 + gridValue4_4 + gridValue6_4 * 2 + gridValue7_4) * 0.16666666666666666 + dph;
                        }
                    }

                    // Miss distance: how far the integrated end latitude falls short of the target
                    // latitude. This drives both the stop test and the next azimuth correction.
                    gridDistanceCorr2 = latitudeEnd - distanceLocal;

                    var gridValue11 = Sin(tue) * Sin(tue);
                    var fnv = -(Cos(latitudeStart) * gridValue11);
                    var gridValue12 = Sin(gridDifference1) * Cos(latitudeEnd);
                    // Newton-style azimuth correction. The latitude miss is scaled by an
                    // approximate derivative of the end latitude with respect to the start
                    // azimuth. The sign and scale decide whether the shooting converges.
                    distanceCorr = fnv / (Cos(latitudeEnd) * gridValue12) * gridDistanceCorr2;
                }
                while (!(Abs(gridDistanceCorr2) < gridDistanceCut));

                geodeticDistance = Abs(dph);
                geodeticAzimuthStart = tue;
                // The final integrated azimuth, cosa, is the forward azimuth at the end point, not
                // the back azimuth.
                geodeticAzimuthEnd = cosa;

                var azimuthStart = geodeticAzimuthStart;
                // Atan2 gives (-PI, PI]. Negative start azimuths are moved into [0, 2PI), and the
                // end azimuth is shifted by the same 2PI so the two stay consistent.
                if (azimuthStart < 0)
                {
                    geodeticAzimuthStart = azimuthStart + 2 * PI;
                    geodeticAzimuthEnd = geodeticAzimuthEnd + 2 * PI;
                }
            }
        }

        /// <summary>
        /// Computes the geodetic azimuth, distance and zenith.
        /// </summary>
        /// <param name="latitudeStart">The start latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeStart">The start longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="heightStart">The start height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="latitudeEnd">The end latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeEnd">The end longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="heightEnd">The end height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="semiMajorAxis">The ellipsoid semi major axis in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="flattening">The ellipsoid flattening in <see cref="FlatteningUnit.Single"/>.</param>
        /// <param name="distance">The computed distance.</param>
        /// <param name="azimuth">The computed azimuth.</param>
        /// <param name="zenith">The computed zenith.</param>
        public static void ComputeGeodeticAzimuthDistanceZenith(double latitudeStart, double longitudeStart, double heightStart, double latitudeEnd, double longitudeEnd, double heightEnd, double semiMajorAxis, double flattening, out double distance, out double azimuth, out double zenith)
        {
            // The forward azimuth at the end point goes into orf1 and is discarded. Only the start
            // azimuth is returned as azimuth.
            ComputeGeodeticAzimuthDistance(
                latitudeStart,
                longitudeStart,
                latitudeEnd,
                longitudeEnd,
                semiMajorAxis,
                flattening,
                out var gridDistance,
                out azimuth,
                out var orf1);
            // When both heights are known, the distance returned is the 3D chord between ECEF
            // points, not the ellipsoidal surface distance. The caller therefore gets a different
            // kind of distance depending on whether heights are present.
            if (!double.IsNaN(heightStart) && !double.IsNaN(heightEnd))
            {
                CoordinateConversionUtils.ConvertGeodeticToCartesian(
                    latitudeStart,
                    longitudeStart,
                    heightStart,
                    semiMajorAxis,
                    flattening,
                    out var orig,
                    out var ory,
                    out var orz);
                CoordinateConversionUtils.ConvertGeodeticToCartesian(
                    latitudeEnd,
                    longitudeEnd,
                    heightEnd,
                    semiMajorAxis,
                    flattening,
                    out var endx,
                    out var endy,
                    out var endz);
                double deltax = endx - orig;
                double deltay = endy - ory;
                double deltaz = endz - orz;

                var slopeDistance = Sqrt((deltay * deltay) + (deltax * deltax) + (deltaz * deltaz));

                distance = slopeDistance;

                // The zenith uses the ellipsoidal height difference over the chord length.
                // Coincident points give zenith 0 instead of dividing by zero. The ratio is not
                // clamped to [-1, 1] before Acos.
                zenith = slopeDistance <= 0 ? 0 : Acos((heightEnd - heightStart) / slopeDistance);
            }
            else
            {
                distance = gridDistance;
                zenith = double.NaN;
            }
        }

        /// <summary>
        /// Computes the geodetic angles between technical point and azimuth from device.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="dataSource">The data source.</param>
        /// <param name="position">The position.</param>
        /// <param name="azimuth">The computed azimuth, if it could be computed; otherwise <see cref="double.NaN"/>.</param>
        /// <param name="zenith">The computed zenith object, if it could be computed; otherwise <see cref="double.NaN"/>. </param>
        /// <returns><see langword="true" /> if it could be computed; otherwise, <see langword="false"/>.</returns>
        public static bool ComputeGeodeticAzimuthZenith(ITransformationSetProvider transformationSetProvider, IDataSource dataSource, IPosition position, out double azimuth, out double zenith)
        {
            azimuth = double.NaN;
            zenith = double.NaN;
            if (position != null
                && transformationSetProvider != null)
            {
                var wgs84Position =
                    transformationSetProvider.Convert(dataSource, position).WGS84EllipsoidalPosition;
                // Convert is called twice on the same input. The second result's LocalGridPosition
                // is changed in place on the next line.
                var gridPositionNorth = transformationSetProvider.Convert(dataSource, position).LocalGridPosition;
                if (wgs84Position is not null
                    && gridPositionNorth is not null)
                {
                    // Moves one unit along local grid X from the same position. The geodetic
                    // azimuth from the point to this offset gives the angle between the local grid
                    // X axis and geodetic north at that point. Increasing the step changes the
                    // result only slightly but changes the zenith noticeably.
                    gridPositionNorth.X += 1;
                    var wgs84PositionNorth =
                        transformationSetProvider.Convert(dataSource, gridPositionNorth).WGS84EllipsoidalPosition;
                    if (wgs84PositionNorth is not null)
                    {
                        // Both points are WGS84 ellipsoidal positions, so GetX, GetY and GetZ are
                        // passed as latitude, longitude and height in that order.
                        ComputeGeodeticAzimuthDistanceZenith(
                            wgs84Position.GetX(),
                            wgs84Position.GetY(),
                            wgs84Position.GetZ(),
                            wgs84PositionNorth.GetX(),
                            wgs84PositionNorth.GetY(),
                            wgs84PositionNorth.GetZ(),
                            WGS84Ellipsoid.SemiMajorAxis,
                            WGS84Ellipsoid.Flattening,
                            out var _,
                            out azimuth,
                            out zenith);
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Computes the geodetic angles between technical point and azimuth from device.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="technicalPoint">The technical point.</param>
        /// <param name="azimuth">The computed azimuth, if it could be computed; otherwise <see cref="double.NaN"/>.</param>
        /// <param name="zenith">The computed zenith object, if it could be computed; otherwise <see langword="null" />. </param>
        /// <returns><see langword="true" /> if it could be computed; otherwise, <see langword="false"/>.</returns>
        public static bool ComputeGeodeticAzimuthZenith(ITransformationSetProvider transformationSetProvider, ITechnicalPoint technicalPoint, out double azimuth, out double zenith)
        {
            // technicalPoint is dereferenced without a null check, so a null point throws
            // NullReferenceException instead of returning false.
            return ComputeGeodeticAzimuthZenith(transformationSetProvider, technicalPoint.DataSource, technicalPoint.Position, out azimuth, out zenith);
        }

        /// <summary>
        /// Computes the grid azimuth, distance and zenith.
        /// </summary>
        /// <param name="northingStart">The start northing in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="eastingStart">The start easting in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="heightStart">The start height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="northingEnd">The end northing in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="eastingEnd">The end easting in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="heightEnd">The end height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="distance">The computed distance in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="azimuth">The computed azimuth in <see cref="AngularUnit.Radian"/> to 0 -&gt; <see cref="Constants.TwoPi"/>.</param>
        /// <param name="zenith">The computed zenith in <see cref="AngularUnit.Radian"/> to 0 -&gt; <see cref="Constants.Pi"/>.</param>
        public static void ComputeGridAzimuthDistanceZenith(double northingStart, double eastingStart, double heightStart, double northingEnd, double eastingEnd, double heightEnd, out double distance, out double azimuth, out double zenith)
        {
            distance = double.NaN;
            azimuth = double.NaN;
            zenith = double.NaN;

            if (double.IsNaN(northingStart))
            {
                Logger.Warn("northingStart argument is NaN.");
                return;
            }

            if (double.IsNaN(eastingStart))
            {
                Logger.Warn("eastingStart argument is NaN.");
                return;
            }

            if (double.IsNaN(eastingEnd))
            {
                Logger.Warn("eastingEnd argument is NaN.");
                return;
            }

            if (double.IsNaN(northingEnd))
            {
                Logger.Warn("northingEnd argument is NaN.");
                return;
            }

            var gridDifferenceX = northingEnd - northingStart;
            var gridDifferenceY = eastingEnd - eastingStart;

            // Azimuth is measured from northing toward easting, clockwise from grid north. That is
            // why the first argument to Atan2 is the easting difference. ToAngle brings the (-PI,
            // PI] result into the documented 0 to 2PI range.
            azimuth = Atan2(gridDifferenceY, gridDifferenceX).ToAngle(AngularUnit.Radians);

            // Slope distance and zenith need both heights. If either height is NaN, the result
            // falls back to the 2D distance with a NaN zenith instead of failing.
            if (!double.IsNaN(heightStart) && !double.IsNaN(heightEnd))
            {
                var gridDifferenceZ = heightEnd - heightStart;
                var slopeDistance = Sqrt((gridDifferenceY * gridDifferenceY) + (gridDifferenceX * gridDifferenceX) + (gridDifferenceZ * gridDifferenceZ));
                distance = slopeDistance;
                // Coincident points give zenith 0. Otherwise Acos(dZ / slope) stays within 0 to
                // PI, because |dZ| is never more than slope.
                zenith = slopeDistance <= 0.0 ? 0.0 : Acos(gridDifferenceZ / slopeDistance);
            }
            else
            {
                distance = Sqrt((gridDifferenceY * gridDifferenceY) + (gridDifferenceX * gridDifferenceX));
                zenith = double.NaN;
            }
        }

        /// <summary>
        /// Computes the height correction factor for the horizontal distances measures.
        /// </summary>
        /// <param name="height">The height.</param>
        /// <param name="referenceRadius">The reference radius.</param>
        /// <returns>The local scale factor for distance in PPM.</returns>
        public static double ComputeHeightPPM(double height, double referenceRadius)
        {
            // Height reduction in PPM: -h / R * 1e6. Example: h = 500 and R = 6,371,000 in the
            // same unit gives about -78.5 PPM. A reference radius of 0 gives an infinite result.
            return (-height / referenceRadius) * 1e6;
        }

        /// <summary>
        /// Computes the height depending on heightKind and GeodeticKind.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="dataSourcedPositions">the positions.</param>
        /// <param name="geodeticDatumKind">The Geodetic Datum Kind.</param>
        /// <param name="heightKind">The Height Kind.</param>
        /// <param name="cogoHeightCalculationKind">Chose how the height is calculated if mixed Ellipsoidal and Orthometric</param>
        /// <returns>The computed height in <see cref="LengthUnit.Millimeter"/>.</returns>
        public static double ComputeHeight(
            ITransformationSetProvider transformationSetProvider,
            IEnumerable<DataSourcedPosition> dataSourcedPositions,
            GeodeticDatumKind geodeticDatumKind,
            HeightKind heightKind,
            CogoHeightCalculationKind cogoHeightCalculationKind)
        {
            var mixedHeight = double.NaN;

            if (dataSourcedPositions is null)
            {
                return double.NaN;
            }

            var listOfHeights = new List<double>();
            foreach (DataSourcedPosition dataSourcedPosition in dataSourcedPositions)
            {
                var position = dataSourcedPosition?.Position;
                if (position is { CRS: { } })
                {
                    var posCRS = position.CRS;
                    // A height already in the requested datum and kind is used directly. Only
                    // other heights go through the transformation.
                    if (posCRS.HeightKind == heightKind && posCRS.GeodeticDatum == geodeticDatumKind &&
                        position.HasZ())
                    {
                        listOfHeights.Add(position.Z);
                    }
                    else
                    {
                        var dataSource = dataSourcedPosition.DataSource;
                        // Always true inside this block, because the enclosing pattern already
                        // required a CRS.
                        if (position.CRS != null)
                        {
                            var transformationResult = transformationSetProvider.Convert(dataSource, position);

                            switch (geodeticDatumKind)
                            {
                                case GeodeticDatumKind.WGS84:
                                    // For WGS84, only ellipsoidal heights are collected. A request
                                    // for orthometric height in WGS84 adds nothing for converted
                                    // positions.
                                    if (heightKind == HeightKind.Ellipsoidal
                                        && transformationResult.WGS84EllipsoidalPosition is not null
                                        && transformationResult.WGS84EllipsoidalPosition.HasZ())
                                    {
                                        listOfHeights.Add(transformationResult.WGS84EllipsoidalPosition.Z);
                                    }
                                    break;

                                case GeodeticDatumKind.Local:
                                    switch (heightKind)
                                    {
                                        case HeightKind.Ellipsoidal:
                                            if (!double.IsNaN(transformationResult.EllipsoidalHeight))
                                            {
                                                listOfHeights.Add(transformationResult.EllipsoidalHeight);
                                            }
                                            break;

                                        case HeightKind.Orthometric:
                                            if (!double.IsNaN(transformationResult.OrthometricHeight))
                                            {
                                                listOfHeights.Add(transformationResult.OrthometricHeight);
                                            }
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                }
            }

            // No usable height gives NaN. An unknown calculation kind also leaves NaN.
            if (listOfHeights.Count == 0)
            {
                return mixedHeight;
            }

            switch (cogoHeightCalculationKind)
            {
                case CogoHeightCalculationKind.Min:
                    mixedHeight = listOfHeights.Min();
                    break;

                case CogoHeightCalculationKind.Max:
                    mixedHeight = listOfHeights.Max();
                    break;

                case CogoHeightCalculationKind.Average:
                    mixedHeight = listOfHeights.Average();
                    break;
            }

            return mixedHeight;
        }

        /// <summary>
        /// Computes the horizontal distance.
        /// </summary>
        /// <param name="startPosition">The start position.</param>
        /// <param name="endPosition">The end position.</param>
        /// <returns>The computed distance in <see cref="LengthUnit.Millimeter"/>.</returns>
        public static double ComputeHorizontalDistance(IPosition startPosition, IPosition endPosition)
        {
            if (startPosition == null)
            {
                throw new ArgumentNullException(nameof(startPosition));
            }

            if (endPosition == null)
            {
                throw new ArgumentNullException(nameof(endPosition));
            }

            if (!startPosition.HasXY())
            {
                Logger.Warn("The start position must have 2D coordinates.");
                return double.NaN;
            }

            if (!endPosition.HasXY())
            {
                Logger.Warn("The end position must have 2D coordinates.");
                return double.NaN;
            }

            if (startPosition.IsLocalGrid() && endPosition.IsLocalGrid())
            {
                // Arguments are passed as (Y, X) for both points. This only swaps the roles of the
                // axes in the squared sum, so the distance is unchanged.
                return ComputeDistance(startPosition.GetY(), startPosition.GetX(), endPosition.GetY(), endPosition.GetX());
            }

            return double.NaN;
        }

        /// <summary>
        /// Computes the scale factor for the horizontal distances measures at a given height and for a given projection zone and instrument location.
        /// </summary>
        /// <param name="scaleAtCentralMeridian">The local scale factor for distance in the case the map projection zone of the start position.</param>
        /// <param name="offsetToCentralMeridian">The difference of the eastings of the observed point and the eastings of the map projection of the start point.</param>
        /// <param name="referenceRadius">The reference radius in <see cref="Meter"/> depending on the observed distance heights.</param>
        /// <returns>A scale correction factor combining the projection scale factor and the height correction in PPM.</returns>
        public static double ComputeMapProjectionPPM(double scaleAtCentralMeridian, double offsetToCentralMeridian, double referenceRadius)
        {
            // Transverse-Mercator-style scale: (k0 - 1) + E^2 / (2 R^2), in PPM. Example: k0 =
            // 0.9996, E = 100 km and R = 6371 km gives about -400 + 123 = -277 PPM. E and R must
            // be in the same unit.
            return ((offsetToCentralMeridian * offsetToCentralMeridian) / (referenceRadius * 2 * referenceRadius) + (scaleAtCentralMeridian - 1)) * 1e6;
        }

        /// <summary>
        /// Computes the vertical distance between two technical points, depending on the vertical datum.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="first">The first technical point.</param>
        /// <param name="second">The second technical point.</param>
        /// <returns>
        /// The height difference between specified points.
        /// </returns>
        public static double ComputeOrthometricHeightDifference(ITransformationSetProvider transformationSetProvider, ITechnicalPoint first, ITechnicalPoint second)
        {
            if (first == null)
            {
                throw new ArgumentNullException(nameof(first));
            }

            if (second == null)
            {
                throw new ArgumentNullException(nameof(second));
            }

            var position0 = first.Position;
            if (position0 == null || !position0.HasZ())
            {
                Logger.Warn("The start position must have height value.");
                return double.NaN;
            }

            var position1 = second.Position;
            if (position1 == null || !position1.HasZ())
            {
                Logger.Warn("The second position must have height value.");
                return double.NaN;
            }

            // The result is second minus first, so it is positive when the second point is higher.
            // Both heights go through the orthometric conversion, even if a stored Z is already
            // orthometric.
            return CoordinateConversionUtils.OrthometricHeight(transformationSetProvider, new DataSourcedPosition(second)) - CoordinateConversionUtils.OrthometricHeight(transformationSetProvider, new DataSourcedPosition(first));
        }

        /// <summary>
        /// Computes the atmospheric pressure from elevation.
        /// </summary>
        /// <param name="elevation">The elevation in unit meter, wgs84 ellipsoid height.</param>
        /// <returns>The computed pressure <see cref="PressureUnit.Millibar"/>.</returns>
        public static double ComputePressure(double elevation)
        {
            // The inverse of ComputeElevation. The elevation is read in millimetres by the
            // conversion, whatever the parameter text says.
            var pressureInMbar = Stuff.ConvertPressure(elevation, MAT.UnitPressureT.UnitLengthMM, MAT.UnitPressureT.UnitPressure);
            return pressureInMbar.ToPressure(PressureUnit.Millibar);
        }

        /// <summary>
        /// Computes the WGS84 geodetic azimuth and distance.
        /// </summary>
        /// <param name="latitudeStart">The start latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeStart">The start longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="latitudeEnd">The end latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeEnd">The end longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="geodeticDistance">The computed distance.</param>
        /// <param name="geodeticAzimuthStart">The computed start azimuth.</param>
        /// <param name="geodeticAzimuthEnd">The computed end azimuth.</param>
        public static void ComputeWGS84GeodeticAzimuthDistance(double latitudeStart, double longitudeStart, double latitudeEnd, double longitudeEnd, out double geodeticDistance, out double geodeticAzimuthStart, out double geodeticAzimuthEnd)
        {
            ComputeGeodeticAzimuthDistance(latitudeStart, longitudeStart, latitudeEnd, longitudeEnd, WGS84Ellipsoid.SemiMajorAxis, WGS84Ellipsoid.Flattening, out geodeticDistance, out geodeticAzimuthStart, out geodeticAzimuthEnd);
        }

        /// <summary>
        /// Computes the WGS84 geodetic azimuth, distance and zenith.
        /// </summary>
        /// <param name="latitudeStart">The start latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeStart">The start longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="heightStart">The start height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="latitudeEnd">The end latitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="longitudeEnd">The end longitude in <see cref="AngularUnit.Radian"/>.</param>
        /// <param name="heightEnd">The end height in <see cref="LengthUnit.Millimeter"/>.</param>
        /// <param name="distance">The computed distance.</param>
        /// <param name="azimuth">The computed azimuth.</param>
        /// <param name="zenith">The computed zenith.</param>
        public static void ComputeWGS84GeodeticAzimuthDistanceZenith(double latitudeStart, double longitudeStart, double heightStart, double latitudeEnd, double longitudeEnd, double heightEnd, out double distance, out double azimuth, out double zenith)
        {
            ComputeGeodeticAzimuthDistanceZenith(latitudeStart, longitudeStart, heightStart, latitudeEnd, longitudeEnd, heightEnd, WGS84Ellipsoid.SemiMajorAxis, WGS84Ellipsoid.Flattening, out distance, out azimuth, out zenith);
        }

        /// <summary>
        /// Calculates the position and velocity of a WGS84 geodetic position used as GNSS antenna position with an added antenna height.
        /// If the GNSS antenna position is tilted with respect to the vertical axis, the position is tilt compensated first and
        /// then the antenna height is added. The velocity is also tilt compensated.<br />
        /// <note type="Note">The antenna height is only added in the vertical direction, because the GNSS antenna position does not
        /// change in the position plane.</note>
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="gnssPppTechnicalPoint">The GNSS PPP technical point that holds the GNSS antenna position, attitude, velocity and antenna height.</param>
        /// <param name="deltaAntennaHeight">A composed value containing antenna HI and temperature correction to add to the position.</param>
        /// <param name="newPosition">The position where the GNSS antenna position with an added antenna height is stored into.</param>
        /// <param name="newGNSSVelocity">The velocity where the tilt compensated GNSS antenna velocity with an added antenna height is stored into.</param>
        /// <returns>Returns <see langword="true"/> if the position and velocity could be calculated.<br />
        /// Returns <see langword="false"/> otherwise.</returns>
        public static bool TryCalculatePositionAndVelocity(
            ITransformationSetProvider transformationSetProvider,
            ITechnicalPoint gnssPppTechnicalPoint,
            double deltaAntennaHeight,
            out IPosition newPosition,
            out IGNSSVelocity newGNSSVelocity)
        {
            newPosition = null;
            newGNSSVelocity = null;

            if (gnssPppTechnicalPoint == null)
            {
                return false;
            }

            var gnssPppMeasurementInfo = gnssPppTechnicalPoint.GNSSPppMeasurementInfo;
            // Only tilt-compensated measurements that have both an attitude and a velocity are
            // processed. All other measurements return false with null outputs.
            if (gnssPppMeasurementInfo is not { IsTiltCompensated: true, AttitudeInfo: { }, Velocity: { } velocity })
            {
                return false;
            }

            return TryCalculatePositionAndVelocity(
                transformationSetProvider,
                gnssPppTechnicalPoint,
                gnssPppMeasurementInfo.AttitudeInfo,
                velocity,
                deltaAntennaHeight,
                out newPosition,
                out newGNSSVelocity);
        }

        /// <summary>
        /// Calculates the position and velocity of a WGS84 geodetic position used as GNSS antenna position with an added antenna height.
        /// If the GNSS antenna position is tilted with respect to the vertical axis, the position is tilt compensated first and
        /// then the antenna height is added. The velocity is also tilt compensated.<br />
        /// <note type="Note">The antenna height is only added in the vertical direction, because the GNSS antenna position does not
        /// change in the position plane.</note>
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="gnssBaseline">The GNSS kinematic baseline that holds the GNSS antenna position, attitude, velocity and antenna height.</param>
        /// <param name="deltaAntennaHeight">A composed value containing antenna HI and temperature correction to add to the position.</param>
        /// <param name="newPosition">The position where the GNSS antenna position with an added antenna height is stored into.</param>
        /// <param name="newGNSSVelocity">The velocity where the tilt compensated GNSS antenna velocity with an added antenna height is stored into.</param>
        /// <returns>Returns <see langword="true"/> if the position and velocity could be calculated.<br />
        /// Returns <see langword="false"/> otherwise.</returns>
        public static bool TryCalculatePositionAndVelocity(
            ITransformationSetProvider transformationSetProvider,
            IGNSSBaseline gnssBaseline,
            double deltaAntennaHeight,
            out IPosition newPosition,
            out IGNSSVelocity newGNSSVelocity)
        {
            newPosition = null;
            newGNSSVelocity = null;

            if (gnssBaseline is not { Velocity: { } velocity })
            {
                return false;
            }

            var inst = gnssBaseline.TargetGNSSInstrumentSetup();
            // Tilt compensation is mandatory here too. A baseline without a target setup, or with
            // one that is not tilt compensated, returns false.
            if (inst is not { IsTiltCompensated: true })
            {
                return false;
            }

            return TryCalculatePositionAndVelocity(
                transformationSetProvider,
                inst.TechnicalPoint,
                inst.AttitudeInfo,
                velocity,
                deltaAntennaHeight,
                out newPosition,
                out newGNSSVelocity);
        }

        /// <summary>
        /// Computes the azimuth, target tilt angle (called "converted vertical angle" in tachymetry), horizontal distance and vertical coordinate difference between two given points.
        /// </summary>
        /// <param name="transformationSetProvider">The transformation set provider.</param>
        /// <param name="firstPosition">The from point of the vector.</param>
        /// <param name="secondPosition">The to point of the vector.</param>
        /// <param name="instrumentHeight">The height of the instrument at station.</param>
        /// <param name="reflectorHeight">The height of the reflector at the to point.</param>
        /// <param name="cogoDistanceKind">Defines whether the slope distance, the horizontal distance or the vertical coordinate difference are returned as the "distance value" while computing the polar vector.</param>
        /// <param name="coordinateSystemKind">The kind of coordinate system the azimuth is computed in.</param>
        /// <param name="azimuth">The azimuth angle between the two points.</param>
        /// <param name="verticalAngle">The computed target tilt angle.</param>
        /// <param name="slopeDistance">The computed slope distance.</param>
        /// <param name="horizontalDistance">The horizontal distance between the points.</param>
        /// <param name="heightDifference">The vertical coordinate difference between the points.</param>
        /// <returns><see langword="true"/> if the computation succeeded; <see langword="false"/> otherwise.</returns>
        internal static bool ComputePolarComponents(
            ITransformationSetProvider transformationSetProvider,
            DataSourcedPosition firstPosition,
            DataSourcedPosition secondPosition,
            double instrumentHeight,
            double reflectorHeight,
            CogoDistanceKind cogoDistanceKind,
            CoordinateSystemKind coordinateSystemKind,
            out double azimuth,
            out double verticalAngle,
            out double slopeDistance,
            out double horizontalDistance,
            out double heightDifference)
        {
            // Any null argument sets all outputs to NaN and returns false.
            if (transformationSetProvider != null && firstPosition != null && secondPosition != null)
            {
                return ComputePolarComponents(transformationSetProvider,
                    firstPosition.DataSource,
                    firstPosition.Position,
                    secondPosition.DataSource,
                    secondPosition.Position,
                    instrumentHeight,
                    reflectorHeight,
                    cogoDistanceKind,
                    coordinateSystemKind,
                    out azimuth,
                    out verticalAngle,
                    out slopeDistance,
                    out horizontalDistance,
                    out heightDifference);
            }

            azimuth = double.NaN;
            verticalAngle = double.NaN;
            slopeDistance = double.NaN;
            horizontalDistance = double.NaN;
            heightDifference = double.NaN;
            return false;
        }

        #endregion Methods
    }
}
