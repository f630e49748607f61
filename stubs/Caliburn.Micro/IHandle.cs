// Stands in for Caliburn.Micro: message handler contracts for the event aggregator.
namespace Caliburn.Micro
{
    public interface IHandle
    {
    }

    public interface IHandle<TMessage> : IHandle
    {
        void Handle(TMessage message);
    }
}
