// Stands in for Telerik.Windows.DragDrop.DragDropManager of Telerik UI for WPF: DragOver, Drop and GiveFeedback handlers fed from the WPF drag and drop events of the element, plus a DragInitialize event raised when the left button drags past the system distance, whose data is then dragged with DoDragDrop and ends in DragDropCompleted.
using System;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent =
            EventManager.RegisterRoutedEvent("DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragDropCompletedEvent =
            EventManager.RegisterRoutedEvent("DragDropCompleted", RoutingStrategy.Bubble, typeof(DragDropCompletedEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragOverEvent =
            EventManager.RegisterRoutedEvent("DragOver", RoutingStrategy.Direct, typeof(DragEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DropEvent =
            EventManager.RegisterRoutedEvent("Drop", RoutingStrategy.Direct, typeof(DragEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent GiveFeedbackEvent =
            EventManager.RegisterRoutedEvent("GiveFeedback", RoutingStrategy.Direct, typeof(GiveFeedbackEventHandler), typeof(DragDropManager));

        private static readonly DependencyProperty IsForwardingProperty =
            DependencyProperty.RegisterAttached("IsForwarding", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));

        private static readonly DependencyProperty StartPointProperty =
            DependencyProperty.RegisterAttached("StartPoint", typeof(Point?), typeof(DragDropManager), new PropertyMetadata(null));

        /// <summary>
        /// Any element that gets a DragInitialize handler here starts drags once the mouse moves
        /// past the system distance, while Telerik's DragDropManager also needs the AllowDrag
        /// attached property set to true, which this stub neither has nor checks.
        /// </summary>
        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var uiElement = (UIElement)element;
            uiElement.AddHandler(DragInitializeEvent, handler);
            uiElement.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            uiElement.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            uiElement.PreviewMouseMove -= OnPreviewMouseMove;
            uiElement.PreviewMouseMove += OnPreviewMouseMove;
        }

        public static void RemoveDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var uiElement = (UIElement)element;
            uiElement.RemoveHandler(DragInitializeEvent, handler);
            uiElement.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            uiElement.PreviewMouseMove -= OnPreviewMouseMove;
        }

        public static void AddDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler)
        {
            ((UIElement)element).AddHandler(DragDropCompletedEvent, handler);
        }

        public static void RemoveDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DragDropCompletedEvent, handler);
        }

        public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            Forward((UIElement)element).AddHandler(DragOverEvent, handler);
        }

        public static void RemoveDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DragOverEvent, handler);
        }

        public static void AddDropHandler(DependencyObject element, DragEventHandler handler)
        {
            Forward((UIElement)element).AddHandler(DropEvent, handler);
        }

        public static void RemoveDropHandler(DependencyObject element, DragEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(DropEvent, handler);
        }

        public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler, bool handledEventsToo)
        {
            Forward((UIElement)element).AddHandler(GiveFeedbackEvent, handler, handledEventsToo);
        }

        public static void RemoveGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
        {
            ((UIElement)element).RemoveHandler(GiveFeedbackEvent, handler);
        }

        /// <summary>
        /// Once per element, passes its WPF drag events on as this manager's events and takes the
        /// handlers' effects and handled flags back.
        /// </summary>
        private static UIElement Forward(UIElement element)
        {
            if ((bool)element.GetValue(IsForwardingProperty))
            {
                return element;
            }

            element.SetValue(IsForwardingProperty, true);
            // This stub turns on AllowDrop for every element that is given a DragOver, Drop or
            // GiveFeedback handler, whereas with Telerik the element has to set AllowDrop itself
            // before it receives drops.
            element.AllowDrop = true;
            element.DragOver += (sender, e) => ForwardDrag(element, DragOverEvent, e);
            element.Drop += (sender, e) => ForwardDrag(element, DropEvent, e);
            element.GiveFeedback += (sender, e) =>
            {
                var args = new GiveFeedbackEventArgs(GiveFeedbackEvent, e.OriginalSource, e.Effects, e.UseDefaultCursors);
                element.RaiseEvent(args);
                e.UseDefaultCursors = args.UseDefaultCursors;
                e.Handled |= args.Handled;
            };
            return element;
        }

        private static void ForwardDrag(UIElement element, RoutedEvent routedEvent, System.Windows.DragEventArgs e)
        {
            var args = new DragEventArgs(routedEvent, e.OriginalSource, e.Data, e.AllowedEffects, e.Effects);
            element.RaiseEvent(args);
            e.Effects = args.Effects;
            e.Handled |= args.Handled;
        }

        private static void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var element = (UIElement)sender;
            element.SetValue(StartPointProperty, e.GetPosition(element));
        }

        private static void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var element = (UIElement)sender;
            var start = (Point?)element.GetValue(StartPointProperty);
            if (start == null || e.LeftButton != MouseButtonState.Pressed)
            {
                element.ClearValue(StartPointProperty);
                return;
            }

            var offset = e.GetPosition(element) - start.Value;
            if (Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance && Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
            {
                return;
            }

            element.ClearValue(StartPointProperty);
            var initializeArgs = new DragInitializeEventArgs(DragInitializeEvent, e.OriginalSource, start.Value);
            element.RaiseEvent(initializeArgs);
            if (initializeArgs.Cancel || initializeArgs.Data == null || initializeArgs.AllowedEffects == DragDropEffects.None)
            {
                return;
            }

            var effects = System.Windows.DragDrop.DoDragDrop(element, initializeArgs.Data, initializeArgs.AllowedEffects);
            element.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, element, initializeArgs.Data, effects));
        }
    }
}
