/*
 * Holds the target coordinate system name, ellipsoid name, semi-major axis and flattening, and
 * renders them as a [TransferTo] block of key=value lines. The properties are plain get/set with
 * no checks, so missing values are handled only in ToString: empty strings and NaN numbers print
 * as NA.
 */
using System.Text;

using Alrinor.Sprout.Data.Legacy.Base;

using NLog;

namespace Alrinor.Sprout.Data.Legacy.Models.NGS
{
    internal sealed class BFileHeader
    {
        #region FIELDS

        private string m_coordinateSystemName;

        private string m_ellipsoidName;
        /// <summary>
        /// Stored as the flattening itself, not its inverse; ToString prints the reciprocal after
        /// the 1/ prefix.
        /// </summary>
        private double m_flattening;

        private double m_semiMajorAxis;

        #endregion FIELDS

        #region PROPERTIES

        public string CoordinateSystemName
        {
            get => m_coordinateSystemName;
            set => m_coordinateSystemName = value;
        }

        public string EllipsoidName
        {
            get => m_ellipsoidName;
            set => m_ellipsoidName = value;
        }

        public double Flattening
        {
            get => m_flattening;
            set => m_flattening = value;
        }

        public double SemiMajorAxis
        {
            get => m_semiMajorAxis;
            set => m_semiMajorAxis = value;
        }

        #endregion PROPERTIES

        public override string ToString()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("[TransferTo]");
            stringBuilder.AppendLine("CoordinateSystemName=" + (string.IsNullOrEmpty(CoordinateSystemName) ? "NA" : CoordinateSystemName));
            stringBuilder.AppendLine("EllipsoidName=" + (string.IsNullOrEmpty(EllipsoidName) ? "NA" : EllipsoidName));
            // InvariantCulture keeps a period as the decimal separator whatever the machine
            // locale. NA appears only for NaN, so the unset default of 0 prints as 0.
            stringBuilder.AppendLine("SemiMajor(m)=" + (double.IsNaN(SemiMajorAxis) ? "NA" : SemiMajorAxis.ToString(System.Globalization.CultureInfo.InvariantCulture)));
            // Example: a stored flattening of 0.0025 prints as Flattening=1/400.
            stringBuilder.AppendLine("Flattening=1/" + (double.IsNaN(Flattening) ? "NA" : (1.0 / Flattening).ToString(System.Globalization.CultureInfo.InvariantCulture)));
            return stringBuilder.ToString();
        }
    }
}
