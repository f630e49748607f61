/*
 * Drives the remove-point view mode by letting the user pick only technical points that belong to
 * the geometry editor's FeatureToRemoveFrom. Each accepted pick is passed to the editor for
 * removal from that feature. Confirm blocks further picks and commits the edit, and Reset
 * re-enables picking and aborts it. The cursor is loaded asynchronously on the UI thread, so
 * Cursor is null until that load finishes.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Controls.Primitives;

#endregion

namespace Alrinor.Sprout.Interactivity
{
    internal sealed class RemovePointModeHandler : ViewModeHandler
    {
        /// <summary>
        /// Static single-entry list that every instance shares and returns from ViewModes.
        /// </summary>
        private static readonly List<GraphicalViewMode> ViewModesField = new()
        {
            GraphicalViewMode.RemovePoint
        };

        private readonly GeometryEditor geometryEditor;

        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// Confirm sets this and Reset clears it, and while it is set CanPickItem rejects every
        /// item.
        /// </summary>
        private bool isConfirmed;

        private Cursor? cursor;

        public RemovePointModeHandler(GeometryEditor geometryEditor)
        {
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            this.geometryEditor = geometryEditor;
            // The constructor does not wait for LoadCursor, so Cursor can still be null right
            // after construction.
            Caliburn.Micro.Execute.OnUIThreadAsync(LoadCursor);
        }

        public override Cursor? Cursor => cursor;

        public override bool NeedsPickPreview => false;

        public override ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.Nothing;

        public override float SelectionTolerance => 10;

        public override ICollection<GraphicalViewMode> ViewModes => ViewModesField;


        public override bool CanPickItem(IIntersectionResult item)
        {
            // A null item, or any item after Confirm, can never be picked.
            if (item == null || isConfirmed)
            {
                return false;
            }

            // Only items whose root type is ITechnicalPoint or implements it pass this check.
            if (!typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType))
            {
                return false;
            }

            var documentContext = documentContextManager.GetProjectDocumentContext();
            // The root id is resolved against the project document context's query cache, and an
            // id with no cached point is rejected.
            var technicalPoint = documentContext.QueryCache.TechnicalPoints.Find(item.Reference.RootId);
            if (technicalPoint == null)
            {
                return false;
            }

            // Features are matched by entity id rather than by reference, so an equal-id copy of
            // FeatureToRemoveFrom still counts.
            return documentContext.QueryCache.TechnicalPointToFeature[technicalPoint]
                .Contains(geometryEditor.FeatureToRemoveFrom, EntityIdComparer<FeatureEntity>.Instance);
        }


        public override void Confirm()
        {
            isConfirmed = true;
            UpdatePreviewPickPosition(null, null, null);
            geometryEditor.ConfirmEditing();
        }


        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            // PickItem does not call CanPickItem itself and acts only on concrete
            // IntersectionResult items. It looks the point up again and silently ignores ids that
            // are not found.
            if (item is IntersectionResult)
            {
                var technicalPoint =
                    documentContextManager.GetProjectDocumentContext().QueryCache.TechnicalPoints.Find(item.Reference.RootId);
                if (technicalPoint != null)
                {
                    geometryEditor.RemovePointFromFeature(technicalPoint);
                }
            }
        }


        public override void Reset()
        {
            // Clearing the flag before aborting lets picking resume for the next edit.
            isConfirmed = false;
            UpdatePreviewPickPosition(null, null, null);
            geometryEditor.AbortEditing();
        }


        private void LoadCursor()
        {
            var resourceDictionary = new SharedResourceDictionary
            {
                Source = new System.Uri(@"src\Resources\Xaml\PreviewResources\AlrinorPreviewResources.xaml", System.UriKind.Relative)
            };
            // The resource is cast to FrameworkElement to read its Cursor, and this runs on the UI
            // thread because the constructor scheduled it there.
            cursor = ((FrameworkElement)resourceDictionary["RemovePointPreviewCursor"]).Cursor;
        }
    }
}
