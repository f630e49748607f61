// Stands in for Caliburn.Micro: publish/subscribe message bus contract.
namespace Caliburn.Micro
{
    public interface IEventAggregator
    {
        void Subscribe(object subscriber);

        void Unsubscribe(object subscriber);

        void Publish(object message);
    }
}
