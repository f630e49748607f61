// Stands in for Caliburn.Micro: attached properties linking a view to its view model.
using System.Windows;

namespace Caliburn.Micro
{
    public static class View
    {
        /// <summary>
        /// Unlike Caliburn.Micro, setting Model here never locates or displays a view.
        /// </summary>
        public static readonly DependencyProperty ModelProperty =
            DependencyProperty.RegisterAttached("Model", typeof(object), typeof(View), new PropertyMetadata(null));

        public static readonly DependencyProperty IsGeneratedProperty =
            DependencyProperty.RegisterAttached("IsGenerated", typeof(bool), typeof(View), new PropertyMetadata(false));

        public static object GetModel(DependencyObject d) => d.GetValue(ModelProperty);

        public static void SetModel(DependencyObject d, object value) => d.SetValue(ModelProperty, value);
    }
}
