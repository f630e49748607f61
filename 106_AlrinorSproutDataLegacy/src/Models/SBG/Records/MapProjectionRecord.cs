/*
 * Holds map projection parameters and converts them to and from a positional list of text fields.
 * Parse checks the record marker in the first field, then fills the description, the projection
 * and ellipsoid kinds and the numeric values by index. ToString writes the same fields in the same
 * order, one per line. A custom ellipsoid inserts radius and inverse flattening right after the
 * ellipsoid kind, which shifts every later field by two in both directions. Fields that fail to
 * convert keep their defaults, and written numbers are rounded to three decimals, with NaN written
 * as zero.
 */
using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;
using NLog;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    /// <summary>
    /// Plain mutable holder: any property can be set in any order, and nothing checks that the
    /// values agree with each other or with the chosen projection.
    /// </summary>
    internal sealed class MapProjectionRecord
    {
        /// <summary>
        /// Marker that ToString writes as the first line; Parse checks for the same text as a
        /// trimmed, case-insensitive prefix of the first field.
        /// </summary>
        public const string TypeCode = "// Csd data";

        /// <summary>
        /// Used only to report a first field that lacks the record marker.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private double azimuth_;

        private string description_;

        private EllipsoidKind ellipsoidKind_;

        private double inverseFalseEasting_;

        private double inverseFalseNorthing_;

        private double inverseFlattening_;

        private double originLatitude_;

        private double originLongitude_;

        private ProjectionKind projectionKind_;

        private double radius_;

        private double scale_;

        private double standardParallel1_;

        private double standardParallel2_;

        public double CenterAzimuth
        {
            get
            {
                return this.azimuth_;
            }

            set
            {
                this.azimuth_ = value;
            }
        }

        public string Description
        {
            get
            {
                return this.description_;
            }

            set
            {
                this.description_ = value;
            }
        }

        public EllipsoidKind EllipsoidKind
        {
            get
            {
                return this.ellipsoidKind_;
            }

            set
            {
                this.ellipsoidKind_ = value;
            }
        }

        public double InverseFalseEasting
        {
            get
            {
                return this.inverseFalseEasting_;
            }

            set
            {
                this.inverseFalseEasting_ = value;
            }
        }

        public double InverseFalseNorthing
        {
            get
            {
                return this.inverseFalseNorthing_;
            }

            set
            {
                this.inverseFalseNorthing_ = value;
            }
        }

        public double InverseFlattening
        {
            get
            {
                return this.inverseFlattening_;
            }

            set
            {
                this.inverseFlattening_ = value;
            }
        }

        public double OriginLatitude
        {
            get
            {
                return this.originLatitude_;
            }

            set
            {
                this.originLatitude_ = value;
            }
        }

        public double OriginLongitude
        {
            get
            {
                return this.originLongitude_;
            }

            set
            {
                this.originLongitude_ = value;
            }
        }

        public ProjectionKind ProjectionKind
        {
            get
            {
                return this.projectionKind_;
            }

            set
            {
                this.projectionKind_ = value;
            }
        }

        public double Radius
        {
            get
            {
                return this.radius_;
            }

            set
            {
                this.radius_ = value;
            }
        }

        public double Scale
        {
            get
            {
                return this.scale_;
            }

            set
            {
                this.scale_ = value;
            }
        }

        public double StandardParallel1
        {
            get
            {
                return this.standardParallel1_;
            }

            set
            {
                this.standardParallel1_ = value;
            }
        }

        public double StandardParallel2
        {
            get
            {
                return this.standardParallel2_;
            }

            set
            {
                this.standardParallel2_ = value;
            }
        }

        /// <summary>
        /// Returns null rather than throwing when the list is null, too short or missing the
        /// marker. A number or enum that fails to convert is skipped silently, so the record keeps
        /// zero or the enum default for that field. Values past the last expected index are
        /// ignored.
        /// </summary>
        public static MapProjectionRecord Parse(IList<string> values)
        {
            if (values == null)
            {
                return null;
            }

            // Twelve is the minimum length: marker, description, two kinds and eight numeric
            // fields at indexes 4 to 11.
            if (values.Count < 12)
            {
                return null;
            }

            // The marker only has to prefix the trimmed first field, so a first field of "// csd
            // data v2" is still accepted.
            if (!values[0].Trim().StartsWith("// Csd data", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("Unknow line");
                return null;
            }

            MapProjectionRecord record = new MapProjectionRecord
            {
                Description = values[1].Trim()
            };

            ProjectionKind projectionKind;
            // If the kind cannot be read, the record keeps the enum default, and that default also
            // decides below whether the custom-ellipsoid fields are expected.
            if (Conversion.TryGetFieldEnumValue<ProjectionKind>(values[2].Trim(), out projectionKind))
            {
                record.ProjectionKind = projectionKind;
            }

            EllipsoidKind ellipsoidKind;
            if (Conversion.TryGetFieldEnumValue<EllipsoidKind>(values[3].Trim(), out ellipsoidKind))
            {
                record.EllipsoidKind = ellipsoidKind;
            }

            // Offset added to every index from 4 on; it is 0 for a built-in ellipsoid and 2 for a
            // custom one.
            int addOffset = 0;

            if (record.EllipsoidKind == EllipsoidKind.Custom)
            {
                addOffset += 2;
                // A custom ellipsoid needs 14 values, because radius and inverse flattening take
                // indexes 4 and 5 ahead of the eight usual numbers.
                if (values.Count < 12 + addOffset)
                {
                    return null;
                }

                double radius;
                if (Conversion.TryGetFieldDoubleValue(values[4].Trim(), out radius))
                {
                    record.Radius = radius;
                }

                double flattening;
                if (Conversion.TryGetFieldDoubleValue(values[5].Trim(), out flattening))
                {
                    record.InverseFlattening = flattening;
                }
            }

            double inverseFalseNorthing;
            // For a custom ellipsoid this reads index 6, so a 14-value list maps false northing
            // through the second standard parallel to indexes 6 to 13.
            if (Conversion.TryGetFieldDoubleValue(values[4 + addOffset].Trim(), out inverseFalseNorthing))
            {
                record.InverseFalseNorthing = inverseFalseNorthing;
            }

            double inverseFalseEasting;
            if (Conversion.TryGetFieldDoubleValue(values[5 + addOffset].Trim(), out inverseFalseEasting))
            {
                record.InverseFalseEasting = inverseFalseEasting;
            }

            double originLongitude;
            if (Conversion.TryGetFieldDoubleValue(values[6 + addOffset].Trim(), out originLongitude))
            {
                record.OriginLongitude = originLongitude;
            }

            double scale;
            if (Conversion.TryGetFieldDoubleValue(values[7 + addOffset].Trim(), out scale))
            {
                record.Scale = scale;
            }

            double originLatitude;
            if (Conversion.TryGetFieldDoubleValue(values[8 + addOffset].Trim(), out originLatitude))
            {
                record.OriginLatitude = originLatitude;
            }

            double centerAzimuth;
            if (Conversion.TryGetFieldDoubleValue(values[9 + addOffset].Trim(), out centerAzimuth))
            {
                record.CenterAzimuth = centerAzimuth;
            }

            double standardParallel1;
            if (Conversion.TryGetFieldDoubleValue(values[10 + addOffset].Trim(), out standardParallel1))
            {
                record.StandardParallel1 = standardParallel1;
            }

            double standardParallel2;
            if (Conversion.TryGetFieldDoubleValue(values[11 + addOffset].Trim(), out standardParallel2))
            {
                record.StandardParallel2 = standardParallel2;
            }

            // A record is returned even if every numeric field failed to convert, as long as the
            // length and marker checks passed.
            return record;
        }

        /// <summary>
        /// Produces one line per field in the order Parse reads them, so splitting the text on line
        /// breaks gives a list that Parse accepts. The trailing newline adds one empty element at
        /// the end, which Parse ignores. Numbers lose precision past three decimals.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(TypeCode);

            builder.AppendLine(this.Description);

            // Enum kinds are written as their integer values with invariant culture, not as their
            // names.
            builder.AppendLine(((int)this.ProjectionKind).ToString(CultureInfo.InvariantCulture));

            builder.AppendLine(((int)this.EllipsoidKind).ToString(CultureInfo.InvariantCulture));

            // Radius and inverse flattening are written only for a custom ellipsoid, matching the
            // two-field shift in Parse; for other kinds they are left out even if set.
            if (this.EllipsoidKind == EllipsoidKind.Custom)
            {
                // NaN is written as 0.000, and "#0.000" keeps at least one integer digit and
                // exactly three decimals with a dot separator. For example, 6378137 becomes
                // "6378137.000", 0.5 becomes "0.500", and -12.34567 becomes "-12.346".
                builder.AppendLine((double.IsNaN(this.Radius) ? 0d : this.Radius).ToString("#0.000", CultureInfo.InvariantCulture));

                builder.AppendLine((double.IsNaN(this.InverseFlattening) ? 0d : this.InverseFlattening).ToString("#0.000", CultureInfo.InvariantCulture));
            }

            // These eight numbers follow in the same order Parse reads them at indexes 4 to 11
            // plus the offset.
            builder.AppendLine((double.IsNaN(this.InverseFalseNorthing) ? 0d : this.InverseFalseNorthing).ToString("#0.000", CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.InverseFalseEasting) ? 0d : this.InverseFalseEasting).ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.OriginLongitude) ? 0d : this.OriginLongitude).ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.Scale) ? 0d : this.Scale).ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.OriginLatitude) ? 0d : this.OriginLatitude).ToString("#0.000", System.Globalization.CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.CenterAzimuth) ? 0d : this.CenterAzimuth).ToString("#0.000", CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.StandardParallel1) ? 0d : this.StandardParallel1).ToString("#0.000", CultureInfo.InvariantCulture));

            builder.AppendLine((double.IsNaN(this.StandardParallel2) ? 0d : this.StandardParallel2).ToString("#0.000", CultureInfo.InvariantCulture));

            // Each line, including the last, ends with Environment.NewLine, as added by
            // AppendLine.
            return builder.ToString();
        }
    }
}
