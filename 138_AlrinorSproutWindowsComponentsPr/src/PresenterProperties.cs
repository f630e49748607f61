using System.Windows;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Defines the attached properties used by instances of the <see cref="PropertyPresenter" /> control.
    /// </summary>
    public class PresenterProperties
    {
        /// <summary>
        /// Defines the Visibility attached dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.RegisterAttached(
                "Visibility",
                typeof(PropertyVisibility),
                typeof(PresenterProperties),
                new PropertyMetadata(PropertyVisibility.Always));

        /// <summary>
        /// Defines the WritableInCreateMode attached dependency property.
        /// </summary>
        public static readonly DependencyProperty WritableInCreateModeProperty =
            DependencyProperty.RegisterAttached("WritableInCreateMode", typeof(bool), typeof(PresenterProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets the value of the Visibility dependency property
        /// </summary>
        /// <param name="element">The control that the attached property value belongs to.</param>
        /// <returns>The value of the Visibility dependency property</returns>
        public static PropertyVisibility GetVisibility(DependencyObject element)
        {
            // An editor with no value set here reads back the registered default, Always, so it is
            // shown unless something sets this explicitly. Calling this with a null element throws
            // because GetValue is an instance call.
            return (PropertyVisibility)element.GetValue(VisibilityProperty);
        }

        /// <summary>
        /// Gets the value of the WritableInCreateMode dependency property
        /// </summary>
        /// <param name="element">The control that the attached property value belongs to.</param>
        /// <returns>The value of the WritableInCreateMode dependency property</returns>
        public static bool GetWritableInCreateMode(DependencyObject element)
        {
            // The registered default is false, so editing during creation stays off unless the
            // editor opts in. The unboxing cast is only safe because the property is registered as
            // bool.
            return (bool)element.GetValue(WritableInCreateModeProperty);
        }

        /// <summary>
        /// Sets the value of the Visibility dependency property
        /// </summary>
        /// <param name="element">The control to which to write the attached property.</param>
        /// <param name="value">The value to write to the Visibility dependency property</param>
        public static void SetVisibility(DependencyObject element, PropertyVisibility value)
        {
            // This writes a local value, which takes precedence over values from style setters.
            // Use ClearValue to return the editor to the default.
            element.SetValue(VisibilityProperty, value);
        }

        /// <summary>
        /// Sets the value of the WritableInCreateMode dependency property
        /// </summary>
        /// <param name="element">The control to which to write the attached property.</param>
        /// <param name="value">The value to write to the WritableInCreateMode dependency property</param>
        public static void SetWritableInCreateMode(DependencyObject element, bool value)
        {
            // Passing true opts this editor into editing while an object is being created. Every
            // other editor keeps the default of false.
            element.SetValue(WritableInCreateModeProperty, value);
        }
    }
}
