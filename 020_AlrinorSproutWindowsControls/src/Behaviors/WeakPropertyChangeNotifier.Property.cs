namespace Alrinor.Sprout.Windows.Controls.Behaviors
{
    using System.Windows;

    internal sealed partial class WeakPropertyChangeNotifier
    {
        /// <summary>
        /// Watches one dependency property of the source.
        /// </summary>
        public WeakPropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property)
            : this(propertySource, new PropertyPath(property))
        {
        }
    }
}
