/*
 * Lets XAML attach a CommandBindingCollection to any UIElement: setting the attached property runs
 * the change callback, which copies that collection's bindings into the element's own
 * CommandBindings.
 */
using System.Windows;
using System.Windows.Input;

namespace Alrinor.Sprout.Windows
{
    public static class AttachedProperties
    {
        /// <summary>
        /// Registered with UIElement as owner and a null default, so the callback is the only place
        /// where bindings reach the element.
        /// </summary>
        public static readonly DependencyProperty RegisterCommandBindingsProperty = DependencyProperty.RegisterAttached(
        "RegisterCommandBindings",
            typeof(CommandBindingCollection),
            typeof(UIElement),
            new PropertyMetadata(null, OnRegisterCommandBindingChanged));

        public static void SetRegisterCommandBindings(DependencyObject element, CommandBindingCollection value)
        {
            element?.SetValue(RegisterCommandBindingsProperty, value);
        }

        public static CommandBindingCollection GetRegisterCommandBindings(DependencyObject element)
        {
            return element?.GetValue(RegisterCommandBindingsProperty) as CommandBindingCollection;
        }

        private static void OnRegisterCommandBindingChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (sender is not UIElement element)
            {
                return;
            }

            // Bindings are only ever added here, so setting a second collection appends to the
            // ones already copied, and a null value leaves them in place.
            if (e.NewValue is CommandBindingCollection collection)
            {
                element.CommandBindings.AddRange(collection);
            }
        }
    }
}
