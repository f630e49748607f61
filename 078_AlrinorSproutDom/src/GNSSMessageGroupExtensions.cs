/*
 * Extension methods that read a GNSS message group, a set of per-constellation collections of
 * almanacs, ephemerides, clock and ionosphere records, and answer questions about it. They report
 * which satellite ids its almanacs name and which of those the almanac health fields flag, and
 * whether it holds any almanac or any record at all. The GPSTime overloads turn each record type
 * into a GPSTime. The Ordered* methods use those times to merge one record type across many
 * groups, drop duplicates and sort. The two private comparers supply the duplicate rule for
 * ephemerides, and null collections inside a group are skipped rather than treated as errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Dom
{
    public static class GNSSMessageGroupExtensions
    {
        /// <summary>
        /// Builds one set from the five almanac collections, tagging each id with its constellation
        /// so that GPS id 5 and Galileo id 5 stay separate entries. A null group gives null, and a
        /// group with no almanacs gives an empty set. Repeats within a constellation collapse as
        /// far as GNSSSatelliteId equality allows.
        /// </summary>
        public static ISet<GNSSSatelliteId> GNSSSatelliteIdsInAlmanacs(this IGNSSMessageGroup gnssMessageGroup)
        {
            if (gnssMessageGroup == null) return null;

            var result = new HashSet<GNSSSatelliteId>();

            if (gnssMessageGroup.GpsAlmanac != null)
            {
                foreach (IGpsAlmanac gpsA in gnssMessageGroup.GpsAlmanac)
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.GPS, gpsA.SvId));
                }
            }

            if (gnssMessageGroup.GlonassAlmanac != null)
            {
                foreach (IGlonassAlmanac glonassA in gnssMessageGroup.GlonassAlmanac)
                {
                    // Glonass almanacs are keyed by SlotId rather than SvId, here and in the
                    // unhealthy set below.
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Glonass, glonassA.SlotId));
                }
            }

            if (gnssMessageGroup.GalileoAlmanac != null)
            {
                foreach (IGalileoAlmanac galileoA in gnssMessageGroup.GalileoAlmanac)
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Galileo, galileoA.SvId));
                }
            }

            if (gnssMessageGroup.BeidouAlmanac != null)
            {
                foreach (IBeidouAlmanac beidouA in gnssMessageGroup.BeidouAlmanac)
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Beidou, beidouA.SvId));
                }
            }

            if (gnssMessageGroup.QzssAlmanac != null)
            {
                foreach (IQzssAlmanac qzssAlmanac in gnssMessageGroup.QzssAlmanac)
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.QZSS, qzssAlmanac.SvId));
                }
            }

            return result;
        }



        /// <summary>
        /// Combines the week number and Toe unchanged; GNSSEphemerisComparer calls this for both
        /// its equality test and its hash.
        /// </summary>
        public static GPSTime GPSTime(this IGNSSEphemeris ephemeris)
        {
            return new GPSTime(ephemeris.WN, ephemeris.Toe);
        }

        public static GPSTime GPSTime(this IGlonassEphemeris ephemeris)
        {
            // Glonass time is UTC+3
            if (ephemeris.TimeFrameToe == 0) return new GPSTime(ephemeris.WN, ephemeris.Toe);

            var gps = new GPSTime(ephemeris.WN, ephemeris.Toe);
            // Example: if WN and Toe give week W at 10800 s, subtracting three hours gives week W
            // at 0 s, and the leap-second count GetLeapSeconds returns for that instant is then
            // added. The count is looked up at the shifted time, not the original one.
            var glonassBaseTime = gps - TimeSpan.FromHours(3); // Get the time in UTC+0
            return glonassBaseTime + TimeSpan.FromSeconds(Alrinor.Sprout.Math.Units.GPSTime.GetLeapSeconds(glonassBaseTime));
        }

        public static GPSTime GPSTime(this IGpsIonoUtc gpsIonoUtc)
        {
            return new GPSTime(gpsIonoUtc.WN, gpsIonoUtc.Toi);
        }

        /// <summary>
        /// Transform the glonass clock parameter time into a GPS time
        /// </summary>
        public static GPSTime GPSTime(this IGlonassClock glonassClock)
        {
            return new GPSTime(glonassClock.WN, glonassClock.Toa);
        }

        public static GPSTime GPSTime(this IGalileoIono galileoIono)
        {
            return new GPSTime(galileoIono.WN, galileoIono.Tow);
        }

        public static GPSTime GPSTime(this IGalileoClock galileoclock)
        {
            return new GPSTime(galileoclock.WN, galileoclock.Tow);
        }

        public static GPSTime GPSTime(this IBeidouIono beidouIono)
        {
            // Beidou iono and clock Tow values are divided by 1000 before use, unlike the Galileo
            // and QZSS overloads, so a Tow of 345600000 becomes 345600. The division is done in
            // double arithmetic, so a Tow not divisible by 1000 keeps its fraction.
            return new GPSTime(beidouIono.WN, beidouIono.Tow / 1000d);
        }

        public static GPSTime GPSTime(this IBeidouClock beidouclock)
        {
            return new GPSTime(beidouclock.WN, beidouclock.Tow / 1000d);
        }

        /// <summary>
        /// Transform the qzss iono utc parameter time into a GPS time
        /// </summary>
        public static GPSTime GPSTime(this IQzssIonoUtc qzssIonoUtc)
        {
            return new GPSTime(qzssIonoUtc.WN, qzssIonoUtc.Tow);
        }
      

        /// <summary>
        /// Returns false for a null group instead of throwing. Each ?.Count &gt; 0 is false when
        /// its collection is null, because comparing a null int? with 0 yields false, so a group
        /// with only null or empty almanac lists reports none. Ephemerides, clocks and iono records
        /// are not considered.
        /// </summary>
        public static bool HasAlmanacs(this IGNSSMessageGroup gnssMessageGroup)
        {
            if (gnssMessageGroup == null)
                return false;

            var gpsHasAlmanac = gnssMessageGroup.GpsAlmanac?.Count > 0;
            var glonassHasAlmanac = gnssMessageGroup.GlonassAlmanac?.Count > 0;
            var galileoHasAlmanac = gnssMessageGroup.GalileoAlmanac?.Count > 0;
            var beidouHasAlmanac = gnssMessageGroup.BeidouAlmanac?.Count > 0;
            var qzssHasAlmanac = gnssMessageGroup.QzssAlmanac?.Count > 0;

            return gpsHasAlmanac || glonassHasAlmanac || galileoHasAlmanac || beidouHasAlmanac || qzssHasAlmanac;
        }

        public static bool IsEmpty(this IGNSSMessageGroup gnssMessageGroup)
        {
            // Unlike HasAlmanacs and the two almanac id sets, which accept a null group, this
            // throws ArgumentNullException.
            if (gnssMessageGroup == null) throw new ArgumentNullException("gnssMessageGroup");

            // Returns false at the first non-empty collection, so the order of checks changes only
            // how soon it returns. A group is empty only when every collection listed here is null
            // or has Count 0, so a collection left off this list would not stop a group holding
            // only it from reading as empty.
            if (gnssMessageGroup.GalileoIono != null && gnssMessageGroup.GalileoIono.Count > 0) return false;
            
            if (gnssMessageGroup.GalileoEphemeris != null && gnssMessageGroup.GalileoEphemeris.Count > 0) return false;
            
            if (gnssMessageGroup.GlonassEphemeris != null && gnssMessageGroup.GlonassEphemeris.Count > 0) return false;
            
            if (gnssMessageGroup.BeidouEphemeris != null && gnssMessageGroup.BeidouEphemeris.Count > 0) return false;
            
            if (gnssMessageGroup.QzssEphemeris != null && gnssMessageGroup.QzssEphemeris.Count > 0) return false;
            
            if (gnssMessageGroup.GpsEphemeris != null && gnssMessageGroup.GpsEphemeris.Count > 0) return false;
            
            if (gnssMessageGroup.PreciseEphemeris != null && gnssMessageGroup.PreciseEphemeris.Count > 0) return false;

            if (gnssMessageGroup.GpsAlmanac != null && gnssMessageGroup.GpsAlmanac.Count > 0) return false;
            
            if (gnssMessageGroup.GlonassAlmanac != null && gnssMessageGroup.GlonassAlmanac.Count > 0) return false;
            
            if (gnssMessageGroup.BeidouAlmanac != null && gnssMessageGroup.BeidouAlmanac.Count > 0) return false;
            
            if (gnssMessageGroup.GlonassClock != null && gnssMessageGroup.GlonassClock.Count > 0) return false;
            
            if (gnssMessageGroup.BeidouClock != null && gnssMessageGroup.BeidouClock.Count > 0) return false;
            
            if (gnssMessageGroup.GalileoClock != null && gnssMessageGroup.GalileoClock.Count > 0) return false;
            
            if (gnssMessageGroup.GalileoAlmanac != null && gnssMessageGroup.GalileoAlmanac.Count > 0) return false;
            
            if (gnssMessageGroup.BeidouIono != null && gnssMessageGroup.BeidouIono.Count > 0) return false;
            
            if (gnssMessageGroup.QzssIonoUtc != null && gnssMessageGroup.QzssIonoUtc.Count > 0) return false;
            
            if (gnssMessageGroup.QzssAlmanac != null && gnssMessageGroup.QzssAlmanac.Count > 0) return false;

            if (gnssMessageGroup.GpsIonoUtc != null && gnssMessageGroup.GpsIonoUtc.Count > 0) return false;

            return true;
        }


        /// <summary>
        /// Every Ordered method follows this shape: a null sequence yields an empty one, groups
        /// whose collection is null are skipped, the rest are flattened, duplicates are removed and
        /// the survivors sorted ascending by GPSTime. The chain is deferred, so all of this,
        /// including each GPSTime computation, reruns on every enumeration. A null group element
        /// throws only when the result is enumerated.
        /// </summary>
        public static IEnumerable<IBeidouClock> OrderedBeidouClock(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IBeidouClock>();

            // For clock and iono records, two entries count as duplicates when their GPSTime is
            // equal, whichever satellite they describe, so same-time records from different groups
            // leave a single entry. The hash is taken from the same GPSTime, which keeps it
            // consistent with that equality.
            return gnssMessageGroups.Where(mg => mg.BeidouClock != null).SelectMany(g => g.BeidouClock).Distinct(new GenericComparer<IBeidouClock>((x, y) => x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IBeidouEphemeris> OrderedBeidouEphemeris(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IBeidouEphemeris>();

            // Ephemerides are duplicates only when both SvId and GPSTime match, so several
            // satellites at the same epoch all survive. OrderBy is stable, so entries with equal
            // times keep their relative order as they come out of Distinct.
            return gnssMessageGroups.Where(mg => mg.BeidouEphemeris != null).SelectMany(g => g.BeidouEphemeris).Distinct(new GNSSEphemerisComparer<IBeidouEphemeris>()).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IBeidouIono> OrderedBeidouIono(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IBeidouIono>();

            return gnssMessageGroups.Where(mg => mg.BeidouIono != null).SelectMany(g => g.BeidouIono).Distinct(new GenericComparer<IBeidouIono>((x, y) => x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGalileoClock> OrderedGalileoClock(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGalileoClock>();

            return gnssMessageGroups.Where(mg => mg.GalileoClock != null).SelectMany(g => g.GalileoClock).Distinct(new GenericComparer<IGalileoClock>((x, y) => (GPSTime)x.GPSTime() == (GPSTime)y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGalileoEphemeris> OrderedGalileoEphemeris(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGalileoEphemeris>();

            return gnssMessageGroups.Where(mg => mg.GalileoEphemeris != null).SelectMany(g => g.GalileoEphemeris).Distinct(new GNSSEphemerisComparer<IGalileoEphemeris>()).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGalileoIono> OrderedGalileoIono(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGalileoIono>();

            return gnssMessageGroups.Where(mg => mg.GalileoIono != null).SelectMany(g => g.GalileoIono).Distinct(new GenericComparer<IGalileoIono>((x, y) => x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }
        
        public static IEnumerable<IGlonassClock> OrderedGlonassClock(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGlonassClock>();

            // Glonass clocks are compared and sorted by the time built from WN and Toa, with no
            // UTC or leap-second shift.
            return gnssMessageGroups.Where(mg => mg.GlonassClock != null).SelectMany(g => g.GlonassClock).Distinct(new GenericComparer<IGlonassClock>((x, y) => (GPSTime)x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGlonassEphemeris> OrderedGlonassEphemeris(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGlonassEphemeris>();

            // Glonass ephemerides are compared and sorted by the converted time. Records whose
            // TimeFrameToe differs can therefore land at different times even when their raw WN
            // and Toe are equal.
            return gnssMessageGroups.Where(mg => mg.GlonassEphemeris != null).SelectMany(g => g.GlonassEphemeris).Distinct(new GlonassEphemerisComparer()).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGpsEphemeris> OrderedGpsEphemeris(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGpsEphemeris>();

            return gnssMessageGroups.Where(mg => mg.GpsEphemeris != null).SelectMany(g => g.GpsEphemeris).Distinct(new GNSSEphemerisComparer<IGpsEphemeris>()).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IGpsIonoUtc> OrderedGpsIonoUtc(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IGpsIonoUtc>();

            return gnssMessageGroups.Where(mg => mg.GpsIonoUtc != null).SelectMany(g => g.GpsIonoUtc).Distinct(new GenericComparer<IGpsIonoUtc>((x, y) => x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IQzssEphemeris> OrderedQzssEphemeris(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IQzssEphemeris>();

            return gnssMessageGroups.Where(mg => mg.QzssEphemeris != null).SelectMany(g => g.QzssEphemeris).Distinct(new GNSSEphemerisComparer<IQzssEphemeris>()).OrderBy(e => (GPSTime)e.GPSTime());
        }

        public static IEnumerable<IQzssIonoUtc> OrderedQzssIonoUtc(this IEnumerable<IGNSSMessageGroup> gnssMessageGroups)
        {
            if (gnssMessageGroups == null)
                return Enumerable.Empty<IQzssIonoUtc>();

            return gnssMessageGroups.Where(mg => mg.QzssIonoUtc != null).SelectMany(g => g.QzssIonoUtc).Distinct(new GenericComparer<IQzssIonoUtc>((x, y) => x.GPSTime() == y.GPSTime(), e => e.GPSTime().GetHashCode())).OrderBy(e => (GPSTime)e.GPSTime());
        }

        /// <summary>
        /// Collects the ids whose almanac health field is flagged under a per-constellation rule; a
        /// null group gives null. A satellite absent from the almanacs is not listed, whatever its
        /// state elsewhere.
        /// </summary>
        public static ISet<GNSSSatelliteId> UnhealthyGNSSSatelliteIdsInAlmanacs(this IGNSSMessageGroup gnssMessageGroup)
        {
            if (gnssMessageGroup == null) return null;

            var result = new HashSet<GNSSSatelliteId>();

            if (gnssMessageGroup.GpsAlmanac != null)
            {
                // GPS, Galileo and QZSS use the same rule: any nonzero Health is listed, so 0 is
                // the only value left out.
                foreach (IGpsAlmanac gpsA in gnssMessageGroup.GpsAlmanac.Where(x => x.Health != 0))
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.GPS, gpsA.SvId));
                }
            }

            if (gnssMessageGroup.GlonassAlmanac != null)
            {
                // For Glonass the test is inverted: only Health equal to 1 is left out, so 0 or
                // any other value is listed.
                foreach (IGlonassAlmanac glonassA in gnssMessageGroup.GlonassAlmanac.Where(x => !(x.Health == 0x1)))
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Glonass, glonassA.SlotId));
                }
            }

            if (gnssMessageGroup.GalileoAlmanac != null)
            {
                foreach (IGalileoAlmanac galileoA in gnssMessageGroup.GalileoAlmanac.Where(x => x.Health != 0))
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Galileo, galileoA.SvId));
                }
            }

            if (gnssMessageGroup.BeidouAlmanac != null)
            {
                // Beidou entries are left out only when all nine low bits of Health are set. 0x3FF
                // masks to 0x1FF and is skipped, while 0x100 masks to 0x100 and is listed; bits
                // above the ninth are ignored.
                foreach (IBeidouAlmanac beidouA in gnssMessageGroup.BeidouAlmanac.Where(x => !((x.Health & 0x1FF) == 0x1FF)))
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.Beidou, beidouA.SvId));
                }
            }

            if (gnssMessageGroup.QzssAlmanac != null)
            {
                foreach (IQzssAlmanac qzssAlmanac in gnssMessageGroup.QzssAlmanac.Where(x => x.Health != 0x0))
                {
                    result.Add(new GNSSSatelliteId(SatelliteSystem.QZSS, qzssAlmanac.SvId));
                }
            }

            return result;
        }

        /// <summary>
        /// Treats two ephemerides as the same when SvId and GPSTime both match. The hash is built
        /// from those same two fields, the SvId hash plus 31 times the time hash, so items that
        /// compare equal hash alike as long as GPSTime equality and its GetHashCode agree.
        /// </summary>
        private sealed class GNSSEphemerisComparer<T> : IEqualityComparer<T> where T : IGNSSEphemeris
        {
            public bool Equals(T x, T y)
            {
                return x.SvId == y.SvId && x.GPSTime() == y.GPSTime();
            }

            public int GetHashCode(T obj)
            {
                return obj.SvId.GetHashCode() + 31 * ((GPSTime)obj.GPSTime()).GetHashCode();
            }
        }

        /// <summary>
        /// Applies the same rule keyed by SlotId and the converted Glonass time. Its hash uses the
        /// slot hash plus 31 times the time hash, mirroring its Equals.
        /// </summary>
        private sealed class GlonassEphemerisComparer : IEqualityComparer<IGlonassEphemeris>
        {
            public bool Equals(IGlonassEphemeris x, IGlonassEphemeris y)
            {
                return (GPSTime)x.GPSTime() == (GPSTime)y.GPSTime() && x.SlotId == y.SlotId;
            }

            public int GetHashCode(IGlonassEphemeris obj)
            {
                return obj.SlotId.GetHashCode() + 31 * ((GPSTime)obj.GPSTime()).GetHashCode();
            }
        }
    }
}
