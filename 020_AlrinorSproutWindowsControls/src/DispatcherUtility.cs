namespace Alrinor.Sprout.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Threading;

    /// <summary>
    /// Runs work later on the UI thread, after the work already queued there.
    /// </summary>
    internal static class DispatcherUtility
    {
        public static DispatcherOperation BeginInvoke(Action action)
        {
            var dispatcher = Application.Current?.Dispatcher ?? Dispatcher.CurrentDispatcher;
            return dispatcher.BeginInvoke(action);
        }
    }
}
