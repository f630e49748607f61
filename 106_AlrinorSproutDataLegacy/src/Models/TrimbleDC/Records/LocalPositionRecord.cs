/*
 * Holds one fixed-width record whose type code is "53": a point name, latitude, longitude,
 * ellipsoidal height, feature code, GPS method and classification. It converts between that record
 * and a line of text. Parse reads each column by offset and width through the Conversion helpers,
 * and ToString writes the columns back in the same order and at the same widths. The double fields
 * start as NaN, so a value that was never set is written as 16 blanks rather than as zero.
 */
using System;
using System.Text;
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Records
{
    internal sealed class LocalPositionRecord : IDcRecord
    {
        /// <summary>
        /// TypeCode returns this same literal separately, so the two must be kept equal.
        /// </summary>
        internal const string Keyword = "53";
        private long m_recordId;
        private Classification m_classification;
        private string m_derivationCode;
        private double m_ellipsoidalHeight;
        private string m_featureCode;
        private GpsMethod m_gpsMethod;
        private double m_latitude;
        private double m_longitude;
        private string m_pointName;

        public LocalPositionRecord()
        {
            // NaN marks "no value"; ToString checks for it to emit a blank column.
            m_ellipsoidalHeight = Double.NaN;
            m_latitude = Double.NaN;
            m_longitude = Double.NaN;
        }

        public long RecordId
        {
            get { return m_recordId; }
            set { m_recordId = value; }
        }

        public Classification Classification
        {
            get { return m_classification; }
            set { m_classification = value; }
        }

        public string DerivationCode
        {
            get { return m_derivationCode; }
            set { m_derivationCode = value; }
        }

        public double EllipsoidalHeight
        {
            get { return m_ellipsoidalHeight; }
            set { m_ellipsoidalHeight = value; }
        }

        public string FeatureCode
        {
            get { return m_featureCode; }
            set { m_featureCode = value; }
        }

        public GpsMethod GpsMethod
        {
            get { return m_gpsMethod; }
            set { m_gpsMethod = value; }
        }

        public double Latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }

        public double Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }

        public string PointName
        {
            get { return m_pointName; }
            set { m_pointName = value; }
        }

        public string TypeCode
        {
            get { return "53"; }
        }

        /// <summary>
        /// Returns null for null or empty input. Otherwise it returns a record where each field
        /// whose read fails keeps its default: NaN for doubles, null for strings, and the enum
        /// default for GPS method and classification. The columns are 0-1 type code (not read), 2-3
        /// derivation code, 4-19 point name, 20-35 latitude, 36-51 longitude, 52-67 height, 68-83
        /// feature code, 84 GPS method and 85 classification. For example, latitude at offset 20
        /// with width 16 ends at column 35, so longitude starts at 36.
        /// </summary>
        public static LocalPositionRecord Parse(string value, int currentLineNumber)
        {
            if (String.IsNullOrEmpty(value)) return null;

            LocalPositionRecord result = new LocalPositionRecord();
            // The record id is the caller's line number, not a value taken from the text.
            result.RecordId = currentLineNumber;

            String natDerivedStr;
            if (Conversion.TryGetFieldValue(value, 2, 2, out natDerivedStr))
                result.DerivationCode = natDerivedStr;

            String pointNameStr;
            if (Conversion.TryGetFieldValue(value, 4, 16, out pointNameStr))
                result.PointName = pointNameStr;

            Double latitudeVal;
            if (Conversion.TryGetFieldDoubleValue(value, 20, 16, out latitudeVal))
                result.Latitude = latitudeVal;

            Double longitudeVal;
            if (Conversion.TryGetFieldDoubleValue(value, 36, 16, out longitudeVal))
                result.Longitude = longitudeVal;

            Double ellH_M;
            if (Conversion.TryGetFieldDoubleValue(value, 52, 16, out ellH_M))
                result.EllipsoidalHeight = ellH_M;

            String featureCodeStr;
            if (Conversion.TryGetFieldValue(value, 68, 16, out featureCodeStr))
                result.FeatureCode = featureCodeStr;

            String gpsMethodStr;
            if (Conversion.TryGetFieldValue(value, 84, 1, out gpsMethodStr))
                result.GpsMethod = Conversion.ToGpsMethod(gpsMethodStr);

            String classificationStr;
            if (Conversion.TryGetFieldValue(value, 85, 1, out classificationStr))
                result.Classification = Conversion.ToClassification(classificationStr);

            return result;
        }

        /// <summary>
        /// The output order and widths mirror the offsets in Parse, so any change to one must be
        /// made in the other.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(TypeCode.PadRight(2));
            builder.Append((DerivationCode ?? String.Empty).PadRight(2));
            builder.Append((PointName ?? String.Empty).PadRight(16));

            // The literal is 16 spaces, the same width as the numeric column it replaces.
            builder.Append(Double.IsNaN(Latitude) ? "                " : Conversion.ToString(Latitude, 16));
            builder.Append(Double.IsNaN(Longitude) ? "                " : Conversion.ToString(Longitude, 16));
            builder.Append(Double.IsNaN(EllipsoidalHeight) ? "                " : Conversion.ToString(EllipsoidalHeight, 16));
            builder.Append((FeatureCode ?? String.Empty).PadRight(16));
            // These two values get no padding here, while Parse expects exactly one character for
            // each.
            builder.Append(Conversion.ToString(GpsMethod));
            builder.Append(Conversion.ToString(Classification));

            return builder.ToString();
        }
    }
}
