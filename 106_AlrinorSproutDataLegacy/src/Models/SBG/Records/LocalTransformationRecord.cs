using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

using NLog;

using Alrinor.Sprout.Data.Legacy.Base;
using Alrinor.Sprout.Data.Legacy.Models.SBG.Enums;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    /// <summary>
    /// Tpf data record holding information used for local coordinate transformation.
    /// </summary>
    internal sealed class LocalTransformationRecord
    {
        /// <summary>
        /// Code string for the record type.
        /// </summary>
        public const string TypeCode = "// Tpf data";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        #region Fields

        private double a;
        private double b;
        private double c;
        private double p01;
        private double p02;
        private double p03;
        private double r11;
        private double r12;
        private double r13;
        private double r21;
        private double r22;
        private double r23;
        private double r31;
        private double r32;
        private double r33;
        private double rotationE;
        private double rotationH;
        private double rotationN;
        private double scale;
        private TransformationKind transformationKind;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalTransformationRecord"/> class.
        /// </summary>
        public LocalTransformationRecord()
        {
            // NaN marks "no plane coefficients". ToString relies on this to decide whether to
            // write the three plane lines, so a default of 0 would always emit them.
            this.A = double.NaN;
            this.B = double.NaN;
            this.C = double.NaN;
            this.TransformationKind = TransformationKind.TransformationUnknown;
            // Scale defaults to 1, so a missing or unreadable scale value means no scaling rather
            // than collapsing coordinates to zero.
            this.Scale = 1;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the plane equation A coefficient.
        /// </summary>
        public double A
        {
            get => this.a;
            set { this.a = value; }
        }

        /// <summary>
        /// Gets or sets the plane equation B coefficient.
        /// </summary>
        public double B
        {
            get => this.b;
            set { this.b = value; }
        }

        /// <summary>
        /// Gets or sets the plane equation C coefficient.
        /// </summary>
        public double C
        {
            get => this.c;
            set { this.c = value; }
        }

        /// <summary>
        /// Gets or sets the target center X coordinate.
        /// </summary>
        public double P01
        {
            get => this.p01;
            set { this.p01 = value; }
        }

        /// <summary>
        /// Gets or sets the target center Y coordinate.
        /// </summary>
        public double P02
        {
            get => this.p02;
            set { this.p02 = value; }
        }

        /// <summary>
        /// Gets or sets the target center Z coordinate.
        /// </summary>
        public double P03
        {
            get => this.p03;
            set { this.p03 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[1,1] of the rotation matrix.
        /// </summary>
        public double R11
        {
            get => this.r11;
            set { this.r11 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[1,2] of the rotation matrix.
        /// </summary>
        public double R12
        {
            get => this.r12;
            set { this.r12 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[1,3] of the rotation matrix.
        /// </summary>
        public double R13
        {
            get => this.r13;
            set { this.r13 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[2,1] of the rotation matrix.
        /// </summary>
        public double R21
        {
            get => this.r21;
            set { this.r21 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[2,2] of the rotation matrix.
        /// </summary>
        public double R22
        {
            get => this.r22;
            set { this.r22 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[2,3] of the rotation matrix.
        /// </summary>
        public double R23
        {
            get => this.r23;
            set { this.r23 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[3,1] of the rotation matrix.
        /// </summary>
        public double R31
        {
            get => this.r31;
            set { this.r31 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[3,2] of the rotation matrix.
        /// </summary>
        public double R32
        {
            get => this.r32;
            set { this.r32 = value; }
        }

        /// <summary>
        /// Gets or sets the element R[3,3] of the rotation matrix.
        /// </summary>
        public double R33
        {
            get => this.r33;
            set { this.r33 = value; }
        }

        /// <summary>
        /// Gets or sets the rotation sequence non-transformed northing.
        /// </summary>
        public double RotationE
        {
            get => this.rotationE;
            set { this.rotationE = value; }
        }

        /// <summary>
        /// Gets or sets the rotation heading.
        /// </summary>
        public double RotationH
        {
            get => this.rotationH;
            set { this.rotationH = value; }
        }

        /// <summary>
        /// Gets or sets the rotation sequence non-transformed easting.
        /// </summary>
        public double RotationN
        {
            get => this.rotationN;
            set { this.rotationN = value; }
        }

        /// <summary>
        /// Gets or sets the scale between non-transformed and post-differentiation coordinates used for the heights determination.
        /// </summary>
        public double Scale
        {
            get => this.scale;
            set { this.scale = value; }
        }

        /// <summary>
        /// Gets or sets the kind of local transformation.
        /// </summary>
        public TransformationKind TransformationKind
        {
            get => this.transformationKind;
            set { this.transformationKind = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Parse an instance of the <see cref="LocalTransformationRecord"/> class from provided values.
        /// </summary>
        /// <param name="values">
        /// A list of values.
        /// </param>
        /// <returns>
        /// An instance of the <see cref="LocalTransformationRecord"/> class if parsing has been successful, otherwise <c>null</c>.
        /// </returns>
        public static LocalTransformationRecord Parse(IList<string> values)
        {
            if (values == null)
            {
                return null;
            }

            // Too few values returns null without a log entry, unlike a wrong type code. Index 17,
            // the transformation kind, is the last field Parse requires.
            if (values.Count < 18)
            {
                return null;
            }

            // The check is a case-insensitive prefix match on the trimmed first value, so trailing
            // text after the code is accepted. The literal must stay equal to TypeCode, which
            // ToString writes as the first line.
            if (!values[0].Trim().StartsWith("// Tpf data", StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("Invalid record type.");
                return null;
            }

            var record = new LocalTransformationRecord();
            // A field that fails to convert is skipped without logging. The property keeps its
            // constructor default: 0 for the centre and matrix values, 1 for Scale, unknown for
            // the kind. A malformed line never makes Parse return null.
            if (Conversion.TryGetFieldDoubleValue(values[1].Trim(), out var p01))
            {
                record.P01 = p01;
            }

            if (Conversion.TryGetFieldDoubleValue(values[2].Trim(), out var p02))
            {
                record.P02 = p02;
            }

            if (Conversion.TryGetFieldDoubleValue(values[3].Trim(), out var p03))
            {
                record.P03 = p03;
            }

            if (Conversion.TryGetFieldDoubleValue(values[4].Trim(), out var r11))
            {
                record.R11 = r11;
            }

            if (Conversion.TryGetFieldDoubleValue(values[5].Trim(), out var r12))
            {
                record.R12 = r12;
            }

            if (Conversion.TryGetFieldDoubleValue(values[6].Trim(), out var r13))
            {
                record.R13 = r13;
            }

            if (Conversion.TryGetFieldDoubleValue(values[7].Trim(), out var r21))
            {
                record.R21 = r21;
            }

            if (Conversion.TryGetFieldDoubleValue(values[8].Trim(), out var r22))
            {
                record.R22 = r22;
            }

            if (Conversion.TryGetFieldDoubleValue(values[9].Trim(), out var r23))
            {
                record.R23 = r23;
            }

            if (Conversion.TryGetFieldDoubleValue(values[10].Trim(), out var r31))
            {
                record.R31 = r31;
            }

            if (Conversion.TryGetFieldDoubleValue(values[11].Trim(), out var r32))
            {
                record.R32 = r32;
            }

            if (Conversion.TryGetFieldDoubleValue(values[12].Trim(), out var r33))
            {
                record.R33 = r33;
            }

            // The file order is N, E, H, which differs from the alphabetical order of the
            // properties. ToString must write them in this same order.
            if (Conversion.TryGetFieldDoubleValue(values[13].Trim(), out var rotationN))
            {
                record.RotationN = rotationN;
            }

            if (Conversion.TryGetFieldDoubleValue(values[14].Trim(), out var rotationE))
            {
                record.RotationE = rotationE;
            }

            if (Conversion.TryGetFieldDoubleValue(values[15].Trim(), out var rotationH))
            {
                record.RotationH = rotationH;
            }

            if (Conversion.TryGetFieldDoubleValue(values[16].Trim(), out var scale))
            {
                record.Scale = scale;
            }

            // The kind is the last value Parse requires. If it does not convert,
            // TransformationUnknown from the constructor is kept.
            if (Conversion.TryGetFieldEnumValue<TransformationKind>(values[17].Trim(), out var kind))
            {
                record.TransformationKind = kind;
            }

            // The plane coefficients are read only when exactly 23 values are present. Values 18
            // and 19 are skipped because ToString writes two empty lines there. A count of 19 to
            // 22, or more than 23, leaves A, B and C as NaN, so the record is read as having no
            // plane.
            if (values.Count == 23)
            {
                if (Conversion.TryGetFieldDoubleValue(values[20].Trim(), out var a))
                {
                    record.A = a;
                }

                if (Conversion.TryGetFieldDoubleValue(values[21].Trim(), out var b))
                {
                    record.B = b;
                }

                if (Conversion.TryGetFieldDoubleValue(values[22].Trim(), out var c))
                {
                    record.C = c;
                }
            }

            return record;
        }

        /// <summary>
        /// Returns a <see cref="String"/> that represents the current object.
        /// </summary>
        /// <returns>
        /// A <see cref="String"/> that represents the current object.
        /// </returns>
        public override string ToString()
        {
            // The output is one value per line in the exact order Parse reads, and AppendLine uses
            // Environment.NewLine. Any change to the order or count of lines breaks reading files
            // back.
            var sb = new StringBuilder();

            sb.AppendLine(TypeCode);
            // NaN is written as 0, so the file never holds a NaN token. With E15 and the invariant
            // culture, 1234.5 becomes "1.234500000000000E+003", with 16 significant digits and a
            // '.' separator on any system locale.
            sb.AppendLine((double.IsNaN(P01) ? 0 : P01).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(P02) ? 0 : P02).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(P03) ? 0 : P03).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R11) ? 0 : R11).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R12) ? 0 : R12).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R13) ? 0 : R13).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R21) ? 0 : R21).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R22) ? 0 : R22).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R23) ? 0 : R23).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R31) ? 0 : R31).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R32) ? 0 : R32).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(R33) ? 0 : R33).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(RotationN) ? 0 : RotationN).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(RotationE) ? 0 : RotationE).ToString("E15", CultureInfo.InvariantCulture));
            sb.AppendLine((double.IsNaN(RotationH) ? 0 : RotationH).ToString("E15", CultureInfo.InvariantCulture));
            // A NaN scale is written as 1, matching the constructor default, while the other NaN
            // values are written as 0.
            sb.AppendLine((double.IsNaN(Scale) ? 1 : Scale).ToString("E15", CultureInfo.InvariantCulture));
            // The kind is written as its integer value. Renumbering TransformationKind changes the
            // meaning of files that were already written.
            sb.AppendLine(((int)TransformationKind).ToString(CultureInfo.InvariantCulture));
            // These two empty lines fill indices 18 and 19 expected by Parse, so they must stay
            // even when no plane follows.
            sb.AppendLine(string.Empty);
            sb.AppendLine(string.Empty);

            // The plane lines are written only when A and B are both set, or when C is set.
            // Otherwise the record stays at 20 lines: the type code, 17 values and 2 blanks. Parse
            // then sees a count other than 23 and leaves A, B and C as NaN. If only A or only B is
            // set and C is NaN, nothing is written and that coefficient is lost on a round trip.
            if ((!double.IsNaN(A) && !double.IsNaN(B)) || !double.IsNaN(C))
            {
                // If C alone is set, A and B are written as 0 here, so they come back as 0 rather
                // than NaN after parsing.
                sb.AppendLine((double.IsNaN(A) ? 0 : A).ToString("E15", CultureInfo.InvariantCulture));
                sb.AppendLine((double.IsNaN(B) ? 0 : B).ToString("E15", CultureInfo.InvariantCulture));
                sb.AppendLine((double.IsNaN(C) ? 0 : C).ToString("E15", CultureInfo.InvariantCulture));
            }

            return sb.ToString();
        }
        #endregion
    }
}
