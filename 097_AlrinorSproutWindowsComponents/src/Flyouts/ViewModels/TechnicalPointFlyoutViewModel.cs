/*
 * Builds the tree of technical points shown in a selection flyout. Points from the document's
 * query cache are optionally filtered, sorted by label in natural order and grouped by point id.
 * Each group becomes one root item, and a group with several points lists every point, ordered by
 * role, as children of that root. The finished list replaces AllItems.
 */
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Comparer;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Workspace;
    using Telerik.Windows.Controls;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    public sealed class TechnicalPointFlyoutViewModel : SelectTechnicalPointFlyoutViewModel
    {
        private readonly IDocumentContext documentContext;

        /// <summary>
        /// Passes a null filter to the base, so LoadItems keeps every technical point.
        /// </summary>
        public TechnicalPointFlyoutViewModel(IDocumentContext documentContext)
            : base(null)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException("documentContext");
        }

        public TechnicalPointFlyoutViewModel(
            IDocumentContext documentContext,
            Func<ITechnicalPoint, bool> technicalPointFilter)
            : base(technicalPointFilter)
        {
            this.documentContext = documentContext ?? throw new ArgumentNullException("documentContext");
        }

        public IDocumentContext DocumentContext
        {
            get
            {
                return this.documentContext;
            }
        }

        protected override void LoadItems()
        {
            var roots = new List<FlyoutTreeItem>();

            // ToList takes a snapshot of the cache, and the filter below runs lazily over that
            // copy when the points are sorted.
            IEnumerable<TechnicalPoint> allTechnicalPoints = this.DocumentContext.QueryCache.TechnicalPoints
                .ToList();

            if (this.TechnicalPointFilter != null)
            {
                // Just take TechnicalPoints
                allTechnicalPoints = allTechnicalPoints.Where(tp => this.TechnicalPointFilter(tp));
            }

            var pointGridViewModelContext =
                DomainItemViewModelContextProvider.Instance.GetViewModelContext(this.DocumentContext);

            // Sorting before grouping keeps groups in order of their first label and points in
            // label order inside a group; natural order puts, for example, P2 before P10.
            var allPointGroupedByTechnicalPoint = allTechnicalPoints
                .OrderBy(x => x.Representation().Label, NaturalStringComparer.DefaultInstance)
                .GroupBy(x => x.PointId());

            // Gather all TechnicalPointPositioning according to role and add each to the position points directory
            foreach (var technicalPoints in allPointGroupedByTechnicalPoint)
            {
                FlyoutTreeItem rootNode = null;
                // The role order decides which point becomes the root, because the first point in
                // this list is the one the root wraps.
                var orderdTechnicalPoints = technicalPoints.OrderBy(x => (ITechnicalPoint)x, TechnicalPointByRoleComparer.Instance).ToList();

                foreach (var technicalPoint in orderdTechnicalPoints)
                {
                    // The translated role name is used as the tooltip of both the root and the
                    // child items.
                    var treeItemDisplayName =
                        EnumTranslationProvider.GetTranslation(technicalPoint.PointRole);

                    // Only the first point of a group creates the root node, so roots gets exactly
                    // one entry per group.
                    if (rootNode == null)
                    {
                        // Determine root node
                        rootNode = new FlyoutTreeItem(
                            new PointGridViewModel(pointGridViewModelContext, technicalPoint))
                        {
                            ToolTip = treeItemDisplayName
                        };
                        roots.Add(rootNode);
                    }

                    // For a group of several points, every point is added as a child, including
                    // the one the root wraps; points A and B give a root for A with children A and
                    // B. A single point gets a root with no children.
                    if (orderdTechnicalPoints.Count > 1)
                    {
                        // Add as child
                        var toAdd = new FlyoutTreeItem(
                            new PointGridViewModel(pointGridViewModelContext, technicalPoint))
                        {
                            ToolTip = treeItemDisplayName
                        };
                        rootNode.Children.Add(toAdd);
                    }
                }
            }

            // The whole tree is assigned at once after it is built.
            this.AllItems = roots;
        }
    }
}
