/*
 * Hosts a render target with WPF overlays. It draws dotted selection rectangles and polygons from
 * selection messages, and keeps the camera and shape manager from scene messages so that mouse
 * moves can be published as world coordinates. It also lets Ctrl plus left-drag move canvas
 * elements marked as movable. UserControlLoaded attaches the mouse handlers and Dispose detaches
 * them; Dispose also disposes the render and axis controls and unsubscribes from the aggregator.
 * The overlay shapes, selected element and drag flags are fields shared by the handlers, and
 * Clear, Unselect and StopDragging reset them.
 */
using System.ComponentModel;
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Resources;

    using Caliburn.Micro;

    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Windows.Components.Gestures;
    using Alrinor.Sprout.Windows.Controls.Xna;

    using Point = System.Windows.Point;
    using Polygon = System.Windows.Shapes.Polygon;
    using Rectangle = System.Windows.Shapes.Rectangle;

    public sealed partial class XnaCompositeControl : IDisposable, IHandle<SceneLoadedEventArgs>, IHandle<RectangularSelectionEventArgs>,
                                                      IHandle<EscPressedEventArgs>, IHandle<PolygonSelectionEventArgs>, IHandle<CameraChangedEventArgs>
    {
        /// <summary>
        /// Attached flag that defaults to false; a Ctrl-press in
        /// ContainerPreviewMouseLeftButtonDown starts a move only on elements where it is true.
        /// </summary>
        internal static readonly DependencyProperty IsMovableProperty = DependencyProperty.RegisterAttached(
            "IsMovable", typeof(Boolean), typeof(XnaCompositeControl), new PropertyMetadata(false));

        /// <summary>
        /// Dash pattern of 2 units drawn and 2 units skipped, shared by the selection rectangle and
        /// the selection polygon.
        /// </summary>
        private static readonly System.Windows.Media.DoubleCollection Dotted = new DoubleCollection(new double[] { 2, 2 });

        /// <summary>
        /// Assigned only outside design mode; it carries the selection, scene, camera and Esc
        /// messages into the IHandle methods and the coordinate messages out of them.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Remembered at selection time so that Unselect removes the ResizingAdorner from the same
        /// layer it was added to.
        /// </summary>
        private AdornerLayer adornerLayer;

        private Boolean disposed;

        private Boolean enableKeyboardShortcuts;

        /// <summary>
        /// True from a Ctrl-press on a movable element until the button is released or the mouse
        /// leaves the control.
        /// </summary>
        private Boolean isDown;

        /// <summary>
        /// Set only after the pointer has moved past the system minimum drag distance, so a plain
        /// click does not shift the element.
        /// </summary>
        private Boolean isDragging;

        /// <summary>
        /// Canvas position of the element at press time; together with startPoint it keeps the
        /// element at a fixed offset from the cursor while dragging.
        /// </summary>
        private double originalLeft;

        private double originalTop;

        /// <summary>
        /// Tells Unselect whether an adorner and a selected element need removing.
        /// </summary>
        private Boolean selected;

        private UIElement selectedElement;

        private Polygon selectionPolygon;

        /// <summary>
        /// Number of committed polygon points. While Points.Count equals this value, the next
        /// position is appended as a new trailing point; otherwise the trailing point is
        /// overwritten.
        /// </summary>
        private Int32 selectionPolygonLength;

        private Rectangle selectionRectangle;

        private ShapeManager shapeManager;

        private Point startPoint;
        private ICamera _Camera;

        #region Constructors and Destructors

        /// <summary>
        /// Subscribing registers every IHandle implementation with the aggregator. Clearing
        /// FocusVisualStyle removes the dashed focus outline that Focus calls would otherwise draw.
        /// </summary>
        public XnaCompositeControl()
        {
            this.InitializeComponent();

            if (!Execute.InDesignMode)
            {
                this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
                this.eventAggregator.Subscribe(this);
            }

            this.FocusVisualStyle = null;
        }
        /// <summary>
        /// Written only by the camera-changed and scene-loaded handlers; UserControlMouseMove
        /// publishes coordinates only while it is non-null.
        /// </summary>
        public ICamera Camera
        {
            get
            {
                return _Camera;
            }

            private set
            {
                _Camera = value;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Setting the current value again returns early, so bindings are not added twice. Setting
        /// false clears the whole InputBindings collection, including bindings that
        /// RegisterKeyBindings did not add.
        /// </summary>
        public Boolean EnableKeyboardShortcuts
        {
            get
            {
                return this.enableKeyboardShortcuts;
            }

            set
            {
                if (this.enableKeyboardShortcuts == value)
                {
                    return;
                }

                this.enableKeyboardShortcuts = value;

                if (this.enableKeyboardShortcuts)
                {
                    this.RegisterKeyBindings();
                }
                else
                {
                    this.UnregisterKeyBindings();
                }
            }
        }

        public FrameworkElement EventSource
        {
            get
            {
                this.ThrowIfDisposed();

                return this.Container;
            }
        }

        public DxRenderTarget MainControl
        {
            get
            {
                this.ThrowIfDisposed();

                return this.MainView;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A repeated call returns at once because of the disposed flag. MainControl is read before
        /// disposed is set, so its ThrowIfDisposed check still passes during disposal.
        /// </summary>
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }

            this.Container.PreviewMouseLeftButtonDown -= new MouseButtonEventHandler(this.ContainerPreviewMouseLeftButtonDown);
            this.MouseLeftButtonDown -= new MouseButtonEventHandler(this.UserControlMouseLeftButtonDown);
            this.MouseLeftButtonUp -= new MouseButtonEventHandler(this.DragFinishedMouseHandler);
            this.Container.PreviewMouseLeftButtonUp -= new MouseButtonEventHandler(this.DragFinishedMouseHandler);
            this.MouseMove -= new MouseEventHandler(this.UserControlMouseMove);
            this.MouseLeave -= new MouseEventHandler(this.UserControlMouseLeave);

            this.MainControl.Dispose();
            this.AxisControl.Dispose();

            this.eventAggregator.Unsubscribe(this);

            this.disposed = true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The same camera reference is ignored; a new one is stored and then
        /// UpdateOverviewVisibility is called.
        /// </summary>
        void IHandle<CameraChangedEventArgs>.Handle(CameraChangedEventArgs message)
        {
            if (this.Camera == message.Camera)
            {
                return;
            }

            this.Camera = message.Camera;

            this.UpdateOverviewVisibility();
        }

        /// <summary>
        /// Clear runs directly on the calling thread, unlike the deferred work in the selection
        /// handlers.
        /// </summary>
        void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.Clear();
        }

        /// <summary>
        /// Messages from other sources are ignored. The work is deferred to the UI thread because
        /// it changes Container.Children. A complete message removes the polygon and resets its
        /// length. The first message creates the polygon with one committed point. Later non-append
        /// messages move a trailing point, and an Append message commits the current position.
        /// </summary>
        void IHandle<PolygonSelectionEventArgs>.Handle(PolygonSelectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.Source != this.Container)
            {
                return;
            }

            Execute.DeferOnUIThread(() =>
                {
                    if (message.IsComplete)
                    {
                        if (this.selectionPolygon != null)
                        {
                            this.Container.Children.Remove(this.selectionPolygon);
                        }

                        this.selectionPolygon = null;
                        this.selectionPolygonLength = 0;
                        return;
                    }

                    if (this.selectionPolygon == null)
                    {
                        var element = new Polygon
                            {
                                Stroke = Brushes.White,
                                StrokeDashArray = Dotted
                            };

                        this.selectionPolygon = element;
                        this.selectionPolygonLength = 0;
                        this.Container.Children.Add(this.selectionPolygon);

                        this.BuildSelectionPolygon(message.Position);
                        this.selectionPolygonLength = this.selectionPolygon.Points.Count;
                    }
                    else if (message.Append)
                    {
                        this.BuildSelectionPolygon(message.Position);
                        this.selectionPolygonLength = this.selectionPolygon.Points.Count;
                    }
                    else
                    {
                        this.BuildSelectionPolygon(message.Position);
                    }
                });
        }

        /// <summary>
        /// The rectangle is created on first use and resized and repositioned from each update. A
        /// Transparent fill, unlike a null fill, makes the interior hit-testable.
        /// </summary>
        void IHandle<RectangularSelectionEventArgs>.Handle(RectangularSelectionEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            if (message.Source != this.Container)
            {
                return;
            }

            Execute.DeferOnUIThread(() =>
                {
                    if (message.IsComplete)
                    {
                        if (this.selectionRectangle != null)
                        {
                            this.Container.Children.Remove(this.selectionRectangle);
                            this.selectionRectangle = null;
                        }

                        return;
                    }

                    if (this.selectionRectangle == null)
                    {
                        var element = new Rectangle
                            {
                                Stroke = Brushes.White,
                                StrokeDashArray = Dotted,
                                Fill = Brushes.Transparent
                            };

                        this.selectionRectangle = element;
                        this.Container.Children.Add(this.selectionRectangle);
                    }

                    this.selectionRectangle.Width = message.Rectangle.Width;
                    this.selectionRectangle.Height = message.Rectangle.Height;
                    Canvas.SetTop(this.selectionRectangle, message.Rectangle.Top);
                    Canvas.SetLeft(this.selectionRectangle, message.Rectangle.Left);
                });
        }

        /// <summary>
        /// Clear and the shapeManager assignment run at once, while the axis visibility and camera
        /// update wait for the deferred UI-thread call. Until that call runs, mouse moves can pair
        /// the new shape manager with the previous camera.
        /// </summary>
        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.Clear();

            Execute.DeferOnUIThread(() =>
                {
                    this.AxisControl.Visibility = Visibility.Visible;

                    if (this.Camera == message.Camera)
                    {
                        return;
                    }

                    this.Camera = message.Camera;
                    this.UpdateOverviewVisibility();
                });
            this.shapeManager = message.ShapeManager;
        }

        internal static Boolean GetIsMovable(UIElement element)
        {
            return (Boolean)element.GetValue(IsMovableProperty);
        }

        internal static void SetIsMovable(UIElement element, Boolean value)
        {
            element.SetValue(IsMovableProperty, value);
        }

        /// <summary>
        /// Marshalled with OnUIThreadAsync so it can be called from any thread. When the info is
        /// not required, only visibility changes and the old content stays in place.
        /// </summary>
        internal void UpdateCopyrightInfo(string copyrightInfo, bool isRequired)
        {
            Execute.OnUIThreadAsync(() =>
                {
                    if (isRequired)
                    {
                        this.CopyrightInfo.Content = copyrightInfo;
                        this.CopyrightInfo.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        this.CopyrightInfo.Visibility = Visibility.Collapsed;
                    }
                });
        }

        /// <summary>
        /// Shows or hides both scale rows together and sets their labels only when they are shown.
        /// </summary>
        internal void UpdateScale(string majorDistance, string minorDistance, bool isRequired)
        {
            Execute.OnUIThreadAsync(() =>
                {
                    if (isRequired)
                    {
                        this.MajorDistanceScaleInfo.Visibility = Visibility.Visible;

                        this.MajorDistanceValue.Content = majorDistance;
                        this.MinorDistanceScaleInfo.Visibility = Visibility.Visible;
                        this.MinorDistanceValue.Content = minorDistance;
                    }
                    else
                    {
                        this.MajorDistanceScaleInfo.Visibility = Visibility.Collapsed;
                        this.MinorDistanceScaleInfo.Visibility = Visibility.Collapsed;
                    }
                });
        }

        /// <summary>
        /// Returns false for sources that are not a UIElement, so such sources can never be
        /// dragged.
        /// </summary>
        private static Boolean IsMovable(Object o)
        {
            var element = o as UIElement;
            if (element != null)
            {
                return GetIsMovable(element);
            }

            return false;
        }

        /// <summary>
        /// Trace with a committed length of 1 and Points [A]. B with no append: Count 1 equals 1,
        /// so B is added and Points is [A,B]. C with no append: Count 2 differs from 1, so the list
        /// becomes [A,C]. D with append: it overwrites to [A,D] and the length becomes 2. E with no
        /// append: Count 2 equals 2, so E is added and Points is [A,D,E].
        /// </summary>
        private void BuildSelectionPolygon(Point newPoint)
        {
            if (this.selectionPolygon.Points.Count == this.selectionPolygonLength)
            {
                this.selectionPolygon.Points.Add(newPoint);
            }
            else
            {
                // Assign the new position to the last item of the polygons points
                this.selectionPolygon.Points[this.selectionPolygon.Points.Count - 1] = newPoint;
            }
        }

        /// <summary>
        /// Removes both overlay shapes from the canvas and resets the polygon counter, so the next
        /// selection message starts a new shape.
        /// </summary>
        private void Clear()
        {
            if (this.selectionRectangle != null)
            {
                this.Container.Children.Remove(this.selectionRectangle);
                this.selectionRectangle = null;
            }

            if (this.selectionPolygon != null)
            {
                this.Container.Children.Remove(this.selectionPolygon);
                this.selectionPolygon = null;
                this.selectionPolygonLength = 0;
            }
        }

        /// <summary>
        /// Any earlier selection is dropped first. Marking the event handled stops the bubbling
        /// MouseLeftButtonDown, so UserControlMouseLeftButtonDown cannot unselect the element that
        /// was just picked.
        /// </summary>
        private void ContainerPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Unselect();

            if (!Keyboard.IsKeyDown(Key.LeftCtrl) || !IsMovable(e.Source))
            {
                return;
            }

            this.isDown = true;
            this.startPoint = e.GetPosition(this.Container);

            this.selectedElement = e.Source as UIElement;
            if (this.selectedElement != null)
            {
                this.originalLeft = Canvas.GetLeft(this.selectedElement);
                this.originalTop = Canvas.GetTop(this.selectedElement);

                this.adornerLayer = AdornerLayer.GetAdornerLayer(this.selectedElement);
                this.adornerLayer.Add(new ResizingAdorner(this.selectedElement));
                this.selected = true;

                e.Handled = true;
            }
        }

        /// <summary>
        /// Pins the axis control to the bottom of the canvas and centres the crosshair. For
        /// example, with a 600-high container and a 100-high axis control, the axis top is 500. A
        /// 20 by 20 crosshair in an 800 by 600 container gets left 390 and top 290.
        /// </summary>
        private void ContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Canvas.SetTop(this.AxisControl, this.Container.ActualHeight - this.AxisControl.ActualHeight);

            Canvas.SetTop(this.Crosshair, this.Container.ActualHeight / 2 - this.Crosshair.Height / 2);
            Canvas.SetLeft(this.Crosshair, this.Container.ActualWidth / 2 - this.Crosshair.Width / 2);
        }

        /// <summary>
        /// Attached to both the container's preview button-up and the control's bubbling button-up,
        /// so the release ends a drag on whichever fires.
        /// </summary>
        private void DragFinishedMouseHandler(object sender, MouseButtonEventArgs e)
        {
            this.StopDragging();
        }

        private void RegisterKeyBindings()
        {
            this.InputBindings.AddRange(
                InputBindingsProvider.CreateInputBindings(
                    DxShortcutKeys.ZoomAll,
                    DxShortcutKeys.ZoomPreviousView,
                    DxShortcutKeys.ZoomRectangle,
                    DxShortcutKeys.ZoomTo,
                    DxShortcutKeys.AdjustViewPoint,
                    DxShortcutKeys.TogglePanZoom,
                    DxShortcutKeys.Pan,
                    DxShortcutKeys.Zoom).ToList());
        }

        /// <summary>
        /// Ends only the drag; the selected element and its adorner stay until Unselect runs.
        /// </summary>
        private void StopDragging()
        {
            if (this.isDown)
            {
                this.isDown = false;
            }

            this.isDragging = false;
        }

        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }

        private void UnregisterKeyBindings()
        {
            this.InputBindings.Clear();
        }

        /// <summary>
        /// Removes only the first adorner found on the element, which is the one added at selection
        /// time.
        /// </summary>
        private void Unselect()
        {
            if (this.selected)
            {
                this.selected = false;

                if (this.selectedElement != null)
                {
                    var adorners = this.adornerLayer.GetAdorners(this.selectedElement);
                    if (adorners != null)
                    {
                        this.adornerLayer.Remove(adorners[0]);
                    }

                    this.selectedElement = null;
                }
            }
        }

        private void UpdateOverviewVisibility()
        {
        }

        /// <summary>
        /// The mouse handlers are attached here, and Dispose detaches them. Taking keyboard focus
        /// lets the input bindings respond without a click first.
        /// </summary>
        private void UserControlLoaded(object sender, RoutedEventArgs e)
        {
            this.MouseLeftButtonDown += this.UserControlMouseLeftButtonDown;
            this.Container.PreviewMouseLeftButtonDown += this.ContainerPreviewMouseLeftButtonDown;
            this.MouseMove += this.UserControlMouseMove;
            this.Container.PreviewMouseLeftButtonUp += this.DragFinishedMouseHandler;
            this.MouseLeftButtonUp += this.DragFinishedMouseHandler;
            this.MouseLeave += this.UserControlMouseLeave;

            this.Focus();
            Keyboard.Focus(this);
        }

        private void UserControlMouseLeave(object sender, MouseEventArgs e)
        {
            this.StopDragging();
        }

        /// <summary>
        /// A left click anywhere on the control takes keyboard focus and drops the current
        /// selection.
        /// </summary>
        private void UserControlMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
            Keyboard.Focus(this);

            this.Unselect();
        }

        /// <summary>
        /// Coordinates are published on every move that has both a camera and a shape manager,
        /// whether or not a drag is in progress. The drag part then needs a press, a move past the
        /// threshold and a selected element.
        /// </summary>
        private void UserControlMouseMove(object sender, MouseEventArgs e)
        {
            if (this.Camera != null)
            {
                var position = e.GetPosition(this);
                if (this.shapeManager != null)
                {
                    var worldPosition = this.Camera.GetWorldPosition(new Vector2D(position.X, position.Y), this.shapeManager);
                    this.eventAggregator.Publish(new CoordinateTrackingEventArgs(worldPosition));
                }
            }

            if (!this.isDown)
            {
                return;
            }

            if (!this.isDragging)
            {
                var position = e.GetPosition(this.Container);

                // The threshold is crossed when either axis exceeds its system minimum; after
                // that, isDragging stays set until StopDragging.
                if ((Math.Abs(position.X - this.startPoint.X) > SystemParameters.MinimumHorizontalDragDistance)
                    || (Math.Abs(position.Y - this.startPoint.Y) > SystemParameters.MinimumVerticalDragDistance))
                {
                    this.isDragging = true;
                }
            }

            if (!this.isDragging)
            {
                return;
            }

            if (this.selectedElement == null)
            {
                return;
            }

            // The new position is the cursor minus the press offset. For example, a start point of
            // (100,50) with original left 80 and top 40 gives an offset of (20,10), so a cursor at
            // (130,70) places the element at left 110, top 60.
            var pos = Mouse.GetPosition(this.Container);

            Canvas.SetTop(this.selectedElement, pos.Y - (this.startPoint.Y - this.originalTop));
            Canvas.SetLeft(this.selectedElement, pos.X - (this.startPoint.X - this.originalLeft));
        }

        #endregion
    }
}
