/*
 * Extension helpers that turn a level line application into report data and pass/fail flags.
 * GetPointTableEntries builds one row per technical point, matching each point with a height
 * difference by index. The tolerance checks compare a result value against a limit from the
 * application's parameters. They report "in tolerance" when the result or parameter is missing,
 * the check is switched off, the limit is NaN or the value is NaN. CheckHeightDiffTolerance
 * changes the entry it is given and returns that same entry, so it can be chained.
 */
namespace Alrinor.Sprout.Reporting.LevelLineHelper
{
	using System.Collections.Generic;
	using Alrinor.Sprout.Data.Template;
	using Alrinor.Sprout.Dom;
	using Alrinor.Sprout.Dom.Extended;
	using Alrinor.Sprout.Dom.Extended.Level;
	using Alrinor.Sprout.Dom.Level;
	using Alrinor.Sprout.Dom.Level.Applications;
	using Alrinor.Sprout.Workspace;
	using Alrinor.Sprout.Workspace.Project;

	public static class LevelLineReportExtensions
	{
		/// <summary>
		/// Uses a strict "&lt;", unlike the application-level checks, which use "&lt;=". With
		/// MaxHeightError 0.002, a correction of 0.002 is out of tolerance. A NaN correction counts
		/// as in tolerance.
		/// </summary>
		public static BookingSheetEntry CheckHeightDiffTolerance(this BookingSheetEntry entry, ILevelLineParameter parameter)
		{
			if (parameter.UseHeightError)
			{
				entry.HeightDifferenceInTolerance = double.IsNaN(entry.HeightDifferenceCorrection) || System.Math.Abs(entry.HeightDifferenceCorrection) < parameter.MaxHeightError;
			}
			else
			{
				entry.HeightDifferenceInTolerance = true;
			}

			return entry;
		}

		/// <summary>
		/// The height differences list may be shorter than the point list. With 3 points and 2
		/// differences, the third row gets NaN. Height and StandartDeviation are filled only for
		/// points with an orthometric Z; otherwise they keep the NaN defaults from PointTableEntry.
		/// </summary>
		public static IEnumerable<PointTableEntry> GetPointTableEntries(this ILevelLineApplication levelLineApplication, IPerspective perspective = null)
		{
			List<PointTableEntry> pointTableEntries = new List<PointTableEntry>();

			IList<double> heightDifferences;
			IList<ITechnicalPoint> technicalPoints = levelLineApplication.GetTechnicalPoints(perspective, out heightDifferences);

			for (int index = 0; index < technicalPoints.Count; index++)
			{
				var point = technicalPoints[index];
				var entry = new PointTableEntry()
				{
					PointId = point.PointId(),
					DateTime = point.DateTime,
					HeightDifference = index < heightDifferences.Count ? heightDifferences[index] : double.NaN
				};

				if (point.HasZ() && point.Position.IsHeightOrthometric())
				{
					entry.Height = point.GetZ();
					var quality = point.Quality();
					double nord, ost, height;
					// Only the third output, the height deviation, is used; the north and east
					// values are discarded.
					if (quality != null && quality.ComputeStandardDeviations(out nord, out ost, out height))
					{
						entry.StandartDeviation = height;
					}
				}

				pointTableEntries.Add(entry);
			}

			return pointTableEntries;
		}

		/// <summary>
		/// An application counts as adjusted only when a result exists and it records a balance
		/// method other than Undefined.
		/// </summary>
		public static bool IsAdjusted(this ILevelLineApplication levelLineApplication)
		{
			return levelLineApplication.Result != null && levelLineApplication.Result.UsedBalanceMethod != LevelLineBalanceMethod.Undefined;
		}

		public static bool IsHeightErrorInTolerance(this ILevelLineApplication levelLineApplication)
		{
			var result = levelLineApplication.Result;
			// The "as" cast yields null for a parameter of another type, and that case falls into
			// the early return true.
			var parameter = ((ILevelLineApplication)levelLineApplication).Parameter as ILevelLineParameter;

			if (result == null || parameter == null)
			{
				return true;
			}

			var useHeightError = parameter.UseHeightError;
			if (useHeightError && !double.IsNaN(parameter.MaxHeightError))
			{
				// check the admissible error
				return double.IsNaN(result.HeightError) || System.Math.Abs(result.HeightError) <= parameter.MaxHeightError;
			}

			return true;
		}

		/// <summary>
		/// Same pattern as the height error check, applied to LevelLineError and
		/// MaxLevelLineTolerance under UseLevelLineTolerance.
		/// </summary>
		public static bool IsMisclosureInTolerance(this ILevelLineApplication levelLineApplication)
		{
			var result = levelLineApplication.Result;
			var parameter = levelLineApplication.Parameter;

			if (result == null || parameter == null)
			{
				return true;
			}

			var useLevelLineTolerance = parameter.UseLevelLineTolerance;
			if (useLevelLineTolerance && !double.IsNaN(parameter.MaxLevelLineTolerance))
			{
				// check the admissible error
				return double.IsNaN(result.LevelLineError) || System.Math.Abs(result.LevelLineError) <= parameter.MaxLevelLineTolerance;
			}

			return true;
		}

		public static bool IsTotalDistanceBalanceInTolerance(this ILevelLineApplication levelLineApplication)
		{
			// Hard casts, unlike the "as" cast in IsHeightErrorInTolerance, so a non-null value of
			// another type throws instead of returning true.
			var parameter = (ILevelLineParameter)((ILevelLineApplication)levelLineApplication).Parameter;
			var result = (ILevelLineResult)levelLineApplication.Result;
			if (parameter == null || result == null)
			{
				return true;
			}

			var useDistanceBalance = parameter.UseDistanceBalance;
			if (useDistanceBalance && !double.IsNaN(parameter.MaxDistanceBalance))
			{
				// check the admissible error
				return double.IsNaN(result.DistanceBalance) || System.Math.Abs(result.DistanceBalance) <= parameter.MaxDistanceBalance;
			}

			return true;
		}

		public static bool IsTotalStationDifferenceInTolerance(this ILevelLineApplication levelLineApplication)
		{
			var result = levelLineApplication.Result;
			var parameter = (ILevelLineParameter)((ILevelLineApplication)levelLineApplication).Parameter;

			if (result == null || parameter == null)
			{
				return true;
			}

			// The flag read is UseStationDifference, which gates the station difference limit.
			var useDistanceBalance = parameter.UseStationDifference;
			if (useDistanceBalance && !double.IsNaN(parameter.MaxStationDifference))
			{
				// check the admissible error
				return double.IsNaN(result.StationDifference) || System.Math.Abs(result.StationDifference) <= parameter.MaxStationDifference;
			}

			return true;
		}

		/// <summary>
		/// Casts its untyped arguments to TemplateModel, ILevelSetup and ITechnicalPoint. It
		/// returns a highlighted row for the first level-target backsight measurement found, with
		/// zero height differences and the point's height taken as ExtendedPosition.ThirdValue. It
		/// returns null if no such measurement exists.
		/// </summary>
		private static BookingSheetEntry GetSpecialBookingSheetEntry(object model, object levelSetup, object point)
		{
			foreach (var measurement in ((ILevelSetup)levelSetup).Measurements)
			{
				// Measurements whose target is not a LevelTarget are skipped before the backsight
				// test.
				if (!(measurement.Target is LevelTarget))
				{
					continue;
				}

				if (measurement.IsBacksightMeasurement())
				{
					var entry = new BookingSheetEntry
					{
						PointId = ((ITechnicalPoint)point).PointId(),
						Height = new ExtendedPosition((ITechnicalPoint)point, ((TemplateModel)model).OrdinateProvider, ((TemplateModel)model).TransformationSetProvider).ThirdValue,
						HeightDifference = 0,
						HeightDifferenceCorrection = 0,
						IsHighlighted = true
					};
					return entry;
				}
			}

			return null;
		}

		/// <summary>
		/// For an empty list, Count - 1 is -1, so no non-negative index is reported as last.
		/// </summary>
		private static bool IsLastMeasurement(int measurementIndex, IList<ILevelMeasurement> levelMeasurements)
		{
			return measurementIndex == levelMeasurements.Count - 1;
		}

		private static bool IsLastSetup(int setupIndex, IReadOnlyCollection<ILevelSetup> levelSetups)
		{
			return setupIndex == levelSetups.Count - 1;
		}
	}
}
