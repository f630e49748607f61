/*
 * Pins exact parse results and output strings for angles, station labels and relational distances.
 * The invariant culture is set on the test thread so decimal separators do not vary by machine.
 */
using System.Globalization;
using System.Threading;
using Alrinor.Sprout.Math.Units;
using Xunit;

namespace Alrinor.Sprout.Windows.Controls.Tests
{
    /// <summary>
    /// The parsing and formatting that 020's unit-aware text boxes and labels call, in the forms they call it.
    /// </summary>
    public class UnitAwareInputTests
    {
        public UnitAwareInputTests()
        {
            // xUnit creates a new instance for each test, so this runs before every test and sets
            // the culture of the thread that runs it. Without it, "12.3" and the expected strings
            // could use a different decimal separator.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void AngleTextBoxReadsAbbreviatedDmsAndShowsItBack()
        {
            // AngleTextBox.TryParseTextBoxInput tries these kinds in turn; the first that parses wins.
            DMSKind[] kinds = { DMSKind.DegreesMinutesSeconds, DMSKind.DegreesMinutes, DMSKind.DecimalDegreesMinutesSeconds, DMSKind.Degrees };
            double value = double.NaN;
            bool parsed = false;
            // The loop stops at the first kind that parses, and value keeps that kind's result.
            foreach (var kind in kinds)
            {
                if (RawAngle.TryParse("12.3", kind, out value))
                {
                    parsed = true;
                    break;
                }
            }

            Assert.True(parsed);
            // 12.5 decimal degrees means "12.3" was read as 12 degrees 30 minutes rather than 12.3
            // degrees. Formatting with four decimals shows it back as "12.5000".
            Assert.Equal(12.5, value.ToRawAngleInUnit(AngularUnit.DecimalDegrees), 9);
            Assert.Equal("12.5000", value.ToRawAngleString(AngularUnit.DecimalDegrees, 4, false));
        }

        [Fact]
        public void ChainageIsWrittenAsStationLabel()
        {
            // Kilo splits at thousands: 1234.5 becomes 1 and 234.500. Hecto splits at hundreds
            // into 12 and 34.50. KiloDotHecto writes 1.2 before the separator and 34.5 after it.
            // The last argument sets the number of decimals.
            Assert.Equal("1+234.500", 1234.5.ToStationLabelString(StationLabelFormatKind.Kilo, "+", 3));
            Assert.Equal("12+34.50", 1234.5.ToStationLabelString(StationLabelFormatKind.Hecto, "+", 2));
            Assert.Equal("1.2+34.5", 1234.5.ToStationLabelString(StationLabelFormatKind.KiloDotHecto, "+", 1));
            // A negative value puts its sign before a zero leading part, and the trailing part is
            // padded to three integer digits, so -5 becomes "-0+005.0".
            Assert.Equal("-0+005.0", (-5.0).ToStationLabelString(StationLabelFormatKind.Kilo, "+", 1));
            // Rounding that reaches the next thousand carries into the leading part.
            Assert.Equal("2+000.00", 1999.999.ToStationLabelString(StationLabelFormatKind.Kilo, "+", 2));
            // The label's form converts from meters first.
            Assert.Equal("3+280.8", 1000.0.ToStationLabelString(StationLabelFormatKind.Kilo, "+", 1, LinearUnit.Foot));
        }

        [Fact]
        public void RelationalDistanceRoundTripsThroughMillimetersPerRootKilometer()
        {
            Assert.Equal(LinearUnit.Millimeter, LinearUnit.Meter.ToBaseUnit());
            Assert.Equal(LinearUnit.Kilometer, LinearUnit.Meter.ToBaseMultipleUnit());
            Assert.Equal(LinearUnit.Mile, LinearUnit.Foot.ToBaseMultipleUnit());

            // 1 mm/√km is 0.001 m / √1000 m.
            double internalValue = 1.0.ToRelationalDistance(LinearUnit.Meter);
            // 0.001 / √1000 ≈ 0.001 / 31.623 ≈ 3.162e-5 is the value kept internally, and
            // converting back in meters gives 1.0 again.
            Assert.Equal(0.001 / System.Math.Sqrt(1000.0), internalValue, 12);
            Assert.Equal(1.0, internalValue.ToRelationalDistanceInUnit(LinearUnit.Meter), 9);
            Assert.StartsWith("1.00 mm/√km", internalValue.ToRelationalDistanceString(LinearUnit.Meter, 2, true));
        }
    }
}
