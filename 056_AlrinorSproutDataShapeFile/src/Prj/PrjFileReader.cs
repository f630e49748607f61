/*
 * Reads the projection file that sits beside a shapefile and turns its well-known text into the
 * reader's unit settings, a coarse coordinate reference system and a DotSpatial ProjectionInfo.
 * The constructor does all the work once. It finds the ".prj" path, parses the text into a
 * PrjProperty tree and walks PROJCS, GEOGCS, UNIT, DATUM and SPHEROID entries to pick the linear
 * unit, the angular unit and the CRS. It then hands the same text to DotSpatial for a full parse.
 * Later, CreateTransformationSet builds an ellipsoid, projection parameters and a Helmert datum
 * shift from that ProjectionInfo, and lets the catalog managers swap in their own matching
 * instances.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DotSpatial.Projections;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Projections;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Persistence.Contracts;
using AngularUnit = Alrinor.Sprout.Math.Units.AngularUnit;
using LinearUnit = Alrinor.Sprout.Math.Units.LinearUnit;
using Hemisphere = Alrinor.Sprout.Dom.CoordinateSystems.Projections.Hemisphere;

namespace Alrinor.Sprout.Data.ShapeFile.Prj
{
    /// <summary>
    /// Immutable after construction: every field is readonly and every public member only reads
    /// what the constructor left behind.
    /// </summary>
    internal sealed class PrjFileReader
    {
        /// <summary>
        /// Appended or substituted onto the shapefile path to locate the companion file, so
        /// "roads.shp" is looked up as "roads.prj".
        /// </summary>
        internal const string PrjFileExtension = ".prj";

        /// <summary>
        /// Defaults to decimal degrees and is replaced only when a top-level GEOGCS entry names a
        /// UNIT.
        /// </summary>
        private readonly AngularUnit angularUnit;
        /// <summary>
        /// Starts as LocalGrid. It becomes WGS84 or LocalEllipsoid only through the GEOGCS branch
        /// of the constructor.
        /// </summary>
        private readonly CoordinateReferenceSystem crs;
        private readonly LinearUnit linearUnit;
        /// <summary>
        /// Holds the DotSpatial parse of the raw text. It falls back to an empty NoDefs instance
        /// when there is no text or the parse throws, so it is never null.
        /// </summary>
        private readonly ProjectionInfo projectionInfo;
        /// <summary>
        /// Stays null when the file is missing or empty, which is what IsUndefined reports.
        /// </summary>
        private readonly IReadOnlyList<PrjProperty> properties;

        /// <summary>
        /// Assigns every default before validating the argument, then fills the fields from the
        /// file. Nothing is read lazily, so the file is read once here and never again.
        /// </summary>
        public PrjFileReader(string shpFileName)
        {
            angularUnit = AngularUnit.DecimalDegrees;
            crs = CoordinateReferenceSystem.LocalGrid;
            linearUnit = LinearUnit.Meter;
            projectionInfo = new ProjectionInfo { NoDefs = true };

            // An empty path is rejected the same way as null, with ArgumentNullException.
            if (string.IsNullOrEmpty(shpFileName))
            {
                throw new ArgumentNullException("shpFileName");
            }

            // ChangeExtension replaces whatever extension the path has, or appends one when there
            // is none. "data/parcels.shp" and "data/parcels" both map to "data/parcels.prj".
            string prjFileName = Path.ChangeExtension(shpFileName, PrjFileExtension);
            string wkt = null;
            // A missing file is not an error. The reader keeps LocalGrid, metres, degrees and a
            // NoDefs ProjectionInfo.
            if (File.Exists(prjFileName))
            {
                wkt = File.ReadAllText(prjFileName);
            }

            // An empty file returns here as well, so the DotSpatial parse at the end is skipped
            // and properties stays null.
            if (string.IsNullOrEmpty(wkt))
            {
                return;
            }

            properties = PrjProperty.CreatePropertySet(wkt);

            if (PropertySet != null)
            {
                // Entries are matched by Id ignoring case. Only the first match is taken, and only
                // among the top-level entries.
                var projectedCsProperty = PropertySet.FirstOrDefault(p => string.Equals(p.Id, "PROJCS", StringComparison.InvariantCultureIgnoreCase));
                // PROJECTION is looked for only inside the PROJCS entry. Without a PROJCS entry
                // the linear-unit block below is skipped and the unit stays metres.
                var projectionProperty = projectedCsProperty != null
                                             ? projectedCsProperty.PropertySet.FirstOrDefault(p => string.Equals(p.Id, "PROJECTION", StringComparison.InvariantCultureIgnoreCase))
                                             : null;
                if (projectionProperty != null)
                {
                    // Marks the file as projected. The GEOGCS check that follows can still
                    // overwrite this, because it runs afterwards.
                    crs = CoordinateReferenceSystem.LocalGrid;

                    // The UNIT taken here is the first UNIT child of PROJCS, which sets the unit
                    // for the projected coordinates. An unnamed UNIT leaves the metre default.
                    var linearUnitProperty = projectedCsProperty.PropertySet.FirstOrDefault(p => string.Equals(p.Id, "UNIT", StringComparison.InvariantCultureIgnoreCase));
                    string linearUnitName = linearUnitProperty != null ? linearUnitProperty.Name : null;
                    if (!string.IsNullOrEmpty(linearUnitName))
                    {
                        // Only "FOOT", "US FOOT" and "FOOT_US" are recognised, after upper-casing. Any
                        // other named unit, for example "Meter" or "Kilometer", is treated as metres.
                        string upperLinearUnitName = linearUnitProperty.Name.ToUpperInvariant();
                        if (upperLinearUnitName == "FOOT")
                        {
                            linearUnit = LinearUnit.Foot;
                        }
                        else if (upperLinearUnitName == "US FOOT" || upperLinearUnitName == "FOOT_US")
                        {
                            linearUnit = LinearUnit.UsSurveyFoot;
                        }
                        else
                        {
                            linearUnit = LinearUnit.Meter;
                        }
                    }
                }

                // Searched among the top-level entries only, independently of PROJCS. When both
                // apply, the CRS from this branch is the one that survives.
                var geographicCsProperty = PropertySet.FirstOrDefault(p => string.Equals(p.Id, "GEOGCS", StringComparison.InvariantCultureIgnoreCase));
                if (geographicCsProperty != null)
                {
                    // Set before the datum is checked. A GEOGCS with no DATUM, or a DATUM with no
                    // SPHEROID, therefore ends as WGS84.
                    crs = CoordinateReferenceSystem.WGS84;

                    // Only the UNIT directly under GEOGCS counts for angles. An absent or unnamed
                    // unit keeps decimal degrees.
                    var angularUnitProperty = geographicCsProperty.PropertySet.FirstOrDefault(p => string.Equals(p.Id, "UNIT", StringComparison.InvariantCultureIgnoreCase));
                    string angularUnitName = angularUnitProperty != null ? angularUnitProperty.Name : null;
                    if (!string.IsNullOrEmpty(angularUnitName))
                    {
                        // Only "DEGREES" and "DEGREE" map to degrees. Any other named angular unit
                        // is treated as radians.
                        string upperAngularUnitName = angularUnitProperty.Name.ToUpperInvariant();
                        if (upperAngularUnitName == "DEGREES" || upperAngularUnitName == "DEGREE")
                        {
                            angularUnit = AngularUnit.DecimalDegrees;
                        }
                        else
                        {
                            angularUnit = AngularUnit.Radians;
                        }
                    }

                    var datumProperty = geographicCsProperty.PropertySet.FirstOrDefault(p => string.Equals(p.Id, "DATUM", StringComparison.InvariantCultureIgnoreCase));
                    if (datumProperty != null)
                    {
                        var spheroidProperty = datumProperty.PropertySet.FirstOrDefault(p => string.Equals(p.Id, "SPHEROID", StringComparison.InvariantCultureIgnoreCase));
                        if (spheroidProperty != null)
                        {
                            // The name must contain "WGS" in any case and "84" anywhere. For
                            // example "WGS_1984" gives WGS84, while "GRS_1980" or "WGS_1972" gives
                            // LocalEllipsoid.
                            if (spheroidProperty.Name.ToUpperInvariant().Contains("WGS") && spheroidProperty.Name.Contains("84"))
                            {
                                crs = CoordinateReferenceSystem.WGS84;
                            }
                            else
                            {
                                crs = CoordinateReferenceSystem.LocalEllipsoid;
                            }
                        }
                    }
                }
            }

            // This parse runs whether or not the PrjProperty walk found anything. Its result
            // drives CreateTransformationSet, while the walk above drives the unit and CRS
            // properties.
            try
            {
                projectionInfo = ProjectionInfo.FromEsriString(wkt);
            }
            catch (Exception)
            {
                projectionInfo = new ProjectionInfo { NoDefs = true };
            }
        }

        public AngularUnit AngularUnit
        {
            get
            {
                return angularUnit;
            }
        }

        public CoordinateReferenceSystem CRS
        {
            get
            {
                return crs;
            }
        }

        /// <summary>
        /// Answers from the CRS chosen in the constructor. IsEllipsoidal decides which CRS values
        /// count, not the ProjectionInfo.
        /// </summary>
        public bool IsGeodetic
        {
            get
            {
                return CRS.IsEllipsoidal();
            }
        }

        /// <summary>
        /// True for a missing file, an empty file, or text that parsed into no entries.
        /// </summary>
        public bool IsUndefined
        {
            get
            {
                return PropertySet == null || PropertySet.Count == 0;
            }
        }

        public LinearUnit LinearUnit
        {
            get
            {
                return linearUnit;
            }
        }

        public ProjectionInfo ProjectionInfo
        {
            get
            {
                return projectionInfo;
            }
        }

        public IReadOnlyList<PrjProperty> PropertySet
        {
            get
            {
                return properties;
            }
        }

        /// <summary>
        /// Assembles the full description used to project into local coordinates, and returns null
        /// whenever a required piece is absent. The ellipsoid is mandatory. The projection and the
        /// datum transformation are each optional, but at least one of them must exist.
        /// </summary>
        public TransformationSet CreateTransformationSet(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                return null;
            }

            // A geographic (lat/lon) definition has nothing to project, so no set is produced for
            // it, nor for a definition DotSpatial considers invalid.
            if (!ProjectionInfo.IsValid || ProjectionInfo.IsLatLon)
            {
                return null;
            }

            // The ellipsoid is built first, and a null here ends the call before any projection or
            // transformation work is done.
            Ellipsoid ellipsoid = CreateEllipsoid(catalogOperationUnit);
            if (ellipsoid == null)
            {
                return null;
            }

            // A file with ToWGS84 values but an unsupported projection still yields a set that
            // holds only the datum shift. A supported projection without ToWGS84 yields a set with
            // no datum shift.
            Transformation transformation = CreateTransformation(catalogOperationUnit);
            Projection projection = CreateProjection(catalogOperationUnit);
            if (projection == null && transformation == null)
            {
                return null;
            }

            // The name prefers the projected system's name and falls back to the geographic
            // system's name. The kind and target datum are fixed for every set built here.
            var projectionSet = new TransformationSet
                                {
                                    Name = ProjectionInfo.Name ?? ProjectionInfo.GeographicInfo.Name,
                                    Ellipsoid = ellipsoid,
                                    Projection = projection,
                                    DatumTransformation = transformation,
                                    TransformationSetKind = TransformationSetKind.ProjectToLocal,
                                    TargetDatum = GeodeticDatumKind.Local2
                                };

            return projectionSet;
        }

        /// <summary>
        /// Looks up a built-in ellipsoid by exact, case-sensitive name. Each entry accepts a long
        /// name and a short name, and the result carries the long name, so "clrk66" returns
        /// "Clarke_1866" with a semi-major axis of 6378206.4. Flattening is stored as f itself, not
        /// as its inverse. Any name not listed returns null.
        /// </summary>
        internal static Ellipsoid CreateEllipsoid(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            switch (name)
            {
                // Each pair of labels shares one case, so adding an alias means adding another
                // case label to the matching pair. No separate table exists.
                case "Airy_1830":
                case "airy":
                    return new Ellipsoid { Name = "Airy_1830", SemiMajorAxis = 6377563.396, Flattening = 0.0033520492173 };

                case "Airy_Modified":
                case "mod_airy":
                    return new Ellipsoid { Name = "Airy_Modified", SemiMajorAxis = 6377340.189, Flattening = 0.0033520496437 };

                case "Andrae_1876":
                case "andrae":
                    return new Ellipsoid { Name = "Andrae_1876", SemiMajorAxis = 6377104.43, Flattening = 0.0033333333333 };

                case "APL_4_9":
                case "APL4.9":
                    return new Ellipsoid { Name = "APL_4_9", SemiMajorAxis = 6378137.0, Flattening = 0.0033528918692 };

                case "Australian_National":
                case "aust_SA":
                    return new Ellipsoid { Name = "Australian_National", SemiMajorAxis = 6378160.0, Flattening = 0.0033528918692 };

                case "Bessel_1841":
                case "bessel":
                    return new Ellipsoid { Name = "Bessel_1841", SemiMajorAxis = 6377397.155, Flattening = 0.003342773182175 };

                case "Bessel_Namibia":
                case "bess_nam":
                    return new Ellipsoid { Name = "Bessel_Namibia", SemiMajorAxis = 6377483.865, Flattening = 0.003342773182175 };

                case "Clarke_1866":
                case "clrk66":
                    return new Ellipsoid { Name = "Clarke_1866", SemiMajorAxis = 6378206.4, Flattening = 0.0034016070078 };

                case "Clarke_1880":
                case "clrk80":
                    return new Ellipsoid { Name = "Clarke_1880", SemiMajorAxis = 6378249.145, Flattening = 0.003407546283849 };

                case "CPM_1799":
                case "CPM":
                    return new Ellipsoid { Name = "CPM_1799", SemiMajorAxis = 6375738.7, Flattening = 0.002991414639983 };

                case "Delambre_1810":
                case "delmbr":
                    return new Ellipsoid { Name = "Delambre_1810", SemiMajorAxis = 6376428.0, Flattening = 0.003210272873194 };

                case "Engelis_1985":
                case "engelis":
                    return new Ellipsoid { Name = "Engelis_1985", SemiMajorAxis = 6378136.05, Flattening = 0.003352817674445 };

                case "Everest_1830":
                case "evrst30":
                    return new Ellipsoid { Name = "Everest_1830", SemiMajorAxis = 6377276.345, Flattening = 0.003324449296663 };

                case "Everest_1948":
                case "evrst48":
                    return new Ellipsoid { Name = "Everest_1948", SemiMajorAxis = 6377304.063, Flattening = 0.003324449296663 };

                case "Everest_1956":
                case "evrst56":
                    return new Ellipsoid { Name = "Everest_1956", SemiMajorAxis = 6377301.243, Flattening = 0.003324449296663 };

                case "Everest_1969":
                case "evrst69":
                    return new Ellipsoid { Name = "Everest_1969", SemiMajorAxis = 6377295.664, Flattening = 0.003324449296663 };

                case "Everest_Sabah_Sarawak":
                case "evrstSS":
                    return new Ellipsoid { Name = "Everest_Sabah_Sarawak", SemiMajorAxis = 6377298.556, Flattening = 0.003324449296663 };

                case "Fischer_1968":
                case "fschr68":
                    return new Ellipsoid { Name = "Fischer_1968", SemiMajorAxis = 6378150.0, Flattening = 0.003352329869259 };

                case "Fischer_1960_Modified":
                case "fschr60m":
                    return new Ellipsoid { Name = "Fischer_1960_Modified", SemiMajorAxis = 6378155.0, Flattening = 0.003352329869259 };

                case "GRS_1967":
                case "GRS67":
                    return new Ellipsoid { Name = "GRS_1967", SemiMajorAxis = 6378160.0, Flattening = 0.003352923712996 };

                case "International_1967":
                case "Int_1967":
                    return new Ellipsoid { Name = "International_1967", SemiMajorAxis = 6378160.0, Flattening = 0.003352923712996 };

                case "GRS_1980":
                case "GRS80":
                    return new Ellipsoid { Name = "GRS_1980", SemiMajorAxis = 6378137.0, Flattening = 0.003352810681182 };

                case "Helmert_1906":
                case "helmert":
                    return new Ellipsoid { Name = "Helmert_1906", SemiMajorAxis = 6378200.0, Flattening = 0.003352329869259 };

                case "Hough_1960":
                case "hough":
                    return new Ellipsoid { Name = "Hough_1960", SemiMajorAxis = 6378270.0, Flattening = 0.003367003367003 };

                case "IAU_1976":
                case "IAU76":
                    return new Ellipsoid { Name = "IAU_1976", SemiMajorAxis = 6378140.0, Flattening = 0.003352813177897 };

                case "International_1924":
                case "intl":
                    return new Ellipsoid { Name = "International_1924", SemiMajorAxis = 6378388.0, Flattening = 0.003367003367003 };

                case "New_International_1967":
                case "new_intl":
                    return new Ellipsoid { Name = "New_International_1967", SemiMajorAxis = 6378157.5, Flattening = 0.0033641759256 };

                case "Krasovsky_1940":
                case "krass":
                    return new Ellipsoid { Name = "Krasovsky_1940", SemiMajorAxis = 6378245.0, Flattening = 0.003352329869259 };

                case "Lerch_1979":
                case "lerch":
                    return new Ellipsoid { Name = "Lerch_1979", SemiMajorAxis = 6378139.0, Flattening = 0.003352813177897 };

                case "Maupertius_1738":
                case "mprts":
                    return new Ellipsoid { Name = "Maupertius_1738", SemiMajorAxis = 6397300.0, Flattening = 0.005235602094241 };

                case "MERIT_1983":
                case "MERIT":
                    return new Ellipsoid { Name = "MERIT_1983", SemiMajorAxis = 6378137.0, Flattening = 0.003352813177897 };

                case "NWL_9D":
                case "NWL9D":
                    return new Ellipsoid { Name = "NWL_9D", SemiMajorAxis = 6378145.0, Flattening = 0.003352891869237 };

                case "Plessis_1817":
                case "plessis":
                    return new Ellipsoid { Name = "Plessis_1817", SemiMajorAxis = 6376523.0, Flattening = 0.0032505420586 };

                case "Southeast_Asia":
                case "SEasia":
                    return new Ellipsoid { Name = "Southeast_Asia", SemiMajorAxis = 6378155.0, Flattening = 0.0033636057827 };

                case "PZ_1990":
                case "PZ90":
                    return new Ellipsoid { Name = "PZ_1990", SemiMajorAxis = 6378136.0, Flattening = 0.003352813177897 };

                // The only entry with zero flattening, so both axes are equal.
                case "Sphere":
                case "sphere":
                    return new Ellipsoid { Name = "Sphere", SemiMajorAxis = 6370997.0, Flattening = 0.0 };

                case "Walbeck":
                case "walbeck":
                    return new Ellipsoid { Name = "Walbeck", SemiMajorAxis = 6376896.0, Flattening = 0.0033136722096 };

                case "WGS_1960":
                case "WGS60":
                    return new Ellipsoid { Name = "WGS_1960", SemiMajorAxis = 6378165.0, Flattening = 0.003352329869259 };

                case "WGS_1966":
                case "WGS66":
                    return new Ellipsoid { Name = "WGS_1966", SemiMajorAxis = 6378145.0, Flattening = 0.003352891869237 };

                case "WGS_1972":
                case "WGS72":
                    return new Ellipsoid { Name = "WGS_1972", SemiMajorAxis = 6378135.0, Flattening = 0.003352779454168 };

                // The stored name here is "WGS 1984" with a space. This differs from the
                // underscore form accepted as input, so the output name does not round-trip
                // through this switch.
                case "WGS84":
                case "WGS_1984":
                    return new Ellipsoid { Name = "WGS 1984", SemiMajorAxis = 6378137.0, Flattening = 0.003352810664747 };

                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps DotSpatial's projection name onto the matching parameter object. It returns null
        /// when the name is empty or not handled. For every case, a value DotSpatial did not supply
        /// becomes NaN rather than zero, so downstream code can tell missing from zero.
        /// </summary>
        internal static IProjectionParam CreateProjectionParameters(ProjectionInfo projectionInfo, LinearUnit linearUnit, AngularUnit angularUnit)
        {
            string projectionTransformName = projectionInfo != null && projectionInfo.Transform != null ? projectionInfo.Transform.Name : null;
            if (string.IsNullOrEmpty(projectionTransformName))
            {
                return null;
            }

            // When the projection's unit is anything other than one metre per unit, the caller's
            // linear unit is replaced by metres. For example, a unit of 0.3048 m makes false
            // easting and northing be converted as metres. At exactly one metre the caller's unit
            // is kept.
            if (projectionInfo.Unit != null && !MathPrecision.AlmostEqual(projectionInfo.Unit.Meters, 1.0))
            {
                linearUnit = LinearUnit.Meter;
            }

            // Each case accepts both an ESRI-style name and a proj4-style short name.
            switch (projectionInfo.Transform.Name)
            {
                case "Cassini":
                case "cass":
                    {
                        var projectionParameters = new CassiniSoldner
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN
                                                   };

                        return projectionParameters;
                    }

                case "Double_Stereographic":
                case "sterea":
                    {
                        var projectionParameters = new DoubleStereographic
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN,
                                                       Scale = projectionInfo.ScaleFactor
                                                   };

                        return projectionParameters;
                    }

                case "Lambert_Conformal_Conic":
                case "lcc":
                    {
                        var projectionParameters = new Lambert2
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN,
                                                       Phi1 = projectionInfo.StandardParallel1.HasValue ? projectionInfo.StandardParallel1.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Phi2 = projectionInfo.StandardParallel2.HasValue ? projectionInfo.StandardParallel2.Value.ToLatitude(angularUnit) : double.NaN
                                                   };

                        return projectionParameters;
                    }

                // Mercator carries only false easting, false northing and central longitude. Any
                // latitude of origin, standard parallel or scale factor is not passed on.
                case "Mercator":
                case "merc":
                case "Mercator_1SP":
                case "Mercator_2SP":
                    {
                        var projectionParameters = new Mercator
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN
                                                   };

                        return projectionParameters;
                    }

                case "Transverse_Mercator":
                case "tmerc":
                case "Gauss_Kruger":
                    {
                        var projectionParameters = new TransverseMercator
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN,
                                                       ZoneWidth = (string.Equals(projectionInfo.Transform.Name, "tmerc") ? 3.0 : 6.0).ToAngle(angularUnit),
                                                       Scale = projectionInfo.ScaleFactor
                                                   };

                        return projectionParameters;
                    }

                case "utm":
                    {
                        // A UTM definition without a zone number cannot be described, so null is
                        // returned instead of a guessed zone.
                        if (!projectionInfo.Zone.HasValue)
                        {
                            return null;
                        }

                        var projectionParameters = new Utm
                                                   {
                                                       ZoneNumber = projectionInfo.Zone.Value,
                                                       Hemisphere = projectionInfo.IsSouth ? Hemisphere.South : Hemisphere.North
                                                   };

                        return projectionParameters;
                    }

                case "Hotine_Oblique_Mercator":
                case "omerc":
                    {
                        var projectionParameters = new ObliqueMercator
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(angularUnit) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(angularUnit) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(angularUnit) : double.NaN,
                                                       Angle = projectionInfo.alpha.HasValue ? projectionInfo.alpha.Value.ToRawAngle(angularUnit) : double.NaN,
                                                       AngleKind = AngleKind.AlphaC,
                                                       Scale = projectionInfo.ScaleFactor
                                                   };

                        return projectionParameters;
                    }

                case "Stereographic_North_Pole":
                case "stere":
                    {
                        var projectionParameters = new PolarStereographic
                                                   {
                                                       FalseE = projectionInfo.FalseEasting.HasValue ? projectionInfo.FalseEasting.Value.ToDistance(linearUnit) : double.NaN,
                                                       FalseN = projectionInfo.FalseNorthing.HasValue ? projectionInfo.FalseNorthing.Value.ToDistance(linearUnit) : double.NaN,
                                                       Phi0 = projectionInfo.LatitudeOfOrigin.HasValue ? projectionInfo.LatitudeOfOrigin.Value.ToLatitude(AngularUnit.DecimalDegrees) : double.NaN,
                                                       Lambda0 = projectionInfo.LongitudeOfCenter.HasValue ? projectionInfo.LongitudeOfCenter.Value.ToLongitude(AngularUnit.DecimalDegrees) : projectionInfo.CentralMeridian.HasValue ? projectionInfo.CentralMeridian.Value.ToLongitude(AngularUnit.DecimalDegrees) : double.NaN,
                                                       Scale = projectionInfo.ScaleFactor
                                                   };

                        return projectionParameters;
                    }
            }

            // Reached by any projection name not listed above, such as an Albers or azimuthal
            // projection, which therefore produces no projection.
            return null;
        }

        /// <summary>
        /// Converts a DotSpatial Spheroid, passed as object, into the domain Ellipsoid. An argument
        /// of any other type makes the cast throw. Whichever of the semi-major axis or flattening
        /// is missing is derived from the polar radius. When neither can be derived, the result
        /// comes from the name table instead, which returns null for unknown names.
        /// </summary>
        private static Ellipsoid CreateEllipsoid(object spheroid)
        {
            if (spheroid == null)
            {
                return null;
            }

            var dotSpatialSpheroid = (Spheroid)spheroid;
            var ellipsoid = new Ellipsoid { Name = dotSpatialSpheroid.Name };

            if (!double.IsNaN(dotSpatialSpheroid.EquatorialRadius))
            {
                ellipsoid.SemiMajorAxis = dotSpatialSpheroid.EquatorialRadius;
            }

            if (!double.IsNaN(dotSpatialSpheroid.InverseFlattening))
            {
                // DotSpatial keeps the inverse flattening. For example 298.257223563 gives f = 1 /
                // 298.257223563 ≈ 0.0033528107.
                ellipsoid.Flattening = 1.0 / dotSpatialSpheroid.InverseFlattening;
            }

            // The axis is NaN here only if the spheroid had no equatorial radius and Ellipsoid
            // starts with NaN. The equatorial radius is then rebuilt from b and f.
            if (double.IsNaN(ellipsoid.SemiMajorAxis))
            {
                if (double.IsNaN(ellipsoid.Flattening) || double.IsNaN(dotSpatialSpheroid.PolarRadius))
                {
                    return CreateEllipsoid(dotSpatialSpheroid.Name);
                }

                // From b = a(1 − f). For example, b = 6356752.314 with f ≈ 0.0033528107 gives a =
                // 6356752.314 / 0.99664719 ≈ 6378137.0.
                ellipsoid.SemiMajorAxis = dotSpatialSpheroid.PolarRadius / (1.0 - ellipsoid.Flattening);
            }

            // With both values now known, the polar radius is not consulted, even if it disagrees
            // with them.
            if (!double.IsNaN(ellipsoid.Flattening))
            {
                return ellipsoid;
            }

            if (double.IsNaN(ellipsoid.SemiMajorAxis) || double.IsNaN(dotSpatialSpheroid.PolarRadius))
            {
                return CreateEllipsoid(dotSpatialSpheroid.Name);
            }

            // Inverse of the relation above. For example, a = 6378137.0 and b = 6356752.314 give f
            // ≈ 0.0033528.
            ellipsoid.Flattening = 1.0 - dotSpatialSpheroid.PolarRadius / ellipsoid.SemiMajorAxis;
            return ellipsoid;
        }

        /// <summary>
        /// Builds a Bursa-Wolf Helmert transform from a ToWGS84 array, passed as object and cast to
        /// double[]. Three values give a pure shift with zero rotation and a scale of exactly 1.
        /// Seven values add rotations and a scale change. Any length from 4 to 6, or above 7, uses
        /// only the first three values.
        /// </summary>
        private static IHelmert3D CreateTransformationParameters(object toWGS84)
        {
            if (toWGS84 == null || ((double[])toWGS84).Length < 3)
            {
                return null;
            }

            var parameters = (double[])toWGS84;
            var transformationParameters = new Helmert3D { HeightKind = HeightKind.Orthometric };
            transformationParameters.Shift = new Vector3D(parameters[0], parameters[1], parameters[2]);
            // Rotation and scale are reset before the length check, so a three-value array can
            // never inherit the seven-value settings.
            transformationParameters.Rotation = Vector3D.Zero;
            transformationParameters.RotationOrigin = Vector3D.Zero;
            transformationParameters.ModelKind = TransformationModelKind.BursaWolf;
            transformationParameters.Scale = 1.0;
            if (parameters.Length == 7)
            {
                // Rotations arrive in arc-seconds and are divided by 3600 to get degrees before
                // conversion. For example, 0.36″ becomes 0.0001°.
                transformationParameters.Rotation = new Vector3D((parameters[3] / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees), (parameters[4] / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees), (parameters[5] / 3600.0).ToRawAngle(AngularUnit.DecimalDegrees));
                // The seventh value is a scale difference in parts per million, converted to a
                // multiplier by PPM.PPMToScale.
                transformationParameters.Scale = PPM.PPMToScale(parameters[6]);
            }

            return transformationParameters;
        }

        /// <summary>
        /// Takes the spheroid from the parsed datum and returns null when the file defines no datum
        /// or no spheroid.
        /// </summary>
        private Ellipsoid CreateEllipsoid(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                return null;
            }

            GeographicInfo geographicInfo = ProjectionInfo.GeographicInfo;
            object spheroid = geographicInfo != null && geographicInfo.Datum != null ? geographicInfo.Datum.Spheroid : null;

            Ellipsoid ellipsoid = CreateEllipsoid(spheroid);
            if (ellipsoid == null)
            {
                return null;
            }

            // The ref argument lets the catalog replace the built ellipsoid with its own matching
            // entry. The boolean result is not checked, so whatever the variable holds afterwards
            // is returned.
            EllipsoidManager.Instance.TryGetEllipsoid(catalogOperationUnit, ref ellipsoid);
            return ellipsoid;
        }

        private Projection CreateProjection(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                return null;
            }

            if (!ProjectionInfo.IsValid)
            {
                return null;
            }

            // The angular unit passed here is always decimal degrees, not the unit read from
            // GEOGCS. Only the linear unit from the file takes part.
            IProjectionParam projectionParameters = CreateProjectionParameters(ProjectionInfo, LinearUnit, AngularUnit.DecimalDegrees);
            if (projectionParameters == null)
            {
                return null;
            }

            string projectionName = ProjectionInfo.Transform != null ? ProjectionInfo.Transform.Name : null;
            if (projectionName == null)
            {
                projectionName = ProjectionInfo.Name;
            }

            var projection = new Projection { Name = projectionName };
            projection.ProjectionParam = projectionParameters;
            // As with the ellipsoid, the catalog may substitute its own projection through the ref
            // argument, and the call's result is ignored.
            ProjectionManager.Instance.TryGetProjection(catalogOperationUnit, ref projection);
            return projection;
        }

        private Transformation CreateTransformation(ICatalogOperationUnit catalogOperationUnit)
        {
            if (catalogOperationUnit == null)
            {
                return null;
            }

            GeographicInfo geographicInfo = ProjectionInfo.GeographicInfo;
            // DotSpatial exposes the datum's ToWGS84 values as a double array. A null array, or
            // one shorter than three values, yields no transformation.
            double[] toWGS84 = geographicInfo != null && geographicInfo.Datum != null ? geographicInfo.Datum.ToWGS84 : null;
            IHelmert3D transformationParameters = CreateTransformationParameters(toWGS84);
            if (transformationParameters == null)
            {
                return null;
            }

            var transformation = new Transformation();
            // The transformation is named after the geographic system, or after the projected
            // system when no geographic name exists.
            string datumName = ProjectionInfo.GeographicInfo != null ? ProjectionInfo.GeographicInfo.Name : null;
            if (datumName == null)
            {
                datumName = ProjectionInfo.Name;
            }

            transformation.Name = datumName;
            transformation.TransformationParam = (ITransformationParam)transformationParameters;
            // Lets the catalog substitute a stored transformation of the same kind. The local one
            // is returned when the variable is left unchanged.
            TransformationManager.Instance.TryGetTransformation(catalogOperationUnit, ref transformation);
            return transformation;
        }
    }
}
