/*
 * Drives the split-feature view mode by accepting only technical points attached to the geometry
 * editor's FeatureToSplit. Each accepted pick asks the editor to split that feature at the picked
 * point. Confirm ends picking and commits the edit, while Reset makes picking possible again and
 * aborts the edit. The preview cursor is fetched from a shared XAML resource on the UI thread
 * after construction, so it starts out null.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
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
    internal sealed class SplitFeatureModeHandler : ViewModeHandler
    {
        /// <summary>
        /// One static list, shared by all instances, holding the single mode this handler serves.
        /// </summary>
        private static readonly List<GraphicalViewMode> ViewModesField = new()
        {
            GraphicalViewMode.SplitFeature
        };

        private readonly GeometryEditor geometryEditor;

        private readonly IDocumentContextManager documentContextManager;

        /// <summary>
        /// Once set by Confirm, this makes CanPickItem return false until Reset clears it.
        /// </summary>
        private bool isConfirmed;

        private Cursor? cursor;


        public SplitFeatureModeHandler(GeometryEditor geometryEditor)
        {
            documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            this.geometryEditor = geometryEditor;
            // Cursor reads null until the asynchronously scheduled LoadCursor assigns it.
            cursor = null;
            Execute.OnUIThreadAsync(LoadCursor);
        }


        public override Cursor? Cursor => cursor;

        public override bool NeedsPickPreview => false;

        public override ViewModeRightClickBehavior RightClickBehavior => ViewModeRightClickBehavior.Nothing;

        public override float SelectionTolerance => 10;

        public override ICollection<GraphicalViewMode> ViewModes => ViewModesField;


        public override bool CanPickItem(IIntersectionResult item)
        {
            // Picking is refused for a missing item or after confirmation.
            if (item == null || isConfirmed)
            {
                return false;
            }

            // Items whose root type is not assignable to ITechnicalPoint are rejected before any
            // cache lookup.
            if (!typeof(ITechnicalPoint).IsAssignableFrom(item.Reference.RootType))
            {
                return false;
            }

            var documentContext = documentContextManager.GetProjectDocumentContext();
            // The point is found by root id in the project context's query cache, and an unknown
            // id means the item cannot be picked.
            var technicalPoint = documentContext.QueryCache.TechnicalPoints.Find(item.Reference.RootId);
            if (technicalPoint == null)
            {
                return false;
            }

            // The point qualifies only if one of its features has the same entity id as
            // FeatureToSplit, compared through EntityIdComparer.
            return documentContext.QueryCache.TechnicalPointToFeature[technicalPoint]
                       .Contains(geometryEditor.FeatureToSplit, EntityIdComparer<FeatureEntity>.Instance);
        }


        public override void Confirm()
        {
            isConfirmed = true;
            // The preview pick position is cleared before the editor commits.
            UpdatePreviewPickPosition(null, null, null);
            geometryEditor.ConfirmEditing();
        }


        public override void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos)
        {
            // Only concrete IntersectionResult items are handled here. The point is re-resolved by
            // id, and a missing point leaves the feature unsplit.
            if (item is IntersectionResult)
            {
                var technicalPoint =
                    documentContextManager.GetProjectDocumentContext().QueryCache.TechnicalPoints.Find(item.Reference.RootId);
                if (technicalPoint != null)
                {
                    geometryEditor.SplitFeature(technicalPoint);
                }
            }
        }


        public override void Reset()
        {
            isConfirmed = false;
            // The preview is cleared here too before the editor discards the pending split.
            UpdatePreviewPickPosition(null, null, null);
            geometryEditor.AbortEditing();
        }


        private void LoadCursor()
        {
            var resourceDictionary = new SharedResourceDictionary
            {
                Source = new System.Uri(@"src\Resources\Xaml\PreviewResources\AlrinorPreviewResources.xaml", System.UriKind.Relative)
            };
            // Reads the Cursor of the FrameworkElement stored under SplitFeaturePreviewCursor in
            // the shared preview resource dictionary.
            cursor = (Cursor)((FrameworkElement)resourceDictionary["SplitFeaturePreviewCursor"]).Cursor;
        }
    }
}
