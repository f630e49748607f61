/*
 * Maps calibration values between the domain enums and their ANTEX text. Each ToString writes a
 * code, and each To method reads a code back; AntexFile.ToFrequency reads the frequency code.
 * Values outside the known cases fall back to a default instead of failing.
 */
namespace Alrinor.Sprout.Data.Antex
{
    using System;
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Math.Units;

    /// <summary>
    /// The ANTEX spelling of the calibration values: PCV type, method, frequency code and angles.
    /// </summary>
    internal static class AntexConversion
    {
        internal static string ToString(AntennaCorrectionKind antennaCorrectionKind)
        {
            // Only Relative yields R; Absolute, Unknown and any other kind are all written as A.
            return antennaCorrectionKind == AntennaCorrectionKind.Relative ? "R" : "A";
        }

        internal static string ToString(AntennaCalibrationMethod method)
        {
            // Unknown writes an empty method; any other value is written as its enum name in upper
            // case.
            return method == AntennaCalibrationMethod.Unknown ? string.Empty : method.ToString().ToUpperInvariant();
        }

        internal static AntennaCalibrationMethod ToAntennaCalibrationMethod(string method)
        {
            AntennaCalibrationMethod result;
            // The parse ignores case, so an upper-case field read back from a file matches the
            // enum name; anything that fails to parse becomes Unknown.
            return Enum.TryParse(method, true, out result) ? result : AntennaCalibrationMethod.Unknown;
        }

        /// <summary>The system letter and the two-digit frequency number, e.g. G01 for GPS L1.</summary>
        internal static string ToString(GNSSFrequency gnssFrequency)
        {
            var system = gnssFrequency.System;
            // GPS and any system not listed here get G.
            var letter = system == SatelliteSystem.Glonass ? 'R' : system == SatelliteSystem.Galileo ? 'E' : system == SatelliteSystem.Beidou ? 'C'
                : system == SatelliteSystem.QZSS ? 'J' : system == SatelliteSystem.SBAS ? 'S' : system == SatelliteSystem.IRNSS ? 'I' : 'G';
            var band = gnssFrequency.FrequencyBand;
            // Galileo E5b gives E plus 07, so E07; L1 and any band not listed here get 01.
            var number = band == FrequencyBand.L2 ? "02" : band == FrequencyBand.L5 ? "05" : band == FrequencyBand.E6 ? "06"
                : band == FrequencyBand.E5b ? "07" : band == FrequencyBand.E5ab ? "08" : "01";
            return letter + number;
        }

        internal static double ToAngleInUnit(double rawAngle, AngularUnit angularUnit)
        {
            return rawAngle.ToAngleInUnit(angularUnit);
        }

        internal static double ToRawAngleInUnit(double rawAngle, AngularUnit angularUnit)
        {
            return rawAngle.ToAngleInUnit(angularUnit);
        }
    }
}
