using System;

namespace Alrinor.Sprout.Math.Units
{
    /// <summary>
    /// Provides various methods for the conversion between a wide range of different units.
    /// </summary>
    /// <remarks>
    /// Common polymorphic conversions can be done via <see cref="Convert"/>.
    /// </remarks>
    /// <example>The following example demonstrates the common use.
    /// <code language="C#">
    /// void Main()
    /// {
    ///   double meterAsMillimeter = Convert.ToValue(1.0, Unit.Meter, Unit.Millimeter);
    ///   double celsiusAsFahrenheit = Convert.ToValue(20.0, Unit.Celsius, Unit.Fahrenheit);
    ///   double kelvinAsDegree = Convert.ToValue(Math.PI, Unit.Radian, Unit.Degree);
    ///   double valueAsSquareMeter = Convert.ToValue(1.0, Unit.Hectare, Unit.SquareMeter);
    /// }
    /// </code>  
    /// </example>
    /// <seealso cref="Convert"/>
    /// <seealso cref="Unit"/>
    ///
    public static partial class Conversion
    {
        #region Predefined Conversion-Factors
        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.AcreFoot"/> into meter
        /// </summary>
        public const System.Double AcreFootPerCubicMeter = 1.0 / CubicMeterPerAcreFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Acre"/> into meter
        /// </summary>
        public const System.Double AcresPerSquareMeter = 1.0 / SquareMetersPerAcre;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Fahrenheit"/> into degrees celsius.
        /// </summary>
        public const System.Double CelsiusPerFahrenheit = -32.0;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Kelvin"/> into degrees celsius.
        /// </summary>
        public const System.Double CelsiusPerKelvin = -273.15;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Meter"/> into centimeter.
        /// </summary>
        public const System.Double CentimetersPerMeter = 100.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Gram"/> into centigram.
        /// </summary>
        public const System.Double CentigramsPerGram = 100.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicMeter"/> into cubic foot.
        /// </summary>
        public const System.Double CubicFootPerCubicMeter = 1.0 / CubicMeterPerCubicFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicMeter"/> into cubic inch.
        /// </summary>
        public const System.Double CubicInchPerCubicMeter = 1.0 / CubicMeterPerCubicInch;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.AcreFoot"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerAcreFoot = 1233.48183754752;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicFoot"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerCubicFoot = 0.028316846592;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicInch"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerCubicInch = 0.000016387064;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicUsSurveyFoot"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerCubicUsSurveyFeet = 0.028317016493759152; // (Or: 1200.0/3937.0 * 1200.0/3937.0 * 1200.0/3937.0)

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicYard"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerCubicYard = 0.764554857984;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.HectareMeter"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerHectareMeter = 10000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.ImperialGallon"/> into liter.
        /// </summary>
        public const System.Double CubicMeterPerImperialGallon = 0.00454609;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Liter"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerLiter = 0.001;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsGallon"/> into meter
        /// </summary>
        public const System.Double CubicMeterPerUsGallon = 0.003785411784;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicUsSurveyFoot"/> into cubic meter
        /// </summary>
        public const double CubicUsSurveyFeetPerCubicMeter = 1.0 / CubicMeterPerCubicUsSurveyFeet;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicYard"/> into meter
        /// </summary>
        public const System.Double CubicYardPerCubicMeter = 1.0 / CubicMeterPerCubicYard;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Radian"/> into degrees.
        /// </summary>
        public const System.Double DegreesPerRadian = 1.0 / RadiansPerDegree;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Celsius"/> into degrees fahrenheit.
        /// </summary>
        public const System.Double FahrenheitPerCelsius = 32.0;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Kelvin"/> into degrees fahrenheit.
        /// </summary>
        public const System.Double FahrenheitPerKelvin = -459.67;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Foot"/> into meter.
        /// </summary>
        public const System.Double FeetPerMeter = 1.0 / MetersPerFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Radian"/> into gradians.
        /// </summary>
        public const System.Double GradsPerRadian = 1.0 / RadiansPerGrad;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicMeter"/> into hectare meter.
        /// </summary>
        public const System.Double HectareMeterPerCubicMeter = 1.0 / CubicMeterPerHectareMeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into hectare.
        /// </summary>
        public const System.Double HectaresPerSquareMeter = 1.0 / SquareMetersPerHectare;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Pascal"/> into hecto pascal.
        /// </summary>
        public const System.Double HectoPascalPerPascal = 0.01;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicMeter"/> into liter.
        /// </summary>
        public const System.Double ImperialGallonPerCubicMeter = 1.0 / CubicMeterPerImperialGallon;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Pascal"/> into inch of mercury.
        /// </summary>
        public const System.Double InchOfMercuryPerPascal = 0.000295299801647;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Meter"/> into inch.
        /// </summary>
        public const System.Double InchesPerMeter = 1.0 / MetersPerInch;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Celsius"/> into kelvins.
        /// </summary>
        public const System.Double KelvinPerCelsius = 273.15;

        /// <summary>
        /// Defines the conversion offset to convert the datum <see cref="Unit.Fahrenheit"/> into kelvins.
        /// </summary>
        public const System.Double KelvinPerFahrenheit = 459.67;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Meter"/> into kilometer.
        /// </summary>
        public const System.Double KilometersPerMeter = 1.0 / MetersPerKilometer;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Gram"/> into kilogram.
        /// </summary>
        public const System.Double KilogramsPerGram = 1.0 / GramsPerKilogram;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.CubicMeter"/> into liter.
        /// </summary>
        public const System.Double LiterPerCubicMeter = 1.0 / CubicMeterPerLiter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Centimeter"/> into meter.
        /// </summary>
        public const System.Double MetersPerCentimeter = 1.0 / CentimetersPerMeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Centigram"/> into gram.
        /// </summary>
        public const System.Double GramssPerCentigram = 1.0 / CentigramsPerGram;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Foot"/> into meter.
        /// </summary>
        public const System.Double MetersPerFoot = 0.3048;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Inch"/> into meter.
        /// </summary>
        public const System.Double MetersPerInch = 0.0254;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Kilometer"/> into meter.
        /// </summary>
        public const System.Double MetersPerKilometer = 1000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Kilogram"/> into gram.
        /// </summary>
        public const System.Double GramsPerKilogram = 1000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Mile"/> into meter.
        /// </summary>
        public const System.Double MetersPerMile = KilometerPerMiles * 1000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Millimeter"/> into meter.
        /// </summary>
        public const System.Double MetersPerMillimeter = 0.001;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Milligram"/> into gram.
        /// </summary>
        public const System.Double GramsPerMilligrams = 0.001;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyFoot"/> into meter.
        /// </summary>
        public const System.Double MetersPerUsSurveyFoot = 1200.0 / 3937.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyMile"/> into meter.
        /// </summary>
        public const System.Double MetersPerUsSurveyMile = KilometerPerUsMiles * 1000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Yard"/> into meter.
        /// </summary>
        public const System.Double MetersPerYard = 0.9144;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Meter"/> into miles.
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometers per mile.
        /// </remarks>
        public const System.Double MilesPerMeter = 1.0 / MetersPerMile;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Pascal"/> into millibar.
        /// </summary>
        public const System.Double MillibarPerPascal = 0.01;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Pascal"/> into milimeter of mercury.
        /// </summary>
        public const System.Double MillimeterOfMercuryPerPascal = 0.0075006375541921;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Meter"/> into millimeter.
        /// </summary>
        public const System.Double MillimetersPerMeter = 1.0 / MetersPerMillimeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Gram"/> into miligram.
        /// </summary>
        public const System.Double MilligramsPerGram = 1.0 / GramsPerMilligrams;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Radian"/> into NATO mils.
        /// </summary>
        public const System.Double MilNatoPerRadian = 1.0 / RadiansPerMilNato;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Radian"/> into Warsaw Pact mils.
        /// </summary>
        public const System.Double MilWarsawPactPerRadian = 1.0 / RadiansPerMilWarsawPact;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.HectoPascal"/> into pascal.
        /// </summary>
        public const System.Double PascalPerHectoPascal = 100.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.InchOfMercury"/> into pascal.
        /// </summary>
        public const System.Double PascalPerInchOfMercury = 3386.389;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Millibar"/> into pascal.
        /// </summary>
        public const System.Double PascalPerMillibar = 100.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.MillimeterOfMercury"/> into pascal.
        /// </summary>
        public const System.Double PascalPerMillimeterOfMercury = 133.322;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.PoundPerSquareInch"/> into pascal.
        /// </summary>
        public const System.Double PascalPerPoundPerSquareInch = 6894.757293168;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Pascal"/> into pound per square inch.
        /// </summary>
        public const System.Double PoundPerSquareInchPerPascal = 1.0 / PascalPerPoundPerSquareInch;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Degree"/> into radians.
        /// </summary>
        public const System.Double RadiansPerDegree = System.Math.PI / 180.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Grad"/> into radians.
        /// </summary>
        public const System.Double RadiansPerGrad = System.Math.PI / 200.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.MilNato"/> into radians.
        /// </summary>
        public const System.Double RadiansPerMilNato = 2.0 * System.Math.PI / 6400.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.MilWarsawPact"/> into radians.
        /// </summary>
        public const System.Double RadiansPerMilWarsawPact = 2.0 * System.Math.PI / 6000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square centimeter.
        /// </summary>
        public const System.Double SquareCentimetersPerSquareMeter = CentimetersPerMeter * CentimetersPerMeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareFoot"/> into meter
        /// </summary>
        public const System.Double SquareFeetPerSquareMeter = 1.0 / SquareMetersPerSquareFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareInch"/> into meter
        /// </summary>
        public const System.Double SquareInchesPerSquareMeter = 1.0 / SquareMetersPerSquareInch;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square kilometer.
        /// </summary>
        public const System.Double SquareKilometersPerSquareMeter = 1.0 / SquareMetersPerSquareKilometer;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Acre"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerAcre = 4046.8564224;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Hectare"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerHectare = 10000.0;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareCentimeter"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerSquareCentimeter = 1.0 / SquareCentimetersPerSquareMeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareFoot"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using International Foot.
        /// </remarks>
        public const System.Double SquareMetersPerSquareFoot = MetersPerFoot * MetersPerFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareKilometer"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerSquareKilometer = MetersPerKilometer * MetersPerKilometer;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareInch"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using International Inch.
        /// </remarks>
        public const System.Double SquareMetersPerSquareInch = MetersPerInch * MetersPerInch;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMile"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerSquareMiles = MetersPerMile * MetersPerMile;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMillimeter"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerSquareMillimeter = 0.000001;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareUsSurveyFoot"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using US Survey Foot.
        /// </remarks>
        public const System.Double SquareMetersPerSquareUsSurveyFoot = MetersPerUsSurveyFoot * MetersPerUsSurveyFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareUsSurveyMile"/> into meter
        /// </summary>
        public const System.Double SquareMetersPerSquareUsSurveyMiles = MetersPerUsSurveyMile * MetersPerUsSurveyMile;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareYard"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using International Inch.
        /// </remarks>
        public const System.Double SquareMetersPerSquareYard = 0.83612736;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square miles.
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometers per mile.
        /// </remarks>
        public const System.Double SquareMilesPerSquareMeter = 1.0 / SquareMetersPerSquareMiles;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square millimeters.
        /// </summary>
        public const System.Double SquareMillimetersPerSquareMeter = 1.0 / SquareMetersPerSquareMillimeter;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square US survey feet.
        /// </summary>
        public const double SquareUsSurveyFeetPerSquareMeter = 1.0 / SquareMetersPerSquareUsSurveyFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square US survey miles.
        /// </summary>
        public const double SquareUsSurveyMilesPerSquareMeter = 1.0 / SquareMetersPerSquareUsSurveyMiles;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.SquareMeter"/> into square yards.
        /// </summary>
        public const System.Double SquareYardsPerSquareMeter = 1.0 / SquareMetersPerSquareYard;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsGallon"/> into liter.
        /// </summary>
        public const System.Double UsGallonPerCubicMeter = 1.0 / CubicMeterPerUsGallon;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyFoot"/> into meter
        /// </summary>
        /// <remarks>
        /// The US Track Foot was formaly defined as 0.304800609601219 meters.
        /// US Survey Foot was defined to be larger than this value, but as close as practical.
        /// Thus, US Survey Foot now is defined as 1200/3937.
        /// </remarks>
        public const System.Double UsSurveyFeetPerMeter = 1.0 / MetersPerUsSurveyFoot;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyMile"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using US Survey Foot.
        /// </remarks>
        public const System.Double UsSurveyMilesPerMeter = 1.0 / MetersPerUsSurveyMile;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Yard"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using International Yard.
        /// </remarks>
        public const System.Double YardsPerMeter = 1.0 / MetersPerYard;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Mile"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometer as Unit
        /// </remarks>
        public const System.Double KilometerPerMiles = 1.609344;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyMile"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometer as Unit
        /// </remarks>
        public const System.Double KilometerPerUsMiles = 1.609347219;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.Mile"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometer as Unit
        /// </remarks>
        public const System.Double MilesPerKilometer = 0.621371192237334;

        /// <summary>
        /// Defines the conversion factor to convert the datum <see cref="Unit.UsSurveyMile"/> into meter
        /// </summary>
        /// <remarks>
        /// Datum errors can be ignored using Kilometer as Unit
        /// </remarks>
        public const System.Double UsMilesPerKilometer = 0.6213699493769715;

        #endregion //Predefined Conversion-Factors

        #region public members

  
        /// <summary>
        /// Julian date minus this offset gives the modified Julian date, so both day counts differ
        /// by 2400000.5 days. The half day is there because a Julian date begins at noon while a
        /// modified Julian date begins at midnight.
        /// </summary>
        private const Double ModifiedJulianDateToJulianDateOffset = 2400000.5;

        /// <summary>
        /// Converts the specified date and time into GPS time system without leap seconds correction.
        /// </summary>
        /// <param name="dateTime">The date and time.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// For backward compatibility.
        /// </remarks>
        public static GPSTime DateTimeToGPSTime(DateTime dateTime)
        {
            // NaN is passed on as the leap-second value. The overload below takes that as a
            // request to look up the leap seconds itself instead of using a given number.
            return DateTimeToGPSTime(dateTime, System.Double.NaN);
        }

        /// <summary>
        /// Converts the specified date and time into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="dateTime">The date and time.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        public static GPSTime DateTimeToGPSTime(DateTime dateTime, double leapSeconds)
        {
            // With no leap-second value, the work goes through the modified Julian date path,
            // where the leap seconds are looked up from the date. With a given value, the week and
            // seconds come straight from the ticks elapsed since the GPS epoch.
            if (double.IsNaN(leapSeconds))
            {
                // The input is converted to UTC first. The MJD origin is a UTC DateTime, and a
                // local time would otherwise move the result by the zone offset.
                return Conversion.ModifiedJulianDateToGPSTime(Conversion.DateTimeToModifiedJulianDate(dateTime.ToUniversalTime()), leapSeconds);
            }
            else
            {
                // This is measured in UTC against the GPS epoch. A DateTime before the epoch gives
                // a negative span, and then a negative week.
                TimeSpan elapsed = dateTime.ToUniversalTime() - GPSTime.MinDateTime;
                // Integer division by ticks per day and then by 7 gives whole weeks. Example: 10
                // days elapsed gives week 1.
                int week = (int)(elapsed.Ticks / TimeSpan.TicksPerDay / 7);
                // Take away the ticks of the whole weeks, turn what is left into seconds, then add
                // the leap seconds. Example: 10 days elapsed with 18 leap seconds gives 3 × 86400
                // + 18 = 259218 s.
                double time = ((elapsed.Ticks - 7 * week * TimeSpan.TicksPerDay) / (double)TimeSpan.TicksPerSecond + leapSeconds);
                return new GPSTime(week, time);
            }
        }

        /// <summary>
        /// Converts the specified date and time into the Julian Date.
        /// </summary>
        /// <param name="dateTime">The date and time.</param>
        /// <returns>The calculated Julian Date.</returns>
        public static Double DateTimeToJulianDate(DateTime dateTime)
        {
            // A Julian date is just the modified Julian date plus the fixed offset, so both use
            // the same tick arithmetic.
            return Conversion.DateTimeToModifiedJulianDate(dateTime) + ModifiedJulianDateToJulianDateOffset;
        }

        /// <summary>
        /// Converts the specified date and time into the modified Julian date.
        /// </summary>
        /// <param name="dateTime">The date and time.</param>
        /// <returns>The calculated modified Julian date.</returns>
        public static double DateTimeToModifiedJulianDate(DateTime dateTime)
        {
            // These are ticks since 1858-11-17 00:00. The Kind of the input is not looked at, so
            // callers have to pass UTC themselves if they want a UTC-based MJD.
            Int64 ticks = dateTime.Ticks - Conversion.MinModifiedJulianDate.Ticks;
            // The whole days come from exact integer division, and only the part of a day is
            // turned into a double. This keeps the fraction from losing precision against a large
            // day count. Example: 1.5 days of ticks gives 1 + 0.5.
            return ticks / TimeSpan.TicksPerDay + TimeSpan.FromTicks(ticks % TimeSpan.TicksPerDay).TotalDays;
        }

        /// <summary>
        /// Converts the specified value from decimal DMS format into degrees.
        /// </summary>
        /// <param name="value">The value in decimal DMS format.</param>
        /// <returns>The converted value in Degrees.</returns>
        public static Double DecimalDmsToDeg(Double value)
        {
            // NaN and infinity cannot be split into parts, so NaN is returned for both.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
                return Double.NaN;

            // The input is packed as DDD.MMSS, so the whole number is the degrees. Truncation goes
            // toward zero, so for negative input the minutes and seconds come out negative too.
            var dd = (int)System.Math.Truncate(value);
            // Multiplying the fraction by 100 moves the two minute digits in front of the decimal
            // point. Example: 12.3045 gives 30.45.
            var dm = (value - dd) * 100;
            var mm = (int)System.Math.Truncate(dm);
            // Multiplying what is left by 100 gives the seconds. Example: 0.45 gives 45.
            var ss = (dm - mm) * 100;

            // Floating-point error can turn 60 seconds written as .xx60 into something like
            // 99.9999999999. A value this close to 100 is carried into the minutes.
            if (ss > 99.999999999)
            {
                mm++;
                ss = 0.0;
            }

            // This is the same carry for negative input, where truncation toward zero leaves the
            // parts negative.
            if (ss < -99.999999999)
            {
                mm--;
                ss = 0.0;
            }

            // The minutes carry into the degrees only after a seconds carry has pushed them to
            // 100.
            if (mm == 100)
            {
                dd++;
                mm = 0;
            }

            if (mm == -100)
            {
                dd--;
                mm = 0;
            }

            // The packed digits are read as real minutes and seconds, so they are weighted by 60
            // and 3600 here, not by 100.
            return Conversion.DmsToDeg(dd, mm, ss);
        }

        /// <summary>
        /// Converts the specified value from degrees into degrees, minutes and seconds.
        /// </summary>
        /// <param name="value">The value in degrees.</param>
        /// <remarks>Seconds will not have any rounding applied.</remarks>
        /// <param name="dd">The degrees.</param>
        /// <param name="mm">The minutes.</param>
        /// <param name="ss">The seconds.</param>
        public static void DegToDms(Double value, out int dd, out int mm, out Double ss)
        {
            // A precision of 0 means the seconds are left unrounded, because the overload rounds
            // only when precision > 0.
            DegToDms(value, 0, out dd, out mm, out ss);
        }

        /// <summary>
        /// Converts the specified value from degrees into degrees, minutes and seconds with a specified precision.
        /// </summary>
        /// <param name="value">The value in degrees.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="dd">The degrees.</param>
        /// <param name="mm">The minutes.</param>
        /// <param name="ss">The seconds.</param>
        public static void DegToDms(Double value, Int32 precision, out int dd, out int mm, out Double ss)
        {
            // NaN or infinity gives all-zero outputs instead of throwing, so callers cannot tell
            // it apart from a real zero angle.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                dd = 0;
                mm = 0;
                ss = 0.0;
                return;
            }
            // Truncation goes toward zero, so a negative angle gives degrees, minutes and seconds
            // that are all negative. Example: -1.5 gives -1, -30, 0.
            dd = (int)System.Math.Truncate(value);
            // The leftover fraction of a degree is scaled to minutes. Example: 0.51 degrees gives
            // 30.6 minutes.
            var dm = (value - dd) * 60.0;
            mm = (int)System.Math.Truncate(dm);
            // Example: 0.6 minutes left over gives 36 seconds, so 10.51 degrees becomes 10° 30'
            // 36".
            ss = (dm - mm) * 60.0;
            if (precision > 0)
                ss = System.Math.Round(ss, precision);

            // Rounding or floating-point error can give 60 seconds or something just below it.
            // That is carried into the minutes so the text never shows 60 seconds.
            if (ss > 59.999999999)
            {
                ++mm;
                ss = 0.0;
            }

            // This is the same carry for negative angles.
            if (ss < -59.999999999)
            {
                --mm;
                ss = 0.0;
            }

            // The minutes can reach ±60 only through the seconds carry above. This second step
            // rolls them into the degrees, so the order of the carries matters.
            if (mm == 60)
            {
                ++dd;
                mm = 0;
            }

            if (mm == -60)
            {
                --dd;
                mm = 0;
            }
        }

        /// <summary>
        /// Converts the specified value from degrees into degrees, minutes and seconds with a specified precision and limit values.
        /// </summary>
        /// <param name="value">The value in degrees.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="limit">The absolute value limit at which the value will be clamped to the limit only if seconds is exaclty the rounded value.</param>
        /// <param name="dd">The output degrees component.</param>
        /// <param name="mm">The output minutes component.</param>
        /// <param name="ss">The output seconds component.</param>
        public static void DegToDms(Double value, Int32 precision, Double limit, out int dd, out int mm, out Double ss)
        {
            // This has the same NaN and infinity handling as the overload without a limit: all
            // parts are zero.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
            {
                dd = 0;
                mm = 0;
                ss = 0.0;
                return;
            }
            dd = (int)System.Math.Truncate(value);
            var dm = (value - dd) * 60.0;
            mm = (int)System.Math.Truncate(dm);
            ss = (dm - mm) * 60.0;
            if (precision > 0)
            {
                // Rounding up next to a limit (for example 90 degrees) could carry the value onto
                // the limit itself. When the rounded result would land exactly on ±limit, the
                // seconds are cut off instead of rounded, so the output stays below the limit.
                if (limit > 0)
                {
                    var roundedSeconds = System.Math.Round(ss, precision);
                    // The rounded seconds are put back together with the degrees and minutes so
                    // they can be compared with the limit in degrees. The comparison uses exact
                    // double equality.
                    var asLimit = DmsToDeg(dd, mm, roundedSeconds);
                    if (asLimit == limit || asLimit == -limit)
                    {
                        // Clamp truncates only when the rounded seconds equal ±60. In any other
                        // case the seconds come back unrounded, not rounded.
                        ss = Clamp(ss, 60, precision);
                    }
                    else
                    {
                        ss = roundedSeconds;
                    }
                }
                else
                {
                    // With no positive limit, this rounds the same way as the overload without a
                    // limit.
                    ss = System.Math.Round(ss, precision);
                }
            }
            // Carrying the seconds into minutes, and then minutes into degrees, follows the same
            // order as in the overload without a limit.
            if (ss > 59.999999999)
            {
                ++mm;
                ss = 0.0;
            }

            if (ss < -59.999999999)
            {
                --mm;
                ss = 0.0;
            }

            if (mm == 60)
            {
                ++dd;
                mm = 0;
            }

            if (mm == -60)
            {
                --dd;
                mm = 0;
            }
        }

        /// <summary>
        /// Converts the specified value from degrees into degrees, minutes and seconds with a specified precision and limit values and sign.
        /// </summary>
        /// <param name="value">The value in degrees.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="limit">The absolute value limit at which the value will be clamped to the limit only if seconds is exaclty the rounded value.</param>
        /// <param name="sign">The sign component.</param>
        /// <param name="dd">The output degrees component.</param>
        /// <param name="mm">The output minutes component.</param>
        /// <param name="ss">The output seconds component.</param>
        public static void DegToDms(Double value, Int32 precision, Double limit, out int sign, out int dd, out int mm, out Double ss)
        {
            // The sign is taken before the absolute value. Zero and NaN give sign 0, and the
            // magnitude is split as a positive value. Infinity still gets ±1 here, while the parts
            // come back as zero.
            sign = Double.IsNaN(value) ? 0 : System.Math.Sign(value);
            // The parts passed on are all non-negative, so the limit check only has to test
            // +limit.
            DegToDms(System.Math.Abs(value), precision, limit, out dd, out mm, out ss);
        }

        /// <summary>
        /// Converts the specified value from degrees into degrees, minutes and seconds with a specified precision and sign.
        /// </summary>
        /// <param name="value">The value in degrees.</param>
        /// <param name="precision">The precision.</param>
        /// <param name="sign">The sign component.</param>
        /// <param name="dd">The output degrees component.</param>
        /// <param name="mm">The output minutes component.</param>
        /// <param name="ss">The output seconds component.</param>
        public static void DegToDms(Double value, Int32 precision, out int sign, out int dd, out int mm, out Double ss)
        {
            // This is the same sign and magnitude split as above, but without the limit.
            sign = Double.IsNaN(value) ? 0 : System.Math.Sign(value);
            DegToDms(System.Math.Abs(value), precision, out dd, out mm, out ss);
        }

        /// <summary>
        /// Converts the specified value from degrees into decimal DMS format.
        /// </summary>
        /// <param name="value">The value in Degrees.</param>
        /// <returns>The converted value in decimal DMS format.</returns>
        public static Double DegToDms(Double value)
        {
            // NaN and infinity are turned away here too. Without this the inner call would give 0,
            // not NaN.
            if (Double.IsNaN(value) || Double.IsInfinity(value))
                return Double.NaN;

            int dd;
            int mm;
            Double ss;
            // The seconds are not rounded, so the packed value can carry many digits past the
            // seconds.
            Conversion.DegToDms(value, out dd, out mm, out ss);

            // The parts are packed back into DDD.MMSS. Example: 10° 30' 36" gives 10.3036.
            return dd + mm / 100.0 + ss / 10000.0;
        }

        /// <summary>
        /// Converts the specified value in degress minutes seconds into degrees.
        /// </summary>
        /// <param name="dd">Containst the degrees.</param>
        /// <param name="mm">Containst the minutes.</param>
        /// <param name="ss">Containst the seconds.</param>
        /// <returns>The converted value in degrees.</returns>
        public static Double DmsToDeg(int dd, int mm, double ss)
        {
            // Only the seconds can be NaN or infinity. The int parts cannot be.
            if (Double.IsNaN(ss) || Double.IsInfinity(ss))
                return Double.NaN;

            // All three parts should have the same sign. Mixed signs are added as they are.
            // Example: 1, -30, 0 gives 0.5.
            return dd + mm / 60.0 + ss / 3600.0;
        }

        /// <summary>
        /// Converts the specified  value in degrees minutes seconds into degrees.
        /// </summary>
        /// <param name="sign">Supplies the value's sign.</param>
        /// <param name="dd">Containst the degrees.</param>
        /// <param name="mm">Containst the minutes.</param>
        /// <param name="ss">Containst the seconds.</param>
        /// <returns>The converted value in decimal DMS format.</returns>
        public static Double DmsToDeg(int sign, int dd, int mm, Double ss)
        {
            if (Double.IsNaN(ss) || Double.IsInfinity(ss))
                return Double.NaN;

            // Any sign on the parts is dropped, and the separate sign argument decides the result
            // alone. A sign of zero counts as positive.
            return (sign < 0 ? -1 : 1) * Conversion.DmsToDeg(System.Math.Abs(dd), System.Math.Abs(mm), System.Math.Abs(ss));
        }

        /// <summary>
        /// Returns the sign of the supplied degrees, minutes and seconds.
        /// If the degrees value is non-zero, the signi of this value is reurned.
        /// Otherwise if the minutes value is non-zero, the sign of this value is returned.
        /// Otherwise if the seconds value is non-zero, the sign of this value is returned.
        /// If all values are zero, then zero is returned.
        /// </summary>
        /// <param name="dd">The signed degrees value.</param>
        /// <param name="mm">Supplies the minutes value</param>
        /// <param name="ss">The signed seconds value.</param>
        /// <returns>The sign.</returns>
        public static int DmsSign(int dd, int mm, Double ss)
        {
            // The first non-zero part, from degrees down to seconds, carries the sign. This
            // matches how the truncating split spreads a negative value over its parts.
            if (dd == 0)
            {
                if (mm == 0)
                {
                    // System.Math.Sign throws on NaN, so a NaN seconds value is mapped to 0 here.
                    if (double.IsNaN(ss))
                        return 0;

                    return System.Math.Sign(ss);
                }

                return System.Math.Sign(mm);
            }

            return System.Math.Sign(dd);
        }

        /// <summary>
        /// Converts the specified value in degree minutes into degrees.
        /// </summary>
        /// <param name="dd">Containst the degrees.</param>
        /// <param name="mm">Containst the minutes.</param>
        /// <returns>The converted value in degrees.</returns>
        public static Double DmToDeg(int dd, double mm)
        {
            if (Double.IsNaN(mm) || Double.IsInfinity(mm))
                return Double.NaN;

            // The fractional minutes are split into whole minutes and seconds, so the DMS path can
            // add them up. Example: 30.6 gives 30' 36".
            int minutes = (int)System.Math.Truncate(mm);

            return Conversion.DmsToDeg(dd, minutes, (mm - minutes) * 60.0);
        }

        /// <summary>
        /// Converts the specified  value in degrees minutes into degrees.
        /// </summary>
        /// <param name="sign">Supplies the value's sign.</param>
        /// <param name="dd">Containst the degrees.</param>
        /// <param name="mm">Containst the minutes.</param>
        /// <returns>The converted value in decimal DMS format.</returns>
        public static Double DmToDeg(int sign, int dd, Double mm)
        {
            if (Double.IsNaN(mm) || Double.IsInfinity(mm))
                return Double.NaN;

            // The separate sign argument decides the result. A sign of 0 counts as positive.
            return (sign < 0 ? -1 : 1) * Conversion.DmToDeg(System.Math.Abs(dd), System.Math.Abs(mm));
        }

        /// <summary>
        /// Returns the sign of the supplied degrees and minutes.
        /// If the degrees value is non-zero, the signi of this value is reurned.
        /// Otherwise if the minutes value is non-zero, the sign of this value is returned.        
        /// If all values are zero, then zero is returned.
        /// </summary>
        /// <param name="dd">The signed degrees value.</param>
        /// <param name="mm">Supplies the minutes value</param>        
        /// <returns>The sign.</returns>
        public static int DmSign(int dd, Double mm)
        {
            // Degrees carry the sign when they are non-zero. Otherwise the minutes carry it.
            if (dd == 0)
            {
                // NaN is checked because System.Math.Sign throws on NaN.
                if (double.IsNaN(mm))
                    return 0;

                return System.Math.Sign(mm);
            }

            return System.Math.Sign(dd);
        }

        /// <summary>
        /// Converts ellipsoidal height to orthometric height using undulation.
        /// </summary>
        /// <param name="value">The ellipsoidal height.</param>
        /// <param name="undulation">The undulation.</param>
        /// <returns>The orthometric height.</returns>
        public static double EllipsoidToOrthometricHeight(double value, double undulation)
        {
            // The undulation is the height of the geoid above the ellipsoid, so the orthometric
            // height is smaller by that amount.
            return value - undulation;
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time kind.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(GPSTime gpsTime, DateTimeKind dateTimeKind)
        {
            return GPSTimeToDateTime(gpsTime, double.NaN, dateTimeKind);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time kind.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(GPSTime gpsTime, double leapSeconds, DateTimeKind dateTimeKind)
        {
            return GPSTimeToDateTime(gpsTime.GPSWeek, gpsTime.TimeOfWeek, leapSeconds, dateTimeKind);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time kind.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(int gpsWeek, double timeOfWeek, DateTimeKind dateTimeKind)
        {
            return GPSTimeToDateTime(gpsWeek, timeOfWeek, double.NaN, dateTimeKind);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a specified time kind and the leap seconds.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static DateTime GPSTimeToDateTime(int gpsWeek, double timeOfWeek, double leapSeconds, DateTimeKind dateTimeKind)
        {
            // The week and the time of week are checked before any conversion, so a bad value
            // throws ArgumentException instead of giving a wrong date.
            if (!GPSTime.IsValidGPSWeek(gpsWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS week {0}", gpsWeek), nameof(gpsWeek));
            }

            if (!GPSTime.IsValidTimeOfWeek(timeOfWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS time of week {0}", timeOfWeek), nameof(timeOfWeek));
            }
            // The path goes through the modified Julian date as a double, which limits precision
            // to roughly microseconds. GPSTimeToDateTimePrecise avoids this.
            double modifiedJulianDate = Conversion.GPSTimeToModifiedJulianDate(gpsWeek, timeOfWeek, leapSeconds);
            // The result is always built as UTC, and it is turned into local time only when the
            // caller asks for Local.
            DateTime dateTime = Conversion.ModifiedJulianDateToDateTime(modifiedJulianDate, DateTimeKind.Utc);
            return dateTimeKind == DateTimeKind.Local ? dateTime.ToLocalTime() : dateTime;
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time zone.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(GPSTime gpsTime, double timeZone)
        {
            return Conversion.GPSTimeToDateTime(gpsTime, double.NaN, timeZone);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a specified time zone and the leap seconds.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(GPSTime gpsTime, double leapSeconds, double timeZone)
        {
            return GPSTimeToDateTime(gpsTime.GPSWeek, gpsTime.TimeOfWeek, leapSeconds, timeZone);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time zone.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        public static DateTime GPSTimeToDateTime(int gpsWeek, double timeOfWeek, double timeZone)
        {
            return Conversion.GPSTimeToDateTime(gpsWeek, timeOfWeek, double.NaN, timeZone);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a specified time zone and the leap seconds.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <param name="timeZone">The time zone.</param>
        /// <returns>Date time with applied leap seconds correction.</returns>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static DateTime GPSTimeToDateTime(int gpsWeek, double timeOfWeek, double leapSeconds, double timeZone)
        {
            var dateTime = GPSTimeToDateTime(gpsWeek, timeOfWeek, leapSeconds, DateTimeKind.Utc);
            // NaN means no time-zone shift. The offset is given in hours and may have a fraction,
            // for example 5.5.
            if (!double.IsNaN(timeZone)) dateTime += TimeSpan.FromHours(timeZone);
            // The result is marked Local even when no offset was added. ToLocalTime on it will
            // therefore not shift it again.
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Local);
        }

        /// <summary>
        /// Converts the specified GPS time into date and time with a time kind without accounting GPS time related rounding issues.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        public static DateTime GPSTimeToDateTimePrecise(int gpsWeek, double timeOfWeek, double leapSeconds, DateTimeKind dateTimeKind)
        {
            if (!GPSTime.IsValidGPSWeek(gpsWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS week {0}", gpsWeek), nameof(gpsWeek));
            }

            if (!GPSTime.IsValidTimeOfWeek(timeOfWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS time of week {0}", timeOfWeek), nameof(timeOfWeek));
            }

            // With no leap-second value given, it is looked up for this GPS time.
            if (Double.IsNaN(leapSeconds))
                leapSeconds = GPSTime.GetLeapSeconds(gpsWeek, timeOfWeek);

            // The time of week is split into whole days and seconds within the day. This keeps the
            // double for seconds small before it is turned into ticks.
            var epochDays = (int)(timeOfWeek / 86400);
            var epochTime = timeOfWeek - (epochDays * 86400);
            // The whole days are added exactly as a TimeSpan, and only the seconds within the day,
            // minus the leap seconds, are rounded to a whole tick. Subtracting the leap seconds
            // turns GPS time into UTC.
            var dateTime = GPSTime.MinDateTime + TimeSpan.FromDays(7 * gpsWeek + epochDays) + TimeSpan.FromTicks((long)System.Math.Round((epochTime - leapSeconds) * TimeSpan.TicksPerSecond));
            return dateTimeKind == DateTimeKind.Local ? dateTime.ToLocalTime() : dateTime;
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the Julian Date.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <returns>The calculated Julian Date.</returns>
        public static Double GPSTimeToJulianDate(GPSTime gpsTime)
        {
            return GPSTimeToJulianDate(gpsTime, double.NaN);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the Julian Date.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>The calculated Julian Date.</returns>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static Double GPSTimeToJulianDate(GPSTime gpsTime, double leapSeconds)
        {
            return GPSTimeToJulianDate(gpsTime.GPSWeek, gpsTime.TimeOfWeek, leapSeconds);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the Julian Date.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>      
        /// <returns>The calculated Julian Date.</returns>
        public static Double GPSTimeToJulianDate(int gpsWeek, Double timeOfWeek)
        {
            return GPSTimeToJulianDate(gpsWeek, timeOfWeek, double.NaN);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the Julian Date.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>The calculated Julian Date.</returns>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static Double GPSTimeToJulianDate(int gpsWeek, Double timeOfWeek, double leapSeconds)
        {
            // The Julian date is found as the modified Julian date plus the fixed offset, with the
            // same leap-second handling.
            return Conversion.GPSTimeToModifiedJulianDate(gpsWeek, timeOfWeek, leapSeconds) + ModifiedJulianDateToJulianDateOffset;
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the modified Julian date.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <returns>The calculated Julian date.</returns>
        public static double GPSTimeToModifiedJulianDate(GPSTime gpsTime)
        {
            return GPSTimeToModifiedJulianDate(gpsTime, double.NaN);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the modified Julian date.
        /// </summary>
        /// <param name="gpsTime">The GPS time.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>The calculated Julian date.</returns>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static double GPSTimeToModifiedJulianDate(GPSTime gpsTime, double leapSeconds)
        {
            return GPSTimeToModifiedJulianDate(gpsTime.GPSWeek, gpsTime.TimeOfWeek, leapSeconds);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the modified Julian date.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <returns>The calculated Julian date.</returns>
        public static double GPSTimeToModifiedJulianDate(int gpsWeek, double timeOfWeek)
        {
            return GPSTimeToModifiedJulianDate(gpsWeek, timeOfWeek, double.NaN);
        }

        /// <summary>
        /// Converts the specified GPS time in date and time to the modified Julian date with a time kind.
        /// </summary>
        /// <param name="gpsWeek">The GPS week.</param>
        /// <param name="timeOfWeek">The time of week.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>The calculated Julian date.</returns>
        /// <exception cref="System.ArgumentException">
        /// Invalid GPS week  + gpsWeek;gpsWeek.
        /// or
        /// Invalid GPS week time  + timeOfWeek;timeOfWeek.
        /// </exception>
        /// <remarks>GPS Time is UTC-based and related to the current leap seconds by default.</remarks>
        public static double GPSTimeToModifiedJulianDate(int gpsWeek, double timeOfWeek, double leapSeconds)
        {
            if (!GPSTime.IsValidGPSWeek(gpsWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS week {0}", gpsWeek), nameof(gpsWeek));
            }

            if (!GPSTime.IsValidTimeOfWeek(timeOfWeek))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid GPS time of week {0}", timeOfWeek), nameof(timeOfWeek));
            }

            // A NaN leap-second value means it is looked up from the week and the time of week.
            if (Double.IsNaN(leapSeconds))
                leapSeconds = GPSTime.GetLeapSeconds(gpsWeek, timeOfWeek);

            // The weeks are turned into days, then the leap seconds are taken away as a fraction
            // of a day. 44244 is the modified Julian date of the GPS epoch. Example: week 0, tow
            // 0, no leap seconds gives MJD 44244.
            return (gpsWeek + timeOfWeek / (7 * 24 * 3600.0)) * 7.0 - leapSeconds / 86400.0 + 44244.0;
        }

        /// <summary>
        /// Converts the specified Julian Date to a datetime with a time kind.
        /// </summary>
        /// <param name="julianDate">The julian date.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>The converted datetime.</returns>
        public static DateTime JulianDateToDateTime(double julianDate, DateTimeKind dateTimeKind)
        {
            // The Julian date is moved back by the offset, which gives the modified Julian date.
            return ModifiedJulianDateToDateTime(julianDate - ModifiedJulianDateToJulianDateOffset, dateTimeKind);
        }

        /// <summary>
        /// Converts the specified Julian Date into GPS time system without leap seconds correction.
        /// </summary>
        /// <param name="julianDate">The Julian date.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// For backward compatibility.
        /// </remarks>
        public static GPSTime JulianDateToGPSTime(double julianDate)
        {
            return Conversion.JulianDateToGPSTime(julianDate, double.NaN);
        }

        /// <summary>
        /// Converts the specified Julian Date into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="julianDate">The Julian date.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        public static GPSTime JulianDateToGPSTime(double julianDate, double leapSeconds)
        {
            return Conversion.ModifiedJulianDateToGPSTime(julianDate - ModifiedJulianDateToJulianDateOffset, leapSeconds);
        }

        /// <summary>
        /// Converts the specified modified Julian date into date and time with a time kind.
        /// </summary>
        /// <param name="mjd">The modified Julian date.</param>
        /// <param name="dateTimeKind">Kind of the date time.</param>
        /// <returns>The resulted date and time.</returns>
        public static DateTime ModifiedJulianDateToDateTime(double mjd, DateTimeKind dateTimeKind)
        {
            int days;
            // Floor, not truncation, is used so that a negative MJD still gets a fraction in [0,
            // 1) that is added forward from the floored day.
            var remainder = Modf(mjd, out days);
            // The fraction of a day is turned into ticks, 864,000,000,000 per day, and rounded to
            // a whole tick below.
            var ticks = (remainder * TimeSpan.FromDays(1).Ticks);
            // The kind is set on the result without any conversion. The value is UTC-based
            // whatever kind the caller asks for.
            return DateTime.SpecifyKind(MinModifiedJulianDate + TimeSpan.FromDays(days) + TimeSpan.FromTicks((long)System.Math.Round(ticks)), dateTimeKind);
        }

        /// <summary>
        /// Converts the specified modified Julian date into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="modifiedJulianDate">The modified Julian date.</param>
        /// <returns>
        /// GPS time offset by leap seconds correction.
        /// </returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        /// For backward compatibility.
        public static GPSTime ModifiedJulianDateToGPSTime(double modifiedJulianDate)
        {
            return Conversion.ModifiedJulianDateToGPSTime(modifiedJulianDate, double.NaN);
        }

        /// <summary>
        /// Converts the specified modified Julian date into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="modifiedJulianDate">The modified Julian date.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        /// <exception cref="System.ArgumentException">Invalid modified julian date  + modifiedJulianDate +  '. Valid values are larger than  + GPSTime.MJDOriginToGPSEpoch;Round(modifiedJulianDate, 2))</exception>
        public static GPSTime ModifiedJulianDateToGPSTime(double modifiedJulianDate, double leapSeconds)
        {
            // Dates before the GPS epoch would give a negative week, so they are turned away.
            if (!GPSTime.IsValidModifiedJulianDate(modifiedJulianDate))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid modified julian date {0}. Valid values are larger than {1}", modifiedJulianDate, GPSTime.MJDOriginToGPSEpoch), nameof(modifiedJulianDate));
            }

            if (Double.IsNaN(leapSeconds))
                leapSeconds = GPSTime.GetLeapSeconds(modifiedJulianDate);

            // After this step the value is the number of days since the GPS epoch.
            modifiedJulianDate -= GPSTime.MJDOriginToGPSEpoch;
            // The cast truncates toward zero. This matches a floor only because the check above
            // keeps the value non-negative.
            var gpsWeek = (int)(modifiedJulianDate / 7);
            // The seconds of the whole weeks are taken away from all the elapsed seconds, then the
            // leap seconds are added, because GPS time runs ahead of UTC.
            var timeOfWeek = modifiedJulianDate * 86400 - gpsWeek * GPSTime.SecondsPerWeek + leapSeconds;
            return new GPSTime(gpsWeek, timeOfWeek);
        }

        /// <summary>
        /// Converts the specified modified Julian date into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="modifiedJulianDay">The modified Julian day.</param>
        /// <param name="modifiedJulianFractionalDay">The modified Julian fractional day.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        public static GPSTime ModifiedJulianDateToGPSTime(int modifiedJulianDay, double modifiedJulianFractionalDay)
        {
            return ModifiedJulianDateToGPSTime(modifiedJulianDay, modifiedJulianFractionalDay, double.NaN);
        }

        /// <summary>
        /// Converts the specified modified Julian date into GPS time system with leap seconds correction.
        /// </summary>
        /// <param name="modifiedJulianDay">The modified Julian day.</param>
        /// <param name="modifiedJulianFractionalDay">The modified Julian fractional day.</param>
        /// <param name="leapSeconds">The leap seconds.</param>
        /// <returns>GPS time offset by leap seconds correction.</returns>
        /// <remarks>
        /// If double.NaN is provided for leapSeconds, the correct leap seconds to the current moment is used.
        /// </remarks>
        public static GPSTime ModifiedJulianDateToGPSTime(int modifiedJulianDay, double modifiedJulianFractionalDay, double leapSeconds)
        {
            // Only the whole-day part is checked. The fraction is not checked and can move the
            // result past day boundaries.
            if (!GPSTime.IsValidModifiedJulianDate(modifiedJulianDay))
            {
                throw new System.ArgumentException(String.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid modified julian date {0}. Valid values are larger than {1}", modifiedJulianDay, GPSTime.MJDOriginToGPSEpoch), nameof(modifiedJulianDay));
            }

            if (Double.IsNaN(leapSeconds))
                leapSeconds = GPSTime.GetLeapSeconds(modifiedJulianDay + modifiedJulianFractionalDay);

            modifiedJulianDay -= (int)GPSTime.MJDOriginToGPSEpoch; // Align with days since 1980-01-6
            var gpsWeek = (int)(modifiedJulianDay / 7);
            // The whole days and the fraction are turned into seconds separately. This keeps more
            // precision than adding them as one double first.
            var timeOfWeek = modifiedJulianDay * 86400 - gpsWeek * GPSTime.SecondsPerWeek + modifiedJulianFractionalDay * 86400 + leapSeconds;
            return new GPSTime(gpsWeek, timeOfWeek);
        }

        /// <summary>
        /// Converts orthometric height to ellipsoidal height including undulation.
        /// </summary>
        /// <param name="value">The orthometric height.</param>
        /// <param name="undulation">The undulation.</param>
        /// <returns>The ellipsoidal height.</returns>
        public static double OrthometricToEllipsoidHeight(double value, double undulation)
        {
            return value + undulation;
        }

        /// <summary>
        /// Converts the specified value from radian into decimal DMS format.
        /// </summary>
        /// <param name="value">The value in Rad.</param>
        /// <returns>The converted value in decimal DMS format.</returns>
        public static Double RadToDecimalDMS(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
                return double.NaN;

            int dd;
            int mm;
            Double ss;
            Conversion.DegToDms(value * Conversion.DegreesPerRadian, out dd, out mm, out ss);

            // This packs the value into DDD.MMSS the same way as DegToDms(double), after turning
            // radians into degrees.
            return dd + mm / 100.0 + ss / 10000.0;
        }

        #endregion

        #region internal members

        /// <summary>
        /// When rounding to the given precision would reach ±limit, the value is cut off at that
        /// many decimals instead. Example: 59.9996 with precision 3 gives 59.999, not 60.000.
        /// </summary>
        internal static Double Clamp(Double value, Double limit, int precision)
        {
            var ssr = System.Math.Round(value, precision);
            // The rounded value is compared with the limit using exact equality. Rounding to a
            // fixed number of decimals makes this comparison dependable for whole-number limits
            // such as 60.
            if (ssr == limit || ssr == -limit)
            {
                var aasl = System.Math.Pow(10.0, precision);
                value *= aasl;
                value = System.Math.Truncate(value);
                value /= aasl;
            }

            return value;
        }

        #endregion internal members

        #region private members

        /// <summary>
        /// This is the origin of the modified Julian date, MJD 0. It is fixed as UTC, so the tick
        /// differences used for MJD are taken against a UTC base.
        /// </summary>
        static readonly DateTime MinModifiedJulianDate = new DateTime(1858, 11, 17, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Like the C modf, this gives the fractional part, but it floors toward negative infinity.
        /// Example: -1.25 gives -2 and 0.75.
        /// </summary>
        private static System.Double Modf(System.Double value, out int intpart)
        {
            System.Double floored = System.Math.Floor(value);

            intpart = (int)floored;
            return value - floored;
        }

        #endregion //private members
    }
}
