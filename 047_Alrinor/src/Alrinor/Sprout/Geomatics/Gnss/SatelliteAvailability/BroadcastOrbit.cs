/*
 * Turns a broadcast Keplerian ephemeris into an earth-fixed position: it finds the time since Toe,
 * solves Kepler's equation, applies the harmonic corrections to latitude argument, radius and
 * inclination, and rotates the orbital-plane point by the node longitude, corrected for earth
 * rotation.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Gnss.SatelliteAvailability
{
    /// <summary>
    /// The earth-fixed position of a satellite from its broadcast Keplerian ephemeris.
    /// </summary>
    internal static class BroadcastOrbit
    {
        private const double EarthRotationRate = 7.2921151467e-5;

        /// <summary>
        /// Position at <paramref name="epoch"/> in metres; <paramref name="gravitationalConstant"/>
        /// is the system's GM (GPS/QZSS 3.986005e14, Galileo 3.986004418e14).
        /// </summary>
        internal static Vector3D Position(IGNSSEphemeris ephemeris, GPSTime epoch, double gravitationalConstant)
        {
            double a = ephemeris.SqrtA * ephemeris.SqrtA;
            // tk is the signed time from the ephemeris reference (WN, Toe) to the epoch; an epoch
            // 30 s after Toe gives tk = 30.
            double tk = (epoch - new GPSTime(ephemeris.WN, ephemeris.Toe)).TotalSeconds;
            double n = System.Math.Sqrt(gravitationalConstant / (a * a * a)) + ephemeris.DeltaN;
            double meanAnomaly = ephemeris.M0 + n * tk;
            double e = ephemeris.Eccentricity;
            double eccentricAnomaly = meanAnomaly;
            // Ten fixed-point iterations of E = M + e·sin E, starting from E = M, solve Kepler's
            // equation for the eccentric anomaly.
            for (int i = 0; i < 10; i++)
                eccentricAnomaly = meanAnomaly + e * System.Math.Sin(eccentricAnomaly);
            double trueAnomaly = System.Math.Atan2(System.Math.Sqrt(1 - e * e) * System.Math.Sin(eccentricAnomaly), System.Math.Cos(eccentricAnomaly) - e);
            double phi = trueAnomaly + ephemeris.ArgPerigee;
            // The second-harmonic corrections use 2φ, where φ is the argument of latitude before
            // correction.
            double sin2Phi = System.Math.Sin(2 * phi), cos2Phi = System.Math.Cos(2 * phi);
            double u = phi + ephemeris.Cus * sin2Phi + ephemeris.Cuc * cos2Phi;
            double r = a * (1 - e * System.Math.Cos(eccentricAnomaly)) + ephemeris.Crs * sin2Phi + ephemeris.Crc * cos2Phi;
            double inclination = ephemeris.I0 + ephemeris.IDot * tk + ephemeris.Cis * sin2Phi + ephemeris.Cic * cos2Phi;
            double x = r * System.Math.Cos(u), y = r * System.Math.Sin(u);
            // The node longitude subtracts earth rotation since the week start (Toe seconds) and
            // over tk, so the result is earth-fixed.
            double node = ephemeris.Omega0 + (ephemeris.OmegaDot - EarthRotationRate) * tk - EarthRotationRate * ephemeris.Toe;
            return new Vector3D(
                x * System.Math.Cos(node) - y * System.Math.Cos(inclination) * System.Math.Sin(node),
                x * System.Math.Sin(node) + y * System.Math.Cos(inclination) * System.Math.Cos(node),
                y * System.Math.Sin(inclination));
        }
    }
}
