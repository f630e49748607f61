namespace Alrinor.Sprout.Windows.Controls.Flyout
{
    using System.Windows;

    /// <summary>
    /// Handles the <see cref="Flyout.Opended"/> routed event.
    /// </summary>
    public delegate void OpendedEventHandler(object sender, RoutedEventArgs e);
}
