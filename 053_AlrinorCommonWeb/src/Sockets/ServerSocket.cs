/*
 * Listens for TCP connections on a port over IPv4, or over IPv6 when asked and supported, and
 * wraps each accepted socket in a Connection announced through the NewConnection event. Accepting
 * is a chain of asynchronous callbacks: StartAccepting binds, listens and issues the first
 * BeginAccept, and each OnAcceptConnection re-arms the next accept in its finally block until
 * StopAccepting or Dispose sets its flag. Stopping and disposing both close the socket, so the
 * pending accept ends with an exception that the callback swallows. Subscribers are added and
 * removed under a lock, and raising the event reads a snapshot of the delegate.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

using log4net;
using System.Globalization;

namespace Alrinor.Common.Web.Sockets
{
    internal sealed class ServerSocket : IServerSocket
    {
        private static readonly ILog m_log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private Socket m_socket;
        /// <summary>
        /// Set by StopAccepting and cleared by StartAccepting. The accept callback reads it to
        /// refuse late connections and to stop re-arming.
        /// </summary>
        private bool m_stopAccepting;
        /// <summary>
        /// StartAccepting begins a new accept only when this is null or completed. Otherwise the
        /// earlier callback, whose finally block calls BeginAccept on the current m_socket,
        /// continues the chain.
        /// </summary>
        private IAsyncResult m_lastAsyncResult;
        private bool m_disposed;

        private readonly object m_newConnectionLock = new object();
        private event EventHandler<NewConnectionEventArgs> m_newConnectionEvent;
        event EventHandler<NewConnectionEventArgs> IServerSocket.NewConnection
        {
            add
            {
                lock (m_newConnectionLock)
                {
                    m_newConnectionEvent += value;
                }
            }
            remove
            {
                lock (m_newConnectionLock)
                {
                    m_newConnectionEvent -= value;
                }
            }
        }

        /// <summary>
        /// Backlog passed to Listen: the number of pending connections the OS may queue before they
        /// are accepted.
        /// </summary>
        private const int MaxWaitingConnectionQueue = 100;

        private void OnNewConnection(NewConnectionEventArgs e)
        {
            // Copies the delegate first, so a concurrent unsubscribe cannot make it null between
            // the check and the call.
            EventHandler<NewConnectionEventArgs> newConnection = m_newConnectionEvent;
            if (newConnection != null)
            {
                newConnection(this, e);
            }
        }

        void IServerSocket.StartAccepting(int port, bool useIpV6)
        {
            AddressFamily addressFamily = AddressFamily.InterNetwork;
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, port);

            // IPv6 is used only when it is requested and the OS supports it; otherwise the socket
            // falls back to IPv4 on all addresses without reporting it.
            if (useIpV6 && Socket.OSSupportsIPv6)
            {
                addressFamily = AddressFamily.InterNetworkV6;
                endPoint = new IPEndPoint(IPAddress.IPv6Any, port);
            }

            // A restart closes the previous listener before creating a new one, so the same port
            // can be bound again.
            if (m_socket != null)
            {
                m_socket.Close();
            }

            m_socket = new Socket(addressFamily, SocketType.Stream, ProtocolType.Tcp);
            m_socket.Bind(endPoint);

            m_log.Info(string.Format(CultureInfo.InvariantCulture, "Server socket created, binded to port {0}.", port));

            m_stopAccepting = false;

            m_socket.Listen(MaxWaitingConnectionQueue);

            m_log.Info("Server socket listening.");

            if (m_lastAsyncResult == null || m_lastAsyncResult.IsCompleted)
            {
                m_lastAsyncResult =
                    m_socket.BeginAccept(OnAcceptConnection, m_socket);
            }
        }

        void IServerSocket.StopAccepting()
        {
            m_stopAccepting = true;

            if (m_socket != null)
            {
                m_socket.Close();
            }
        }

        public void Dispose()
        {
            m_disposed = true;
            if (m_socket != null)
            {
                m_socket.Close();
            }
        }

        private void OnAcceptConnection(IAsyncResult result)
        {
            // After Dispose the callback neither handles a connection nor re-arms accepting.
            if (m_disposed)
            {
                return;
            }

            try
            {
                Socket socketAccepted = null;

                try
                {
                    // EndAccept throws once the listening socket has been closed by StopAccepting,
                    // Dispose or a restart. socketAccepted then stays null and only the finally
                    // block runs.
                    socketAccepted = m_socket.EndAccept(result);
                }
                catch (Exception)
                {
                    // Apparently socket was closed while we are waiting on connection - ignore.
                }

                if (socketAccepted != null)
                {
                    m_log.InfoFormat(CultureInfo.InvariantCulture,
                        "Incomming connection from {0} on port {1}.",
                        ((IPEndPoint)socketAccepted.RemoteEndPoint).Address,
                        ((IPEndPoint)m_socket.LocalEndPoint).Port
                    );

                    // A connection that the OS completed after StopAccepting was called is closed
                    // at once instead of being handed to subscribers.
                    if (m_stopAccepting)
                    {
                        socketAccepted.Close();
                        m_log.Info("Connection refused.");
                    }
                    else
                    {
                        m_log.Info("Connection accepted.");
                        Connection connection = new Connection(socketAccepted);
                        OnNewConnection(new NewConnectionEventArgs { Connection = connection });
                    }
                }
            }
            finally
            {
                // Re-arms the next accept whatever happened above, including an exception thrown
                // by a subscriber, so one failing handler does not end the listener.
                if (!m_stopAccepting && !m_disposed)
                {
                    try
                    {
                        m_lastAsyncResult =
                            m_socket.BeginAccept(OnAcceptConnection, m_socket);
                    }
                    catch (ObjectDisposedException)
                    {
                        // Socket was closed while the connection was being processed - ignore.
                    }
                }
            }
        }
    }
}
