/*
 * A client object that is also a weak listener, with subclasses handling each polling message in
 * Listen.
 */
namespace Alrinor.Sprout.Remoting.Generic
{
    using Alrinor.Sprout.Utility.Events;

    public abstract class ClientObject<TService, TPollingEventArgs> : ClientObjectBase<TService>, IWeakEventListener<TPollingEventArgs>
        where TService : class
    {
        protected ClientObject()
        {
        }

        public abstract void Listen(object sender, TPollingEventArgs message);
    }
}
