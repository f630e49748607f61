/*
 * Trackball connects mouse input on a WPF element to a camera and keeps the selection state used
 * while picking or drawing a selection polygon. The constructor stores the camera, the shape
 * manager and the view mode manager, loads cursors and styles, subscribes to view-mode changes and
 * sets up the predefined direction tables. AttachEventSource then hooks the mouse, size and camera
 * command events and provides a right-click context menu; Dispose reverses the hooks and the
 * view-mode subscription. Static helpers turn entities, setups, traverse applications or object
 * references into a merged bounding box or its centre, for use as a look-at point.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Input;
	using Caliburn.Micro;
	using Core.Modularity;
	using Geometry;
	using Geometry.Contracts;
	using Graphics.Xna.Contracts;
	using Interactivity;
	using Math;
	using Dom;
	using Dom.Tps.Applications;
	using Geomatics.Contracts;
	using Graphics.Xna.Geometry;
	using Model;
	using Telerik.Windows.Controls;
	using Components.Scanning;
	using Primitives;
	using SharpDX;
	using Windows.Components;
	using Windows.Components.Contracts;
	using Windows.Components.Scanning;
	using Windows.Styles;
	using Workspace;
	using Matrix = SharpDX.Matrix;
	using Point = System.Windows.Point;
	using Viewport = SharpDX.Viewport;

	public partial class Trackball : IDisposable
	{
		#region Fields

		internal const float PaddingFactor = 0.97f;
		internal const int PanStep = 5;
		internal const int ZoomStep = 1;

		private static readonly NLog.Logger Logger;

		private readonly ICommand activeHandlerPickItemCommand;
		private readonly FrameworkElement eventSource;
		/// <summary>
		/// Indexed by the integer value of a PredefinedDirection in SetPredefinedPerspective; holds
		/// the direction the camera looks along for each face.
		/// </summary>
		private readonly Vector3D[] faceLookDirections;
		private readonly Cursor lookAroundCursor;
		private readonly Cursor panningCursor;
		/// <summary>
		/// Camera rotation for each predefined direction, indexed the same way as
		/// faceLookDirections.
		/// </summary>
		private readonly Vector3D[] predefinedRotation;
		private readonly Style radContextMenuStyle;
		private readonly Style radMenuItemStyle;
		private readonly Cursor rotationCursor;
		private readonly ShapeManager shapeManager;
		private bool disposed;
		private bool isDragging;
		private bool isPanning;
		private bool isRotating;
		private bool isSelecting;
		private RadContextMenu leftMouseContextMenu;
		private Vector2D mouseDownPosition;
		/// <summary>
		/// Nullable so that ClearSelection can mark that no press position is recorded.
		/// </summary>
		private System.Nullable<System.Windows.Point> mouseDownPositionPoint;
		private Vector2D mousePosition;
		private Vector2D previousMousePosition;
		private RadContextMenu rightMouseContextMenu;
		private Viewport viewport;
		#endregion Fields

		#region Constructors and Destructors

		public Trackball(Graphics.Xna.Contracts.ICamera camera, FrameworkElement eventSource, int viewportWidth,
			int viewportHeight, ShapeManager shapeManager, GraphicalViewModeManager viewModeManager)
		{
			// Both tables have 11 slots, so any PredefinedDirection passed to
			// SetPredefinedPerspective must convert to an integer from 0 to 10.
			this.faceLookDirections = new Vector3D[11];
			this.predefinedRotation = new Vector3D[11];

			// Stays null when the shape manager has no context; ClearSelection uses a
			// null-conditional call on it for that reason.
			this.DocumentContext = shapeManager.Context?.DocumentContext;
			this.Camera = camera;
			this.eventSource = eventSource;
			this.shapeManager = shapeManager;
			this.ViewModeManager = viewModeManager;

			// A cursor stays null when there is no event source or the resource is not found,
			// because TryFindResource then returns null and the ?. access yields null.
			if (eventSource != null)
			{
				this.rotationCursor =
					((FrameworkElement) this.eventSource.TryFindResource("RotationCursor"))?.Cursor;
				this.panningCursor =
					((FrameworkElement) this.eventSource.TryFindResource("MovingCursor"))?.Cursor;
				this.lookAroundCursor =
					((FrameworkElement) this.eventSource.TryFindResource("LookAroundCursor"))?.Cursor;
			}

			// Dispose removes this handler; without that, the view mode manager would keep this
			// instance alive.
			this.ViewModeManager.OnViewModeChanged += this.OnViewModeChanged;

			this.SetupPredefined();

			this.EventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

			// The four-argument constructor passes 0 for both sizes, so the viewport starts empty
			// until UpdateViewport or a size change supplies real values.
			this.viewport = new Viewport
			{
				Width = viewportWidth,
				Height = viewportHeight,
				MaxDepth = 1.0f,
			};

			this.UpdateViewport();

			// A style that is not found leaves its field null; AttachEventSource applies each
			// style only when it is not null.
			IStyleProvider styleProvider = ServiceProvider.Current.GetExport<IStyleProvider>().Value;
			styleProvider.TryGetStyle("RadMenuItemStyle", out this.radMenuItemStyle);
			styleProvider.TryGetStyle("RadContextMenuStyle", out this.radContextMenuStyle);

			// Command bound to PickItem for the active view-mode handler's item picking.
			this.activeHandlerPickItemCommand = new DelegateCommand(this.PickItem);
		}

		/// <summary>
		/// Creates a zero-sized viewport by passing 0 for width and height to the main constructor.
		/// </summary>
		public Trackball(Graphics.Xna.Contracts.ICamera camera, FrameworkElement eventSource,
			ShapeManager shapeManager, GraphicalViewModeManager viewModeManager)
			: this(camera, eventSource, 0, 0, shapeManager, viewModeManager)
		{
		}

		#endregion Constructors and Destructors

		#region Properties

		public Graphics.Xna.Contracts.ICamera Camera { get; set; }
		public bool IsLookAroundEnabled { get; set; }

		public bool IsLookAtPointFixed { get; set; }

		internal RadContextMenu LeftMouseContextMenuReference => this.leftMouseContextMenu;

		/// <summary>
		/// Gets the <see cref="IDocumentContext" />.
		/// </summary>
		protected IDocumentContext DocumentContext { get; set; }

		/// <summary>
		/// Gets the <see cref="IEventAggregator" />.
		/// </summary>
		protected IEventAggregator EventAggregator { get; }

		/// <summary>
		/// Gets a value indicating whether to invert the selection.
		/// </summary>
		protected bool InvertSelection { get; private set; }

		/// <summary>
		/// Gets a value indicating whether working in polygon selection mode.
		/// </summary>
		protected bool IsInPolygonSelection { get; private set; }

		protected List<System.Windows.Point> SelectionPolygon { get; private set; }

		/// <summary>
		/// Gets the <see cref="GraphicalViewModeManager" />.
		/// </summary>
		protected GraphicalViewModeManager ViewModeManager { get; }

		/// <summary>
		/// True for the five single-click modes: click selection (normal or inverted), point
		/// picking, object picking and click measurement.
		/// </summary>
		private bool IsClickSelection
		{
			get
			{
				GraphicalViewMode activeMode = this.ViewModeManager.ActiveMode;
				return activeMode == GraphicalViewMode.ClickSelection
					|| activeMode == GraphicalViewMode.PickPoint
					|| activeMode == GraphicalViewMode.PickObject
					|| activeMode == GraphicalViewMode.ClickSelectionInverted
					|| activeMode == GraphicalViewMode.ClickMeasurement;
			}
		}

		#endregion Properties

		#region Public methods

		/// <summary>
		/// Merges the boxes of all entities, and entities without a box are skipped. For example,
		/// boxes A, none and C give A merged with C. The result is null only when no entity has a
		/// box, including an empty sequence.
		/// </summary>
		public static AxisAlignedBox? GetAxisAlignedBox(
			IEnumerable<IEntity> entities)
		{
			AxisAlignedBox? axisAlignedBox = new AxisAlignedBox?();
			foreach (IEntity entity in entities)
			{
				AxisAlignedBox? nullable = Trackball.GetAxisAlignedBox((Identifyable)entity);
				if (!axisAlignedBox.HasValue)
					axisAlignedBox = nullable;
				else if (nullable.HasValue)
				{
					AxisAlignedBox source = axisAlignedBox.Value;
					AxisAlignedBox target = nullable.Value;
					AxisAlignedBox.CreateMerged(ref source, ref target, out source);
					axisAlignedBox = new AxisAlignedBox?(source);
				}
			}

			return axisAlignedBox;
		}

		/// <summary>
		/// Resolves an entity to a box. A setup uses its technical point, a traverse application
		/// uses the technical points of its setups, and anything else uses the bounds of its
		/// shapes. A null input gives null.
		/// </summary>
		public static AxisAlignedBox? GetAxisAlignedBox(Identifyable identifyable)
		{
			if (identifyable == null)
			{
				return new AxisAlignedBox?();
			}

			if (identifyable is ISetup setup)
			{
				return Trackball.GetAxisAlignedBox(setup.TechnicalPoint as Identifyable);
			}

			if (identifyable is ITPSTraverseApplication tpsTraverseApplication)
			{
				// Setups whose technical point is null are dropped first, and the rest go through
				// the sequence overload, which merges their boxes.
				return Trackball.GetAxisAlignedBox(((IEnumerable<ITPSTraverseSetup>)
					tpsTraverseApplication.TraverseSetups)
					.Where<ITPSTraverseSetup>((Func<ITPSTraverseSetup, bool>)(traverseSetup => traverseSetup.Technicalpoint() != null))
					.Select<ITPSTraverseSetup, ITechnicalPoint>((Func<ITPSTraverseSetup, ITechnicalPoint>)(traverseSetup =>
						traverseSetup.Technicalpoint())).OfType<IEntity>().ToList<IEntity>());
			}

			// Reads shapes from the static ProjectDisplayManager.ShapeManager, not this instance's
			// shapeManager field, because the method is static.
			IList<IShape> shapes = ProjectDisplayManager.ShapeManager.GetShapes((Identifyable)identifyable);
			if (shapes == null || !((IEnumerable<IShape>)shapes).Any<IShape>())
			{
				return new AxisAlignedBox?();
			}

			// Starts from the undefined box so that the first shape sets the extent and each later
			// shape only widens it.
			AxisAlignedBox box = AxisAlignedBox.UndefinedBox;
			foreach (IShape shape in (IEnumerable<IShape>)shapes)
				shape.ExtendBoundingBox(ref box);
			return new AxisAlignedBox?(box);
		}

		public static AxisAlignedBox? GetAxisAlignedBox(IObjectReference objectReference)
		{
			IList<IShape> shapes = ProjectDisplayManager.ShapeManager.GetShapes(objectReference);
			if (shapes == null || !((IEnumerable<IShape>)shapes).Any<IShape>())
			{
				return new AxisAlignedBox?();
			}

			AxisAlignedBox box = AxisAlignedBox.UndefinedBox;
			foreach (IShape shape in (IEnumerable<IShape>)shapes)
				shape.ExtendBoundingBox(ref box);
			return new AxisAlignedBox?(box);
		}

		/// <summary>
		/// Returns the centre of the entity's bounding box, or null when it has no box, so the
		/// caller decides the fallback.
		/// </summary>
		public static Vector3D? GetLookAtPosition(Identifyable identifyable)
		{
			AxisAlignedBox? axisAlignedBox = Trackball.GetAxisAlignedBox(identifyable);
			if (!axisAlignedBox.HasValue)
				return new Vector3D?();

			return new Vector3D?(axisAlignedBox.GetValueOrDefault().Center);
		}

		public static Vector3D? GetLookAtPosition(IObjectReference objectReference)
		{
			AxisAlignedBox? axisAlignedBox = Trackball.GetAxisAlignedBox(objectReference);
			if (!axisAlignedBox.HasValue)
				return new Vector3D?();

			return new Vector3D?(axisAlignedBox.GetValueOrDefault().Center);
		}

		/// <summary>
		/// Attaches the event source to be handled by the Trackball.
		/// </summary>
		public void AttachEventSource()
		{
			// DetachEventSource, called from Dispose, is expected to undo these subscriptions and
			// bindings.
			this.eventSource.MouseDown += this.EventSourceMouseDown;
			this.eventSource.MouseUp += this.EventSourceMouseUp;

			this.eventSource.MouseMove += this.EventSourceMouseMove;
			this.eventSource.MouseLeave += this.EventSourceMouseLeave;

			this.eventSource.MouseWheel += this.EventSourceMouseWheel;
			this.eventSource.SizeChanged += this.EventSourceSizeChanged;

			this.eventSource.CommandBindings
				.Add(new CommandBinding(Alrinor.Sprout.Windows.Controls.Commands.ResetCamera,
					this.OnResetCamera));

			this.eventSource.CommandBindings
				.Add(new CommandBinding(Alrinor.Sprout.Windows.Controls.Commands.OrthometricProjection,
					this.OnOrthometricProjection));

			this.eventSource.CommandBindings
				.Add(new CommandBinding(Alrinor.Sprout.Windows.Controls.Commands.PerspectiveProjection,
					this.OnPerspectiveProjection));

			// Recomputes the viewport now that the event source is wired, since the size given to
			// the constructor may be zero.
			this.UpdateViewport();

			// A context menu already attached to the element is kept as it is; only when there is
			// none is a styled menu created and enabled.
			this.rightMouseContextMenu = RadContextMenu.GetContextMenu(this.eventSource);
			if (this.rightMouseContextMenu == null)
			{
				this.rightMouseContextMenu = new RadContextMenu();
				if (this.radContextMenuStyle != null)
				{
					this.rightMouseContextMenu.Style = this.radContextMenuStyle;
				}

				if (this.radMenuItemStyle != null)
				{
					this.rightMouseContextMenu.ItemContainerStyle = this.radMenuItemStyle;
				}

				this.EnableContextMenu();
			}
		}

		/// <summary>
		/// Disposes this instance.
		/// </summary>
		public void Dispose()
		{
			// The flag makes repeated calls do nothing, so the handlers are never removed twice.
			if (!this.disposed)
			{
				if (this.eventSource != null)
				{
					this.DetachEventSource();
				}

				this.ViewModeManager.OnViewModeChanged -= this.OnViewModeChanged;

				this.disposed = true;
			}
		}

		/// <summary>
		/// Refreshes the mouse cursor based on the <see cref="GraphicalViewModeManager.ActiveHandler" />.
		/// </summary>
		public void RefreshCursor()
		{
			// The active handler is cast to IViewModeHandler, and the cursor follows whichever
			// handler the view mode manager currently holds.
			this.eventSource.Cursor = ((IViewModeHandler)this.ViewModeManager.ActiveHandler).Cursor;
		}

		/// <summary>
		/// Sets the predefined perspective.
		/// </summary>
		/// <param name="direction">The direction.</param>
		public void SetPredefinedPerspective(PredefinedDirection direction)
		{
			Vector3D lookDirection = this.faceLookDirections[(int)direction];
			Vector3D lookAt = this.Camera.LookAt;
			double num = (this.Camera.Position - lookAt).Length();
			// The camera is placed back along the face direction from the look-at point, at a
			// distance equal to its current distance from the look-at point, so the zoom level
			// is kept.
			this.Camera.Position = this.Camera.LookAt - (lookDirection * num);
			// Uses the stored rotation for the face, so the orientation matches the predefined
			// view and not the previous camera state.
			this.Camera.Rotation = predefinedRotation[(int)direction];

			// Top and Bottom use Y as the up direction with orbit mode off; every other face uses
			// Z up with orbit mode on.
			if (direction == PredefinedDirection.Top || direction == PredefinedDirection.Bottom)
			{
				this.Camera.UpDirection = Vector3D.UnitY;
				this.Camera.OrbitMode = false;
			}
			else
			{
				this.Camera.UpDirection = Vector3D.UnitZ;
				this.Camera.OrbitMode = true;
			}

			// Raised once after position, rotation, up direction and orbit mode are all set, so
			// listeners see only the finished change.
			this.Camera.NotifyCameraChanged();
		}

		#endregion Public methods

		#region Methods

		/// <summary>
		/// Gives other code in the assembly access to the protected HandleSimpleSelection without
		/// making it public.
		/// </summary>
		internal void InvokeSimpleSelection(MouseButtonEventArgs args)
		{
			this.HandleSimpleSelection(args);
		}

		/// <summary>
		/// Clears the current <see cref="Interactivity.Selection" />.
		/// </summary>
		/// <param name="resetGraphicalSelection">True if the selection should be reset; False otherwise.</param>
		protected void ClearSelection(bool resetGraphicalSelection)
		{
			// Resets the drag, polygon and inversion state first, so the FirePolygonSelection call
			// below reports a cleared polygon.
			this.isSelecting = false;
			this.IsInPolygonSelection = false;
			this.SelectionPolygon = null;
			this.InvertSelection = false;
			this.mouseDownPositionPoint = null;

			// Only when asked is the point-cloud highlight removed and the document selection
			// cleared; otherwise the graphical selection is kept.
			if (resetGraphicalSelection)
			{
				this.Camera.PointCloudHighlighting.SelectionKind = SelectionKind.None;
				this.DocumentContext?.SelectionManager.ClearSelection();
			}

			// Fired in both cases, so listeners learn that the polygon is gone even when the
			// graphical selection remains.
			this.FirePolygonSelection();

			if (resetGraphicalSelection)
			{
				UpdateViewport();
			}
		}

		protected void CloseLeftMouseContextMenu()
		{
			// Caliburn.Micro's Execute.OnUIThread runs the close on the UI thread, so this method
			// can be called from a background thread.
			Execute.OnUIThread(this.DoCloseLeftMouseContextMenu);
		}
		#endregion Methods
	}
}
