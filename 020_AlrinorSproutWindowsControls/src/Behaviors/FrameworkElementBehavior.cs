using System.Windows;
using System.Windows.Interactivity;

namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    /// <summary>
    /// Offers a collection of common properties of all <see cref="FrameworkElement"/>'s.
    /// </summary>
    public class FrameworkElementBehavior
    {
        /// <summary>
        /// Defines the <see cref="EnterKeyAsTabProperty"/>.
        /// </summary>
        public static readonly DependencyProperty EnterKeyAsTabProperty = DependencyProperty.RegisterAttached(
            "EnterKeyAsTab",
            typeof(bool),
            typeof(FrameworkElementBehavior),
            new PropertyMetadata(false, EnterKeyAsTabPropertyChanged));

        /// <summary>
        /// Gets a value indicating if the return key is to be interpreted as tab.
        /// </summary>
        /// <param name="object">Defines the <see cref="DependencyObject"/>.</param>
        /// <returns>Returns the value if <see cref="EnterKeyAsTabProperty"/> is enabled.</returns>
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = false)]
        public static bool GetEnterKeyAsTab(DependencyObject @object)
        {
            return (bool)@object.GetValue(EnterKeyAsTabProperty);
        }

        /// <summary>
        /// Sets a value indicating if the return key is to be interpreted as tab.
        /// </summary>
        /// <param name="object">The <see cref="DependencyObject"/>.</param>
        /// <param name="value">The value to determine if the Enter Key is to be interpreted as Tab.</param>
        public static void SetEnterKeyAsTab(DependencyObject @object, bool value)
        {
            @object.SetValue(EnterKeyAsTabProperty, value);
        }

        private static void EnterKeyAsTabPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BehaviorHelper.ReplaceBehaviour<EnterKeyAsTabBehavior>(d, e);
        }
    }

    /// <summary>
    /// Defines the enter key as 'tab' behavior.
    /// </summary>
    public class EnterKeyAsTabBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Method to initialize the enter key as tab behavior.
        /// </summary>
        protected override void OnAttached()
        {
            var associatedObject = AssociatedObject;
            if (associatedObject is null)
            {
                return;
            }

            // The handlers unhook themselves on Unloaded and hook again on Loaded, so an element that
            // is loaded again still turns Enter into Tab; OnDetaching removes them for good.
            associatedObject.Loaded += OnLoaded;
            associatedObject.Unloaded += OnUnloaded;
            associatedObject.PreviewKeyDown += OnPreviewKeyDown;
        }

        protected override void OnDetaching()
        {
            var associatedObject = AssociatedObject;
            if (associatedObject is not null)
            {
                associatedObject.Loaded -= OnLoaded;
                associatedObject.Unloaded -= OnUnloaded;
                associatedObject.PreviewKeyDown -= OnPreviewKeyDown;
            }

            base.OnDetaching();
        }

        private static void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Focus moves from the element that actually received the key, which may be a child of
            // the associated element.
            if (e.OriginalSource is not FrameworkElement oc)
            {
                return;
            }

            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Handling the event in the preview phase stops the focused control from also
                // acting on Enter, for example accepting a newline or pressing a default button.
                e.Handled = true;
                oc.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
            }
        }

        private static void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (sender is not FrameworkElement fe)
            {
                return;
            }

            fe.Unloaded -= OnUnloaded;
            fe.PreviewKeyDown -= OnPreviewKeyDown;
            fe.Unloaded += OnUnloaded;
            fe.PreviewKeyDown += OnPreviewKeyDown;
        }

        private static void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (sender is not FrameworkElement fe)
            {
                return;
            }

            fe.Unloaded -= OnUnloaded;
            fe.PreviewKeyDown -= OnPreviewKeyDown;
        }
    }
}
