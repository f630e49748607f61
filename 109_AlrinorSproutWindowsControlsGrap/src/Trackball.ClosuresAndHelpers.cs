/*
 * Gives Trackball its helpers for picking, selection and context menus. CachedLambdas keeps one
 * shared instance plus static delegate slots over small tests and conversions on intersection
 * results. UnprojectClosure turns a 2D view position into a near or far 3D ray point.
 * SelectionClosure runs a frustum selection through the trackball's shape manager on a worker
 * thread, logs how long it took, and adds a SelectedFrustum entry at the end. The remaining static
 * members each forward to one property or library call on selection options, WPF visuals, context
 * menus, view-mode handlers, cameras or expression trees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ContextMenu;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Telerik.Windows.Controls;
using LineSegment = Alrinor.Sprout.Geometry.Shapes.LineSegment;
using PlacementMode = System.Windows.Controls.Primitives.PlacementMode;
using Point = System.Windows.Point;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView;

public partial class Trackball : IDisposable
{
	/// <summary>
	/// Holds no state of its own, so its methods behave the same for every caller; they are reached
	/// through Instance, which gives delegates bound to them a single shared target.
	/// </summary>
	[Serializable]
	private sealed class CachedLambdas
	{
		/// <summary>
		/// Created once in the static constructor, before any member of the class is used.
		/// </summary>
		public static readonly CachedLambdas Instance;

		/// <summary>
		/// These slots start out null. A caller fills one with the `slot ?? (slot =
		/// CachedLambdas.Instance.Method)` pattern and reuses it afterwards; SelectContained does
		/// this for ToSelectedItemFunc.
		/// </summary>
		public static Func<ITPSTraverseSetup, bool> HasInstrumentSetupFunc;

		public static Func<ITPSTraverseSetup, ITechnicalPoint> GetTechnicalPointFunc;

		public static Func<IIntersectionResult, SelectedItem> ToSelectedItemFunc;

		public static Func<Point, Vector2D> ToVector2DFunc;

		public static Func<SelectedItem, object> GetSelectionExtensionFunc;

		public static Func<SelectedItem, bool> IsPointSelectionFunc;

		public static Func<IIntersectionResult, IObjectReference> GetObjectReferenceFunc;

		public static Func<IObjectReference, bool> IsNotTechnicalPointReferenceFunc;

		public static Func<IIntersectionResult, IObjectReference> GetReferenceFunc;

		public static Func<IIntersectionResult, bool> HasPointShapeFunc;

		public static Func<IIntersectionResult, SelectedItem> ToResultSelectedItemFunc;

		public static Func<string, bool> IsMeasureTypeNameFunc;

		public static Func<IIntersectionResult, bool> IsTechnicalPointResultFunc;

		public static Func<IIntersectionResult, bool> IsNotTechnicalPointResultFunc;

		public static Func<IIntersectionResult, IObjectReference> GetResultObjectReferenceFunc;

		public static Func<IEntity, IntersectionResult> ToIntersectionResultFunc;

		public static Func<IIntersectionResult, ObjectProvider<IMetadataProvider>> ToMetadataProviderFunc;

		public static Func<IMetadataProvider, object> AsObjectFunc;

		static CachedLambdas()
		{
			Instance = new CachedLambdas();
		}

		public CachedLambdas()
		{
		}

		/// <summary>
		/// Returns false when there is no instrument setup, which makes it the filter to run before
		/// GetTechnicalPoint, because that method dereferences InstrumentSetup and would throw on
		/// null.
		/// </summary>
		internal bool HasInstrumentSetup(ITPSTraverseSetup s)
		{
			return s.InstrumentSetup != null;
		}

		internal ITechnicalPoint GetTechnicalPoint(ITPSTraverseSetup s)
		{
			// The cast throws InvalidCastException when the technical point doesn't implement
			// ITechnicalPoint.
			return (ITechnicalPoint)s.InstrumentSetup.TechnicalPoint;
		}

		/// <summary>
		/// The first matching case sets the selection extension. A scan-point hit gives its Point,
		/// a point shape gives the shape itself, and a triangle or segment hit on a TinMesh gives
		/// that triangle or segment. Any other result yields an item that carries only the
		/// reference.
		/// </summary>
		internal SelectedItem ToSelectedItem(IIntersectionResult item)
		{
			SelectedItem selectedItem = new SelectedItem(item.Reference);
			IScanPointIntersectionResult scanPointIntersectionResult = item as IScanPointIntersectionResult;
			if (scanPointIntersectionResult != null)
			{
				selectedItem.SelectionExtension = scanPointIntersectionResult.Point;
			}
			else if (item.Shape is IPoint3)
			{
				selectedItem.SelectionExtension = item.Shape;
			}
			else if (item.Shape is TinMesh && (item.Intersectable is Triangle || item.Intersectable is LineSegment))
			{
				selectedItem.SelectionExtension = item.Intersectable;
			}
			return selectedItem;
		}

		internal Vector2D ToVector2D(Point p)
		{
			return new Vector2D(p.X, p.Y);
		}

		internal object GetSelectionExtension(SelectedItem item)
		{
			return item.SelectionExtension;
		}

		/// <summary>
		/// True only for items whose extension is an IPoint3, such as those ToSelectedItem built
		/// from a point-shaped hit.
		/// </summary>
		internal bool IsPointSelection(SelectedItem i)
		{
			return i.SelectionExtension is IPoint3;
		}

		internal IObjectReference GetObjectReference(IIntersectionResult i)
		{
			return (IObjectReference)i.Reference;
		}

		/// <summary>
		/// IsAssignableFrom excludes any leaf type that implements ITechnicalPoint, not only the
		/// interface itself. SelectContained uses this as its default predicate, so a frustum
		/// selection leaves technical points out.
		/// </summary>
		internal bool IsNotTechnicalPointReference(IObjectReference i)
		{
			return !typeof(ITechnicalPoint).IsAssignableFrom(i.LeafType);
		}

		internal IObjectReference GetReference(IIntersectionResult i)
		{
			return i.Reference;
		}

		internal bool HasPointShape(IIntersectionResult s)
		{
			return s.Shape is IPoint3;
		}

		internal SelectedItem ToResultSelectedItem(IIntersectionResult r)
		{
			return new SelectedItem(r);
		}

		/// <summary>
		/// string.Equals(string, string) compares ordinally, so the match is case-sensitive.
		/// </summary>
		internal bool IsMeasureTypeName(string s)
		{
			if (string.Equals(s, "MeasurePointToPoint"))
			{
				return true;
			}
			return string.Equals(s, "");
		}

		/// <summary>
		/// A result with no reference returns false here and also in IsNotTechnicalPointResult, so
		/// the two aren't complements: such a result passes neither filter.
		/// </summary>
		internal bool IsTechnicalPointResult(IIntersectionResult r)
		{
			if (r.Reference != null)
			{
				return typeof(ITechnicalPoint).IsAssignableFrom(r.Reference.LeafType);
			}
			return false;
		}

		internal bool IsNotTechnicalPointResult(IIntersectionResult r)
		{
			if (r.Reference != null)
			{
				return !typeof(ITechnicalPoint).IsAssignableFrom(r.Reference.LeafType);
			}
			return false;
		}

		internal IObjectReference GetResultObjectReference(IIntersectionResult i)
		{
			return (IObjectReference)i.Reference;
		}

		internal IntersectionResult ToIntersectionResult(IEntity e)
		{
			// The cast to Identifyable throws when the entity isn't one; the new result carries
			// only that reference.
			return new IntersectionResult((IObjectReference)ObjectReference.Create((Identifyable)e));
		}

		internal ObjectProvider<IMetadataProvider> ToMetadataProvider(IIntersectionResult intersectionResult)
		{
			return new ObjectProvider<IMetadataProvider>(intersectionResult.Reference);
		}

		internal object AsObject(IMetadataProvider metadataProvider)
		{
			return metadataProvider;
		}
	}

	/// <summary>
	/// Captures the trackball and whether the view is 2D. GetRayPoint then gives one end of a pick
	/// ray for a 2D position.
	/// </summary>
	private sealed class UnprojectClosure
	{
		public bool isVisible2D;

		public Trackball trackball;

		internal Vector3D GetRayPoint(Vector2D v, bool near)
		{
			Vector3D result = default(Vector3D);
			// In 2D the camera's world position fixes X and Y, and Z is pinned above or below the
			// drawing, so the ray runs straight down. For example, near=true gives Z=10000 and
			// near=false gives Z=-10000.
			if (isVisible2D)
			{
				result = trackball.Camera.GetWorldPosition(v, trackball.shapeManager);
				result.Z = (near ? 10000 : (-10000));
			}
			else
			{
				// In 3D the near end unprojects at depth 0 and the far end at depth 1.
				// ReverseDrawTransformation then rewrites the result in place, undoing the shape
				// manager's draw transformation.
				result = trackball.Unproject(v, (!near) ? 1 : 0);
				trackball.shapeManager.ReverseDrawTransformation(ref result);
			}
			return result;
		}
	}

	private sealed partial class SelectionClosure : IInteractive
	{
		/// <summary>
		/// Read by SelectContained for the shape manager, the InvertSelection flag and the
		/// SelectedFrustum entry.
		/// </summary>
		public Trackball trackball;

		/// <summary>
		/// Set by each Selection call before the worker starts, because SelectContained reads it
		/// from here rather than taking a parameter.
		/// </summary>
		public Frustum frustum;

		/// <summary>
		/// Only its Z is used, as the DefaultZ of the selection options.
		/// </summary>
		public Vector3D lookAt;

		public List<Type> acceptedTypes;

		/// <summary>
		/// When null, SelectContained fills it with IsNotTechnicalPointReference and keeps it for
		/// later calls.
		/// </summary>
		public Func<IObjectReference, bool> objectReferencePredicate;

		public Func<List<SelectedItem>> selectionFunc;

		/// <summary>
		/// Runs the selection inside Diagnostics.ExecuteAndLogTime under the label "Selection", at
		/// Info level on the trackball's logger. The selectionFunc delegate over SelectContained is
		/// created once and then reused.
		/// </summary>
		internal List<SelectedItem> SelectWithLogging()
		{
			return Utility.Diagnostics.ExecuteAndLogTime(selectionFunc ?? (selectionFunc = SelectContained), "Selection", Trackball.Logger, global::NLog.LogLevel.Info);
		}

		/// <summary>
		/// The trackball's selection of the frustum, run on a worker thread; the inversion is the trackball's
		/// InvertSelection, which its caller hands in.
		/// </summary>
		public System.Threading.Tasks.Task<IEnumerable<SelectedItem>> Selection(Frustum frustum, bool invertSelection)
		{
			this.frustum = frustum;
			// Task.Run moves the work to the thread pool, so the shape manager query runs off the
			// caller's thread, and any exception surfaces through the returned task.
			return System.Threading.Tasks.Task.Run(() => (IEnumerable<SelectedItem>)SelectWithLogging());
		}

		internal List<SelectedItem> SelectContained()
		{
			// Asks only for unlocked, visible entities inside the frustum. InvertSelection is read
			// from the trackball at the moment the worker runs.
			IEnumerable<IIntersectionResult> source = trackball.shapeManager.GetContainedEntities(frustum, new SelectionOptions
			{
				DefaultZ = lookAt.Z,
				OnlyUnlocked = true,
				OnlyVisible = true,
				InvertSelection = trackball.InvertSelection,
				ObjectReferencePredicate = objectReferencePredicate ?? (objectReferencePredicate = CachedLambdas.Instance.IsNotTechnicalPointReference)
			});
			// Maps each hit through ToSelectedItem and then appends one item wrapping the frustum
			// and inversion flag, so the list is never empty. For example, three hits give four
			// items, with the frustum item last.
			return source.Select(CachedLambdas.ToSelectedItemFunc ?? (CachedLambdas.ToSelectedItemFunc = CachedLambdas.Instance.ToSelectedItem)).Concat(new SelectedItem[1]
			{
				new SelectedItem(new SelectedFrustum(frustum, trackball.InvertSelection))
			}).ToList();
		}
	}

	/// <summary>
	/// Each static member from here to the end wraps exactly one property read, property write or
	/// library call, with no checks of its own. A null argument fails as the wrapped member would.
	/// </summary>
	internal static void SetIncludeMeshFaces(SelectionOptions options, bool value)
	{
		options.IncludeMeshFaces = value;
	}

	internal static void SetIncludeImageTileFaces(SelectionOptions options, bool value)
	{
		options.IncludeImageTileFaces = value;
	}

	internal static void SetIncludeScanPoints(SelectionOptions options, bool value)
	{
		options.IncludeScanPoints = value;
	}

	internal static void SetOnlyVisible(SelectionOptions options, bool value)
	{
		options.OnlyVisible = value;
	}

	/// <summary>
	/// PresentationSource.FromVisual returns null when the visual isn't connected to a presentation
	/// source.
	/// </summary>
	internal static object GetPresentationSource(Visual visual)
	{
		return PresentationSource.FromVisual(visual);
	}

	/// <summary>
	/// TransformToDevice maps device-independent units to device pixels; at 144 DPI, for example,
	/// M11 and M22 are 1.5.
	/// </summary>
	internal static System.Windows.Media.Matrix GetTransformToDevice(CompositionTarget target)
	{
		return target.TransformToDevice;
	}

	internal static object GetCompositionTarget(PresentationSource source)
	{
		return source.CompositionTarget;
	}

	internal static object GetCurrentApplication()
	{
		// Application.Current is null when no WPF Application exists in the process.
		return System.Windows.Application.Current;
	}

	internal static object GetMainWindow(System.Windows.Application application)
	{
		return application.MainWindow;
	}

	/// <summary>
	/// PointToScreen throws InvalidOperationException if the visual isn't connected to a
	/// PresentationSource.
	/// </summary>
	internal static Point ToScreenPoint(Visual visual, Point point)
	{
		return visual.PointToScreen(point);
	}

	internal static void SetPlacement(RadContextMenu menu, PlacementMode placement)
	{
		menu.Placement = placement;
	}

	internal static void SetHorizontalOffset(RadContextMenu menu, double offset)
	{
		menu.HorizontalOffset = offset;
	}

	internal static void SetVerticalOffset(RadContextMenu menu, double offset)
	{
		menu.VerticalOffset = offset;
	}

	internal static ViewModeRightClickBehavior GetRightClickBehavior(IViewModeHandler handler)
	{
		return handler.RightClickBehavior;
	}

	internal static object GetChildren(NodeViewModel node)
	{
		return node.Children;
	}

	/// <summary>
	/// Returns the result of the factory's MaxItems call, typed as object.
	/// </summary>
	internal static object WithMaxItems(EntityContextMenuFactory factory, int maxItems)
	{
		return factory.MaxItems(maxItems);
	}

	internal static bool HasMenuItems(EntityContextMenuFactory factory)
	{
		return factory.HasItems;
	}

	internal static object GetNewPointMenuItem()
	{
		return ContextMenuItemFactory.NewPointMenuItem;
	}

	internal static object GetNewLineMenuItem()
	{
		return ContextMenuItemFactory.NewLineMenuItem;
	}

	internal static object GetNewArcMenuItem()
	{
		return ContextMenuItemFactory.NewArcMenuItem;
	}

	internal static object GetNewSplineMenuItem()
	{
		return ContextMenuItemFactory.NewSplineMenuItem;
	}

	internal static object GetNewAreaMenuItem()
	{
		return ContextMenuItemFactory.NewAreaMenuItem;
	}

	internal static object GetResultShape(IIntersectionResult result)
	{
		return result.Shape;
	}

	/// <summary>
	/// Builds a measure menu item for the two points in the given document context.
	/// </summary>
	internal static object CreateMeasurePointToPointMenuItem(IDocumentContext context, IPoint3 from, IPoint3 to)
	{
		return ContextMenuItemFactory.NewCogoMeasurePointToPointMenuItem(context, from, to);
	}

	internal static object GetNewOrthometricProjectionMenuItem()
	{
		return ContextMenuItemFactory.NewOrthometricProjectionMenuItem;
	}

	internal static object GetNewPerspectiveProjectionMenuItem()
	{
		return ContextMenuItemFactory.NewPerspectiveProjectionMenuItem;
	}

	internal static void BuildContextMenu(EntityContextMenuFactory factory, RadContextMenu menu)
	{
		factory.Build(menu);
	}

	internal static float GetSelectionTolerance(IViewModeHandler handler)
	{
		return handler.SelectionTolerance;
	}

	internal static object GetApplicationMainWindow(System.Windows.Application application)
	{
		return application.MainWindow;
	}

	internal static Point ConvertToScreenPoint(Visual visual, Point point)
	{
		return visual.PointToScreen(point);
	}

	internal static bool IsSolidEnabled(CameraMode mode)
	{
		return mode.IsSolidEnabled();
	}

	internal static void SetTolerance(SelectionOptions options, double value)
	{
		options.Tolerance = value;
	}

	internal static void SetOnlyVertices(SelectionOptions options, bool value)
	{
		options.OnlyVertices = value;
	}

	internal static int GetResultCount(List<IIntersectionResult> results)
	{
		return results.Count;
	}

	internal static void SetOnlyUnlocked(SelectionOptions options, bool value)
	{
		options.OnlyUnlocked = value;
	}

	internal static int GetScanPointResultCount(List<IScanPointIntersectionResult> results)
	{
		return results.Count;
	}

	internal static Vector3D GetCameraPosition(ICamera camera)
	{
		return camera.Position;
	}

	internal static object GetScanPoint(IScanPointIntersectionResult result)
	{
		return result.Point;
	}

	internal static Vector3D ToVector3(IPoint3 point)
	{
		return Point3.ToVector3(point);
	}

	internal static Vector3D TransformShapePoint(ShapeManager manager, IPoint3 point)
	{
		return manager.TransformPoint(point);
	}

	internal static Vector3D ProjectPoint(ICamera camera, Vector3D point)
	{
		return camera.Project(point);
	}

	/// <summary>
	/// This member and the next three build expression trees. They resolve runtime handles to a
	/// Type or MethodBase and create parameter and property-access expressions.
	/// </summary>
	internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
	{
		return Type.GetTypeFromHandle(handle);
	}

	internal static object CreateParameter(Type type, string name)
	{
		return System.Linq.Expressions.Expression.Parameter(type, name);
	}

	internal static object GetMethodFromHandle(RuntimeMethodHandle handle)
	{
		return MethodBase.GetMethodFromHandle(handle);
	}

	/// <summary>
	/// Expression.Property with a MethodInfo throws ArgumentException when the method isn't a
	/// property accessor.
	/// </summary>
	internal static object CreateProperty(System.Linq.Expressions.Expression expression, MethodInfo propertyAccessor)
	{
		return System.Linq.Expressions.Expression.Property(expression, propertyAccessor);
	}

	internal static object GetProviderObjectReference(IObjectProvider provider)
	{
		return provider.GetObjectReference();
	}

	/// <summary>
	/// Hands the picked result to the handler, together with the pick ray and the 3D position.
	/// </summary>
	internal static void PickHandlerItem(IViewModeHandler handler, IIntersectionResult result, Ray3 ray, Vector3D position)
	{
		handler.PickItem(result, ray, position);
	}

	internal static bool HandlerNeedsPickPreview(IViewModeHandler handler)
	{
		return handler.NeedsPickPreview;
	}

	internal static bool HandlerNeedsIntersectionPickPreview(IViewModeHandler handler)
	{
		return handler.NeedsIntersectionPickPreview;
	}

	internal static bool HandlerFocusesOnMouseMove(IViewModeHandler handler)
	{
		return handler.FocusOnMouseMove;
	}

	/// <summary>
	/// Math.Sqrt returns NaN for negative input.
	/// </summary>
	internal static double SquareRoot(double value)
	{
		return System.Math.Sqrt(value);
	}

	internal static Vector3D Divide(Vector3D vector, double divisor)
	{
		return vector / divisor;
	}

	internal static Vector3D GetZeroVector()
	{
		return Vector3D.Zero;
	}

	internal static Vector3D UnprojectPoint(ICamera camera, Vector3D point)
	{
		return camera.Unproject(point);
	}

	/// <summary>
	/// GetCurrentClassLogger names the logger after the class that calls it, which here is
	/// Trackball.
	/// </summary>
	internal static object CreateLogger()
	{
		return global::NLog.LogManager.GetCurrentClassLogger();
	}

	internal static void SetIsOpen(RadContextMenu menu, bool value)
	{
		menu.IsOpen = value;
	}

	/// <summary>
	/// Removing a handler that was never added leaves the event unchanged; if the same delegate was
	/// added twice, one subscription is removed.
	/// </summary>
	internal static void RemoveLocationChangedHandler(Window window, EventHandler handler)
	{
		window.LocationChanged -= handler;
	}

	/// <summary>
	/// Lets the handler decide whether this result may be picked, before PickHandlerItem is called.
	/// </summary>
	internal static bool CanHandlerPickItem(IViewModeHandler handler, IIntersectionResult result)
	{
		return handler.CanPickItem(result);
	}
}
