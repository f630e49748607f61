/*
 * Stores and reads network servers keyed by UniqueId, encrypting passwords on write and decrypting
 * them on read through Crypto.Instance. The same NetworkServer type serves as both database row
 * and returned model, and the extension methods copy fields between instances.
 */
namespace Alrinor.Spider.BusinessCenter.Infrastructure.Impl.Repositories
{
    using System.Collections.Generic;
    using System.Linq;
    using Core.Model;
    using Core.Repositories;
    using Core.Services;
    using Secure.SBC.Infrastructure.Impl;

    internal static class NetworkServerExtensions
    {
        /// <summary>
        /// Builds a new instance rather than returning the row, so the row itself keeps the
        /// encrypted password.
        /// </summary>
        public static NetworkServer ToCoreModel(this NetworkServer dbNetworkServer)
        {
            var networkServer = new NetworkServer
            {
                Id = dbNetworkServer.Id,
                Password = Crypto.Instance.Decrypt(dbNetworkServer.Password)
            };

            networkServer.Assign(dbNetworkServer);

            return networkServer;
        }

        /// <summary>
        /// Copies only UniqueId, IpAddress and Version; Id and Password are set by the callers.
        /// </summary>
        public static void Assign(this NetworkServer networkServer, NetworkServer dbNetworkServer)
        {
            networkServer.UniqueId = dbNetworkServer.UniqueId;
            networkServer.IpAddress = dbNetworkServer.IpAddress;
            networkServer.Version = dbNetworkServer.Version;
        }
    }

    internal sealed class EFNetworkServerRepository : EFBaseRepository, INetworkServerRepository
    {
        public EFNetworkServerRepository(ISbcDbContextProvider sbcContextProvider, IDateProvider dateProvider)
            : base(sbcContextProvider, dateProvider)
        {
            
        }

        NetworkServer INetworkServerRepository.PairNetworkServer(NetworkServer networkServer)
        {
            using (var dbContext = OpenContext())
            {
                // Pairing is an upsert: an existing row with the same UniqueId is updated,
                // otherwise a new one is added.
                var dbNetworkServer = dbContext.NetworkServers
                    .FirstOrDefault(n => n.UniqueId == networkServer.UniqueId);

                if (dbNetworkServer == null)
                {
                    dbNetworkServer = new NetworkServer();

                    dbContext.NetworkServers.Add(dbNetworkServer);
                }

                dbNetworkServer.Assign(networkServer);
                dbNetworkServer.Password = Crypto.Instance.Encrypt(networkServer.Password);

                dbContext.SaveChanges();

                // The Id generated for a new row is copied back to the caller's object, which is
                // returned with its password still in plain text.
                networkServer.Id = dbNetworkServer.Id;
            }

            return networkServer;
        }

        NetworkServer INetworkServerRepository.GetNetworkServer(string uniqueId)
        {
            using (var dbContext = OpenContext())
            {
                var ns = dbContext.NetworkServers
                    .FirstOrDefault(n => n.UniqueId == uniqueId);

                return ns?.ToCoreModel();
            }
        }

        IList<NetworkServer> INetworkServerRepository.GetNetworkServers()
        {
            using (var dbContext = OpenContext())
            {
                var query = dbContext.NetworkServers;

                // AsEnumerable moves processing into memory, so ToCoreModel and its decryption run
                // on loaded rows instead of being part of the database query.
                var connectionInfo = query.AsEnumerable().Select(x => x.ToCoreModel()).ToList();
                return connectionInfo;
            }
        }
    }
}
