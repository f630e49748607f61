/*
 * Backs a flyout that lets the user pick a from point and a to point among the document's
 * technical points, and shows the grid bearing, grid distance, slope distance and orthometric
 * height difference between them. The first activation loads the point list on a background task,
 * and so does the first activation after the document context changes; loading also preselects the
 * setup and target points. Setting either selection recomputes the results once both sides are
 * set. OnOk stores the current pair as the confirmed pair, and OnCancel restores that pair and
 * recomputes.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Caliburn.Micro;

    using Dom;
    using Dom.Extended;
    using Alrinor.Sprout.Extensions;
    using Geometry;
    using Geomatics.Contracts.CoordinateSystems;
    using Math;
    using Model;
    using Utility;
    using Utility.Comparer;
    using Workspace;
    using Geomatics.Math;
    using Contracts;

    public sealed class ComputeOrientationAzimuthFlyoutViewModel : Screen, IFlyoutViewModel
    {
        /// <summary>
        /// Matched against the loaded points by point id and role to preselect the to point; it is
        /// assigned only in the constructor.
        /// </summary>
        private readonly ITechnicalPoint target;

        private IDocumentContext documentContext;

        private double gridBearing;

        private double gridDistance;

        /// <summary>
        /// Together with lastToPoint, this holds the pair confirmed by OnOk or preselected during
        /// loading; OnCancel reverts to it and LoadPoints starts from it.
        /// </summary>
        private FlyoutTreeItem lastFromPoint;

        private FlyoutTreeItem lastToPoint;

        private double orthometricHeightDiff;

        private List<FlyoutTreeItem> points;

        /// <summary>
        /// Guards OnActivate so that points load once per document context; the DocumentContext
        /// setter clears it.
        /// </summary>
        private bool pointsLoaded;

        private FlyoutTreeItem selectedFromPoint;

        private FlyoutTreeItem selectedToPoint;

        private double slopeDistance;

        private ITechnicalPoint setup;

        /// <summary>
        /// Leaves the document context null, so LoadPoints does nothing and Points stays null.
        /// </summary>
        public ComputeOrientationAzimuthFlyoutViewModel()
        {
        }

        /// <summary>
        /// Setup and target may be null; they are only used to preselect points in LoadPoints.
        /// </summary>
        public ComputeOrientationAzimuthFlyoutViewModel(IDocumentContext documentContext, ITechnicalPoint setup, ITechnicalPoint target)
        {
            if (documentContext == null)
            {
                throw new ArgumentNullException("documentContext");
            }

            this.DocumentContext = documentContext;
            this.Setup = setup;
            this.target = target;
        }

        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }

            set
            {
                if (Equals(this.documentContext, value))
                {
                    return;
                }

                this.documentContext = value;

                // Reset pointsLoaded so that points will be reloaded on the next view activation
                this.pointsLoaded = false;
            }
        }

        public double GridBearing
        {
            get
            {
                return this.gridBearing;
            }

            set
            {
                // Changes within AlmostEqual tolerance are ignored. These result setters raise no
                // change notification, so bound views update only when ComputeOrientationAzimuth
                // notifies.
                if (this.gridBearing.AlmostEqual(value))
                {
                    return;
                }

                this.gridBearing = value;
            }
        }

        public double GridDistance
        {
            get
            {
                return this.gridDistance;
            }

            set
            {
                if (this.gridDistance.AlmostEqual(value))
                {
                    return;
                }

                this.gridDistance = value;
            }
        }

        public double OrthometricHeightDiff
        {
            get
            {
                return this.orthometricHeightDiff;
            }

            set
            {
                if (this.orthometricHeightDiff.AlmostEqual(value))
                {
                    return;
                }

                this.orthometricHeightDiff = value;
            }
        }

        /// <summary>
        /// Null until LoadPoints has run; each load replaces it with a new list.
        /// </summary>
        public List<FlyoutTreeItem> Points
        {
            get
            {
                return this.points;
            }
        }

        public FlyoutTreeItem SelectedFromPoint
        {
            get
            {
                return this.selectedFromPoint;
            }

            set
            {
                // Reselecting an equal item returns early and does not trigger a recompute.
                if (this.selectedFromPoint != null && this.selectedFromPoint.Equals(value))
                {
                    return;
                }

                this.selectedFromPoint = value;

                // Results are computed only once both sides are chosen, so picking the first point
                // alone leaves the previous results in place.
                if (this.selectedToPoint != null)
                {
                    this.ComputeOrientationAzimuth();
                }
            }
        }

        public FlyoutTreeItem SelectedToPoint
        {
            get
            {
                return this.selectedToPoint;
            }

            set
            {
                if (this.selectedToPoint != null && this.selectedToPoint.Equals(value))
                {
                    return;
                }

                this.selectedToPoint = value;

                if (this.selectedFromPoint != null)
                {
                    this.ComputeOrientationAzimuth();
                }
            }
        }

        public ITechnicalPoint Setup
        {
            get
            {
                return setup;
            }

            set
            {
                setup = value;
            }
        }

        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

            set
            {
                if (this.slopeDistance.AlmostEqual(value))
                {
                    return;
                }

                this.slopeDistance = value;
            }
        }

        public void OnCancel()
        {
            // Writes the fields directly, bypassing the setters so they do not trigger two
            // recomputes, then notifies both selections and computes once.
            this.selectedFromPoint = this.lastFromPoint;
            this.selectedToPoint = this.lastToPoint;
            this.NotifyOfPropertyChange(nameof(this.SelectedFromPoint));
            this.NotifyOfPropertyChange(nameof(this.SelectedToPoint));

            // Do the compute again, to get rid of obsolete changes to the results
            if (this.selectedFromPoint != null && this.selectedToPoint != null)
            {
                this.ComputeOrientationAzimuth();
            }
        }

        public void OnOk()
        {
            // The confirmed pair becomes the state that a later cancel reverts to.
            this.lastFromPoint = this.selectedFromPoint;
            this.lastToPoint = this.selectedToPoint;
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            if (!this.pointsLoaded)
            {
                // Loading runs on a task and any failure is passed to error logging. The flag is
                // set as soon as the task starts, not when it completes, so a second activation
                // while loading is underway starts no second load.
                Task.Factory.StartNew(this.LoadPoints).ContinueWithErrorLogging();

                this.pointsLoaded = true;
            }
        }

        private void ComputeOrientationAzimuth()
        {
            // Every result is reset to NaN first, so a value that cannot be computed, for example
            // when a point has no local grid XY or no height, shows as NaN rather than a stale
            // number.
            this.gridBearing = double.NaN;
            this.slopeDistance = double.NaN;
            this.gridDistance = double.NaN;
            this.orthometricHeightDiff = double.NaN;

            // Compute from local grid coordinates
            var fromTp = (ITechnicalPoint)this.SelectedFromPoint.Entity;
            var toTp = (ITechnicalPoint)this.SelectedToPoint.Entity;

            // A null entity casts to null. The method then skips both the computation and the
            // notifications, so the fields stay NaN without the view being told.
            if (fromTp != null && toTp != null)
            {
                var fromPosition = fromTp.Position;
                var toPosition = toTp.Position;

                if (fromPosition.HasXYOrZ() && toPosition.HasXYOrZ())
                {
                    // Each point is wrapped with the document's perspective to obtain its local
                    // grid position and orthometric height.
                    var fromExtended = new ExtendedPosition(fromTp, this.DocumentContext.Perspective);
                    var fromLocalGrid = fromExtended.LocalGridPosition;

                    var toExtended = new ExtendedPosition(toTp, this.DocumentContext.Perspective);
                    var toLocalGrid = toExtended.LocalGridPosition;

                    // Calculate the distance at the local grid
                    if (fromLocalGrid != null && fromLocalGrid.HasXY()
                        && toLocalGrid != null && toLocalGrid.HasXY())
                    {
                        // Set the grid distance
                        this.gridDistance = Numerics.ComputeDistance(fromLocalGrid, toLocalGrid);

                        // Compute the value for slope distance and grid bearing
                        double zenith;

                        // Grid distance comes from the separate ComputeDistance call above. This
                        // call fills slopeDistance with its distance output and gridBearing with
                        // its azimuth output, and the zenith is discarded.
                        Numerics.ComputeAzimuthDistanceZenith(
                            fromLocalGrid, 
                            toLocalGrid, 
                            out this.slopeDistance, 
                            out this.gridBearing, 
                            out zenith);
                    }

                    // Calculate the difference of the height
                    if (toPosition.HasZ() && fromPosition.HasZ())
                    {
                        // Only calculate the height difference if both ORTHOMETRIC
                        // heights are given
                        if (fromPosition.IsHeightOrthometric()
                            && toPosition.IsHeightOrthometric())
                        {
                            // When both stored heights are orthometric, the difference comes from
                            // Numerics using the perspective's transformation sets. Otherwise it
                            // is the to height minus the from height of the extended positions;
                            // for example, 105.2 minus 100.0 gives 5.2, which is positive when the
                            // to point is higher.
                            this.orthometricHeightDiff = Numerics.ComputeOrthometricHeightDifference(
                                this.DocumentContext.Perspective.TransformationSetProvider,
                                fromTp,
                                toTp);
                        }
                        else
                        {
                            // At least one height is not orthometric, use the heights of the extended positions
                            this.orthometricHeightDiff = toExtended.OrthometricHeight - fromExtended.OrthometricHeight;
                        }
                    }
                }

                // Needed because the results were written to fields, not through the properties.
                this.NotifyOfPropertyChange(nameof(this.GridBearing));
                this.NotifyOfPropertyChange(nameof(this.GridDistance));
                this.NotifyOfPropertyChange(nameof(this.SlopeDistance));
                this.NotifyOfPropertyChange(nameof(this.OrthometricHeightDiff));
            }
        }

        private void LoadPoints()
        {
            if (this.DocumentContext != null)
            {
                // Drops null points, points without an abstract point and points with no local
                // grid position in the current perspective. The rest are sorted by label in
                // natural order, so "P2" sorts before "P10", then grouped by point id and keyed by
                // that id, which gives one entry per id.
                var technicalPointCache = this.DocumentContext.QueryCache.TechnicalPoints.Where(
                    tp =>
                    {
                        if (tp == null || tp.AbstractPoint == null)
                        {
                            return false;
                        }

                        return ExtendedTechnicalPoint.HasLocalGridPosition(tp, this.DocumentContext.Perspective);
                    })
                    .OrderBy(tp => tp.Representation().Label, NaturalStringComparer.DefaultInstance)
                    .GroupBy((tp) => tp.PointId())
                    .ToDictionary((g) => g.Key);

                points = new List<FlyoutTreeItem>();

                foreach (var item in technicalPointCache)
                {
                    // Within one point id, the points are ordered by role, and each becomes a list
                    // item with its translated role as tooltip.
                    var orderedByRole = item.Value.OrderBy(
                       (tp) => tp,
                       TechnicalPointByRoleComparer.Instance).GetEnumerator();

                    using (orderedByRole)
                    {
                        while (orderedByRole.MoveNext())
                        {
                            var tp = orderedByRole.Current;

                            points.Add(new FlyoutTreeItem(tp) { ToolTip = EnumTranslationProvider.GetTranslation(tp.PointRole) });
                        }
                    }
                }

                // The earlier pair is kept, and preselection below fills only the sides that are
                // still empty.
                selectedFromPoint = lastFromPoint;
                selectedToPoint = lastToPoint;

                // Preselect the setup as from point and the target as to point
                foreach (var point in points)
                {
                    var pointTp = (ITechnicalPoint)point.Entity;

                    // A side is preselected when both the point id and the role match; the null
                    // check on the selection means the first matching item in list order wins.
                    if (this.selectedFromPoint == null
                        && this.Setup != null
                        && pointTp.AbstractPoint.PointId.Equals(this.Setup.AbstractPoint.PointId)
                        && pointTp.PointRole == this.Setup.PointRole)
                    {
                        this.selectedFromPoint = point;
                        this.lastFromPoint = point;
                    }

                    if (this.target != null
                        && this.selectedToPoint == null
                        && pointTp.AbstractPoint.PointId.Equals(this.target.AbstractPoint.PointId)
                        && pointTp.PointRole == this.target.PointRole)
                    {
                        this.selectedToPoint = point;
                        this.lastToPoint = point;
                    }
                }

                // Calculate everything if both points are selected
                if (this.selectedFromPoint != null && this.selectedToPoint != null)
                {
                    this.ComputeOrientationAzimuth();
                }

                // An empty property name notifies every property, covering Points and both
                // selections, which were set through their fields.
                this.NotifyOfPropertyChange(string.Empty);
            }
        }
    }
}
