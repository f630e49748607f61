// Stands in for Telerik.Windows.Controls.RadPane: one dockable pane (a tab of its pane group) with a header and hidden/active state.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadPane : RadTabItem
    {
        public static readonly DependencyProperty IsHiddenProperty =
            DependencyProperty.Register("IsHidden", typeof(bool), typeof(RadPane), new PropertyMetadata(false, OnStateChanged));

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(RadPane), new PropertyMetadata(false, OnIsActiveChanged));

        public static readonly DependencyProperty IsFloatingProperty =
            DependencyProperty.Register("IsFloating", typeof(bool), typeof(RadPane), new PropertyMetadata(false));

        public static readonly RoutedEvent StateChangedEvent =
            EventManager.RegisterRoutedEvent("StateChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RadPane));

        public event RoutedEventHandler StateChanged
        {
            add => this.AddHandler(StateChangedEvent, value);
            remove => this.RemoveHandler(StateChangedEvent, value);
        }

        /// <summary>
        /// Raised when the pane becomes the active pane.
        /// </summary>
        public event EventHandler Activated;

        /// <summary>
        /// Raised when the pane stops being the active pane.
        /// </summary>
        public event EventHandler Deactivated;

        public bool CanUserClose { get; set; } = true;

        /// <summary>
        /// The pane group that holds this pane, if any.
        /// </summary>
        public RadPaneGroup PaneGroup => ItemsControl.ItemsControlFromItemContainer(this) as RadPaneGroup ?? this.Parent as RadPaneGroup;

        public bool IsHidden
        {
            get => (bool)this.GetValue(IsHiddenProperty);
            set => this.SetValue(IsHiddenProperty, value);
        }

        public bool IsFloating
        {
            get => (bool)this.GetValue(IsFloatingProperty);
            set => this.SetValue(IsFloatingProperty, value);
        }

        public bool IsActive
        {
            get => (bool)this.GetValue(IsActiveProperty);
            set => this.SetValue(IsActiveProperty, value);
        }

        /// <summary>
        /// The pane's title (the header of its tab).
        /// </summary>
        public object Title
        {
            get => this.Header;
            set => this.Header = value;
        }

        /// <summary>
        /// The view type the pane shows; the stand-in only keeps it.
        /// </summary>
        public Type ContentTypeName { get; set; }

        /// <summary>
        /// Where the pane prefers to dock; the stand-in only keeps it.
        /// </summary>
        public Dock PreferredDockPosition { get; set; } = Dock.Bottom;

        private static void OnIsActiveChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pane = (RadPane)d;
            if ((bool)e.NewValue)
            {
                pane.Activated?.Invoke(pane, EventArgs.Empty);
            }
            else
            {
                pane.Deactivated?.Invoke(pane, EventArgs.Empty);
            }
        }

        private static void OnStateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pane = (RadPane)d;
            pane.Visibility = (bool)e.NewValue ? Visibility.Collapsed : Visibility.Visible;
            pane.RaiseEvent(new RoutedEventArgs(StateChangedEvent, pane));
        }
    }
}
