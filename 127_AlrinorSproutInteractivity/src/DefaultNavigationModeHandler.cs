using System;
using System.Windows.Input;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Default navigation code that handles picking events.
    /// </summary>
    public sealed class DefaultNavigationModeHandler : ViewModeHandler
    {
        /// <summary>
        /// Shared static list, so every handler instance reports the same supported modes.
        /// </summary>
        private static readonly IList<GraphicalViewMode> ViewModesField = new List<GraphicalViewMode>
        {
            GraphicalViewMode.Default,
            GraphicalViewMode.TwoDimensional,
            GraphicalViewMode.ClampToGround
        };

        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultNavigationModeHandler"/> class.
        /// </summary>
        public DefaultNavigationModeHandler()
        {
            // Resolved once at construction, so the export must already be registered when the
            // handler is created.
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
        }

        /// <summary>
        /// Gets a value indicating whether navigation state needs to pick preview framebuffer. Default navigation does not need that.
        /// </summary>
        public override bool NeedsPickPreview => false;

        /// <summary>
        /// Gets view modes supported by this navigation mode (default, two-dimensional and clamped to ground).
        /// </summary>
        public override ICollection<GraphicalViewMode> ViewModes => ViewModesField;

        /// <summary>
        /// Handles pick event.
        /// </summary>
        /// <param name="item">Result of pick (item picked and specific results).</param>
        /// <param name="worldRay">Ray in world coordinates corresponding to the picking position on near/far planes.</param>
        /// <param name="worldPos">3D position in world coordinates that was picked.</param>
        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            var documentContext = (IDocumentContext) this.documentContextManager.GetProjectDocumentContext();
            var selectionManager = (IViewModelSelectionManager) documentContext.SelectionManager;

            // A pick that hits nothing, or hits an item without a reference, clears the whole
            // selection, even with Ctrl held.
            if (item?.Reference == null)
            {
                selectionManager.ClearSelection();
                return;
            }

            SelectedItem selectedItem = new SelectedItem(item.Reference);

            // Checked first, so a scan point result carries its point even when its shape would
            // match a later branch.
            IScanPointIntersectionResult scanPointIntersectionResult = item as IScanPointIntersectionResult;
            if (scanPointIntersectionResult != null)
            {
                selectedItem.SelectionExtension = scanPointIntersectionResult.Point;
            }
            else if (item.Shape is IPoint3)
            {
                selectedItem.SelectionExtension = item.Shape;
            }
            else if (item.Shape is TinMesh && item.Intersectable is Triangle)
            {
                selectedItem.SelectionExtension = item.Intersectable;
            }

            // Either Ctrl key makes this an additive selection instead of a replacement.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                var selected = selectionManager.SelectedItems;
                // Adding an item already present leaves the selection untouched; equality decides
                // what counts as the same item.
                if (selected.Contains(selectedItem))
                {
                    return;
                }

                selectionManager.Select(this, selected.Concat(new[] { selectedItem }));
                return;
            }

            selectionManager.Select(this, selectedItem);
        }
    }
}
