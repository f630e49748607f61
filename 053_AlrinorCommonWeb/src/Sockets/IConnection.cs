/*
 * Declares a socket connection that raises events for received strings and for closure, sends
 * text, keeps transfer counters, and can forward all incoming data to a peer connection or to an
 * async consumer.
 */
using System;

using System.Net.Sockets;
using System.Threading.Tasks;

namespace Alrinor.Common.Web.Sockets
{
	public interface IConnection : IDisposable
	{
		event EventHandler<NewStringReceivedEventArgs> NewStringReceived;
		event EventHandler<ConnectionClosedEventArgs> ConnectionClosed;

		void SendStringSync(String data);
		void StartReceivingString();
		Int64 TransmittedBytesCount { get; }
		Int64 LastTransmittedBytesTime { get; }

		// consumerAsync needs to return a Task<bool>
		void SendAllDataTo(IConnection peerConnection);
		void SendAllDataTo(Func<ArraySegment<byte>, Task<bool>> consumerAsync);

		Action ConsumerClosed { set; }

		Socket UnderlyingSocket { get; }
	}
}
