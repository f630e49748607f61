/*
 * Holds the settings of one projection record, built from text that Conversion.GetFieldHeaders
 * splits into a name-to-text dictionary. Parse looks up each known field name and copies its value
 * into the matching property. Numbers are read with the invariant culture, and enum values are
 * accepted only when they match a declared member. A field that is missing or fails to parse keeps
 * its starting value: NaN for the doubles set in the constructor, the zero value for the enums,
 * false for Rectify and null for the file names. Every setter is private, so code outside the
 * class can only fill a record through Parse.
 */
using Alrinor.Sprout.Geomatics.Level;
using System;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;
using System.Collections.Generic;
using System.Globalization;
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    internal sealed class ExtendedProjectionRecord
    {
        /// <summary>
        /// Set only from the "ProjectionIndicatorDenmark" field, and only when that number is a
        /// declared member of LocationIndicatorDenmark.
        /// </summary>
        public LocationIndicatorDenmark Area
        {
            get
            {
                return this.area;
            }
            private set
            {
                this.area = value;
            }
        }
        public AzimuthFormat AzimuthFormat
        {
            get
            {
                return this.azimuthFormat;
            }
            private set
            {
                this.azimuthFormat = value;
            }
        }
        public string FileNameOne
        {
            get
            {
                return this.fileNameOne;
            }
            private set
            {
                this.fileNameOne = value;
            }
        }
        public string FileNameTwo
        {
            get
            {
                return this.fileNameTwo;
            }
            private set
            {
                this.fileNameTwo = value;
            }
        }
        public double HeightOfOrigin
        {
            get
            {
                return this.heightOfOrigin;
            }
            private set
            {
                this.heightOfOrigin = value;
            }
        }
        public double LatitudeOfOrigin
        {
            get
            {
                return this.latitudeOfOrigin;
            }
            private set
            {
                this.latitudeOfOrigin = value;
            }
        }
        public double LongitudeOfOrigin
        {
            get
            {
                return this.longitudeOfOrigin;
            }
            private set
            {
                this.longitudeOfOrigin = value;
            }
        }
        public double OrientationOne
        {
            get
            {
                return this.orientationOne;
            }
            private set
            {
                this.orientationOne = value;
            }
        }
        public double OrientationTwo
        {
            get
            {
                return this.orientationTwo;
            }
            private set
            {
                this.orientationTwo = value;
            }
        }
        public OriginCenter OriginCenter
        {
            get
            {
                return this.originCenter;
            }
            private set
            {
                this.originCenter = value;
            }
        }
        public double OriginEast
        {
            get
            {
                return this.originEast;
            }
            private set
            {
                this.originEast = value;
            }
        }
        public double OriginElevation
        {
            get
            {
                return this.originElevation;
            }
            private set
            {
                this.originElevation = value;
            }
        }
        public double OriginNorth
        {
            get
            {
                return this.originNorth;
            }
            private set
            {
                this.originNorth = value;
            }
        }
        /// <summary>
        /// Becomes true only when the "Q9" field holds the word True in any letter case.
        /// </summary>
        public bool Rectify
        {
            get
            {
                return this.rectify;
            }
            private set
            {
                this.rectify = value;
            }
        }
        /// <summary>
        /// Stays NaN unless a "Scale" field parses, so callers can tell a missing scale apart from
        /// a real 0.
        /// </summary>
        public double ScaleFactor
        {
            get
            {
                return this.scaleFactor;
            }
            private set
            {
                this.scaleFactor = value;
            }
        }
        public ProjectionType TypeOfProjection
        {
            get
            {
                return this.typeOfProjection;
            }
            private set
            {
                this.typeOfProjection = value;
            }
        }
        private LocationIndicatorDenmark area;
        private AzimuthFormat azimuthFormat;
        private string fileNameOne;
        private string fileNameTwo;
        /// <summary>
        /// The double fields below start as NaN, which means "not supplied". Test them with
        /// double.IsNaN, because NaN never compares equal to anything, itself included.
        /// </summary>
        private double heightOfOrigin;
        private double latitudeOfOrigin;
        private double longitudeOfOrigin;
        private double orientationOne;
        private double orientationTwo;
        private OriginCenter originCenter;
        private double originEast;
        private double originElevation;
        private double originNorth;
        private bool rectify;
        private double scaleFactor;
        private ProjectionType typeOfProjection;
        /// <summary>
        /// Returns null when the input is null or empty, or when GetFieldHeaders returns null.
        /// Otherwise it always returns a record, even when none of the expected field names is
        /// present. In that case every property keeps its starting value.
        /// </summary>
        public static ExtendedProjectionRecord Parse(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            // Each later step reads a raw text value from this dictionary by field name, so the
            // order of the lookups does not change the result.
            Dictionary<string, string> fieldHeaders = Conversion.GetFieldHeaders(value);
            if (fieldHeaders == null)
            {
                return null;
            }
            ExtendedProjectionRecord record = new ExtendedProjectionRecord();
            string text;
            int intValue;
            double doubleValue;
            // With NumberStyles.Any, int.TryParse also accepts padding, signs and a decimal point
            // followed by zero digits. For example, " 2.0 " gives 2, while "2.5" fails.
            // Enum.IsDefined rejects any number that parses but is not a declared member, so "99"
            // leaves TypeOfProjection at its default.
            if (fieldHeaders.TryGetValue("Projection", out text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue) && Enum.IsDefined(typeof(ProjectionType), intValue))
            {
                record.TypeOfProjection = (ProjectionType)intValue;
            }
            // The invariant culture uses '.' as the decimal mark. NumberStyles.Any also allows ','
            // as a thousands separator, so "52,1" is read as 521, not 52.1.
            if (fieldHeaders.TryGetValue("Latitude", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.LatitudeOfOrigin = doubleValue;
            }
            if (fieldHeaders.TryGetValue("Longitude", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.LongitudeOfOrigin = doubleValue;
            }
            // This field feeds HeightOfOrigin. The separate "Origin_Height" field below feeds
            // OriginElevation, and neither one overwrites the other.
            if (fieldHeaders.TryGetValue("Hoogte", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.HeightOfOrigin = doubleValue;
            }
            if (fieldHeaders.TryGetValue("Noord", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.OriginNorth = doubleValue;
            }
            if (fieldHeaders.TryGetValue("Oost", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.OriginEast = doubleValue;
            }
            if (fieldHeaders.TryGetValue("Origin_Height", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.OriginElevation = doubleValue;
            }
            if (fieldHeaders.TryGetValue("Scale", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.ScaleFactor = doubleValue;
            }
            // "Orient" fills OrientationOne and "OrientMerk" fills OrientationTwo. Each value is
            // stored exactly as parsed, with no unit conversion.
            if (fieldHeaders.TryGetValue("Orient", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.OrientationOne = doubleValue;
            }
            if (fieldHeaders.TryGetValue("OrientMerk", out text) && double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out doubleValue))
            {
                record.OrientationTwo = doubleValue;
            }
            // Uses the same parse-then-IsDefined check as the projection type, so an undefined
            // number leaves OriginCenter at its zero value.
            if (fieldHeaders.TryGetValue("Q6", out text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue) && Enum.IsDefined(typeof(OriginCenter), intValue))
            {
                record.OriginCenter = (OriginCenter)intValue;
            }
            // The same check applies here. A value that is not a declared AzimuthFormat member is
            // ignored and no error is raised.
            if (fieldHeaders.TryGetValue("Q7", out text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue) && Enum.IsDefined(typeof(AzimuthFormat), intValue))
            {
                record.AzimuthFormat = (AzimuthFormat)intValue;
            }
            // Only the word True is accepted, in any letter case. Text such as "1", "yes" or
            // "False" leaves Rectify at false.
            if (fieldHeaders.TryGetValue("Q9", out text) && text.Equals("True", StringComparison.InvariantCultureIgnoreCase))
            {
                record.Rectify = true;
            }
            if (fieldHeaders.TryGetValue("ProjectionIndicatorDenmark", out text) && int.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out intValue) && Enum.IsDefined(typeof(LocationIndicatorDenmark), intValue))
            {
                record.Area = (LocationIndicatorDenmark)intValue;
            }
            // The file names are copied exactly as found, with no trimming or checks. An empty
            // field gives an empty string, while a missing field leaves the property null.
            if (fieldHeaders.TryGetValue("NAD1", out text))
            {
                record.FileNameOne = text;
            }
            if (fieldHeaders.TryGetValue("NAD2", out text))
            {
                record.FileNameTwo = text;
            }
            // Fields that failed to parse produce no error and are not reported. Callers learn
            // about them only through the starting values left in place.
            return record;
        }
        /// <summary>
        /// Sets every double to NaN so that a field missing from the parsed text can be told apart
        /// from a real zero. Without this, a missing "Scale" would read as a scale factor of 0. The
        /// enums, Rectify and the file names are left at their language defaults.
        /// </summary>
        public ExtendedProjectionRecord()
        {
            this.heightOfOrigin = double.NaN;
            this.latitudeOfOrigin = double.NaN;
            this.longitudeOfOrigin = double.NaN;
            this.orientationOne = double.NaN;
            this.orientationTwo = double.NaN;
            this.originEast = double.NaN;
            this.originElevation = double.NaN;
            this.originNorth = double.NaN;
            this.scaleFactor = double.NaN;
        }
    }
}
