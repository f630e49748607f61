/*
 * Contract for one interaction mode of the graphical view. It declares which GraphicalViewMode
 * values it serves, which navigation stays allowed, its cursor, its pick tolerance and its
 * right-click behavior. Activate enters a mode with a parameter. Mouse input then arrives as world
 * rays and intersection results through the preview, pick, drag and right-click members, and
 * Confirm and Reset end the operation.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
	public interface IViewModeHandler
	{
		bool CanPan { get; }

		bool CanRotate { get; }

		bool CanZoomIn { get; }

		bool CanZoomOut { get; }

		bool NeedsIntersectionPickPreview { get; }

		Cursor Cursor { get; }

		bool FocusOnMouseMove { get; }

		bool HasCustomDragBehavior { get; }

		bool HasDynamicCursor { get; }

		bool NeedsPickPreview { get; }

		bool ResetOnOperationComplete { get; }

		ViewModeRightClickBehavior RightClickBehavior { get; }

		float SelectionTolerance { get; }

		ICollection<GraphicalViewMode> ViewModes { get; }

		void Activate(GraphicalViewMode mode, object parameter);

		/// <summary>
		/// Drag input comes in as world-space rays, so the handler works out positions itself.
		/// </summary>
		bool CanDrag(Ray3 ray);

		void BeginDrag(Ray3 ray);

		bool CanPickItem(IIntersectionResult item);

		void Confirm();

		void CustomRightClick(Vector3D position, List<IIntersectionResult> intersectedItems);

		void Drag(Ray3 ray);

		void EndDrag();

		Cursor GetCursor(Ray3 worldRay);

		NodeViewModel<ContextMenuItemViewModel> GetCustomContextMenu(Ray3 position, IEnumerable<IIntersectionResult> intersectedItems);

		void PickItem(IIntersectionResult item, Ray3 worldRay, Vector3D worldPos);

		/// <summary>
		/// Receives the current object providers and returns the sequence to use in their place.
		/// </summary>
		IEnumerable<IObjectProvider> ReplaceRoots(IEnumerable<IObjectProvider> providers);

		void Reset();

		/// <summary>
		/// Both the position and the ray are nullable, so an implementation must handle calls that
		/// have no world position.
		/// </summary>
		void UpdatePreviewPickPosition(Vector3D? worldPos, Ray3? worldRay, ICollection<IIntersectionResult> intersectionResults);
	}
}
