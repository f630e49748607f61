/*
 * Factory contract for the data dispatcher. It builds servers from a name, a unique id, an
 * authentication and a callback, and builds clients with an auto-connect choice. It also makes
 * authentications of three kinds (none, password, registry key and value), transfers pairing an
 * event id with a stream object, filter data and client info. Finally, it starts and stops the
 * auto connector.
 */
using System;

namespace Alrinor.Spider.DataDispatcher.Abstractions
{
    /// <summary>
    /// Creates data dispatcher servers, clients and the objects they exchange.
    /// </summary>
    public interface IDataDispatcherFactory
    {
        IDataDispatcher CreateServer(string serverName, Guid serverUniqueId, IDataDispatcherAuthentication authentication, IDataDispatcherCallback callback);

        IDDClient CreateClient(IDDClientCallback callback, bool useAutoConnect);

        IDataDispatcherAuthentication CreateNoAuthentication();

        IDataDispatcherAuthentication CreatePasswordAuthentication(string password);

        IDataDispatcherAuthentication CreateRegistryAuthentication(string regKey, string regValue);

        IDDTransfer CreateTransfer(uint eventId, IStreamObject streamObject);

        IDDFilterData CreateFilterData();

        IDDClientInfo CreateClientInfo(string clientName, Guid clientId, string password);

        void StartAutoConnector();

        void StopAutoConnector();
    }
}
