namespace Alrinor.Sprout.Utility.Events
{
    /// <summary>
    /// The owner's side of a weak event: publishing reaches the event's own subscribers and then
    /// the listeners of the aggregator the publisher was made for.
    /// </summary>
    public sealed class WeakEventPublisher<T> : WeakEvent<T>
    {
        private readonly WeakEventAggregator aggregator;

        public WeakEventPublisher()
            : this(null)
        {
        }

        public WeakEventPublisher(WeakEventAggregator aggregator)
        {
            this.aggregator = aggregator;
        }

        public void Publish(object sender, T message)
        {
            this.Raise(sender, message);
            this.aggregator?.Publish(sender, message);
        }
    }
}
