/*
 * View model for a flyout that shows the easting, northing and height differences between two
 * chosen technical points. On first activation it fills the point list on a background task and
 * preselects the first entry as both the from and to point. Changing either selection, once both
 * are set, recomputes the three deltas from the points' local grid positions and heights. The
 * delta setters raise change notifications for the first and second value properties, which order
 * easting and northing by the ordinate provider's coordinate order.
 */
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Math;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using System;
using System.Threading.Tasks;
using Alrinor.Sprout.Utility.Comparer;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
	public sealed class ComputeShiftFlyoutViewModel : Screen, IFlyoutViewModel
	{
		private readonly IDocumentContext documentContext;
		private readonly OrdinateProvider ordinateProvider;
		private readonly IQueryCache queryCache;
		private double deltaEasting;
		private double deltaHeight;
		private double deltaNorthing;
		private List<FlyoutTreeItem> points;
		private bool pointsLoaded;
		private FlyoutTreeItem selectedFromPoint;
		private FlyoutTreeItem selectedToPoint;
		private ExtendedPosition fromPointExtendedPosition;
		private ExtendedPosition toPointExtendedPosition;
		private readonly IUnitSettings unitSettings;

		public ComputeShiftFlyoutViewModel(IDocumentContext documentContext)
		{
			if (documentContext == null)
				throw new ArgumentNullException("documentContext");

			this.documentContext = documentContext;
			queryCache = documentContext.QueryCache;

			// Falls back to a fresh UnitSettings when no current settings exist, so bindings to
			// UnitSettings never see null.
			unitSettings = documentContext.UnitSettings.Current ?? new UnitSettings();

			// The ordinate provider comes from a ProjectPerspective when there is one. Otherwise a
			// new one is built from default coordinate system settings, so the header and value
			// properties can always read CoordinateOrder.
			var perspective = documentContext.Perspective as ProjectPerspective;
			ordinateProvider = perspective != null ? perspective.OrdinateProvider : null;
			if (ordinateProvider == null)
				ordinateProvider = new OrdinateProvider(documentContext.Perspective, new CoordinateSystemSettings());
		}

		public double DeltaEasting
		{
			get { return deltaEasting; }
			private set
			{
				// object.Equals on boxed doubles treats NaN as equal to NaN, so assigning NaN
				// twice raises no second notification.
				if (object.Equals(deltaEasting, value))
					return;

				deltaEasting = value;

				// FirstValueShift and SecondValueShift are derived from this delta, so their
				// bindings are notified here as well.
				NotifyOfPropertyChange(() => DeltaEasting);
				NotifyOfPropertyChange(() => SecondValueShift);
				NotifyOfPropertyChange(() => FirstValueShift);
			}
		}

		public double DeltaHeight
		{
			get { return deltaHeight; }
			private set
			{
				if (object.Equals(deltaHeight, value))
					return;

				deltaHeight = value;
				NotifyOfPropertyChange(() => DeltaHeight);
			}
		}

		public double DeltaNorthing
		{
			get { return deltaNorthing; }
			private set
			{
				if (object.Equals(deltaNorthing, value))
					return;

				deltaNorthing = value;

				NotifyOfPropertyChange(() => DeltaNorthing);
				NotifyOfPropertyChange(() => SecondValueShift);
				NotifyOfPropertyChange(() => FirstValueShift);
			}
		}

		public string FirstHeaderShift
		{
			// The header order must match FirstValueShift: with NorthingEasting order the first
			// column is the northing delta, otherwise the easting delta.
			get { return ordinateProvider.CoordinateOrder == CoordinateOrder.NorthingEasting ? Properties.Resources.Flyout_ComputeShift_DeltaNorthing : Properties.Resources.Flyout_ComputeShift_DeltaEasting; }
		}

		public double FirstValueShift
		{
			get { return ordinateProvider.CoordinateOrder != CoordinateOrder.NorthingEasting ? DeltaEasting : DeltaNorthing; }
		}

		public ExtendedPosition FromPointExtendedPosition
		{
			get { return fromPointExtendedPosition; }
			private set { fromPointExtendedPosition = value; }
		}

		public OrdinateProvider OrdinateProvider
		{
			get { return ordinateProvider; }
		}

		public List<FlyoutTreeItem> Points
		{
			get { return points; }
		}

		public string SecondHeaderShift
		{
			get { return ordinateProvider.CoordinateOrder == CoordinateOrder.NorthingEasting ? Properties.Resources.Flyout_ComputeShift_DeltaEasting : Properties.Resources.Flyout_ComputeShift_DeltaNorthing; }
		}

		public double SecondValueShift
		{
			get { return ordinateProvider.CoordinateOrder != CoordinateOrder.NorthingEasting ? DeltaNorthing : DeltaEasting; }
		}

		public FlyoutTreeItem SelectedFromPoint
		{
			get { return selectedFromPoint; }
			set
			{
				if (object.Equals(selectedFromPoint, value))
					return;

				selectedFromPoint = value;

				// The deltas are computed only when both ends are chosen.
				// ComputePositionDifference also returns early on a missing point, leaving every
				// delta at NaN.
				if (selectedToPoint != null)
					ComputePositionDifference();

				NotifyOfPropertyChange(() => SelectedToPoint);
				NotifyOfPropertyChange(() => SelectedFromPoint);
			}
		}

		public FlyoutTreeItem SelectedToPoint
		{
			get { return selectedToPoint; }
			set
			{
				if (object.Equals(selectedToPoint, value))
					return;

				selectedToPoint = value;

				if (selectedFromPoint != null)
					ComputePositionDifference();

				NotifyOfPropertyChange(() => SelectedToPoint);
				NotifyOfPropertyChange(() => ToPointExtendedPosition);
			}
		}

		public ExtendedPosition ToPointExtendedPosition
		{
			get { return toPointExtendedPosition; }
			private set { toPointExtendedPosition = value; }
		}

		public IUnitSettings UnitSettings
		{
			get { return unitSettings; }
		}

		public void OnCancel()
		{
			//NA
		}

		public void OnOk()
		{
			//NA
		}

		protected override void OnActivate()
		{
			base.OnActivate();

			if (pointsLoaded)
				return;

			// LoadPoints runs on a background task. The flag is set right after the task starts,
			// so a second activation does not start another load even while the first one is still
			// running.
			Task.Factory.StartNew(LoadPoints)
				.ContinueWithErrorLogging();

			pointsLoaded = true;
		}

		private void ComputePositionDifference()
		{
			// Every delta is reset to NaN first, so any early return below leaves the values that
			// cannot be computed as NaN rather than stale numbers.
			DeltaEasting = double.NaN;
			DeltaNorthing = double.NaN;
			DeltaHeight = double.NaN;

			if (selectedFromPoint == null || selectedToPoint == null)
				return;

			// These are explicit casts, so an entity that is not an ITechnicalPoint throws here. A
			// null entity passes the cast and is caught by the check below.
			ITechnicalPoint fromPoint = (ITechnicalPoint)SelectedFromPoint.Entity;
			ITechnicalPoint toPoint = (ITechnicalPoint)SelectedToPoint.Entity;
			if (fromPoint == null || toPoint == null)
				return;

			IPosition fromPointPosition = fromPoint.Position;
			IPosition toPointPosition = toPoint.Position;

			if (!fromPointPosition.HasXYOrZ() || !toPointPosition.HasXYOrZ())
				return;

			FromPointExtendedPosition = new ExtendedPosition(fromPoint, documentContext.Perspective);
			ToPointExtendedPosition = new ExtendedPosition(toPoint, documentContext.Perspective);

			IPosition fromGridPosition = FromPointExtendedPosition.LocalGridPosition;
			IPosition toGridPosition = ToPointExtendedPosition.LocalGridPosition;

			var diff = default(PositionDifference);
			if (Numerics.ComputePositionDifference(fromGridPosition, toGridPosition, out diff) && fromGridPosition.HasXY() && toGridPosition.HasXY())
			{
				// The grid difference's DY is taken as easting and its DX as northing. These are
				// assigned only when both grid positions carry X and Y.
				DeltaEasting = diff.DY;
				DeltaNorthing = diff.DX;
			}

			if (!fromPointPosition.HasZ() || !toPointPosition.HasZ())
				return;

			// If both heights are orthometric, the dedicated computation with the perspective's
			// transformation set is used. Otherwise the orthometric heights of the extended
			// positions are subtracted, for example 102.5 minus 100.0 gives 2.5.
			if (fromPointPosition.IsHeightOrthometric() && toPointPosition.IsHeightOrthometric())
			{
				DeltaHeight = Numerics.ComputeOrthometricHeightDifference(documentContext.Perspective.TransformationSetProvider, fromPoint, toPoint);
			}
			else
			{
				DeltaHeight = ToPointExtendedPosition.OrthometricHeight - FromPointExtendedPosition.OrthometricHeight;
			}
		}

		private void LoadPoints()
		{
			// Points without an abstract point or a local grid position are dropped. The rest are
			// sorted naturally by label, so "P2" precedes "P10". Grouping by point id keeps the
			// groups in first-appearance order, and the entries within each group are ordered by
			// role.
			points = queryCache.TechnicalPoints
				.Where(tp => tp != null && tp.AbstractPoint != null && ExtendedTechnicalPoint.HasLocalGridPosition(tp, documentContext.Perspective))
				.OrderBy(tp => tp.Representation(documentContext.Perspective).Label, NaturalStringComparer.DefaultInstance)
				.GroupBy(t => t.PointId())
				.SelectMany(g => g.OrderBy(t => (t as ITechnicalPoint), TechnicalPointByRoleComparer.Instance))
				.Select(tp => new FlyoutTreeItem(tp))
				.ToList();

			// The backing fields are assigned directly, bypassing the setters. Both default to the
			// first item, and an empty list leaves both null, so nothing is computed.
			selectedFromPoint = points.FirstOrDefault();
			selectedToPoint = points.FirstOrDefault();
			if (selectedFromPoint != null && selectedToPoint != null)
				ComputePositionDifference();

			// An empty property name tells Caliburn.Micro that every property changed, which
			// refreshes the list, the selections and the deltas at once.
			NotifyOfPropertyChange(string.Empty);
		}
	}
}
