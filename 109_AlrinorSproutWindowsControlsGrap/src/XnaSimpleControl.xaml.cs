namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Windows.Controls.Xna;
    using Point = System.Windows.Point;

    /// <summary>
    /// Interaction logic for XnaSimpleControl.xaml
    /// </summary>
    public sealed partial class XnaSimpleControl :
        IHandle<SceneLoadedEventArgs>, IDisposable,
        IHandle<RectangularSelectionEventArgs>,
        IHandle<EscPressedEventArgs>,
        IHandle<PolygonSelectionEventArgs>
    {
        /// <summary>
        /// One shared dash pattern of 2 units on and 2 off is used for both outlines.
        /// </summary>
        private static readonly DoubleCollection Dotted = new DoubleCollection(new double[] { 2, 2 });
        private readonly IEventAggregator eventAggregator;
        private bool disposed;
        private Polygon selectionPolygon;
        private int selectionPolygonLength;
        private Rectangle selectionRectangle;

        /// <summary>
        /// Initializes a new instance of the <see cref="XnaSimpleControl"/> class.
        /// </summary>
        public XnaSimpleControl()
        {
            this.InitializeComponent();

            // Avoid sporadic design time errors associated with the use of ServiceProvider.Current
            if (Execute.InDesignMode)
            {
                // In design mode no aggregator is obtained and nothing is subscribed, so
                // eventAggregator stays null.
                return;
            }

            this.eventAggregator = Core.Modularity.ServiceProvider.Current.GetExport<IEventAggregator>().Value;
            this.eventAggregator.Subscribe(this);
        }

        /// <summary>
        /// Gets the event source which is used in MouseInteractionManager.
        /// </summary>
        public FrameworkElement EventSource
        {
            get
            {
                this.ThrowIfDisposed();

                return this.Container;
            }
        }

        /// <summary>
        /// Gets the main control.
        /// </summary>
        public DxRenderTarget MainControl
        {
            get
            {
                this.ThrowIfDisposed();

                return this.MainView;
            }
        }

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose()
        {
            if (!this.disposed)
            {
                // Unsubscribing stops the aggregator from sending further events to a disposed
                // control. The flag is set last, so MainControl can still be read without
                // throwing.
                this.eventAggregator.Unsubscribe(this);
                this.MainControl.Dispose();

                this.disposed = true;
            }
        }

        /// <summary>
        /// Handles the specified event arguments.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException(nameof(message));
            }

            this.Clear();
        }

        /// <summary>
        /// Handles a polygon selection event.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<PolygonSelectionEventArgs>.Handle(PolygonSelectionEventArgs message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException(nameof(message));
            }

            // Selection events from other event sources are ignored, so each control only draws
            // outlines for its own canvas.
            if (message.Source != this.Container)
            {
                return;
            }

            if (message.IsComplete)
            {
                // Completion removes the outline and resets the fixed length to zero, so the next
                // event starts a new polygon.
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
                this.selectionPolygon = new Polygon { Stroke = Brushes.White };
                this.selectionPolygon.StrokeDashArray = Dotted;
                this.selectionPolygonLength = 0;

                this.Container.Children.Add(this.selectionPolygon);

                // The first event adds the first point and fixes it by setting the length to the
                // new count, so the next non-append event adds a separate hover point after it.
                this.BuildSelectionPolygon(message.Position);
                this.selectionPolygonLength = this.selectionPolygon.Points.Count;
            }
            else if (message.Append)
            {
                // Appending first moves the hover point to the clicked position, then fixes it by
                // raising the length to Count. The next move therefore adds a fresh hover point
                // instead of moving this one.
                this.BuildSelectionPolygon(message.Position);
                this.selectionPolygonLength = this.selectionPolygon.Points.Count;
            }
            else
            {
                // A move without append only shifts the hover point, or adds it if none exists
                // yet, and never changes the fixed length.
                this.BuildSelectionPolygon(message.Position);
            }
        }

        /// <summary>
        /// Handles a rectangular selection event.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<RectangularSelectionEventArgs>.Handle(RectangularSelectionEventArgs message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException(nameof(message));
            }

            if (message.Source != this.Container)
            {
                return;
            }

            if (message.IsComplete)
            {
                if (this.selectionRectangle != null)
                {
                    this.Container.Children.Remove(this.selectionRectangle);

                    this.selectionRectangle = null;
                }

                return;
            }

            // One rectangle shape is created lazily and reused for every update until completion
            // or Clear removes it.
            if (this.selectionRectangle == null)
            {
                this.selectionRectangle = new Rectangle {
                    Stroke = Brushes.White,
                    StrokeDashArray = Dotted,
                    Fill = Brushes.Transparent
                };

                this.Container.Children.Add(this.selectionRectangle);
            }

            // Size and canvas position are reapplied on every event, so the shape always matches
            // the latest rectangle reported.
            this.selectionRectangle.Height = message.Rectangle.Height;
            this.selectionRectangle.Width = message.Rectangle.Width;
            Canvas.SetLeft(this.selectionRectangle, message.Rectangle.Left);
            Canvas.SetTop(this.selectionRectangle, message.Rectangle.Top);
        }

        /// <summary>
        /// Handles the specified event arguments.
        /// </summary>
        /// <param name="message">The message.</param>
        void IHandle<SceneLoadedEventArgs>.Handle(SceneLoadedEventArgs message)
        {
            if (message == null)
            {
                throw new System.ArgumentNullException(nameof(message));
            }

            this.Clear();
        }

        /// <summary>
        /// Adds the new point to the point collection of the selection polygon.
        /// </summary>
        /// <param name="newPoint">The new point.</param>
        private void BuildSelectionPolygon(Point newPoint)
        {
            // The polygon keeps one trailing "hover" point that follows the pointer.
            // selectionPolygonLength counts only the fixed points, so when Count exceeds it the
            // last point is moved rather than a new one added. Example: with 3 fixed points and
            // Count 4, a move replaces point 4; with Count 3, a new hover point is appended.
            if (this.selectionPolygon.Points.Count != this.selectionPolygonLength)
            {
                // Update the position of the current hovering point.
                this.selectionPolygon.Points[this.selectionPolygon.Points.Count - 1] = newPoint;

                return;
            }

            this.selectionPolygon.Points.Add(newPoint);
        }

        /// <summary>
        /// Clears the selections.
        /// </summary>
        private void Clear()
        {
            // Both outlines are removed and the length reset so that the next polygon event starts
            // from an empty polygon.
            if (this.selectionRectangle != null)
            {
                this.Container.Children.Remove(this.selectionRectangle);
            }

            if (this.selectionPolygon != null)
            {
                this.Container.Children.Remove(this.selectionPolygon);
            }

            this.selectionRectangle = null;
            this.selectionPolygon = null;
            this.selectionPolygonLength = 0;
        }

        /// <summary>
        /// Handles size changed event of the container. Used to place the crosshair in the center of the screen.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event args.</param>
        private void ContainerSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The crosshair's 20-unit box is centred on the canvas. Example: a canvas 800 wide
            // gives a left of 400 - 10 = 390.
            Canvas.SetLeft(this.Crosshair, this.Container.ActualWidth / 2 - this.Crosshair.Width / 2);
            Canvas.SetTop(this.Crosshair, this.Container.ActualHeight / 2 - this.Crosshair.Height / 2);
        }

        /// <summary>
        /// Throws [System.ObjectDisposedException] if this instance is disposed.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
    }
}
