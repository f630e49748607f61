using System;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using System.Collections.Generic;
using System.Globalization;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Represents a Projection Record.
    /// </summary>
    internal sealed class ProjectionRecord
    {
        /// <summary>
        /// Gets the Projection Height of Origin (HH)
        /// </summary>
        /// <remarks>
        /// Projection Height of Origin (HH) specifies the height of the point above or below the projection surface. 
        /// This value is used in the reduced distance computations.
        /// </remarks>
        public double HeightOfOrigin { get; private set; }

        /// <summary>
        /// Gets the Projection Latitude of Origin (K) 
        /// </summary>
        /// <remarks>
        /// Projection Latitude of Origin (K) specifies the origin of the projection in latitude units.
        /// </remarks>
        public double LatitudeOfOrigin { get; private set; }

        /// <summary>
        /// Gets the Projection Longitude of Origin (M)
        /// </summary>
        /// <remarks>
        /// Projection Longitude of Origin (M) specifies the origin of the projection in longitude units.
        /// </remarks>
        public double LongitudeOfOrigin { get; private set; }

        /// <summary>
        /// Gets the Projection Orientation One (P)
        /// </summary>
        /// <remarks>
        /// Projection Orientation One (P) specifies the first orientation of the projection.
        /// </remarks>
        public double OrientationOne { get; private set; }

        /// <summary>
        /// Gets the Projection Orientation Two (P)
        /// </summary>
        /// <remarks>
        /// Projection Orientation Two (P) specifies the second orientation of the projection.
        /// </remarks>
        public double OrientationTwo { get; private set; }

        /// <summary>
        /// Gets the Projection Origin of Origin East (EO)
        /// </summary>
        /// <remarks>
        /// Projection Origin of Origin East (EO) specifies the Grid or X component of the X-Y coordinate of the 
        /// projection's origin.
        /// </remarks>
        public double OriginEast { get; private set; }

        /// <summary>
        /// Gets the Projection Origin Elevation (EO)
        /// </summary>
        /// <remarks>
        /// Projection Origin Elevation (EO) specifies the elevation of the plane that contains the projection's origin.
        /// </remarks>
        public double OriginElevation { get; private set; }

        /// <summary>
        /// Gets the Projection Origin of Origin North (N)
        /// </summary>
        /// <remarks>
        /// Projection Origin of Origin North (N) specifies the Grid or Y component of the origin of the projection.
        /// </remarks>
        public double OriginNorth { get; private set; }

        /// <summary>
        /// Gets the Projection Scale Factor (S)
        /// </summary>
        /// <remarks>
        /// Projection Scale Factor (S) specifies the value by which distances are multiplied by for conversion
        /// to the grid projection.
        /// </remarks>
        public double ScaleFactor { get; private set; }

        /// <summary>
        /// Gets the Projection Type of Projection (T)
        /// </summary>
        /// <remarks>
        ///                                   Projection Types of PROJECTION RECORD
        ///   +--------------------------------------------------------------------------+
        ///   |                                                                          |
        ///   |    1 - Agostino Codazzi*2       25 - Universal Transverse Mercator      |
        ///   |    2 - Azimuthal Equidistant*1  26 - Van Der Grinten                    |
        ///   |    3 - Cassini-Soldner          27 - Laborde Madagascar                 |
        ///   |    4 - Equidistant Conic        30 - Hungarian Modified Stereographic   |
        ///   |    5 - Gauss-Conform            31 - Double Stereographic               |
        ///   |    6 - Gauss Lambert            50 - GK Abbeviated                         |
        ///   |    7 - Hotine Oblique Mercator  51 - Bavarian Central Zone               |
        ///   |    9 - Krovak                   52 - Bavarian North Zone                |
        ///   |   10 - Krovak East North        53 - Bavarian South Zone                |
        ///   |   11 - Lambert Conic Alternate                                          |
        ///   |   12 - Lambert Conic Conformal  56 - Alrinor Lambert 1                    |
        ///   |   13 - Lambert Conic East North 57 - Alrinor Lambert 2                    |
        ///   |   14 - Lambert Conic West Point 58 - Alrinor Lambert 3                    |
        ///   |   15 - Local Cartesian          59 - Alrinor Lambert 4                    |
        ///   |   16 - Local Cartesian Rotated  60 - Alrinor Lambert 5                    |
        ///   |   11 - Malaysian Cartesian      61 - Alrinor Lambert 6                    |
        ///   |   18 - Mercator                 62 - Alrinor Lambert 7                    |
        ///   |   19 - Mercator Variant A       63 - Alrinor Lambert 8                    |
        ///   |   20 - Modified Lambert Conic   64 - Alrinor East North                   |
        ///   |   21 - Modified Lambert Conic   65 - Alrinor Mercator                     |
        ///   |   22 - Modified Polyconic       66 - Alrinor Stereographic                |
        ///   |   23 - Polar Stereographic      67 - Alrinor West North                   |
        ///   |    4 - Polyconic                68 - Alrinor Custom                       |
        ///   |                                                                          |
        ///   +--------------------------------------------------------------------------+
        /// 
        /// NOTE:
        /// 
        ///   *1: See chapter Azimuthal Equidistant.
        ///   *2: See chapter Codazzi.
        /// 
        /// </remarks>
        public ProjectionType TypeOfProjection { get; private set; }

        /// <summary>
        /// Parses the given string and creates a coordinate systems Projection Record
        /// </summary>
        /// <param name="value">This string should contain a valid Projection Record</param>
        /// <returns>Returns a Projection Record object</returns>
        public static ProjectionRecord Parse(string value)
        {
            // Null or empty input gives null instead of a record with every value unset, so
            // callers must check for null.
            if (String.IsNullOrEmpty(value))
                return null;

            // A null result from the field splitter also gives null. An input that splits into
            // fields but has none of the known keys still returns a record, with every double NaN
            // and the type at its default.
            Dictionary<string, string> fields = Conversion.GetFieldHeaders(value);
            if (fields == null)
                return null;

            // Every double property starts as NaN in the constructor, so a field that is absent or
            // fails to parse stays NaN rather than reading as zero. Callers should test with
            // Double.IsNaN, since NaN never compares equal to itself.
            ProjectionRecord projectionRecord = new ProjectionRecord();

            // Type of Projection -- T
            string type;
            // When T is missing, unparsable or not a defined enum member, TypeOfProjection keeps
            // the default of ProjectionType, which is whatever member has the value 0, or an
            // undefined 0 if there is none. It is never NaN like the other properties.
            if (fields.TryGetValue("T", out type))
            {
                int p;
                // NumberStyles.Any accepts thousands separators, currency symbols, exponents and
                // parentheses, so "1,2" reads as 12. A fractional value such as "12.5" fails here
                // and leaves the type unset.
                if (Int32.TryParse(type, NumberStyles.Any, CultureInfo.InvariantCulture, out p))
                {
                    // Enum.IsDefined rejects codes with no named member, so an unknown projection
                    // code from the file is dropped instead of being cast into an out-of-range
                    // enum value.
                    if(Enum.IsDefined(typeof(ProjectionType), p))
                        projectionRecord.TypeOfProjection = (ProjectionType)p;
                }
            }

            // Origin East -- EO
            string EO;
            if (fields.TryGetValue("EO", out EO))
            {
                double doub;
                // InvariantCulture keeps '.' as the decimal separator whatever the machine locale
                // is, so "1.5" is always one and a half. With NumberStyles.Any a ',' is read as a
                // thousands separator, so "1,5" parses as 15.
                if (Double.TryParse(EO, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.OriginEast = doub;
            }

            // Origin North -- N
            string N;
            if (fields.TryGetValue("N", out N))
            {
                double doub;
                if (Double.TryParse(N, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.OriginNorth = doub;
            }

            // Scale Factor -- S
            string S;
            if (fields.TryGetValue("S", out S))
            {
                double doub;
                if (Double.TryParse(S, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.ScaleFactor = doub;
            }

            // Latitude of Origin -- K
            string K;
            if (fields.TryGetValue("K", out K))
            {
                double doub;
                if (Double.TryParse(K, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.LatitudeOfOrigin = doub;
            }

            // Height of Origin -- HH
            string HH;
            if (fields.TryGetValue("HH", out HH))
            {
                double doub;
                if (Double.TryParse(HH, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.HeightOfOrigin = doub;
            }

            // First Orientation -- P
            string P;
            // The P and P2 keys are read separately. The first orientation comes from P and the
            // second from P2.
            if (fields.TryGetValue("P", out P))
            {
                double doub;
                if (Double.TryParse(P, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.OrientationOne = doub;
            }

            // Second Orientation -- P
            string P2;
            if (fields.TryGetValue("P2", out P2))
            {
                double doub;
                if (Double.TryParse(P2, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.OrientationTwo = doub;
            }

            // Longitude of Origin -- M
            string M;
            if (fields.TryGetValue("M", out M))
            {
                double doub;
                if (Double.TryParse(M, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.LongitudeOfOrigin = doub;
            }

            // Origin Elevation -- EOH
            string EOH;
            // The origin elevation is stored under EOH, not EO. EO holds the origin easting above.
            if (fields.TryGetValue("EOH", out EOH))
            {
                double doub;
                if (Double.TryParse(EOH, NumberStyles.Any, CultureInfo.InvariantCulture, out doub))
                    projectionRecord.OriginElevation = doub;
            }

            // Keys that are not listed above are ignored. Only the keys read here set anything.
            return projectionRecord;
        }

        /// <summary>
        /// Creates a Projection Record
        /// </summary>
        public ProjectionRecord()
        {
            // NaN marks a value that is not set. The parse methods leave it in place for any field
            // that is missing or fails to parse.
            this.HeightOfOrigin = Double.NaN;
            this.LatitudeOfOrigin = Double.NaN;
            this.LongitudeOfOrigin = Double.NaN;
            this.OrientationOne = Double.NaN;
            this.OrientationTwo = Double.NaN;
            this.OriginEast = Double.NaN;
            this.OriginElevation = Double.NaN;
            this.OriginNorth = Double.NaN;
            this.ScaleFactor = Double.NaN;
        }
    }
}
