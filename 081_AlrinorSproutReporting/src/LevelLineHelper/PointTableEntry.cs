/*
 * Holds one row of a level line point table: point id, time, height, height difference and height
 * standard deviation. Height and deviation start as NaN to mean "not available", while the height
 * difference starts at 0. GetPointTableEntries fills these rows.
 */
namespace Alrinor.Sprout.Reporting.LevelLineHelper
{
	using System;

	public class PointTableEntry
	{
		private DateTime dateTime;

		private double height;

		private double heightDifference;

		private string pointId;

		private double standartDeviation;

		/// <summary>
		/// NaN marks values that stay unset when a point has no orthometric height or no computable
		/// deviation.
		/// </summary>
		public PointTableEntry()
		{
			this.Height = double.NaN;
			this.HeightDifference = 0;
			this.StandartDeviation = double.NaN;
		}

		public DateTime DateTime
		{
			get
			{
				return this.dateTime;
			}

			set
			{
				// The equality guard only skips a redundant write. For doubles, NaN never equals
				// NaN, so assigning NaN always writes.
				if (this.dateTime == value)
				{
					return;
				}

				this.dateTime = value;
			}
		}

		public double Height
		{
			get
			{
				return this.height;
			}

			set
			{
				if (this.height == value)
				{
					return;
				}

				this.height = value;
			}
		}

		public double HeightDifference
		{
			get
			{
				return this.heightDifference;
			}

			set
			{
				if (this.heightDifference == value)
				{
					return;
				}

				this.heightDifference = value;
			}
		}

		public string PointId
		{
			get
			{
				return this.pointId;
			}

			set
			{
				if (this.pointId == value)
				{
					return;
				}

				this.pointId = value;
			}
		}

		public double StandartDeviation
		{
			get
			{
				return this.standartDeviation;
			}

			set
			{
				if (this.standartDeviation == value)
				{
					return;
				}

				this.standartDeviation = value;
			}
		}
	}
}
