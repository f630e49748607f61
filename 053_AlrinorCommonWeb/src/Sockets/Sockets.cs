/*
 * Declares the connection modes, the listening-socket contract with its NewConnection event and
 * start/stop calls, and a factory producing such sockets.
 */
using System;

using System.Net.Sockets;


namespace Alrinor.Common.Web.Sockets
{
    public enum ConnectionMode
    {
        Text, Copy, Consumer
    }

    public interface IServerSocket : IDisposable
    {
        event EventHandler<NewConnectionEventArgs> NewConnection;
        void StartAccepting(int port, bool useIpVersion6);
        void StopAccepting();
    }

    public interface IServerSocketFactory
    {
        IServerSocket CreateServerSocket();
    }
}
