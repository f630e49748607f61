/*
 * Describes a time-series chart by a reference kind and a result kind, and turns that pair into a
 * ChartItem with its title, description, axis labels, axis kinds and measure bases.
 * CreateChartItem calls the private per-axis helpers, and each one switches on ResultKind.
 * LocalGrid gives an easting-versus-northing plot, while Undefined and the by-time kinds give
 * residuals against date and time. Equality and hashing combine the group name with both kinds.
 */
namespace Alrinor.Sprout.Windows.Components.Gnss.Tools
{
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Model.Measures;
	using Alrinor.Sprout.Utility;
	using Alrinor.Sprout.Windows.Components.Gnss.Properties;
	using System;
	using System.Collections.Generic;
	using System.Globalization;

	public sealed partial class TimeSeriesChartTemplate : ChartTemplate, IEquatable<TimeSeriesChartTemplate>
	{
		/// <summary>
		/// Backing field for GroupName; while null or empty, the getter replaces it with the
		/// translation of ReferenceKind.
		/// </summary>
		private string groupName;

		private TimeSeriesReferenceKind referenceKind;

		private TimeSeriesResultKind resultKind;

		public string GroupName
		{
			get
			{
				// Fills and stores the name on first read, so it follows ReferenceKind only until
				// then; changing ReferenceKind afterwards leaves the stored name unchanged.
				if (string.IsNullOrEmpty(groupName))
				{
					groupName = EnumTranslationProvider.GetTranslation(ReferenceKind);
				}
				return groupName;
			}
			set
			{
				groupName = value;
			}
		}

		public TimeSeriesReferenceKind ReferenceKind
		{
			get
			{
				return referenceKind;
			}
			set
			{
				referenceKind = value;
			}
		}

		public TimeSeriesResultKind ResultKind
		{
			get
			{
				return resultKind;
			}
			set
			{
				resultKind = value;
			}
		}

		/// <summary>
		/// Unit abbreviations are passed through as given, and the vertical axis is always linear.
		/// The helpers throw ArgumentOutOfRangeException for a ResultKind other than Undefined,
		/// WGS84CartesianByTime, LocalGridByTime or LocalGrid, so this method throws for those too.
		/// </summary>
		public static ChartItem CreateChartItem(TimeSeriesChartTemplate timeSeriesChartTemplate, string horizontalUnitAbbreviation = null, string verticalUnitAbbreviation = null)
		{
			ChartItem chartItem = new ChartItem
			{
				Description = GetDescription(timeSeriesChartTemplate),
				Title = GetTitle(timeSeriesChartTemplate),
				XLabel = GetHorizontalAxisLabel(timeSeriesChartTemplate),
				YLabel = GetVerticalAxisLabel(timeSeriesChartTemplate),
				XUnit = horizontalUnitAbbreviation,
				YUnit = verticalUnitAbbreviation,
				XMeasureBase = GetHorizontalAxisMeasureBase(timeSeriesChartTemplate),
				YMeasureBase = GetVerticalAxisMeasureBase(timeSeriesChartTemplate),
				HorizontalAxis = GetHorizontalAxisKind(timeSeriesChartTemplate),
				VerticalAxis = ChartAxisKind.Linear,
				ChartTemplate = timeSeriesChartTemplate
			};
			return chartItem;
		}

		/// <summary>
		/// Picks a title in order: a generic residuals title when ReferenceKind is Undefined, then
		/// the translated reference kind when only ResultKind is Undefined, then a dedicated
		/// resource for each of the nine pairs of FirstEpoch, PreviousEpoch or StaticSolution with
		/// the three listed result kinds, and otherwise a formatted string built from both
		/// translations.
		/// </summary>
		public static string GetTitle(TimeSeriesChartTemplate timeSeriesChartTemplate)
		{
			if (timeSeriesChartTemplate.ReferenceKind == TimeSeriesReferenceKind.Undefined)
			{
				return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_PositionsResiduals;
			}
			if (timeSeriesChartTemplate.ResultKind == TimeSeriesResultKind.Undefined)
			{
				return EnumTranslationProvider.GetTranslation(timeSeriesChartTemplate.ReferenceKind);
			}
			switch (timeSeriesChartTemplate.ReferenceKind)
			{
			case TimeSeriesReferenceKind.FirstEpoch:
				switch (timeSeriesChartTemplate.ResultKind)
				{
				case TimeSeriesResultKind.WGS84CartesianByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_WGS84Cartesian_PositionsResidualsFromFirstSolution;
				case TimeSeriesResultKind.LocalGridByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Local_PositionsResidualsFromFirstSolution;
				case TimeSeriesResultKind.LocalGrid:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Position_PositionsResidualsFromFirstSolution;
				}
				// Any other result kind leaves the inner switch and reaches the formatted title at
				// the end.
				break;
			case TimeSeriesReferenceKind.PreviousEpoch:
				switch (timeSeriesChartTemplate.ResultKind)
				{
				case TimeSeriesResultKind.WGS84CartesianByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_WGS84Cartesian_PositionsResidualsFromPreviousSolution;
				case TimeSeriesResultKind.LocalGridByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Local_PositionsResidualsFromPreviousSolution;
				case TimeSeriesResultKind.LocalGrid:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Position_PositionsResidualsFromPreviousSolution;
				}
				break;
			case TimeSeriesReferenceKind.StaticSolution:
				switch (timeSeriesChartTemplate.ResultKind)
				{
				case TimeSeriesResultKind.WGS84CartesianByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_WGS84Cartesian_PositionsResidualsFromStaticSolution;
				case TimeSeriesResultKind.LocalGridByTime:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Local_PositionsResidualsFromStaticSolution;
				case TimeSeriesResultKind.LocalGrid:
					return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Position_PositionsResidualsFromStaticSolution;
				}
				break;
			}
			// Inserts the result kind translation first and the reference kind translation second
			// into the resource pattern, formatted with the invariant culture.
			return string.Format(CultureInfo.InvariantCulture, Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_TimeseriesResultOverTime, EnumTranslationProvider.GetTranslation(timeSeriesChartTemplate.ResultKind), EnumTranslationProvider.GetTranslation(timeSeriesChartTemplate.ReferenceKind));
		}

		/// <summary>
		/// Returns a new list on each call, holding the reference kinds that have dedicated titles
		/// and leaving out Undefined.
		/// </summary>
		public static IEnumerable<TimeSeriesReferenceKind> GetValidTimeSeriesReferenceKind()
		{
			return new List<TimeSeriesReferenceKind>
			{
				TimeSeriesReferenceKind.StaticSolution,
				TimeSeriesReferenceKind.FirstEpoch,
				TimeSeriesReferenceKind.PreviousEpoch
			};
		}

		/// <summary>
		/// Returns a new list on each call, holding the result kinds that have dedicated titles and
		/// leaving out Undefined.
		/// </summary>
		public static IEnumerable<TimeSeriesResultKind> GetValidTimeSeriesResultKind()
		{
			return new List<TimeSeriesResultKind>
			{
				TimeSeriesResultKind.WGS84CartesianByTime,
				TimeSeriesResultKind.LocalGridByTime,
				TimeSeriesResultKind.LocalGrid
			};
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
			// Requires the exact runtime type before casting to the typed overload.
			if (obj.GetType() != GetType())
			{
				return false;
			}
			return Equals((TimeSeriesChartTemplate)obj);
		}

		public bool Equals(TimeSeriesChartTemplate other)
		{
			if (other == null)
			{
				return false;
			}
			// Reads through the GroupName property, so an unset name on either side is first
			// filled from its ReferenceKind; the strings are compared ordinally.
			if (!string.Equals(GroupName, other.GroupName))
			{
				return false;
			}
			if (ReferenceKind != other.ReferenceKind)
			{
				return false;
			}
			return ResultKind == other.ResultKind;
		}

		public override int GetHashCode()
		{
			// Mixes the same three values that Equals compares, using the multiplier 29, so
			// templates that are equal hash alike; GroupName is read through its lazy getter.
			return (((unchecked(17 * 29) + GroupName.GetHashCode()) * 29 + ReferenceKind.GetHashCode()) * 29) + ResultKind.GetHashCode();
		}

		/// <summary>
		/// Local grid results get a newly built WGS84 Cartesian system with undefined height; every
		/// other result kind, Undefined included, gets the shared WGS84Cartesian instance.
		/// </summary>
		public ICoordinateReferenceSystem GetTargetCoordinateReferenceSystem()
		{
			switch (ResultKind)
			{
				case TimeSeriesResultKind.LocalGridByTime:
				case TimeSeriesResultKind.LocalGrid:
					return new CoordinateReferenceSystem
					{
						CoordinateSystem = CoordinateSystemKind.Cartesian,
						GeodeticDatum = GeodeticDatumKind.WGS84,
						HeightKind = HeightKind.Undefined
					};
				default:
					return CoordinateReferenceSystem.WGS84Cartesian;
			}
		}

		/// <summary>
		/// Prefers the translated result kind, then the translated reference kind, and falls back
		/// to a generic plot-type text when both are Undefined. The parameter is cast, so anything
		/// that is not a TimeSeriesChartTemplate throws InvalidCastException.
		/// </summary>
		private static string GetDescription(object timeSeriesChartTemplate)
		{
			if (((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind != TimeSeriesResultKind.Undefined)
			{
				return EnumTranslationProvider.GetTranslation(((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind);
			}
			if (((TimeSeriesChartTemplate)timeSeriesChartTemplate).ReferenceKind != TimeSeriesReferenceKind.Undefined)
			{
				return EnumTranslationProvider.GetTranslation(((TimeSeriesChartTemplate)timeSeriesChartTemplate).ReferenceKind);
			}
			return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_PlotType;
		}

		/// <summary>
		/// LocalGrid plots position offsets against each other, so its horizontal axis is linear;
		/// Undefined and the by-time kinds put time on it.
		/// </summary>
		private static ChartAxisKind GetHorizontalAxisKind(object timeSeriesChartTemplate)
		{
			TimeSeriesResultKind resultKind = ((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind;
			switch (resultKind)
			{
			case TimeSeriesResultKind.Undefined:
			case TimeSeriesResultKind.WGS84CartesianByTime:
			case TimeSeriesResultKind.LocalGridByTime:
				return ChartAxisKind.DateTimeContinous;
			case TimeSeriesResultKind.LocalGrid:
				return ChartAxisKind.Linear;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		private static string GetHorizontalAxisLabel(object timeSeriesChartTemplate)
		{
			TimeSeriesResultKind resultKind = ((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind;
			switch (resultKind)
			{
			case TimeSeriesResultKind.Undefined:
			case TimeSeriesResultKind.WGS84CartesianByTime:
			case TimeSeriesResultKind.LocalGridByTime:
				return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DateTime;
			case TimeSeriesResultKind.LocalGrid:
				// Pairs with the delta-northing vertical label to form a plan view of the offsets.
				return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaEasting;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		private static MeasureBase GetHorizontalAxisMeasureBase(object timeSeriesChartTemplate)
		{
			TimeSeriesResultKind resultKind = ((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind;
			switch (resultKind)
			{
			case TimeSeriesResultKind.Undefined:
			case TimeSeriesResultKind.WGS84CartesianByTime:
			case TimeSeriesResultKind.LocalGridByTime:
				// Fully qualified so the measure type is used rather than System.DateTime.
				return new Alrinor.Sprout.Model.Measures.DateTime();
			case TimeSeriesResultKind.LocalGrid:
				return new Distance();
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		private static string GetVerticalAxisLabel(object timeSeriesChartTemplate)
		{
			TimeSeriesResultKind resultKind = ((TimeSeriesChartTemplate)timeSeriesChartTemplate).ResultKind;
			switch (resultKind)
			{
			case TimeSeriesResultKind.Undefined:
			case TimeSeriesResultKind.WGS84CartesianByTime:
			case TimeSeriesResultKind.LocalGridByTime:
				return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_Residuals;
			case TimeSeriesResultKind.LocalGrid:
				return Alrinor.Sprout.Windows.Components.Gnss.Properties.Resources.Chart_DeltaNorthing;
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Every result kind has distances on the vertical axis, whether residuals or northing
		/// offsets, so the template is not inspected.
		/// </summary>
		private static MeasureBase GetVerticalAxisMeasureBase(object timeSeriesChartTemplate)
		{
			return new Distance();
		}
	}
}
