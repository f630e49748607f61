namespace Alrinor.Sprout.Windows.Controls.ViewModels
{
    using Caliburn.Micro;

    /// <summary>
    /// Raises property changes on the UI thread, for view models changed by background work.
    /// </summary>
    internal static class PropertyChangedBaseExtensions
    {
        public static void NotifyOfPropertyChangeOnUIThread(this PropertyChangedBase source, string propertyName)
        {
            Execute.OnUIThread(() => source.NotifyOfPropertyChange(propertyName));
        }
    }
}
