/*
 * Flyout view model that lets the user pick two pairs of technical points, a "current" pair and a
 * "target" pair, and computes each pair's distance from their local grid positions into the
 * inherited CurrentDistance and TargetDistance. On first activation the points load once on a
 * background task. Only points with a local grid position are kept, sorted naturally by label,
 * grouped by point id and ordered by role within each group. Changing any selection recomputes
 * that pair's distance and publishes the extended positions of its two points. A pair with a
 * missing point gives NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public sealed class ComputeScaleByPointsFlyoutViewModel : ComputeScaleByDistancesFlyoutViewModel
	{
		private readonly IDocumentContext documentContext;
		private readonly OrdinateProvider ordinateProvider;
		/// <summary>
		/// Its TechnicalPoints collection is the only source of the selectable points.
		/// </summary>
		private readonly Dom.Cache.IQueryCache queryCache;
		/// <summary>
		/// The four extended positions come out of ComputeDistance through its ref arguments. They
		/// stay null when a pair is incomplete or a point has no coordinates.
		/// </summary>
		private ExtendedPosition fromPointCurrentExtendedPosition;
		private ExtendedPosition fromPointTargetExtendedPosition;
		/// <summary>
		/// Null until LoadPoints has run. It is assigned on the background task, not on the thread
		/// that activated the flyout.
		/// </summary>
		private List<FlyoutTreeItem> points;
		/// <summary>
		/// Set as soon as the load task starts, not when it finishes, so a second activation never
		/// starts another load, even while the first is still running.
		/// </summary>
		private bool pointsLoaded;
		private FlyoutTreeItem selectedFromPointCurrent;
		private FlyoutTreeItem selectedFromPointTarget;
		private FlyoutTreeItem selectedToPointCurrent;
		private FlyoutTreeItem selectedToPointTarget;
		private ExtendedPosition toPointCurrentExtendedPosition;
		private ExtendedPosition toPointTargetExtendedPosition;

		public ComputeScaleByPointsFlyoutViewModel(IDocumentContext documentContext)
			: base(documentContext)
		{
			if (documentContext == null) throw new ArgumentNullException("documentContext");
			this.documentContext = documentContext;
			queryCache = documentContext.QueryCache;
			var perspective = this.documentContext.Perspective as ProjectPerspective;
			// The explicit cast throws if the perspective's provider is some other type; it is not
			// silently skipped.
			if (perspective != null) ordinateProvider = (OrdinateProvider)perspective.OrdinateProvider;
			// Fallback when the perspective is not a ProjectPerspective or its provider is null.
			// It is built with fresh CoordinateSystemSettings instead of the project's.
			if (ordinateProvider == null) ordinateProvider = new OrdinateProvider(this.documentContext.Perspective, new Dom.Persistence.Settings.CoordinateSystemSettings());
		}

		public ExtendedPosition FromPointCurrentExtendedPosition
		{
			get
			{
				return fromPointCurrentExtendedPosition;
			}
			private set
			{
				// The equality guard stops redundant change notifications when a recomputation
				// produces the same position again.
				if (Equals(fromPointCurrentExtendedPosition, value)) return;
				fromPointCurrentExtendedPosition = value;
				NotifyOfPropertyChange("FromPointCurrentExtendedPosition");
			}
		}

		public ExtendedPosition FromPointTargetExtendedPosition
		{
			get
			{
				return fromPointTargetExtendedPosition;
			}
			private set
			{
				if (Equals(fromPointTargetExtendedPosition, value)) return;
				fromPointTargetExtendedPosition = value;
				NotifyOfPropertyChange("FromPointTargetExtendedPosition");
			}
		}

		public override string Name
		{
			get
			{
				return Properties.Resources.Flyout_ComputeScaleByPoints;
			}
		}

		public OrdinateProvider OrdinateProvider
		{
			get
			{
				return ordinateProvider;
			}
		}

		public List<FlyoutTreeItem> Points
		{
			get
			{
				return points;
			}
		}

		public FlyoutTreeItem SelectedFromPointCurrent
		{
			get
			{
				return selectedFromPointCurrent;
			}
			set
			{
				if (Equals(selectedFromPointCurrent, value)) return;
				selectedFromPointCurrent = value;
				// Only a non-null selection triggers recomputation. Clearing a selection to null
				// keeps the previous distance and positions until another point is chosen.
				if (selectedFromPointCurrent != null) ComputeCurrentDistance();
				NotifyOfPropertyChange("SelectedFromPointCurrent");
			}
		}

		public FlyoutTreeItem SelectedFromPointTarget
		{
			get
			{
				return selectedFromPointTarget;
			}
			set
			{
				if (Equals(selectedFromPointTarget, value)) return;
				selectedFromPointTarget = value;
				if (selectedFromPointTarget != null) ComputeTargetDistance();
				NotifyOfPropertyChange("SelectedFromPointTarget");
			}
		}

		public FlyoutTreeItem SelectedToPointCurrent
		{
			get
			{
				return selectedToPointCurrent;
			}
			set
			{
				if (Equals(selectedToPointCurrent, value)) return;
				selectedToPointCurrent = value;
				if (selectedToPointCurrent != null) ComputeCurrentDistance();
				NotifyOfPropertyChange("SelectedToPointCurrent");
			}
		}

		public FlyoutTreeItem SelectedToPointTarget
		{
			get
			{
				return selectedToPointTarget;
			}
			set
			{
				if (Equals(selectedToPointTarget, value)) return;
				selectedToPointTarget = value;
				if (selectedToPointTarget != null) ComputeTargetDistance();
				NotifyOfPropertyChange("SelectedToPointTarget");
			}
		}

		public ExtendedPosition ToPointCurrentExtendedPosition
		{
			get
			{
				return toPointCurrentExtendedPosition;
			}
			private set
			{
				if (Equals(toPointCurrentExtendedPosition, value)) return;
				toPointCurrentExtendedPosition = value;
				NotifyOfPropertyChange("ToPointCurrentExtendedPosition");
			}
		}

		public ExtendedPosition ToPointTargetExtendedPosition
		{
			get
			{
				return toPointTargetExtendedPosition;
			}
			private set
			{
				if (Equals(toPointTargetExtendedPosition, value)) return;
				toPointTargetExtendedPosition = value;
				NotifyOfPropertyChange("ToPointTargetExtendedPosition");
			}
		}

		protected override void OnActivate()
		{
			base.OnActivate();
			if (pointsLoaded) return;
			// Loading runs off the calling thread. The selection properties stay null and Points
			// stays null until the task completes.
			Task.Factory.StartNew(LoadPoints).ContinueWithErrorLogging();
			pointsLoaded = true;
		}

		private void ComputeCurrentDistance()
		{
			ExtendedPosition fromExtendedPosition = null, toExtendedPosition = null;
			// Entity is cast to ITechnicalPoint, so every tree item must wrap a technical point;
			// LoadPoints builds them only from TechnicalPoints.
			if (selectedFromPointCurrent != null && selectedToPointCurrent != null) CurrentDistance = ComputeDistance((ITechnicalPoint)selectedFromPointCurrent.Entity, (ITechnicalPoint)selectedToPointCurrent.Entity, ref fromExtendedPosition, ref toExtendedPosition);
			else CurrentDistance = double.NaN;
			FromPointCurrentExtendedPosition = fromExtendedPosition;
			ToPointCurrentExtendedPosition = toExtendedPosition;
		}

		private double ComputeDistance(ITechnicalPoint fromTechnicalPoint, ITechnicalPoint toTechnicalPoint, ref ExtendedPosition fromExtendedPosition, ref ExtendedPosition toExtendedPosition)
		{
			if (fromTechnicalPoint == null) fromExtendedPosition = null;
			if (toTechnicalPoint == null) toExtendedPosition = null;
			// The ref positions are reset only for the missing side. A position already held by
			// the caller for the other side is left as it was.
			if (fromTechnicalPoint == null || toTechnicalPoint == null) return double.NaN;
			IPosition fromPosition = fromTechnicalPoint.Position;
			IPosition toPosition = toTechnicalPoint.Position;
			// If either raw position fails HasXYOrZ, the result is NaN and the ref positions are
			// not replaced.
			if (!fromPosition.HasXYOrZ() || !toPosition.HasXYOrZ()) return double.NaN;
			fromExtendedPosition = new ExtendedPosition(fromTechnicalPoint, documentContext.Perspective);
			toExtendedPosition = new ExtendedPosition(toTechnicalPoint, documentContext.Perspective);
			// The ref positions are already assigned at this point. A later NaN from a missing
			// grid X or Y still leaves them available to display.
			IPosition fromPosition2D = fromExtendedPosition.LocalGridPosition;
			IPosition toPosition2D = toExtendedPosition.LocalGridPosition;
			if (fromPosition2D == null || !fromPosition2D.HasXY()) return double.NaN;
			if (toPosition2D == null || !toPosition2D.HasXY()) return double.NaN;
			double targetDistance, localAzimuth, localZenith;
			// Only the distance is used. Azimuth and zenith are computed and then discarded.
			Numerics.ComputeAzimuthDistanceZenith(fromPosition2D, toPosition2D, out targetDistance, out localAzimuth, out localZenith);
			return targetDistance;
		}

		private void ComputeTargetDistance()
		{
			ExtendedPosition fromExtendedPosition = null, toExtendedPosition = null;
			if (selectedFromPointTarget != null && selectedToPointTarget != null) TargetDistance = ComputeDistance((ITechnicalPoint)selectedFromPointTarget.Entity, (ITechnicalPoint)selectedToPointTarget.Entity, ref fromExtendedPosition, ref toExtendedPosition);
			else TargetDistance = double.NaN;
			FromPointTargetExtendedPosition = fromExtendedPosition;
			ToPointTargetExtendedPosition = toExtendedPosition;
		}

		private void LoadPoints()
		{
			// GroupBy keeps groups in the order of their first label and SelectMany flattens them
			// back. Points sharing a PointId therefore sit together, ordered by role.
			points = queryCache.TechnicalPoints
				.Where(tp => tp != null && tp.AbstractPoint != null && ExtendedTechnicalPoint.HasLocalGridPosition(tp, documentContext.Perspective))
				.OrderBy(tp => tp.Representation(documentContext.Perspective).Label, NaturalStringComparer.DefaultInstance)
				.GroupBy(tp => tp.PointId())
				.SelectMany(g => g.OrderBy<TechnicalPoint, ITechnicalPoint>(tp => tp, TechnicalPointByRoleComparer.Instance))
				.Select(tp => new FlyoutTreeItem(tp))
				.ToList();
			// The fields are assigned directly, bypassing the setters, so each pair is computed
			// once and no per-property notifications fire. Both ends of each pair start at the
			// first point.
			selectedFromPointCurrent = points.FirstOrDefault();
			selectedToPointCurrent = points.FirstOrDefault();
			// With an empty list every selection stays null. The distances and positions then keep
			// whatever values they had before.
			if (selectedFromPointCurrent != null && selectedToPointCurrent != null) ComputeCurrentDistance();
			selectedFromPointTarget = points.FirstOrDefault();
			selectedToPointTarget = points.FirstOrDefault();
			if (selectedFromPointTarget != null && selectedToPointTarget != null) ComputeTargetDistance();
			// An empty property name tells listeners that all properties changed. This covers
			// Points and the four selections set above without their own notifications.
			NotifyOfPropertyChange(string.Empty);
		}
	}
}
