using System;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Geomatics.Tps
{
    /// <summary>
    /// Provides a set of static meteo methods.
    /// </summary>
    public abstract class MeteoNumerics
    {
        /// <summary>
        /// Computes the atmospheric PPM from the given <paramref name="pressure"/>, <paramref name="temperature"/> 
        /// and <paramref name="realtiveHumidity"/>. 
        /// </summary>
        /// <param name="pressure">The pressure.</param>
        /// <param name="temperature">The temperature.</param>
        /// <param name="realtiveHumidity">The realtive humidity.</param>
        /// <returns>Atmospheric ppm</returns>
        public static double ComputeAtmosphericPPM(double pressure, double temperature, double realtiveHumidity)
        {
            var t = temperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            var p = pressure.ToPressureInUnit(PressureUnit.HectoPascal);

            // The temperature ratio is 1 + t/273.15 rather than kelvin, so at 0 °C it is exactly 1
            // and the constants below apply per unit of it.
            var tk = 1 + t / 273.15;

            // Vapor pressure from relative humidity and temperature:
            var z = 7.5 * (t / (237.3 + t)) + 0.7857;
            // RelativeHumidity is taken as a fraction, so 0.5 gives 50 and then 0.005 times the
            // saturation term 10^z.
            var e = (realtiveHumidity * 100) * 0.0001 * System.Math.Pow(10, z);

            var h = 4.126 * e / tk;

            var q = 0.29525 * p / tk;

            // The 286.34 offset makes the correction zero only for the reference weather the
            // constants imply; higher pressure lowers the ppm and more vapour raises it.
            var atmosPpm = 286.34 - (q - h);

            return atmosPpm;
        }

        /// <summary>
        /// Computes the wet temperature. 
        /// </summary>
        /// <param name="pressure">The pressure.</param>
        /// <param name="dryTemperature">The dry temperature.</param>
        /// <param name="humidity">The humidity.</param>
        /// <returns>the wet temperature.</returns>
        public static double ComputeWetTemperature(double pressure, double dryTemperature, double humidity)
        {
            double dryTemperatureInCelsius = dryTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            pressure = pressure.ToPressureInUnit(PressureUnit.HectoPascal);
            double b;
            double c;
            // The branch tests the Celsius value, like the exponent numerators.
            if (0.0 < dryTemperatureInCelsius)
            {
                b = 17.2693882;
                c = 35.86;
            }
            else
            {
                b = 21.8745584;
                c = 7.66;
            }
            double wet = dryTemperatureInCelsius;
            double num = dryTemperature;
            double num2 = 1.0001;
            // This is the saturation vapour pressure at the dry temperature; it stays fixed and
            // normalises every residual in the loop.
            double d = 6.1078 * System.Math.Exp(b * dryTemperatureInCelsius / (dryTemperature - c));
            // The Newton iteration stops once a step is below 0.0001; no iteration limit exists,
            // so a derivative near zero or a NaN step never ends the loop.
            while (System.Math.Abs(num2) > 0.0001)
            {
                double d2 = 6.1078 * System.Math.Exp(b * wet / (num - c));
                // This is the psychrometer equation: vapour pressure at the wet bulb minus the
                // pressure-dependent term for the dry-wet difference.
                double num3 = d2 - 0.00045 * (1.0 + 0.00168 * num) * ((dryTemperatureInCelsius - wet) * pressure);
                // The residual compares the target humidity, in percent, with the humidity implied
                // by the current wet-bulb guess.
                double residual = humidity * 100.0 - 100.0 * num3 / d;
                double num4 = num - c;
                double num6 = d2 * (b / num4) * (1.0 - wet / num4) + pressure * (0.00045 * (1.0 + 0.00168 * (2.0 * wet + 273.16 - dryTemperatureInCelsius)));
                num6 = -100.0 * (num6 / d);
                num2 = residual / num6;
                wet -= num2;
                // Num is kept as the wet temperature plus 273.16, so the returned value is on that
                // offset and not in Celsius.
                num = wet + 273.16;
            }
            return num;
        }

        /// <summary>
        /// Computes the relative humidity from the given <paramref name="pressure"/>, <paramref name="dryTemperature"/>
        /// and <paramref name="wetTemperature"/>.
        /// </summary>
        /// <param name="pressure">The pressure.</param>
        /// <param name="dryTemperature">The dry temperature.</param>
        /// <param name="wetTemperature">The wet temperature.</param>
        /// <returns>the relative humidity as a fraction between 0 and 1.</returns>
        public static double ComputeRelativeHumidity(double pressure, double dryTemperature, double wetTemperature)
        {
            double num2 = pressure.ToPressureInUnit(PressureUnit.HectoPascal);
            double dryTemperatureInCelsius = dryTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            double num = wetTemperature.ToTemperatureInUnit(TemperatureUnit.Celsius);
            double a;
            double c;
            // The same branch test as in ComputeWetTemperature, applied to the Celsius
            // dry temperature.
            if (0.0 < dryTemperatureInCelsius)
            {
                a = 17.2693882;
                c = 35.86;
            }
            else
            {
                a = 21.8745584;
                c = 7.66;
            }
            double num3 = 6.1078 * System.Math.Exp(a * dryTemperatureInCelsius / (dryTemperature - c));
            double num4 = 6.1078 * System.Math.Exp(a * num / (wetTemperature - c)) - 0.00045 * (1.0 + 0.00168 * wetTemperature) * (dryTemperatureInCelsius - num) * num2;
            double num5 = num4 / num3;
            // Clamping keeps the result in [0, 1] even when the wet reading exceeds the dry one or
            // the psychrometer term goes negative.
            if (num5 < 0.0)
            {
                num5 = 0.0;
            }
            if (num5 > 1.0)
            {
                num5 = 1.0;
            }
            return num5;
        }

        /// <summary>
        /// Computes the height for the given <paramref name="pressure"/>.
        /// </summary>
        /// <param name="pressure">The pressure in Pa.</param>
        /// <returns>the approximated height in meters.</returns>
        public static double ComputeHeight(double pressure)
        {
            const double g = 9.80665;
            const double gasConstant = 287.052869236100;
            const double temperature = 288.15;
            const double xLapseRate = -0.0065;
            const double xSeaLevel = 101325.0;

            // This is the standard-atmosphere exponent, about 0.190 for the lapse rate, gas
            // constant and gravity above.
            var power = (-xLapseRate * gasConstant) / g;
            var temp = pressure / xSeaLevel;
            var temp1 = System.Math.Pow(temp, power) - 1.0;
            // At 101325 Pa the power term is 0 and the height is 0 m; at about 89875 Pa it gives
            // roughly 1000 m.
            var height = (temperature / xLapseRate) * temp1;
            return height;
        }

        /// <summary>
        /// Computes the pressure for the given <paramref name="height"/>.
        /// </summary>
        /// <param name="height">The height in meters.</param>
        /// <returns>the approximated pressure in Pascal.</returns>
        public static double ComputePressure(double height)
        {
            const double g = 9.80665;
            const double gasConstant = 287.052869236100;
            const double temperature = 288.15;
            const double xLapseRate = -0.0065;
            const double xSeaLevel = 101325.0;

            // This is the inverse of ComputeHeight, so a height of 0 returns 101325 Pa; the
            // exponent is about 5.256.
            return xSeaLevel * System.Math.Pow(1.0 + (xLapseRate * height) / temperature, (g * (-1.0)) / (xLapseRate * gasConstant));
        }
    }
}
