/*
 * Holds a start and end time as one settable, value-equal time window and turns it into a GNSS
 * exclusion window. That window is the start as GPS time plus the span up to the end.
 */
using System;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Math.Units;

namespace Alrinor.Sprout.Windows.Components.Gnss.TimeLine
{
	public sealed partial class TimeWindow : IEquatable<TimeWindow>
	{
		private DateTime endTime;

		private DateTime startTime;

		public TimeWindow()
		{
		}

		public TimeWindow(DateTime startTime, DateTime endTime)
		{
			StartTime = startTime;
			EndTime = endTime;
		}

		public TimeWindow(DateTime startTime, TimeSpan duration)
		{
			StartTime = startTime;
			// The end is the start shifted by the duration, so 10:00 plus 30 minutes gives 10:30.
			EndTime = startTime.Add(duration);
		}

		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
			set
			{
				endTime = value;
			}
		}

		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (ReferenceEquals(this, obj))
			{
				return true;
			}

			if (obj.GetType() != this.GetType())
			{
				return false;
			}

			return Equals((TimeWindow)obj);
		}

		public bool Equals(TimeWindow other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}

			return StartTime.Equals(other.StartTime) && EndTime.Equals(other.EndTime);
		}

		public override int GetHashCode()
		{
			// Both times are settable, so the hash changes whenever either one is set after
			// construction.
			var hashCode = StartTime.GetHashCode() * 397;
			hashCode ^= EndTime.GetHashCode();
			return hashCode;
		}

		public GNSSExclusionWindow ToGNSSExclusionWindow()
		{
			// The duration is the end minus the start, so 10:00 to 10:30 gives 30 minutes.
			return new GNSSExclusionWindow(new GPSTime(StartTime), EndTime - StartTime);
		}
	}
}
