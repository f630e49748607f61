using MAT;

/// <summary>
/// Unit conversions of the geodetic math engine that the numerics call.
/// </summary>
internal static class Stuff
{
    // Standard atmosphere: sea level pressure in millibar, lapse factor per metre and exponent.
    private const double SeaLevelPressure = 1013.25;
    private const double LapseFactor = 2.25577e-5;
    private const double Exponent = 5.25588;

    /// <summary>
    /// Converts a pressure in millibar to an elevation in millimetres, or back.
    /// </summary>
    internal static double ConvertPressure(double value, UnitPressureT from, UnitPressureT to)
    {
        if (from == to || double.IsNaN(value))
        {
            return value;
        }

        if (from == UnitPressureT.UnitPressure)
        {
            return (1.0 - System.Math.Pow(value / SeaLevelPressure, 1.0 / Exponent)) / LapseFactor * 1000.0;
        }

        return SeaLevelPressure * System.Math.Pow(1.0 - LapseFactor * value / 1000.0, Exponent);
    }
}
