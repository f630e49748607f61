/*
 * Keeps one entry per client id, holding its control session, data session and live view
 * permissions, and links the two sessions to each other whichever registers first. Permissions
 * come from the central server through the proxy connection when the control channel
 * authenticates; the data channel is accepted only if they are present by then. Removing a client
 * closes both of its sessions. The repository also decides whether a rover's data may reach a
 * client and broadcasts events to authenticated data sessions.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Clients by id: their sessions and the live view permissions that the central server gives
    /// for their credentials (a session token).
    /// </summary>
    public class RTDMClientRepository : IRTDMClientRepository
    {
        private sealed class Client
        {
            public LiveViewPermissions Permissions;
            public RTDMControlChannelSession ControlSession;
            public RTDMDataChannelSession DataSession;
        }

        /// <summary>
        /// Entries are created on first use by GetClient and removed only by UnregisterSession.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, Client> _clients = new ConcurrentDictionary<Guid, Client>();
        private readonly ISbcProxyConnection _sbcProxyConnection;

        public RTDMClientRepository(ISbcProxyConnection sbcProxyConnection)
        {
            _sbcProxyConnection = sbcProxyConnection;
        }

        public event Action<Guid> HandshakeDone;

        /// <summary>
        /// Both lists are copied, so callers may enumerate them while sessions come and go.
        /// </summary>
        public IEnumerable<RTDMControlChannelSession> ControlChannelSessions => _clients.Values.Select(c => c.ControlSession).Where(s => s != null).ToList();

        public IEnumerable<RTDMDataChannelSession> DataChannelSessions => _clients.Values.Select(c => c.DataSession).Where(s => s != null).ToList();

        /// <summary>
        /// A lookup through this creates an empty entry for an unknown id; the getters below use
        /// TryGetValue and create none.
        /// </summary>
        private Client GetClient(Guid clientId) => _clients.GetOrAdd(clientId, _ => new Client());

        public RTDMAuthenticateResult SetCredentials(Guid clientId, string credentials)
        {
            var permissions = _sbcProxyConnection.GetLiveViewPermissions(credentials);
            // No channel means the token is unknown or gives no live view rights.
            if (permissions == null || permissions.AccessibleChannels == LiveViewChannels.None)
            {
                // A failed attempt also drops any permissions the client already had, so an
                // earlier success does not survive it.
                RemoveCredentials(clientId);
                return RTDMAuthenticateResult.Failed;
            }

            GetClient(clientId).Permissions = permissions;
            return RTDMAuthenticateResult.Success;
        }

        public void RemoveCredentials(Guid clientId)
        {
            if (_clients.TryGetValue(clientId, out var client))
            {
                client.Permissions = null;
            }
        }

        public RTDMControlChannelSession GetControlSession(Guid clientId) => _clients.TryGetValue(clientId, out var client) ? client.ControlSession : null;

        public RTDMDataChannelSession GetDataSession(Guid clientId) => _clients.TryGetValue(clientId, out var client) ? client.DataSession : null;

        public void RegisterControlSession(Guid clientId, RTDMControlChannelSession session)
        {
            var client = GetClient(clientId);
            client.ControlSession = session;
            // Links the sessions in both directions when the data channel registered first.
            if (client.DataSession != null)
            {
                session.DataSession = client.DataSession;
                client.DataSession.ControlSession = session;
            }
        }

        public RTDMAuthenticateResult RegisterDataSession(Guid clientId, RTDMDataChannelSession session)
        {
            var client = GetClient(clientId);
            client.DataSession = session;
            // The session gets the permissions object present now; a later SetCredentials or
            // RemoveCredentials changes only the entry, not this session's copy.
            session.Permissions = client.Permissions;
            if (client.ControlSession != null)
            {
                client.ControlSession.DataSession = session;
                session.ControlSession = client.ControlSession;
            }

            // The data channel is accepted only for a client whose control channel has
            // authenticated.
            return client.Permissions != null ? RTDMAuthenticateResult.Success : RTDMAuthenticateResult.Failed;
        }

        /// <summary>
        /// Either channel closing ends the client: its entry goes and its other channel is closed.
        /// </summary>
        public void UnregisterSession(Guid clientId)
        {
            // TryRemove makes this run once per client: a second call for the same id, such as
            // from the other channel closing, finds no entry.
            if (_clients.TryRemove(clientId, out var client))
            {
                client.ControlSession?.Close();
                client.DataSession?.Close();
            }
        }

        public void MarkHandshakeDone(Guid clientId)
        {
            HandshakeDone?.Invoke(clientId);
        }

        public bool IsAuthenticated(Guid clientId) => _clients.TryGetValue(clientId, out var client) && client.Permissions != null;

        public LiveViewPermissions GetLiveViewPermissions(Guid clientId) => _clients.TryGetValue(clientId, out var client) ? client.Permissions : null;

        /// <summary>
        /// A rover is seen when its user name or its credential name is in the permissions, unless
        /// its user is hidden from live view.
        /// </summary>
        public bool CanReceiveData(LiveViewPermissions credentials, string roverUserName, string roverCredentialName)
        {
            if (credentials == null)
            {
                return false;
            }

            // Asks the proxy for the incognito users on each check.
            var incognitoUsers = _sbcProxyConnection.GetIncognitoUsers();
            if (incognitoUsers != null && roverUserName != null && incognitoUsers.Contains(roverUserName))
            {
                return false;
            }

            // For example, permissions listing user name "u1" let a rover with that user name
            // through whatever its credential name; a null list counts as no match.
            return (credentials.RoverUsernames?.Contains(roverUserName) ?? false)
                || (credentials.RoverCredentialNames?.Contains(roverCredentialName) ?? false);
        }

        public void BroadcastToDataChannelSessions(RTDMEvent rtdmEvent, Func<RTDMDataChannelSession, bool> filterCondition)
        {
            // A session is sent the event only if it has authenticated and the caller's condition
            // accepts it.
            foreach (var session in DataChannelSessions.Where(s => s.IsAuthenticated && filterCondition(s)))
            {
                session.Send(rtdmEvent);
            }
        }

        public void Start()
        {
        }

        public void Stop()
        {
        }
    }
}
