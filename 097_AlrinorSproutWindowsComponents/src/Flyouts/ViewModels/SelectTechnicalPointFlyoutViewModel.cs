/*
 * Builds the item tree for a flyout that picks a technical point from the active session's query
 * cache. The constructor captures the active session once and throws without one. An optional
 * filter, supplied directly or made by CreateMinimumDimensionFilter, narrows the points, and
 * changing it invalidates the items through the base class. LoadItems sorts points by label,
 * groups them by point id, orders each group by role and emits one parent per group.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

#endregion

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public class SelectTechnicalPointFlyoutViewModel : ItemSelectionFlyoutViewModelBase
    {
        #region Fields

        private readonly Session activeSession;

        private Func<ITechnicalPoint, bool> technicalPointFilter;

        #endregion

        #region Constructors and Destructors

        public SelectTechnicalPointFlyoutViewModel()
            : this(null)
        {
        }

        public SelectTechnicalPointFlyoutViewModel(Func<ITechnicalPoint, bool> technicalPointFilter)
            : base()
        {
            // Read once here, so a later change of active session is not seen by this instance.
            this.activeSession = SessionManager.Instance.ActiveSession;
            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // Goes through the setter, so a non-null filter invalidates the items; null equals the
            // initial field value and changes nothing.
            this.TechnicalPointFilter = technicalPointFilter;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Yields null both when nothing is selected and when the selected entity is not a
        /// technical point; the cast expects selected items to be FlyoutTreeItem instances.
        /// </summary>
        public ITechnicalPoint SelectedTechnicalPoint => this.SelectedItem == null ? null : ((FlyoutTreeItem)this.SelectedItem).Entity as ITechnicalPoint;

        /// <summary>
        /// Configures the filter, determining select-able <see cref="ITechnicalPoint"/>s.
        /// </summary>
        /// <value>The point filter.</value>
        public Func<ITechnicalPoint, bool> TechnicalPointFilter
        {
            get
            {
                return this.technicalPointFilter;
            }

            set
            {
                // Assigning an equal delegate skips the invalidation and therefore the reload.
                if (this.technicalPointFilter != value)
                {
                    this.technicalPointFilter = value;
                    this.InvalidateItems();
                }
            }
        }

        /// <summary>
        /// Kinds not handled by the switch return null, which the setter treats as no filter.
        /// Points without a position never pass, since the null-conditional call gives null and
        /// null == true is false; e.g. the XY filter rejects a point whose position has no XY.
        /// </summary>
        public static Func<ITechnicalPoint, bool> CreateMinimumDimensionFilter(DimensionKind minimumDimensionKind)
        {
            Func<ITechnicalPoint, bool> result = null;

            switch (minimumDimensionKind)
            {
                case DimensionKind.Z:
                    result = tp => tp.Position?.HasXYOrZ() == true;
                    break;
                case DimensionKind.XY:
                    result = tp => tp.Position?.HasXY() == true;
                    break;
                case DimensionKind.XYH:
                // XYH is checked exactly like XYZ.
                case DimensionKind.XYZ:
                    result = tp => tp.Position?.HasXYZ() == true;
                    break;
            }

            return result;
        }

        public void ClearFilter()
        {
            this.TechnicalPointFilter = null;
        }

        #endregion

        #region Methods

        protected override void LoadItems()
        {
            var projectManager = (ProjectManager)this.activeSession.ProjectManager;
            if (projectManager.ActiveProject == null)
            {
                // Both early returns leave AllItems as it was.
                return;
            }

            var list = new List<FlyoutTreeItem>();

            var queryCache = QueryCache.ActiveQueryCache;
            if (queryCache == null)
            {
                return;
            }

            IEnumerable<TechnicalPoint> techPoints = queryCache.TechnicalPoints;

            if (this.TechnicalPointFilter != null)
            {
                techPoints = techPoints.Where(tp => this.TechnicalPointFilter(tp));
            }

            // First sort tps by their name.
            IOrderedEnumerable<TechnicalPoint> sortedTechPoints = techPoints
            .OrderBy(m => m.Representation().Label, NaturalStringComparer.DefaultInstance);

            // GroupBy keeps the order in which keys first appear, so groups follow the label order
            // of their first point.
            using (var grouped = sortedTechPoints.GroupBy(t => t.PointId()).GetEnumerator())
            {
                while (grouped.MoveNext())
                {
                    // Then sort again by their role.
                    var techPointsGroup = grouped.Current
                        .OrderBy(t => t, TechnicalPointByRoleComparer.Instance);

                    // The parent is the point that the role comparer ranks first within the group,
                    // not the first by label.
                    var first = techPointsGroup.FirstOrDefault();
                    if (first == null)
                    {
                        continue;
                    }

                    var parent = new FlyoutTreeItem(first) { ToolTip = ResourceProvider.GetResourceStringByType(first.PointRole.ToString(), typeof(TechnicalPoint)) };

                    // Groups with more than one entry list all of them as children.
                    if (techPointsGroup.Count() > 1)
                    {
                        using (var enumerator = techPointsGroup.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                var tp = enumerator.Current;

                                var item = new FlyoutTreeItem(tp) { ToolTip = ResourceProvider.GetResourceStringByType(tp.PointRole.ToString(), typeof(TechnicalPoint)) };

                                parent.Children.Add(item);
                            }
                        }
                    }

                    list.Add(parent);
                }
            }

            // AllItems is replaced only after the whole list is built.
            this.AllItems = list;
        }

        #endregion
    }
}
