/*
 * Turns one text record into a set of slope staking readings that outside code can read but not
 * change. Parse hands the raw text to Conversion.GetFieldHeaders, then looks up each short key in
 * the lookup it returns. It converts each value's text with invariant-culture rules and stores
 * only values that parse. Fields whose key is absent or unreadable keep their starting values, so
 * callers should test numeric readings with double.IsNaN rather than against zero. Each call
 * builds a fresh instance, and no state is shared between records.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
	using System;
	using System.Globalization;

	/// <summary>
	/// Every property has a private setter, so values are filled in only from inside this class,
	/// through Parse.
	/// </summary>
	internal sealed class SlopeStakingRecord
	{
		/// <summary>
		/// Numeric fields start at NaN so a missing reading can be told apart from a real 0.0; a
		/// record whose text holds only "Tot" leaves the other nine doubles as NaN.
		/// </summary>
		private double actualCatchPointElevation = double.NaN;

		private double aheadOnStation = double.NaN;

		private double designSlope = double.NaN;

		private double grade = double.NaN;

		private double horizontalDistanceToCenterLine = double.NaN;

		private double horizontalDistanceToHingePoint = double.NaN;

		private double observedSlope = double.NaN;

		/// <summary>
		/// Enum fields cannot start at NaN, so when their key is missing or rejected they keep the
		/// enum's zero value, which looks the same as a parsed 0.
		/// </summary>
		private OffsetDirection offsetDirection;

		private SlopeUsed slopeUsed;

		private double station = double.NaN;

		private double verticalDistanceToCenterPoint = double.NaN;

		private double verticalDistanceToHingePoint = double.NaN;

		public double ActualCatchPointElevation
		{
			get => this.actualCatchPointElevation;
			private set => this.actualCatchPointElevation = value;
		}

		public double AheadOnStation
		{
			get => this.aheadOnStation;
			private set => this.aheadOnStation = value;
		}

		public double DesignSlope
		{
			get => this.designSlope;
			private set => this.designSlope = value;
		}

		public double Grade
		{
			get => this.grade;
			private set => this.grade = value;
		}

		public double HorizontalDistanceToCenterLine
		{
			get => this.horizontalDistanceToCenterLine;
			private set => this.horizontalDistanceToCenterLine = value;
		}

		public double HorizontalDistanceToHingePoint
		{
			get => this.horizontalDistanceToHingePoint;
			private set => this.horizontalDistanceToHingePoint = value;
		}

		public double ObservedSlope
		{
			get => this.observedSlope;
			private set => this.observedSlope = value;
		}

		public OffsetDirection OffsetDirection
		{
			get => this.offsetDirection;
			private set => this.offsetDirection = value;
		}

		public SlopeUsed SlopeUsed
		{
			get => this.slopeUsed;
			private set => this.slopeUsed = value;
		}

		public double Station
		{
			get => this.station;
			private set => this.station = value;
		}

		public double VerticalDistanceToCenterPoint
		{
			get => this.verticalDistanceToCenterPoint;
			private set => this.verticalDistanceToCenterPoint = value;
		}

		public double VerticalDistanceToHingePoint
		{
			get => this.verticalDistanceToHingePoint;
			private set => this.verticalDistanceToHingePoint = value;
		}

		/// <summary>
		/// Returns null for null or empty input and when GetFieldHeaders returns null; otherwise it
		/// returns a record, even if no key matched.
		/// </summary>
		public static SlopeStakingRecord Parse(string value)
		{
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			var headers = Conversion.GetFieldHeaders(value);
			if (headers == null)
			{
				return null;
			}

			// Each field below is checked on its own, so a malformed value skips only that
			// property and never fails the whole record.
			var slopeStakingRecord = new SlopeStakingRecord();
			// NumberStyles.Any with the invariant culture accepts forms such as "-1,234.5" or
			// "1.2E3" and reads '.' as the decimal point whatever the machine's locale, so "12,5"
			// parses as 125.
			if (headers.TryGetValue("Tot", out var stationText) && double.TryParse(stationText, NumberStyles.Any, CultureInfo.InvariantCulture, out var stationValue))
			{
				slopeStakingRecord.Station = stationValue;
			}

			// Three checks run in order: the key is present, the text parses as an integer, and
			// that integer is a defined OffsetDirection member. For example, "1.0" parses to 1
			// under NumberStyles.Any, but an undefined number leaves the default in place.
			if (headers.TryGetValue("TrO", out var offsetDirectionText) && int.TryParse(offsetDirectionText, NumberStyles.Any, CultureInfo.InvariantCulture, out var offsetDirectionValue) && Enum.IsDefined(typeof(OffsetDirection), offsetDirectionValue))
			{
				slopeStakingRecord.OffsetDirection = (OffsetDirection)offsetDirectionValue;
			}

			if (headers.TryGetValue("HrO", out var verticalToCenterText) && double.TryParse(verticalToCenterText, NumberStyles.Any, CultureInfo.InvariantCulture, out var verticalToCenterValue))
			{
				slopeStakingRecord.VerticalDistanceToCenterPoint = verticalToCenterValue;
			}

			if (headers.TryGetValue("AOS", out var catchPointText) && double.TryParse(catchPointText, NumberStyles.Any, CultureInfo.InvariantCulture, out var catchPointValue))
			{
				slopeStakingRecord.ActualCatchPointElevation = catchPointValue;
			}

			if (headers.TryGetValue("ADs", out var gradeText) && double.TryParse(gradeText, NumberStyles.Any, CultureInfo.InvariantCulture, out var gradeValue))
			{
				slopeStakingRecord.Grade = gradeValue;
			}

			if (headers.TryGetValue("AOn", out var aheadOnText) && double.TryParse(aheadOnText, NumberStyles.Any, CultureInfo.InvariantCulture, out var aheadOnValue))
			{
				slopeStakingRecord.AheadOnStation = aheadOnValue;
			}

			if (headers.TryGetValue("HrOs", out var horizontalToHingeText) && double.TryParse(horizontalToHingeText, NumberStyles.Any, CultureInfo.InvariantCulture, out var horizontalToHingeValue))
			{
				slopeStakingRecord.HorizontalDistanceToHingePoint = horizontalToHingeValue;
			}

			if (headers.TryGetValue("HzO", out var verticalToHingeText) && double.TryParse(verticalToHingeText, NumberStyles.Any, CultureInfo.InvariantCulture, out var verticalToHingeValue))
			{
				slopeStakingRecord.VerticalDistanceToHingePoint = verticalToHingeValue;
			}

			if (headers.TryGetValue("HrD", out var horizontalToCenterText) && double.TryParse(horizontalToCenterText, NumberStyles.Any, CultureInfo.InvariantCulture, out var horizontalToCenterValue))
			{
				slopeStakingRecord.HorizontalDistanceToCenterLine = horizontalToCenterValue;
			}

			// SlopeUsed passes the same three checks as the offset direction, so an undefined code
			// leaves it at its zero value.
			if (headers.TryGetValue("SrU", out var slopeUsedText) && int.TryParse(slopeUsedText, NumberStyles.Any, CultureInfo.InvariantCulture, out var slopeUsedValue) && Enum.IsDefined(typeof(SlopeUsed), slopeUsedValue))
			{
				slopeStakingRecord.SlopeUsed = (SlopeUsed)slopeUsedValue;
			}

			if (headers.TryGetValue("HzA", out var observedSlopeText) && double.TryParse(observedSlopeText, NumberStyles.Any, CultureInfo.InvariantCulture, out var observedSlopeValue))
			{
				slopeStakingRecord.ObservedSlope = observedSlopeValue;
			}

			if (headers.TryGetValue("AE", out var designSlopeText) && double.TryParse(designSlopeText, NumberStyles.Any, CultureInfo.InvariantCulture, out var designSlopeValue))
			{
				slopeStakingRecord.DesignSlope = designSlopeValue;
			}

			// A partly filled record comes back when only some keys were present, and its NaN
			// fields show which readings were absent.
			return slopeStakingRecord;
		}
	}
}
