/*
 * Renames technical points and carries the new name over to points that share the same abstract
 * point. The constructor accepts only a TechnicalPoint and seeds SourceValue from its point id.
 * Commit replaces the primary point's abstract point with a renamed copy. It then assigns that
 * same copy to related averaged or survey-shot measurement points and returns every view model it
 * committed. IsCompatible rejects a point when the selection already holds its point id, its
 * averaged sibling, or a survey shot whose measurements target it.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.RenameTool.ViewModels.DataSourceItems
{
	internal class TechnicalPointDataSourceItem : RenameToolDataSourceItem
	{
		/// <summary>
		/// Holds the entity passed to the constructor; it is never null after construction
		/// succeeds.
		/// </summary>
		private TechnicalPoint technicalPoint;

		public TechnicalPointDataSourceItem(DomainItemViewModelContext context, Alrinor.Sprout.Model.Entity item)
			: base(context, item)
		{
			technicalPoint = item as TechnicalPoint;
			if (technicalPoint == null)
			{
				throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, Properties.Resources.RenameTool_InvalidItemType, "item"));
			}

			SourceValue = technicalPoint.AbstractPoint.PointId;
		}

		public override string DisplayTypeName
		{
			get
			{
				return Properties.Resources.RenameTool_PointType;
			}
		}

		public override IEnumerable<ISproutDomainViewModel> Commit()
		{
			var stageResult = new List<ISproutDomainViewModel>();

			// Rename Primary point.
			if (DomainViewModel is TechnicalPointViewModel primaryViewModel)
			{
				// A copy is assigned rather than changing PointId in place, so the original
				// AbstractPoint object keeps its old id.
				primaryViewModel.AbstractPoint = new AbstractPoint(primaryViewModel.AbstractPoint) { PointId = RenamedValue };
				base.DomainViewModel.Commit();

				stageResult.Add(primaryViewModel);

				// For averaged points, rename other computed points.
				if (technicalPoint.IsAveraged())
				{
					// The lookup uses the point's original abstract point. Every measured sibling
					// with coordinates receives the same renamed instance, so the whole group
					// stays linked together.
					foreach (var abstractRelated in Context.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint].Where(x => x.IsMeasured() && x.HasXYZ()))
					{
						var averagedPointViewModel = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(abstractRelated);
						averagedPointViewModel.AbstractPoint = primaryViewModel.AbstractPoint;
						averagedPointViewModel.Commit();

						stageResult.Add(averagedPointViewModel);
					}
				}

				// For survey shot points, rename measurements of that shot.
				if (technicalPoint.PointRole == PointRole.SurveyShot)
				{
					// Only the shot's measurements whose target shares this point's abstract point
					// are renamed; other targets keep their names.
					var stationSetupId = Context.DocumentContext.QueryCache.TechnicalPointToTPSReducedMeasurement[technicalPoint].Measurements.Select(x => x.Target.TechnicalPoint).Where(IsSamePointId);
					foreach (var measurement in stationSetupId)
					{
						var measurementPointViewModel = SproutDomainViewModel.TryBox<TechnicalPointViewModel>(measurement);
						measurementPointViewModel.AbstractPoint = primaryViewModel.AbstractPoint;
						measurementPointViewModel.Commit();

						stageResult.Add(measurementPointViewModel);
					}
				}
			}

			return stageResult;
		}

		public override bool IsCompatible(OrderedDictionary sourceItems)
		{
			if (sourceItems == null || sourceItems.Count == 0)
			{
				return true;
			}

			// The first selected item fixes the kind of selection, so a non-point selection
			// rejects every point.
			if (!(((RenameToolDataSourceItem)sourceItems[0]).DomainObject is TechnicalPoint))
			{
				return false;
			}

			// Rejected when the selection already holds an entry keyed by this point's id.
			if (sourceItems.Contains(technicalPoint.AbstractPoint.PointId))
			{
				return false;
			}

			// Rejected when the averaged point of this group is already selected, because
			// committing that averaged point would also rename this point.
			if (technicalPoint.IsMeasured() && technicalPoint.HasXYZ())
			{
				var averagedPoint = Context.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint].FirstOrDefault(x => x.IsAveraged());
				if (averagedPoint != null && sourceItems.Contains(averagedPoint.Id))
				{
					return false;
				}
			}

			// Only TPS-measured points that are not shots themselves and have coordinates go on to
			// the survey-shot check; all others are accepted here.
			if (!technicalPoint.IsTpsMeasured() || technicalPoint.PointRole == PointRole.SurveyShot || !technicalPoint.HasXYZ())
			{
				return true;
			}

			foreach (var surveyShot in Context.DocumentContext.QueryCache.AbstractPointToTechnicalPoints[technicalPoint.AbstractPoint].Where(x => x.PointRole == PointRole.SurveyShot))
			{
				var isSameSetup = Context.DocumentContext.QueryCache.TechnicalPointToTPSReducedMeasurement[surveyShot].Measurements.Select(x => x.Target.TechnicalPoint).Any(IsSameSetupId);
				// Rejected when a selected survey shot measured this point, because committing
				// that shot renames the point as well.
				if (isSameSetup && sourceItems.Contains(surveyShot.Id))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Filter used by Commit: matches measurement targets that share this point's abstract
		/// point.
		/// </summary>
		private bool IsSamePointId(ITechnicalPoint tp)
		{
			return tp.AbstractPoint.Equals(technicalPoint.AbstractPoint);
		}

		/// <summary>
		/// Filter used by IsCompatible: matches a measurement target that is this exact point,
		/// compared by id.
		/// </summary>
		private bool IsSameSetupId(ITechnicalPoint x)
		{
			return x.Id() == technicalPoint.Id;
		}
	}
}
