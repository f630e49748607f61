// Stands in for Caliburn.Micro: publishing on the UI thread.
namespace Caliburn.Micro
{
    public static class EventAggregatorExtensions
    {
        public static void PublishOnUIThread(this IEventAggregator eventAggregator, object message)
        {
            Execute.OnUIThread(() => eventAggregator.Publish(message));
        }
    }
}
