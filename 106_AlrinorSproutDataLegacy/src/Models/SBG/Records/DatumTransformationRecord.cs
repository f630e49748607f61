/*
 * Reads and writes a nine-value record holding a datum transformation: three shifts, three
 * rotations, a scale and a description. Parse validates the count and the leading type code, then
 * fills each number independently, so one unreadable value does not reject the record. ToString
 * writes the code line and the same eight values in the same order, printing each number with a
 * sign and three decimals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;
using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.SBG.Records
{
    internal sealed class DatumTransformationRecord
    {
        #region FIELDS

        public const string TypeCode = "// Gtr data";

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private string m_description;
        private double m_rotationX;
        private double m_rotationY;
        private double m_rotationZ;
        private double m_scale;
        private double m_shiftX;
        private double m_shiftY;
        private double m_shiftZ;

        #endregion FIELDS

        #region PROPERTIES

        public string Description
        {
            get => m_description;
            set => m_description = value;
        }

        public double RotationX
        {
            get => m_rotationX;
            set => m_rotationX = value;
        }

        public double RotationY
        {
            get => m_rotationY;
            set => m_rotationY = value;
        }

        public double RotationZ
        {
            get => m_rotationZ;
            set => m_rotationZ = value;
        }

        public double Scale
        {
            get => m_scale;
            set => m_scale = value;
        }

        public double ShiftX
        {
            get => m_shiftX;
            set => m_shiftX = value;
        }

        public double ShiftY
        {
            get => m_shiftY;
            set => m_shiftY = value;
        }

        public double ShiftZ
        {
            get => m_shiftZ;
            set => m_shiftZ = value;
        }

        #endregion PROPERTIES

        #region STATIC FUNCTIONS

        /// <summary>
        /// Expected order: type code, ShiftX, ShiftY, ShiftZ, RotationX, RotationY, RotationZ,
        /// Scale, description. A null list gives null without logging, and a count other than nine
        /// or a wrong code gives null after a debug log entry.
        /// </summary>
        public static DatumTransformationRecord Parse(IList<string> values)
        {
            // BEGIN VALIDATE PARAMETERS

            if (values == null)
            {
                return null;
            }

            if (values.Count != 9)
            {
                Logger.Debug("Invalid count of Gtr Data parameters.");
                return null;
            }

            if (!values[0].Trim().StartsWith(TypeCode, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Debug("Invalid code of Gtr Data parameters");
                return null;
            }

            // END VALIDATE PARAMETERS

            var record = new DatumTransformationRecord();
            // A value that fails to parse leaves its field at the double default of 0. This
            // includes Scale, which then stays 0 rather than 1.
            if (values[1].Trim().TryGetFieldDoubleValue(out var value))
            {
                record.ShiftX = value;
            }

            if (values[2].Trim().TryGetFieldDoubleValue(out var value2))
            {
                record.ShiftY = value2;
            }

            if (values[3].Trim().TryGetFieldDoubleValue(out var value3))
            {
                record.ShiftZ = value3;
            }

            if (values[4].Trim().TryGetFieldDoubleValue(out var value4))
            {
                record.RotationX = value4;
            }

            if (values[5].Trim().TryGetFieldDoubleValue(out var value5))
            {
                record.RotationY = value5;
            }

            if (values[6].Trim().TryGetFieldDoubleValue(out var value6))
            {
                record.RotationZ = value6;
            }

            if (values[7].Trim().TryGetFieldDoubleValue(out var value7))
            {
                record.Scale = value7;
            }

            // The description is kept as trimmed text with no parsing, so it may be empty.
            record.Description = values[8].Trim();
            return record;
        }

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(TypeCode);
            // NaN prints as +0.000. The custom format has a positive and a negative section, so
            // 12.3456 prints as +12.346 and -0.5 as -0.500, while zero takes the positive section
            // and prints as +0.000.
            stringBuilder.AppendLine((double.IsNaN(ShiftX) ? 0 : ShiftX).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine((double.IsNaN(ShiftY) ? 0 : ShiftY).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine((double.IsNaN(ShiftZ) ? 0 : ShiftZ).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine((double.IsNaN(RotationX) ? 0 : RotationX).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine((double.IsNaN(RotationY) ? 0 : RotationY).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            stringBuilder.AppendLine((double.IsNaN(RotationZ) ? 0 : RotationZ).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            // A NaN scale falls back to 1.0 and prints as +1.000. Only NaN is replaced, so a scale
            // that Parse left at 0 still prints +0.000.
            stringBuilder.AppendLine((double.IsNaN(Scale) ? 1.0 : Scale).ToString("+0.000;-0.000", CultureInfo.InvariantCulture));
            // A null description still produces an empty line, because AppendLine(null) writes
            // only the line terminator.
            stringBuilder.AppendLine(Description);
            return stringBuilder.ToString();
        }

        #endregion STATIC FUNCTIONS
    }
}
