namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    using System.Windows;

    /// <summary>
    /// Handles the <see cref="Flyout.Closed"/> routed event.
    /// </summary>
    public delegate void ClosedEventHandler(object sender, RoutedEventArgs e);
}
