/*
 * Wraps a socket and runs an asynchronous receive loop in one of three modes: Text raises
 * NewStringReceived with a copy of each chunk, Copy forwards each chunk to a peer Connection's
 * socket, and Consumer hands each chunk to an async function. One 640 KiB buffer is reused for
 * every receive, so the next BeginReceive is issued only after the current chunk has been copied,
 * sent or consumed. When the peer socket is gone or the consumer reports failure, the loop falls
 * back to Text mode and runs the one-shot ConsumerClosed action. A socket error or a zero-byte
 * receive disconnects the socket and raises ConnectionClosed with a reason. StartReceivingString
 * starts the loop in Text mode, so SendAllDataTo has to be called after it to switch the mode that
 * later chunks see.
 */
using System;
using System.Net.Sockets;
using System.Reflection;
using log4net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Net;

namespace Alrinor.Common.Web.Sockets
{
	public sealed class Connection : IConnection, IDisposable
	{
		private static readonly ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		
		/// <summary>
		/// 655360 bytes is 640 KiB, the most one receive can deliver.
		/// </summary>
		private const int SocketBufferSize = 655360;
		private byte[] m_Buffer = new byte[SocketBufferSize];
		private Socket m_Socket;

		private object m_ConnectionClosedLock = new object();
		private event EventHandler<ConnectionClosedEventArgs> m_ConnectionClosed;
		event EventHandler<ConnectionClosedEventArgs> IConnection.ConnectionClosed
		{
			add
			{
				lock(m_ConnectionClosedLock)
				{
					m_ConnectionClosed += value;
				}
			}
			remove
			{
				lock (m_ConnectionClosedLock)
				{
					m_ConnectionClosed -= value;
				}
			}
		}

		/// <summary>
		/// The delegate is copied to a local first, so an unsubscribe on another thread cannot
		/// empty it between the null check and the call.
		/// </summary>
		private void onConnectionClosed(string reason)
		{
			var handler = m_ConnectionClosed;
			m_log.InfoFormat("connection is firing close: '{0}'", reason);
			Thread.MemoryBarrier();
			if (handler != null)
				handler(this, new ConnectionClosedEventArgs(this, reason));
		}

		private Action consumerClosed;
		/// <summary>
		/// One-shot slot: setting it while a handler is still attached throws, and onConsumerClosed
		/// clears it after running it, so a new handler can be attached only after a fallback to
		/// Text mode.
		/// </summary>
		Action IConnection.ConsumerClosed
		{
			set
			{
				if (consumerClosed != null)
					throw new InvalidOperationException("ConsumerClosed already set; should be cleared before resetting!");
				if (value == null)
					throw new ArgumentNullException("cannot attach null handler");
				consumerClosed = value;
			}
		}
		private void onConsumerClosed(bool isConsumerMode)
		{
			var handler = consumerClosed;
			Thread.MemoryBarrier();
			if (handler != null)
				handler();
			Thread.MemoryBarrier();
			consumerClosed = null;
		}

		private object m_NewStringReceivedLock = new object();
		private event EventHandler<NewStringReceivedEventArgs> m_NewStringReceived;
		event EventHandler<NewStringReceivedEventArgs> IConnection.NewStringReceived
		{
			add
			{
				lock(m_NewStringReceivedLock)
				{
					m_NewStringReceived += value;
				}
			}
			remove
			{
				lock(m_NewStringReceivedLock)
				{
					m_NewStringReceived -= value;
				}
			}
		}
		private void OnNewStringReceived(NewStringReceivedEventArgs e)
		{
			var handler = m_NewStringReceived;
			if (handler != null)
				handler(this, e);
		}

		private ConnectionMode connectionMode;
		private Func<ArraySegment<byte>, Task<bool>> consumer; // a function asynchrously consuming a byte segment and returning boolea value (whether OK or abort'ed)
		private Connection m_PartyConnection;

		/// <summary>
		/// Counts bytes received in Copy and Consumer modes only; Text mode does not add to it.
		/// Receive callbacks update it on other threads, hence Interlocked.
		/// </summary>
		private long m_TransmittedBytesCount;
		/// <summary>
		/// UTC ticks of the last non-empty receive in any mode.
		/// </summary>
		private long m_LastTransmittedPackageTime;

		internal Connection(Socket socket)
		{
			m_Socket = socket;
			m_Socket.ReceiveTimeout = 50; //0.05 sec
		}

		Socket IConnection.UnderlyingSocket { get { return m_Socket; } }

		/// <summary>
		/// The consumer is stored before the mode, with a barrier between, so a receive callback
		/// that sees Consumer mode also sees a non-null consumer.
		/// </summary>
		void IConnection.SendAllDataTo(Func<ArraySegment<byte>, Task<bool>> consumerAsync)
		{
			if (consumerAsync == null)
				throw new ArgumentNullException("consumerAsync");
			consumer = consumerAsync;
			Thread.MemoryBarrier();
			connectionMode = ConnectionMode.Consumer;
		}

		/// <summary>
		/// Forwarding needs the peer's socket, so the peer is used as a Connection.
		/// </summary>
		void IConnection.SendAllDataTo(IConnection peerConnection)
		{
			var conn = peerConnection as Connection;
			connectionMode = ConnectionMode.Copy;
			m_PartyConnection = conn;
		}

		long IConnection.TransmittedBytesCount { get { return Interlocked.Read(ref m_TransmittedBytesCount); } }

		/// <summary>
		/// Ticks divided by TicksPerSecond gives whole seconds since DateTime.MinValue; it stays 0
		/// until the first chunk arrives.
		/// </summary>
		long IConnection.LastTransmittedBytesTime { get { return Interlocked.Read(ref m_LastTransmittedPackageTime) / (long)TimeSpan.TicksPerSecond; } }

		/// <summary>
		/// Does nothing but set the mode when the socket is not connected; otherwise issues the
		/// first receive into the shared buffer.
		/// </summary>
		void IConnection.StartReceivingString()
		{
			connectionMode = ConnectionMode.Text;
			if (m_Socket.Connected)
			{
				SocketError errorCode;
				m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
				if (errorCode != SocketError.Success && m_Socket.Connected)
				{
					m_log.Debug("Disconecting socket in 'StartReceivingString'.");
					m_Socket.Disconnect(false);
				}
			}
		}

		private void OnReceivedData(IAsyncResult ar)
		{
			var handler = ar.AsyncState as Socket;
			SocketError errorCode;
			int bytesCount = handler.EndReceive(ar, out errorCode);
			// No further receive is issued after an error, so the loop ends here after the
			// disconnect and the close event.
			if (errorCode != SocketError.Success)
			{
				m_log.DebugFormat("Disconecting socket in socket error: '{0}'", errorCode);
				m_Socket.Disconnect(false);
				onConnectionClosed(string.Format("Disconecting socket in socket error: '{0}'", errorCode));
				return;
			}
			// A zero-byte completion means the remote side closed its end, which ends the loop
			// like an error.
			if (bytesCount == 0)
			{
				m_log.InfoFormat("**** zero bytes mode={0}", connectionMode);
				m_log.Debug(String.Format("Disconecting socket in 'OnReceivedData' for zero bytes - port {0}.", ((IPEndPoint)m_Socket.RemoteEndPoint).Port));
				m_Socket.Disconnect(false);
				onConnectionClosed(String.Format("Disconecting socket in 'OnReceivedData' for zero bytes - port {0}.", ((IPEndPoint)m_Socket.RemoteEndPoint).Port));
				return;
			}
			Interlocked.Exchange(ref m_LastTransmittedPackageTime, DateTime.UtcNow.Ticks);
			if (connectionMode == ConnectionMode.Text)
			{
				// The chunk is copied because m_Buffer is handed to the next BeginReceive right
				// after the event returns.
				byte[] bytes = new byte[bytesCount];
				Array.Copy(m_Buffer, bytes, bytesCount);

				OnNewStringReceived(new NewStringReceivedEventArgs(bytes));
				if (m_Socket.Connected)
				{
					m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
					if (errorCode != SocketError.Success && m_Socket.Connected)
					{
						m_log.Debug("Disconecting socket in 'OnReceivedData' 2.");
						m_Socket.Disconnect(false);
					}
				}
			}
			else if (ConnectionMode.Copy == connectionMode)
			{
				Interlocked.Add(ref m_TransmittedBytesCount, bytesCount);
				// The shared buffer is sent as is; this socket's next receive is issued in
				// OnDataSent after the send completes, so the buffer is not overwritten while it
				// is being sent.
				if (m_PartyConnection.m_Socket.Connected)
				{
					m_PartyConnection.m_Socket.BeginSend(m_Buffer, 0, bytesCount, SocketFlags.None, out errorCode, OnDataSent, m_PartyConnection.m_Socket);
					if (errorCode != SocketError.Success)
					{
						// if the sender of the original socket created the connection with "HTTP/1.1 100-Continue" header - we do not need to "eat" its request,
						// because it might abort upon timeout of 100sec, so our question about the response here is wrong.
						m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
						m_log.Debug(errorCode.ToString());
					}
					if (errorCode != SocketError.Success && m_PartyConnection.m_Socket.Connected)
					{
						m_log.Debug("Disconecting socket in 'OnReceivedData' 3.");
						m_PartyConnection.m_Socket.Disconnect(false);
					}
				}
				else
				{
					// The peer socket is gone: the loop falls back to Text mode, runs the
					// ConsumerClosed action and keeps receiving.
					m_log.Debug("Party connection disconnected, entering Text mode");

					connectionMode = ConnectionMode.Text;
					m_PartyConnection = null;
					onConsumerClosed(false); // not a consumer-mode, but party-closed
					m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
				}
			}
			else if (ConnectionMode.Consumer == connectionMode)
			{
				Interlocked.Add(ref m_TransmittedBytesCount, bytesCount);

				// The segment points into m_Buffer and stays valid only until the continuation
				// below issues the next receive, so the consumer must be done with it when its
				// task completes.
				var taskUntilConsumed = consumer(new ArraySegment<byte>(m_Buffer, 0, bytesCount));
				Action<Task<bool>> onTaskComplete = task =>
				{
                    // A faulted or cancelled task counts as a failure just like a false result,
                    // and either sends the loop back to Text mode.
                    bool taskResult = task.Status == TaskStatus.RanToCompletion && task.Result;
                    if (!taskResult)
					{
                        m_log.DebugFormat("Cannot send to consumer {0:d}bytes, entering text mode", bytesCount);
						connectionMode = ConnectionMode.Text;
						consumer = null;
						onConsumerClosed(true);
					}
					m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
					if (errorCode != SocketError.Success)
					{
                        m_log.InfoFormat("Cannot enter BeginReceive, error: {0}, connected: {1}", errorCode, m_Socket.Connected);
						if (m_Socket.Connected)
						{
							m_log.Info("Disconnecting device connection");
							m_Socket.Disconnect(false);
						}
                        onConnectionClosed(String.Format("Cannot enter BeginReceive in deviceConnection, error: {0}", errorCode));
					}
				};
				taskUntilConsumed.ContinueWith(onTaskComplete);
				// A task not yet started is started here; a task already running is left alone,
				// since Start would throw for it.
				if (taskUntilConsumed.Status == TaskStatus.Created)
					taskUntilConsumed.Start();
			}
			else
				throw new InvalidOperationException("connectionMode is not supported!");
		}

		/// <summary>
		/// Completes a send to the peer socket, then resumes receiving on this connection's own
		/// socket so the next chunk can reuse the buffer.
		/// </summary>
		private void OnDataSent(IAsyncResult ar)
		{
			var handler = ar.AsyncState as Socket;
			SocketError errorCode;
			handler.EndSend(ar, out errorCode);

			if (errorCode != SocketError.Success)
			{
				// if the sender of the original socket created the connection with "HTTP/1.1 100-Continue" header - we do not need to "eat" its request,
				// because it might abort upon timeout of 100sec, so our question about the response here is wrong.
				m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
				return;
			}
			if(m_Socket.Connected)
			{
				m_Socket.BeginReceive(m_Buffer, 0, m_Buffer.Length, SocketFlags.Partial, out errorCode, OnReceivedData, m_Socket);
				if(errorCode != SocketError.Success && m_Socket.Connected)
				{
					m_log.DebugFormat("Disconecting socket in 'OnDataSent': '{0}'", errorCode);
					onConnectionClosed(String.Format("Disconecting socket in 'OnDataSent': '{0}'", errorCode));
					m_Socket.Disconnect(false);
				}
			}
			else
			{
				m_log.Debug("Socket not connected 2.");
			}
		}

		void IConnection.SendStringSync(string data)
		{
			// Encoding.ASCII turns any character outside ASCII into '?'.
			byte[] bytes = Encoding.ASCII.GetBytes(data);
			SendDataSync(bytes);
		}

		/// <summary>
		/// Loops until every byte is out, advancing by what each Send reports: for 10 bytes, a send
		/// of 4 then 6 finishes. A zero-byte send, or an error while still connected, disconnects
		/// and returns without throwing.
		/// </summary>
		public void SendDataSync(byte[] data)
		{
			int offset = 0;
			while (offset < data.Length)
			{
				SocketError errorCode;
				int result = m_Socket.Send(data, offset, data.Length - offset, SocketFlags.None, out errorCode);

				offset += result;
				if (result == 0 || (errorCode != SocketError.Success && m_Socket.Connected))
				{
					m_log.Debug("Disconecting socket in 'SendDataSync'.");
					m_Socket.Disconnect(false);
					return;
				}
			}
		}

		public override string ToString()
		{
			return string.Format("Connection in mode={0}", connectionMode);
		}

		/// <summary>
		/// Shuts down both directions of the socket.
		/// </summary>
		public void Dispose()
		{
			m_Socket.Shutdown(SocketShutdown.Both);
		}
	}

	/// <summary>
	/// Carries the received chunk both as ASCII-decoded text and as the copied byte array it came
	/// from.
	/// </summary>
	public sealed class NewStringReceivedEventArgs : EventArgs
	{
		public string Data
		{
			get;
			private set;
		}

		public byte[] Binary
		{
			get;
			private set;
		}

		internal NewStringReceivedEventArgs(byte[] buffer)
		{
			Data = Encoding.ASCII.GetString(buffer);
			Binary = buffer;
		}
	}

	/// <summary>
	/// Both the connection and the reason are required; a null for either throws.
	/// </summary>
	public sealed class ConnectionClosedEventArgs : EventArgs
	{
		private readonly IConnection connection;
		private readonly string reason;

		public ConnectionClosedEventArgs(IConnection connection, string reason)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			if (reason == null)
				throw new ArgumentNullException("reason");
			this.connection = connection;
			this.reason = reason;
		}

		public IConnection Connection { get { return connection; } }

		public string Reason { get { return reason; } }
	}
}
