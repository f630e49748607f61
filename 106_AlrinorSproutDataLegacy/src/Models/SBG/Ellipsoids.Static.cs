/*
 * Builds a fixed table of reference ellipsoids, each with a display name, semi-major axis and
 * flattening, and indexes it two ways. The static constructor runs once, before any static member
 * of the class is used. It creates every ellipsoid instance, fills PredefinedEllipsoids from
 * EllipsoidKind to instance, and then derives PredefinedEllipsoidKinds from that table to map each
 * display name back to its kind. Lookup methods elsewhere in the partial class read these two
 * dictionaries and return the stored instances.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.SBG
{
    using System.Collections.Generic;
    using System.Linq;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Enums;

    // ReSharper disable InconsistentNaming
    internal abstract partial class Ellipsoids
    {
        #region Predefined ellipsoids

        /// <summary>
        /// Each of these ellipsoid fields is set once in the static constructor and is also
        /// reachable through PredefinedEllipsoids under its matching EllipsoidKind.
        /// </summary>
        static readonly IEllipsoid Airy;

        static readonly IEllipsoid AiryModified;

        static readonly IEllipsoid AustrNational;

        static readonly IEllipsoid Bessel1841;

        static readonly IEllipsoid BesselNamibia;

        static readonly IEllipsoid Clarke1866;

        static readonly IEllipsoid Clarke1880;

        static readonly IEllipsoid Clarke1880B;

        static readonly IEllipsoid Clarke1880Ign;

        static readonly IEllipsoid Everest18301937Epsg7015;

        static readonly IEllipsoid Everest18301962Epsg7044;

        static readonly IEllipsoid Everest18301967Epsg7016;

        static readonly IEllipsoid Everest18301975Epsg7045;

        static readonly IEllipsoid Everest1830ModifiedEpsg7018;

        static readonly IEllipsoid Everest1830Rso1969Epsg7056;

        static readonly IEllipsoid Grs1967Epsg7036;

        static readonly IEllipsoid Grs80;

        static readonly IEllipsoid Hayford1910;

        static readonly IEllipsoid IcelandAndrae;

        static readonly IEllipsoid Krassowsky1940;

        static readonly IEllipsoid Ngo1948;

        /// <summary>
        /// Reverse index from display name to kind. Its keys come from each ellipsoid's Name, so
        /// names must stay unique across the table.
        /// </summary>
        static readonly IDictionary<string, EllipsoidKind> PredefinedEllipsoidKinds;

        static readonly IEllipsoid Wgs72Epsg7043;

        static readonly IEllipsoid Wgs84;

        /// <summary>
        /// Primary table from kind to ellipsoid. EllipsoidKind.Custom, and any kind not listed in
        /// the constructor, has no entry here.
        /// </summary>
        static readonly IDictionary<EllipsoidKind, IEllipsoid> PredefinedEllipsoids;

        #endregion

        /// <summary>
        /// Order matters here: every ellipsoid must be assigned before the dictionary is built, or
        /// the dictionary would store null values. The name index must come last because it is
        /// derived from the dictionary.
        /// </summary>
        static Ellipsoids()
        {
            // Flattening is written as one over the inverse flattening. The divisor must remain a
            // floating-point literal: 1 / 297 would be integer division giving 0, whereas 1 /
            // 297.0 gives about 0.003367.
            Bessel1841 = new Ellipsoid("Bessel 1841")
            {
                SemiMajorAxis = 6377397.155,
                Flattening = 1 / 299.1528128
            };

            Clarke1866 = new Ellipsoid("Clarke 1866")
            {
                SemiMajorAxis = 6378206.4,
                Flattening = 1 / 294.9786982
            };

            Clarke1880 = new Ellipsoid("Clarke 1880")
            {
                SemiMajorAxis = 6378249.145,
                Flattening = 1 / 293.465
            };

            Hayford1910 = new Ellipsoid("Hayford 1910")
            {
                SemiMajorAxis = 6378388.0,
                Flattening = 1 / 297.0
            };

            Krassowsky1940 = new Ellipsoid("Krassowsky 1940")
            {
                SemiMajorAxis = 6378245.0,
                Flattening = 1 / 298.3
            };

            Grs80 = new Ellipsoid("GRS 80")
            {
                SemiMajorAxis = 6378137.0,
                Flattening = 1 / 298.257222100883
            };

            Wgs84 = new Ellipsoid("WGS 84")
            {
                SemiMajorAxis = 6378137.0,
                Flattening = 1 / 298.257223563
            };

            // Here and for several later entries the flattening is given directly as a decimal
            // rather than as a reciprocal; both forms produce an ordinary double.
            Ngo1948 = new Ellipsoid("NGO 1948")
            {
                SemiMajorAxis = 6377492.0176,
                Flattening = 0.0033427731816160996
            };

            // Shares the Bessel 1841 flattening and differs only in semi-major axis; the two stay
            // distinct kinds because their names differ.
            BesselNamibia = new Ellipsoid("Bessel Namibia")
            {
                SemiMajorAxis = 6377483.865,
                Flattening = 1 / 299.1528128
            };
            AustrNational = new Ellipsoid("Austr. National")
            {
                SemiMajorAxis = 6378160,
                Flattening = 0.003352891869237217
            };

            Clarke1880Ign = new Ellipsoid("Clarke 1880 (IGN)")
            {
                SemiMajorAxis = 6378249.2,
                Flattening = 0.0034075495234250643,
            };

            Airy = new Ellipsoid("Airy")
            {
                SemiMajorAxis = 6377563.396,
                Flattening = 1 / 299.3249646
            };

            AiryModified = new Ellipsoid("Airy Modified")
            {
                SemiMajorAxis = 6377340.189,
                Flattening = 1 / 299.3249646
            };

            Clarke1880B = new Ellipsoid("Clarke 1880 (B)")
            {
                SemiMajorAxis = 6378249.15,
                Flattening = 0.0034075461909583156
            };

            // Written as 300.00 so the division stays floating-point; 1 / 300.00 is about
            // 0.0033333.
            IcelandAndrae = new Ellipsoid("Iceland Andrae")
            {
                SemiMajorAxis = 6377019.25666,
                Flattening = 1 / 300.00
            };

            Grs1967Epsg7036 = new Ellipsoid("GRS 1967 (EPSG 7036)")
            {
                SemiMajorAxis = 6378160,
                Flattening = 1 / 298.247167427
            };

            Wgs72Epsg7043 = new Ellipsoid("WGS 72 (EPSG 7043)")
            {
                SemiMajorAxis = 6378135,
                Flattening = 1 / 298.26
            };

            // The Everest variants differ mainly in semi-major axis and in whether the inverse
            // flattening is 300.8017 or 300.8017255, so each name must stay distinct for the name
            // index.
            Everest18301937Epsg7015 = new Ellipsoid("Everest (1830, 1937, EPSG 7015)")
            {
                SemiMajorAxis = 6377276.345,
                Flattening = 1 / 300.8017
            };

            Everest18301962Epsg7044 = new Ellipsoid("Everest (1830, 1962, EPSG 7044)")
            {
                SemiMajorAxis = 6377301.243,
                Flattening = 1 / 300.8017255
            };

            Everest18301967Epsg7016 = new Ellipsoid("Everest (1830, 1967, EPSG 7016)")
            {
                SemiMajorAxis = 6377298.556,
                Flattening = 1 / 300.8017
            };

            Everest18301975Epsg7045 = new Ellipsoid("Everest (1830, 1975, EPSG 7045)")
            {
                SemiMajorAxis = 6377299.151,
                Flattening = 1 / 300.8017255
            };

            Everest1830Rso1969Epsg7056 = new Ellipsoid("Everest (1830, RSO, 1969, EPSG 7056)")
            {
                SemiMajorAxis = 6377295.664,
                Flattening = 1 / 300.8017
            };

            Everest1830ModifiedEpsg7018 = new Ellipsoid("Everest (1830 Modified, EPSG 7018)")
            {
                SemiMajorAxis = 6377304.063,
                Flattening = 1 / 300.8017
            };

            // Adding an entry whose kind is already present makes the collection initializer throw
            // ArgumentException on first use of the type, which surfaces as a
            // TypeInitializationException.
            PredefinedEllipsoids = new Dictionary<EllipsoidKind, IEllipsoid>
            {
                { EllipsoidKind.Bessel1841, Bessel1841 },
                { EllipsoidKind.Clarke1866, Clarke1866 },
                { EllipsoidKind.Clarke1880, Clarke1880 },
                { EllipsoidKind.Hayford1910, Hayford1910 },
                { EllipsoidKind.Krassowsky1940, Krassowsky1940 },
                { EllipsoidKind.GRS80, Grs80 },
                { EllipsoidKind.WGS84, Wgs84 },
                { EllipsoidKind.NGO1948, Ngo1948 },
                { EllipsoidKind.BesselNamibia, BesselNamibia },
                { EllipsoidKind.AustrNational, AustrNational },
                { EllipsoidKind.Clarke1880IGN, Clarke1880Ign },
                { EllipsoidKind.Airy, Airy },
                { EllipsoidKind.AiryModified, AiryModified },
                { EllipsoidKind.Clarke1880B, Clarke1880B },
                { EllipsoidKind.IcelandAndrae, IcelandAndrae },
                { EllipsoidKind.GRS1967Epsg7036, Grs1967Epsg7036 },
                { EllipsoidKind.WGS72Epsg7043, Wgs72Epsg7043 },
                { EllipsoidKind.Everest18301937Epsg7015, Everest18301937Epsg7015 },
                { EllipsoidKind.Everest18301962Epsg7044, Everest18301962Epsg7044 },
                { EllipsoidKind.Everest18301967Epsg7016, Everest18301967Epsg7016 },
                { EllipsoidKind.Everest18301975Epsg7045, Everest18301975Epsg7045 },
                { EllipsoidKind.Everest1830RSO1969Epsg7056, Everest1830Rso1969Epsg7056 },
                { EllipsoidKind.Everest1830ModifiedEpsg7018, Everest1830ModifiedEpsg7018 },
            };

            // ToDictionary throws on a duplicate key, so two ellipsoids sharing a Name would make
            // the type fail to initialize. With the names above, each of the 23 entries gets its
            // own key.
            PredefinedEllipsoidKinds = PredefinedEllipsoids.ToDictionary(kv => kv.Value.Name, kv => kv.Key);
        }
    }
}
