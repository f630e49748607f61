// Stands in for the Spider server's data dispatcher (the native dispatcher on port 9876 that feeds
// live view events and is not rebuilt). In-process: every client created here is connected at
// once; Publish hands a transfer to each connected client, and transfers that clients send are
// kept in Sent. Operations that no caller uses throw NotSupportedException.
using System;
using System.Collections.Concurrent;
using Alrinor.Spider.DataDispatcher.Abstractions;

namespace Alrinor.Spider.DataDispatcher.Server
{
    public sealed class InProcessDataDispatcherFactory : IDataDispatcherFactory
    {
        private readonly ConcurrentDictionary<Client, bool> _clients = new ConcurrentDictionary<Client, bool>();

        public ConcurrentQueue<IDDTransfer> Sent { get; } = new ConcurrentQueue<IDDTransfer>();

        public bool AutoConnectorRunning { get; private set; }

        public void Publish(uint eventId, IStreamObject streamObject)
        {
            foreach (var client in _clients.Keys)
            {
                client.Callback.OnReceive(CreateTransfer(eventId, streamObject));
            }
        }

        public IDDClient CreateClient(IDDClientCallback callback, bool useAutoConnect)
        {
            var client = new Client(this, callback);
            _clients[client] = true;
            return client;
        }

        public IDDTransfer CreateTransfer(uint eventId, IStreamObject streamObject) => new Transfer(eventId, streamObject);

        public void StartAutoConnector() => AutoConnectorRunning = true;

        public void StopAutoConnector() => AutoConnectorRunning = false;

        public IDataDispatcher CreateServer(string serverName, Guid serverUniqueId, IDataDispatcherAuthentication authentication, IDataDispatcherCallback callback) => throw new NotSupportedException();

        public IDataDispatcherAuthentication CreateNoAuthentication() => throw new NotSupportedException();

        public IDataDispatcherAuthentication CreatePasswordAuthentication(string password) => throw new NotSupportedException();

        public IDataDispatcherAuthentication CreateRegistryAuthentication(string regKey, string regValue) => throw new NotSupportedException();

        public IDDFilterData CreateFilterData() => throw new NotSupportedException();

        public IDDClientInfo CreateClientInfo(string clientName, Guid clientId, string password) => throw new NotSupportedException();

        private sealed class Transfer : IDDStreamTransfer
        {
            public Transfer(uint eventId, IStreamObject streamObject)
            {
                EventId = eventId;
                StreamObject = streamObject;
            }

            public uint EventId { get; }

            public IStreamObject StreamObject { get; }
        }

        private sealed class Client : IDDClient, IDDTransferSender
        {
            private readonly InProcessDataDispatcherFactory _server;

            public Client(InProcessDataDispatcherFactory server, IDDClientCallback callback)
            {
                _server = server;
                Callback = callback;
            }

            public IDDClientCallback Callback { get; }

            public IDataDispatcherInfo ServerInfo => throw new NotSupportedException();

            public void Send(IDDTransfer transfer) => _server.Sent.Enqueue(transfer);

            public void Dispose() => _server._clients.TryRemove(this, out _);
        }
    }
}
