/*
 * Parses one text record into slope staking values. Conversion.GetFieldHeaders first turns the
 * input into a header-to-value lookup, and each known header is then looked up and converted using
 * the invariant culture. Numeric properties start as NaN and the two enum properties start at
 * their default. A header that is absent, cannot be parsed, or (for enums) names no defined member
 * therefore leaves its property unchanged instead of failing the whole parse.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Only Parse fills an instance, because every property setter is private.
    /// </summary>
    internal sealed class SlopeStakingReferenceOffsetRecord
    {
        /// <summary>
        /// NaN means the value was not found or could not be read. Test it with double.IsNaN,
        /// because NaN == NaN is false.
        /// </summary>
        public double ActualCatchPointElevation { get; private set; } = double.NaN;
        public double AheadOnStation { get; private set; } = double.NaN;
        public double DesignSlope { get; private set; } = double.NaN;
        public double Grade { get; private set; } = double.NaN;
        public double HorizontalDistanceToCenterLine { get; private set; } = double.NaN;
        public double HorizontalDistanceToHingePoint { get; private set; } = double.NaN;
        public double ObservedSlopeAtTheCatchPoint { get; private set; } = double.NaN;
        /// <summary>
        /// This property has no initializer. When its header is missing or invalid it holds
        /// default(OffsetDirection), whose underlying value is 0.
        /// </summary>
        public OffsetDirection OffsetDirection { get; private set; }
        public double OffsetLengthFromCatchPoint { get; private set; } = double.NaN;
        /// <summary>
        /// Like OffsetDirection, this falls back to the enum default of underlying value 0 when its
        /// header is missing or invalid.
        /// </summary>
        public SlopeUsed SlopeUsed { get; private set; }
        public double Station { get; private set; } = double.NaN;
        public double VerticalDistanceToCenterPoint { get; private set; } = double.NaN;
        public double VerticalDistanceToHingePoint { get; private set; } = double.NaN;

        public static SlopeStakingReferenceOffsetRecord Parse(string value)
        {
            // Null and empty input both return null without throwing, so callers must check the
            // result before using it.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            // A null lookup is handled the same way as empty input, so no partial record is built.
            var headers = Conversion.GetFieldHeaders(value);
            if (headers == null)
            {
                return null;
            }

            var record = new SlopeStakingReferenceOffsetRecord();
            if (headers.TryGetValue(ModelConstants.Tds.StationHeader, out var stationValue))
            {
                // NumberStyles.Any with InvariantCulture allows surrounding whitespace, a sign, an
                // exponent, comma group separators and a dot decimal point. For example, " 1,234.5
                // " becomes 1234.5. A failed parse just keeps NaN.
                if (double.TryParse(stationValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var station))
                {
                    record.Station = station;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.OffsetDirValueHeader, out var offsetDirValueValue))
            {
                // Parsing an int with NumberStyles.Any accepts "2" and also "2.0", because the
                // fractional digits are zero. "2.5" fails, so the direction keeps its default.
                if (int.TryParse(offsetDirValueValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var offsetDirValue))
                {
                    var offsetDirectionType = typeof(OffsetDirection);
                    // The value must equal a declared member value. An undeclared number such as
                    // 99 is not cast in, so the property never holds an undefined value.
                    if (Enum.IsDefined(offsetDirectionType, offsetDirValue))
                    {
                        record.OffsetDirection = (OffsetDirection)offsetDirValue;
                    }
                }
            }

            // Each block writes its own property, so the blocks do not depend on each other and
            // their order does not change the result. Each header constant decides which property
            // it fills.
            if (headers.TryGetValue(ModelConstants.Tds.LHorzOffsetHeader, out var horizontalDistanceToCenterLineValue))
            {
                if (double.TryParse(horizontalDistanceToCenterLineValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var horizontalDistanceToCenterLine))
                {
                    record.HorizontalDistanceToCenterLine = horizontalDistanceToCenterLine;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.LHorzHingeHeader, out var horizontalDistanceToHingePointValue))
            {
                if (double.TryParse(horizontalDistanceToHingePointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var horizontalDistanceToHingePoint))
                {
                    record.HorizontalDistanceToHingePoint = horizontalDistanceToHingePoint;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.LVertHingeHeader, out var verticalDistanceToHingePointValue))
            {
                if (double.TryParse(verticalDistanceToHingePointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var verticalDistanceToHingePoint))
                {
                    record.VerticalDistanceToHingePoint = verticalDistanceToHingePoint;
                }
            }

            // The value under CenterDistanceHeader is stored as VerticalDistanceToCenterPoint.
            if (headers.TryGetValue(ModelConstants.Tds.CenterDistanceHeader, out var verticalDistanceToCenterPointValue))
            {
                if (double.TryParse(verticalDistanceToCenterPointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var verticalDistanceToCenterPoint))
                {
                    record.VerticalDistanceToCenterPoint = verticalDistanceToCenterPoint;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.SlopeUsedHeader, out var slopeUsedValue))
            {
                if (int.TryParse(slopeUsedValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var slopeUsed))
                {
                    var slopeUsedType = typeof(SlopeUsed);
                    // This uses the same defined-member check as the direction above, so any value
                    // outside the enum leaves SlopeUsed at its default.
                    if (Enum.IsDefined(slopeUsedType, slopeUsed))
                    {
                        record.SlopeUsed = (SlopeUsed)slopeUsed;
                    }
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.DesignSlopeHeader, out var designSlopeValue))
            {
                if (double.TryParse(designSlopeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var designSlope))
                {
                    record.DesignSlope = designSlope;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.GradeHeader, out var gradeValue))
            {
                if (double.TryParse(gradeValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var grade))
                {
                    record.Grade = grade;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.OCatchHeader, out var observedSlopeAtTheCatchPointValue))
            {
                if (double.TryParse(observedSlopeAtTheCatchPointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var observedSlopeAtTheCatchPoint))
                {
                    record.ObservedSlopeAtTheCatchPoint = observedSlopeAtTheCatchPoint;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.HTCatchHeader, out var actualCatchPointElevationValue))
            {
                if (double.TryParse(actualCatchPointElevationValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var actualCatchPointElevation))
                {
                    record.ActualCatchPointElevation = actualCatchPointElevation;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.AheadOnStaHeader, out var aheadOnStationValue))
            {
                if (double.TryParse(aheadOnStationValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var aheadOnStation))
                {
                    record.AheadOnStation = aheadOnStation;
                }
            }

            if (headers.TryGetValue(ModelConstants.Tds.LineDistHeader, out var offsetLengthFromCatchPointValue))
            {
                if (double.TryParse(offsetLengthFromCatchPointValue, NumberStyles.Any, CultureInfo.InvariantCulture, out var offsetLengthFromCatchPoint))
                {
                    record.OffsetLengthFromCatchPoint = offsetLengthFromCatchPoint;
                }
            }

            // A record is returned even when none of the headers matched. In that case every
            // number is NaN and both enums hold their defaults.
            return record;
        }
    }
}
