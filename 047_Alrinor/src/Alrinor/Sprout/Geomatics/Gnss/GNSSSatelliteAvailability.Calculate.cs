/*
 * Converts the receiver position to earth-fixed coordinates plus latitude and longitude, then
 * gathers every ephemeris of the wanted systems from the message groups, tagged with the system's
 * GM and time window. For each epoch, every enabled satellite uses its ephemeris nearest in time
 * among those Module1.IsWithinWindow accepts. BroadcastOrbit gives its position, which ToLocal
 * turns into east/north/up to obtain elevation and azimuth. Every such satellite gets a point on
 * its track, visible or not. The unit vectors of satellites at or above the cut-off feed Dop, and
 * its result is stored whenever it is not null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Geomatics.Contracts.Gnss;
using Alrinor.Sprout.Geomatics.Gnss.SatelliteAvailability;
using Alrinor.Sprout.Gnss.Core;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    public sealed partial class GNSSSatelliteAvailability
    {
        /// <summary>
        /// Elevation and azimuth (radians) of every satellite with a broadcast ephemeris valid at
        /// each epoch, seen from a WGS84 position, and the DOPs of the satellites above the cut-off
        /// angle (radians). GPS, Galileo and QZSS orbits are computed; obstructions are not applied.
        /// </summary>
        public IGNSSSatelliteAvailabilityResult CalculateSatelliteAvailability(IPosition position, IDataSource dataSource, EphemerisKind ephemerisKind, double cutOffAngle, SatelliteSystem satelliteSystems, IEnumerable<GNSSSatelliteId> disabledSatellites, IEnumerable<GPSTime> epochs, IEnumerable<IGNSSObstruction> gnssObstructions, IEnumerable<IGNSSMessageGroup> messageGroups)
        {
            if (position == null)
                throw new ArgumentNullException("position");
            if (epochs == null)
                throw new ArgumentNullException("epochs");
            if (messageGroups == null)
                throw new ArgumentNullException("messageGroups");

            double latitude, longitude;
            // The latitude and longitude are needed later to rotate satellite vectors into the
            // local east/north/up frame.
            Vector3D receiver = ToEarthFixed(position, out latitude, out longitude);
            // A null list of disabled satellites means none are disabled.
            var disabled = new HashSet<GNSSSatelliteId>(disabledSatellites ?? Enumerable.Empty<GNSSSatelliteId>());
            // Item1 is the system, Item2 the ephemeris, Item3 the GM passed to BroadcastOrbit, and
            // Item4 the validity window.
            var orbits = new List<Tuple<SatelliteSystem, IGNSSEphemeris, double, TimeSpan>>();
            foreach (IGNSSMessageGroup group in messageGroups)
            {
                AddOrbits(orbits, satelliteSystems, SatelliteSystem.GPS, group.GpsEphemeris, 3.986005e14, Constants.EpsEphGPS);
                AddOrbits(orbits, satelliteSystems, SatelliteSystem.Galileo, group.GalileoEphemeris, 3.986004418e14, Constants.EpsEphGAL);
                AddOrbits(orbits, satelliteSystems, SatelliteSystem.QZSS, group.QzssEphemeris, 3.986005e14, Constants.EpsEphQZSS);
            }

            var result = new GNSSSatelliteAvailabilityResult
            {
                DOPs = new List<IGNSSDOP>(),
                ElevationAzimuth = new Dictionary<GNSSSatelliteId, List<GNSSElevationAzimuth>>()
            };
            foreach (GPSTime epoch in epochs)
            {
                var lineOfSights = new List<Vector3D>();
                // Each satellite keeps one ephemeris: the one whose WN/Toe is closest to the
                // epoch. OrderBy is stable, so on a tie the one added first wins.
                var nearest = orbits
                    .Where(o => Module1.IsWithinWindow(epoch, epoch, o.Item4, o.Item2))
                    .GroupBy(o => new GNSSSatelliteId(o.Item1, o.Item2.SvId))
                    .Where(g => !disabled.Contains(g.Key))
                    .Select(g => g.OrderBy(o => System.Math.Abs((epoch - new GPSTime(o.Item2.WN, o.Item2.Toe)).TotalSeconds)).First());
                foreach (var orbit in nearest)
                {
                    // The satellite-minus-receiver vector is rotated so that X is east, Y is north
                    // and Z is up.
                    Vector3D local = ToLocal(BroadcastOrbit.Position(orbit.Item2, epoch, orbit.Item3) - receiver, latitude, longitude);
                    // Elevation is measured from the horizontal plane, and azimuth clockwise from
                    // north; a satellite due east gives atan2(1, 0) = π/2.
                    double elevation = System.Math.Atan2(local.Z, System.Math.Sqrt(local.X * local.X + local.Y * local.Y));
                    double azimuth = System.Math.Atan2(local.X, local.Y);
                    // Atan2 returns values in (−π, π], so a satellite due west at −π/2 becomes
                    // 3π/2, keeping azimuth in [0, 2π).
                    if (azimuth < 0)
                        azimuth += 2 * System.Math.PI;
                    bool visible = elevation >= cutOffAngle;
                    var id = new GNSSSatelliteId(orbit.Item1, orbit.Item2.SvId);
                    List<GNSSElevationAzimuth> track;
                    // A track is created the first time a satellite appears and grows by one entry
                    // per epoch with a usable ephemeris.
                    if (!result.ElevationAzimuth.TryGetValue(id, out track))
                        result.ElevationAzimuth.Add(id, track = new List<GNSSElevationAzimuth>());
                    track.Add(new GNSSElevationAzimuth(epoch, visible ? GNSSElevationAzimuth.Visibility.Visible : GNSSElevationAzimuth.Visibility.BeyondCutOffAngle, elevation, azimuth));
                    if (visible)
                        lineOfSights.Add(local / local.Length());
                }
                IGNSSDOP dop = Dop(epoch, lineOfSights);
                if (dop != null)
                    result.DOPs.Add(dop);
            }
            return result;
        }

        private static void AddOrbits<T>(List<Tuple<SatelliteSystem, IGNSSEphemeris, double, TimeSpan>> orbits, SatelliteSystem wanted, SatelliteSystem system, IEnumerable<T> ephemerides, double gravitationalConstant, TimeSpan window) where T : IGNSSEphemeris
        {
            // SatelliteSystem.None in wanted means no filter; otherwise the system's flag must be
            // set. A null list adds nothing.
            if (ephemerides == null || (wanted != SatelliteSystem.None && (wanted & system) == 0))
                return;
            foreach (T ephemeris in ephemerides)
                orbits.Add(Tuple.Create(system, (IGNSSEphemeris)ephemeris, gravitationalConstant, window));
        }

        /// <summary>
        /// Earth-fixed coordinates and geodetic latitude and longitude (radians) of a WGS84
        /// ellipsoidal or Cartesian position.
        /// </summary>
        private static Vector3D ToEarthFixed(IPosition position, out double latitude, out double longitude)
        {
            const double a = 6378137.0, f = 1 / 298.257223563;
            // e2 is the first eccentricity squared of the WGS84 ellipsoid, derived from the
            // flattening.
            double e2 = f * (2 - f);
            if (!position.IsWGS84())
                throw new ArgumentException("The position is not a WGS84 position.", "position");
            if (position.IsEllipsoidal())
            {
                latitude = position.X;
                longitude = position.Y;
                // n is the prime-vertical radius at this latitude; the Z term scales by (1 − e2)
                // because the ellipsoid is flattened at the poles.
                double n = a / System.Math.Sqrt(1 - e2 * System.Math.Sin(latitude) * System.Math.Sin(latitude));
                return new Vector3D(
                    (n + position.Z) * System.Math.Cos(latitude) * System.Math.Cos(longitude),
                    (n + position.Z) * System.Math.Cos(latitude) * System.Math.Sin(longitude),
                    (n * (1 - e2) + position.Z) * System.Math.Sin(latitude));
            }
            var xyz = new Vector3D(position.X, position.Y, position.Z);
            double p = System.Math.Sqrt(xyz.X * xyz.X + xyz.Y * xyz.Y);
            longitude = System.Math.Atan2(xyz.Y, xyz.X);
            // Latitude starts from the spherical guess corrected by (1 − e2) and is refined five
            // times by recomputing n; longitude is exact.
            latitude = System.Math.Atan2(xyz.Z, p * (1 - e2));
            for (int i = 0; i < 5; i++)
            {
                double n = a / System.Math.Sqrt(1 - e2 * System.Math.Sin(latitude) * System.Math.Sin(latitude));
                latitude = System.Math.Atan2(xyz.Z + e2 * n * System.Math.Sin(latitude), p);
            }
            // For Cartesian input, the coordinates are returned as given.
            return xyz;
        }

        /// <summary>
        /// East, north and up components of an earth-fixed difference vector.
        /// </summary>
        private static Vector3D ToLocal(Vector3D d, double latitude, double longitude)
        {
            // Rotation rows are the east, north and up unit vectors expressed in earth-fixed axes.
            double sinLat = System.Math.Sin(latitude), cosLat = System.Math.Cos(latitude);
            double sinLon = System.Math.Sin(longitude), cosLon = System.Math.Cos(longitude);
            return new Vector3D(
                -sinLon * d.X + cosLon * d.Y,
                -sinLat * cosLon * d.X - sinLat * sinLon * d.Y + cosLat * d.Z,
                cosLat * cosLon * d.X + cosLat * sinLon * d.Y + sinLat * d.Z);
        }

        /// <summary>
        /// Dilutions of precision from the east/north/up unit vectors to the satellites; null with
        /// fewer than four satellites or a singular geometry.
        /// </summary>
        private static IGNSSDOP Dop(GPSTime epoch, List<Vector3D> lineOfSights)
        {
            if (lineOfSights.Count < 4)
                return null;
            // The left 4×4 holds the normal matrix AᵀA and the right 4×4 starts as the identity;
            // Gauss-Jordan turns the right half into the inverse.
            var m = new double[4, 8];
            foreach (Vector3D los in lineOfSights)
            {
                // Each design row is the negated unit vector plus 1 for the clock term.
                double[] row = { -los.X, -los.Y, -los.Z, 1 };
                for (int r = 0; r < 4; r++)
                    for (int c = 0; c < 4; c++)
                        m[r, c] += row[r] * row[c];
            }
            for (int r = 0; r < 4; r++)
                m[r, r + 4] = 1;
            for (int c = 0; c < 4; c++)
            {
                // Partial pivoting picks the largest entry in the column; a pivot below 1e-12 is
                // treated as singular.
                int pivot = c;
                for (int r = c + 1; r < 4; r++)
                    if (System.Math.Abs(m[r, c]) > System.Math.Abs(m[pivot, c]))
                        pivot = r;
                if (System.Math.Abs(m[pivot, c]) < 1e-12)
                    return null;
                for (int k = 0; k < 8; k++)
                {
                    double t = m[c, k]; m[c, k] = m[pivot, k]; m[pivot, k] = t;
                }
                double d = m[c, c];
                for (int k = 0; k < 8; k++)
                    m[c, k] /= d;
                for (int r = 0; r < 4; r++)
                {
                    if (r == c)
                        continue;
                    double factor = m[r, c];
                    for (int k = 0; k < 8; k++)
                        m[r, k] -= factor * m[c, k];
                }
            }
            // The diagonal of the inverse gives the east, north, up and clock variances that the
            // DOPs combine.
            double qe = m[0, 4], qn = m[1, 5], qu = m[2, 6], qt = m[3, 7];
            return new GNSSDOP
            {
                Epoch = epoch,
                HDOP = System.Math.Sqrt(qe + qn),
                VDOP = System.Math.Sqrt(qu),
                PDOP = System.Math.Sqrt(qe + qn + qu),
                TDOP = System.Math.Sqrt(qt),
                GDOP = System.Math.Sqrt(qe + qn + qu + qt)
            };
        }
    }
}
