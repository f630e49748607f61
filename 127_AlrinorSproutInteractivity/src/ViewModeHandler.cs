/*
 * Gives a permissive, mostly empty default implementation of IViewModeHandler, so a concrete mode
 * overrides only what it needs. A subclass must supply its view modes, NeedsPickPreview and
 * PickItem. By default the mode can pan, rotate and zoom, never drags, shows an arrow cursor, uses
 * the default context menu and has a selection tolerance of 5. GetCursor returns the Cursor
 * property, so overriding Cursor alone changes the cursor for every ray.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    public abstract class ViewModeHandler : IViewModeHandler
    {
        /// <summary>
        /// Twice the value of DefaultSelectionTolerance below.
        /// </summary>
        public const float DefaultFeatureSelectionTolerance = 10f;

        public const float DefaultSelectionTolerance = 5f;

        protected ViewModeHandler()
        {
        }

        public abstract bool NeedsPickPreview { get; }

        public abstract ICollection<GraphicalViewMode> ViewModes { get; }

        public virtual bool CanPan
        {
            get { return true; }
        }

        public virtual bool CanRotate
        {
            get { return true; }
        }

        public virtual bool CanZoomIn
        {
            get { return true; }
        }

        public virtual bool CanZoomOut
        {
            get { return true; }
        }

        public virtual bool NeedsIntersectionPickPreview
        {
            get { return false; }
        }

        public virtual Cursor Cursor
        {
            get { return Cursors.Arrow; }
        }

        public virtual bool FocusOnMouseMove
        {
            get { return false; }
        }

        public virtual bool HasCustomDragBehavior
        {
            get { return false; }
        }

        public virtual bool HasDynamicCursor
        {
            get { return false; }
        }

        /// <summary>
        /// Defaults to true. A subclass returns false to keep its state after an operation
        /// completes.
        /// </summary>
        public virtual bool ResetOnOperationComplete
        {
            get { return true; }
        }

        public virtual ViewModeRightClickBehavior RightClickBehavior
        {
            get { return ViewModeRightClickBehavior.DefaultContextMenu; }
        }

        /// <summary>
        /// Returns 5 unless overridden.
        /// </summary>
        public virtual float SelectionTolerance
        {
            get { return DefaultSelectionTolerance; }
        }

        public abstract void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos);

        public virtual void Activate(GraphicalViewMode mode, object parameter)
        {
        }

        public virtual void BeginDrag(Ray3 ray)
        {
        }

        /// <summary>
        /// Every drag is refused by default. BeginDrag, Drag and EndDrag are empty as well, so a
        /// subclass that enables dragging must also override those methods.
        /// </summary>
        public virtual bool CanDrag(Ray3 ray)
        {
            return false;
        }

        /// <summary>
        /// By default any intersection result may be picked.
        /// </summary>
        public virtual bool CanPickItem(IIntersectionResult item)
        {
            return true;
        }

        public virtual void Confirm()
        {
        }

        public virtual void CustomRightClick(Vector3D position, List<IIntersectionResult> intersectedItems)
        {
        }

        public virtual void Drag(Ray3 ray)
        {
        }

        public virtual void EndDrag()
        {
        }

        public virtual Cursor GetCursor(Ray3 worldRay)
        {
            return Cursor;
        }

        public virtual NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems)
        {
            // The default menu's root item has empty texts and a null command, and is paired with
            // an empty string array.
            return new NodeViewModel<ContextMenuItemViewModel>(
                new ContextMenuItemViewModel("", "", (ICommand)null),
                Array.Empty<string>());
        }

        public virtual IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers)
        {
            // Returns the providers unchanged unless a subclass substitutes its own roots.
            return providers;
        }

        public virtual void Reset()
        {
        }

        public virtual void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults)
        {
        }
    }
}
