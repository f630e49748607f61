using Alrinor.Sprout.Utility.Events;
using System;
using System.Net.NetworkInformation;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Helper class to listen to network change events.
    /// </summary>
    public sealed class NetworkChangeListener : INetworkChangeListener, IDisposable
    {
        /// <summary>
        /// The network changed.
        /// </summary>
        private readonly WeakEventPublisher<NetworkChangedEventArgs> networkChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="NetworkChangeListener"/> class.
        /// </summary>
        public NetworkChangeListener()
        {
            // NetworkChange is a static event, so this subscription keeps the instance reachable
            // until Dispose removes it.
            NetworkChange.NetworkAddressChanged += this.NetworkChange_NetworkAddressChanged;
            this.networkChanged = new WeakEventPublisher<NetworkChangedEventArgs>();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Only the system event is detached here. Existing subscribers stay registered but
            // receive nothing further.
            NetworkChange.NetworkAddressChanged -= this.NetworkChange_NetworkAddressChanged;
        }

        /// <summary>
        /// Subscribes the specified listener.
        /// </summary>
        /// <param name="listener">The network changed  listener.</param>
        public void Subscribe(IWeakEventListener<NetworkChangedEventArgs> listener)
        {
            this.networkChanged.Subscribe(listener);
        }

        /// <summary>
        /// Unsubscribes the specified listener.
        /// </summary>
        /// <param name="listener">The network changed  listener.</param>
        public void Unsubscribe(IWeakEventListener<NetworkChangedEventArgs> listener)
        {
            this.networkChanged.Unsubscribe(listener);
        }

        /// <summary>
        /// Handles the NetworkChange_NetworkAddressChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing
        /// the event data.</param>
        private void NetworkChange_NetworkAddressChanged(object sender,
            EventArgs e)
        {
            // Each address change publishes a new, empty args instance, so listeners learn only
            // that something changed, not what.
            this.networkChanged.Publish(this, new NetworkChangedEventArgs());
        }
    }
}
