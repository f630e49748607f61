// Stands in for Telerik UI for WPF's older drag-and-drop API (Telerik.Windows.Controls.DragDrop: RadDragAndDropManager with its
// AllowDrag/AllowDrop attached properties and DragQuery/DropQuery/DropInfo handlers, DragDropOptions, DragStatus): a left-button
// drag of an AllowDrag element past the system distance asks the source (DragQuery), then each AllowDrop element under the mouse
// (DropDestinationQuery), and on release tells the accepting target (DropComplete) with the click and current points.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace Telerik.Windows.Controls.DragDrop
{
    public enum DragStatus
    {
        None,
        DragQuery,
        DragInProgress,
        DragComplete,
        DragCancel,
        DropDestinationQuery,
        DropSourceQuery,
        DropPossible,
        DropImpossible,
        DropComplete,
        DropCancel
    }

    public sealed class DragDropOptions
    {
        public DragStatus Status { get; internal set; }

        public FrameworkElement Source { get; internal set; }

        public FrameworkElement Destination { get; internal set; }

        public object Payload { get; set; }

        /// <summary>
        /// The drag cue is stored but never shown in this stub, unlike Telerik's
        /// RadDragAndDropManager, which draws it beside the pointer during the drag.
        /// </summary>
        public object DragCue { get; set; }

        public Cursor CurrentCursor { get; set; }

        /// <summary>The press point, relative to the source's top-level element (the same reference as CurrentDragPoint).</summary>
        public Point MouseClickPoint { get; internal set; }

        public Point CurrentDragPoint { get; internal set; }
    }

    public class DragDropEventArgs : RoutedEventArgs
    {
        public DragDropEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source)
        {
            this.Options = options;
        }

        public DragDropOptions Options { get; }
    }

    public sealed class DragDropQueryEventArgs : DragDropEventArgs
    {
        public DragDropQueryEventArgs(RoutedEvent routedEvent, object source, DragDropOptions options)
            : base(routedEvent, source, options)
        {
        }

        public bool? QueryResult { get; set; }
    }

    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    public delegate void DragDropQueryEventHandler(object sender, DragDropQueryEventArgs e);

    public static class RadDragAndDropManager
    {
        public static readonly RoutedEvent DragQueryEvent =
            EventManager.RegisterRoutedEvent("DragQuery", RoutingStrategy.Bubble, typeof(DragDropQueryEventHandler), typeof(RadDragAndDropManager));

        public static readonly RoutedEvent DropQueryEvent =
            EventManager.RegisterRoutedEvent("DropQuery", RoutingStrategy.Bubble, typeof(DragDropQueryEventHandler), typeof(RadDragAndDropManager));

        public static readonly RoutedEvent DropInfoEvent =
            EventManager.RegisterRoutedEvent("DropInfo", RoutingStrategy.Bubble, typeof(DragDropEventHandler), typeof(RadDragAndDropManager));

        public static readonly DependencyProperty AllowDragProperty =
            DependencyProperty.RegisterAttached("AllowDrag", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false, OnAllowDragChanged));

        public static readonly DependencyProperty AllowDropProperty =
            DependencyProperty.RegisterAttached("AllowDrop", typeof(bool), typeof(RadDragAndDropManager), new PropertyMetadata(false));

        private static DragDropOptions current;
        private static bool isDragging;

        public static bool GetAllowDrag(DependencyObject element) => (bool)element.GetValue(AllowDragProperty);

        public static void SetAllowDrag(DependencyObject element, bool value) => element.SetValue(AllowDragProperty, value);

        public static bool GetAllowDrop(DependencyObject element) => (bool)element.GetValue(AllowDropProperty);

        public static void SetAllowDrop(DependencyObject element, bool value) => element.SetValue(AllowDropProperty, value);

        public static void AddDragQueryHandler(DependencyObject target, DragDropQueryEventHandler handler) => ((UIElement)target).AddHandler(DragQueryEvent, handler);

        public static void RemoveDragQueryHandler(DependencyObject target, DragDropQueryEventHandler handler) => ((UIElement)target).RemoveHandler(DragQueryEvent, handler);

        public static void AddDropQueryHandler(DependencyObject target, DragDropQueryEventHandler handler) => ((UIElement)target).AddHandler(DropQueryEvent, handler);

        public static void RemoveDropQueryHandler(DependencyObject target, DragDropQueryEventHandler handler) => ((UIElement)target).RemoveHandler(DropQueryEvent, handler);

        public static void AddDropInfoHandler(DependencyObject target, DragDropEventHandler handler) => ((UIElement)target).AddHandler(DropInfoEvent, handler);

        public static void RemoveDropInfoHandler(DependencyObject target, DragDropEventHandler handler) => ((UIElement)target).RemoveHandler(DropInfoEvent, handler);

        private static void OnAllowDragChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is FrameworkElement element))
            {
                return;
            }

            element.PreviewMouseLeftButtonDown -= OnMouseDown;
            element.PreviewMouseMove -= OnMouseMove;
            element.PreviewMouseLeftButtonUp -= OnMouseUp;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += OnMouseDown;
                element.PreviewMouseMove += OnMouseMove;
                element.PreviewMouseLeftButtonUp += OnMouseUp;
            }
        }

        private static UIElement GetRoot(DependencyObject element)
        {
            DependencyObject root = element;
            for (var parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                root = parent;
            }

            return root as UIElement;
        }

        private static void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            var source = (FrameworkElement)sender;
            isDragging = false;
            current = new DragDropOptions { Source = source, MouseClickPoint = e.GetPosition(GetRoot(source)) };
        }

        private static void OnMouseMove(object sender, MouseEventArgs e)
        {
            var options = current;
            if (options == null || options.Source != sender || e.LeftButton != MouseButtonState.Pressed)
            {
                return;
            }

            var root = GetRoot(options.Source);
            options.CurrentDragPoint = e.GetPosition(root);
            if (!isDragging)
            {
                var delta = options.CurrentDragPoint - options.MouseClickPoint;
                if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }

                // The source is asked only once here, with DragStatus.DragQuery. Telerik asks it
                // again with DropSourceQuery while the pointer is over a target, and sends
                // DropInfo with DropPossible or DropImpossible. None of that happens in this stub.
                options.Status = DragStatus.DragQuery;
                var query = new DragDropQueryEventArgs(DragQueryEvent, options.Source, options);
                options.Source.RaiseEvent(query);
                if (query.QueryResult != true)
                {
                    current = null;
                    return;
                }

                isDragging = true;
                options.Source.CaptureMouse();
            }

            options.Destination = null;
            options.Status = DragStatus.DropDestinationQuery;
            for (var hit = root?.InputHitTest(options.CurrentDragPoint) as DependencyObject; hit != null; hit = VisualTreeHelper.GetParent(hit))
            {
                if (hit is FrameworkElement candidate && GetAllowDrop(candidate))
                {
                    var query = new DragDropQueryEventArgs(DropQueryEvent, candidate, options);
                    candidate.RaiseEvent(query);
                    if (query.QueryResult == true)
                    {
                        options.Destination = candidate;
                    }

                    break;
                }
            }

            Mouse.OverrideCursor = options.Destination != null ? options.CurrentCursor : null;
            e.Handled = true;
        }

        private static void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            var options = current;
            current = null;
            if (options == null || !isDragging)
            {
                return;
            }

            isDragging = false;
            options.Source.ReleaseMouseCapture();
            Mouse.OverrideCursor = null;
            options.CurrentDragPoint = e.GetPosition(GetRoot(options.Source));
            if (options.Destination != null)
            {
                options.Status = DragStatus.DropComplete;
                options.Destination.RaiseEvent(new DragDropEventArgs(DropInfoEvent, options.Destination, options));
            }

            e.Handled = true;
        }
    }
}
