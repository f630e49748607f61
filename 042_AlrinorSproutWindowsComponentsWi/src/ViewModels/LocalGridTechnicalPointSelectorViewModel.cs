/*
 * Narrows the base selector's technical points to those with a usable local-grid position,
 * optionally limited further by a caller-supplied predicate. FilterAndPrepare judges each point,
 * and OnActivate calls InitializePoints only for a present, undisposed perspective. FilteredItems
 * and SearchKey are stored values this class never reads.
 */
using System;
using System.Collections;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.ViewModels
{
    public sealed class LocalGridTechnicalPointSelectorViewModel : TechnicalPointSelectorViewModel
    {
        /// <summary>
        /// An optional extra predicate; when it is null, only the position checks apply.
        /// </summary>
        private readonly Func<ITechnicalPoint, bool> filter;
        private IList filteredItems;
        private string searchKey;

        public LocalGridTechnicalPointSelectorViewModel(IDocumentContext documentContext)
            : this(documentContext, null)
        {
        }

        public LocalGridTechnicalPointSelectorViewModel(IDocumentContext documentContext, Func<ITechnicalPoint, bool> filter)
            : base(documentContext)
        {
            this.filter = filter;
        }

        public IList FilteredItems
        {
            get => this.filteredItems;
            set => this.filteredItems = value;
        }

        public string SearchKey
        {
            get => this.searchKey;
            set => this.searchKey = value;
        }

        /// <summary>
        /// Returns the point unchanged when it passes and null otherwise. A point passes when it
        /// has a non-empty id, a position with a CRS, and either its own local-grid XY or a
        /// local-grid position under the project perspective. When a filter is set, the filter must
        /// also return true.
        /// </summary>
        protected override TechnicalPoint FilterAndPrepare(TechnicalPoint technicalPoint)
        {
            if (string.IsNullOrEmpty(technicalPoint.PointId()))
                return null;

            IPosition position = technicalPoint.Position;

            if (position?.CRS == null)
                return null;

            bool hasProjectPosition = (position.IsLocalGrid() && position.HasXY()) || HasLocalGridPosition(technicalPoint, this.ProjectPerspective);

            if (this.filter != null)
                return hasProjectPosition && this.filter(technicalPoint) ? technicalPoint : null;

            if (!hasProjectPosition)
                return null;

            return technicalPoint;
        }

        protected override void OnActivate(IPerspective perspective)
        {
            // Base activation runs before the checks below, so it happens even for a null or
            // disposed perspective.
            base.OnActivate(perspective);

            if (perspective == null)
                return;

            if (perspective.IsDisposed)
                return;

            this.InitializePoints();
        }
    }
}
