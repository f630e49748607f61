/*
 * Lets weak event listeners subscribe to and unsubscribe from network change notifications, and
 * can be disposed.
 */
using System;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Windows
{
	public interface INetworkChangeListener : IDisposable
	{
		void Subscribe(IWeakEventListener<NetworkChangedEventArgs> listener);

		void Unsubscribe(IWeakEventListener<NetworkChangedEventArgs> listener);
	}
}
