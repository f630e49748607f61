namespace Alrinor.Sprout.ComponentModel
{
    using Caliburn.Micro;

    /// <summary>
    /// Change notifications raised once the work now running on the UI thread is done.
    /// </summary>
    public static class NotifyPropertyChangedExExtensions
    {
        public static void DeferNotifyOfPropertyChange(this INotifyPropertyChangedEx source, string propertyName)
        {
            Execute.BeginOnUIThread(() => source.NotifyOfPropertyChange(propertyName));
        }
    }
}
