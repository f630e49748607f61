/*
 * Checks parsing and formatting of latitudes, longitudes, angles, distances and temperatures, the
 * number format's separators, and MathPrecision's tolerant comparisons. Angles are held in
 * radians, so expected values are written as degrees times Deg.
 */
using System;
using System.Globalization;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Math.Tests
{
    public class UnitFormatTests
    {
        private const double Deg = System.Math.PI / 180.0;

        [Fact]
        public void LatitudeParsesDmsWithHemisphereAndFormatsBack()
        {
            Assert.True(Latitude.TryParse("47 30 15 S", DMSKind.DegreesMinutesSeconds, CultureInfo.InvariantCulture, out double latitude));
            // 47° 30' 15" is 47 + 0.5 + 0.0041667 degrees, made negative by the S hemisphere.
            Assert.Equal(-(47 + 30 / 60.0 + 15 / 3600.0) * Deg, latitude, 12);

            string text = Latitude.ToString(latitude, AngularUnit.DecimalDMS, 1, true, true, MathNumberFormat.Invariant);
            // With one decimal the seconds come out as 15.0, and the negative value is shown with
            // S rather than a minus sign.
            Assert.Equal("47° 30' 15.0\" S", text);
        }

        [Fact]
        public void LongitudeSingleNumberFollowsDmsKind()
        {
            // With DMSKind.Degrees a single number is read as decimal degrees, and E keeps it
            // positive.
            Assert.True(Longitude.TryParse("8.5 E", DMSKind.Degrees, CultureInfo.InvariantCulture, out double degrees));
            Assert.Equal(8.5 * Deg, degrees, 12);

            // Decimal DMS: 8.3 is 8° 30'.
            Assert.True(Longitude.TryParse("8.3", DMSKind.DecimalDegreesMinutesSeconds, CultureInfo.InvariantCulture, out double dms));
            Assert.Equal(8.5 * Deg, dms, 12);
        }

        [Fact]
        public void LongitudeFromDegreesAndHemisphereCountsFromGreenwich()
        {
            Assert.Equal(10 * Deg, new Longitude(10.0, Hemisphere.East).Value, 12);
            // West makes the longitude negative; an explicit Greenwich prime meridian leaves it
            // unchanged.
            Assert.Equal(-10 * Deg, new Longitude(10.0, Hemisphere.West).Value, 12);
            Assert.Equal(10 * Deg, new Longitude(10.0, Hemisphere.East, PrimeMeridianType.Greenwich).Value, 12);

            // Paris lies 2° 20' 14.025" east of Greenwich.
            double paris = (2 + 20 / 60.0 + 14.025 / 3600.0) * Deg;
            Assert.Equal(paris, PrimeMeridian.ToGreenwich(PrimeMeridianType.Paris, 0.0), 9);
            // A longitude given against Paris is shifted by Paris's offset so that it counts from
            // Greenwich.
            Assert.Equal(paris + 10 * Deg, new Longitude(10.0, Hemisphere.East, PrimeMeridianType.Paris).Value, 9);
        }

        [Fact]
        public void AngleParsingRejectsWrongHemisphereAndText()
        {
            // E is not a latitude hemisphere, so parsing fails; a failed parse sets the out value
            // to NaN rather than 0.
            Assert.False(Latitude.TryParse("12 30 E", DMSKind.DegreesMinutes, CultureInfo.InvariantCulture, out double latitude));
            Assert.True(double.IsNaN(latitude));
            Assert.False(RawAngle.TryParse("abc", DMSKind.Degrees, CultureInfo.InvariantCulture, out double angle));
            Assert.True(double.IsNaN(angle));
        }

        [Fact]
        public void AngleFormatsInGonAndConvertsFromDegrees()
        {
            // π/2 is a quarter of 400 gon, written with four decimals and the unit.
            Assert.Equal("100.0000 gon", Angle.ToString(System.Math.PI / 2, AngularUnit.Grads, 4, true, MathNumberFormat.Invariant));
            Assert.Equal(System.Math.PI / 2, 90.0.ToAngle(AngularUnit.DecimalDegrees), 12);
            // Degree is the name other parts give decimal degrees.
            Assert.Equal(System.Math.PI / 2, 90.0.ToAngle(AngularUnit.Degree), 12);
            // ToAngleInUnit goes the other way, from radians into the unit.
            Assert.Equal(100.0, (System.Math.PI / 2).ToAngleInUnit(AngularUnit.Grads), 12);
        }

        [Fact]
        public void DistanceConvertsAndFormatsInFeet()
        {
            // ToDistance reads its number in the given unit and returns metres: 1 ft is 0.3048 m,
            // so 3.048 m formats as 10 ft.
            Assert.Equal(0.3048, 1.0.ToDistance(LinearUnit.Foot), 12);
            Assert.Equal("10.000 ft", Distance.ToString(3.048, LinearUnit.Foot, 3, true, MathNumberFormat.Invariant));
        }

        [Fact]
        public void TemperatureFormatsInFahrenheitAndMarksBelowAbsoluteZeroInvalid()
        {
            var temperature = new Temperature(25.0, TemperatureUnit.Celsius);
            // 25 °C is 25 × 9/5 + 32 = 77 °F.
            Assert.Equal("77.0 °F", temperature.ToString(TemperatureUnit.Fahrenheit, 1, true, MathNumberFormat.Invariant));
            // -300 °C lies below absolute zero at -273.15 °C, so the value is NaN.
            Assert.True(double.IsNaN(new Temperature(-300.0, TemperatureUnit.Celsius).Value));
        }

        [Fact]
        public void NumberFormatSeparatorsReachFormattedText()
        {
            // Comma as decimal separator and dot as group separator, as the expected text shows.
            var format = new MathNumberFormat(CultureInfo.InvariantCulture, ',', '.', true);
            // Two decimals round 1234567.891 to 1234567.89.
            Assert.Equal("1.234.567,89", FastConvert.ToString(1234567.891, 0, 2, format));
        }

        [Fact]
        public void PrecisionComparesWithToleranceAndNaNRules()
        {
            Assert.True(MathPrecision.AlmostEqual(1.0, 1.0 + 1e-12));
            Assert.False(MathPrecision.AlmostEqual(1.0, 1.001));
            // Plain AlmostEqual treats NaN as unequal even to itself; the NaN-aware form counts
            // two NaNs as equal but NaN and a number as different.
            Assert.False(MathPrecision.AlmostEqual(double.NaN, double.NaN));
            Assert.True(MathPrecision.AlmostEqualNaNAware(double.NaN, double.NaN));
            Assert.False(MathPrecision.AlmostEqualNaNAware(double.NaN, 0.0));
            Assert.True(MathPrecision.AlmostEqualInDecimalPlaces(1.234, 1.2344, 3));
            // 1.2344 rounds to 1.234 at three places, and -0.0001 rounds to zero, which hashes
            // like 0.0.
            Assert.Equal(MathPrecision.GetHashCodeInDecimalPlaces(0.0, 3), MathPrecision.GetHashCodeInDecimalPlaces(-0.0001, 3));
        }
    }
}
