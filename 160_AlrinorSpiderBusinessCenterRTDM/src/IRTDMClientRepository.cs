/*
 * Contract for the store that ties a client id to its credentials, its control and data sessions
 * and its handshake state. The hosts read sessions and authentication from it and react to its
 * HandshakeDone event. It also answers permission checks and can broadcast an event to the data
 * sessions that pass a filter.
 */
using System;
using System.Collections.Generic;
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using Alrinor.Spider.BusinessCenter.WCFInterfaces;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMClientRepository : IRTDMProcessComponent
    {
        RTDMAuthenticateResult SetCredentials(Guid clientId, string credentials);
        void RemoveCredentials(Guid clientId);

        IEnumerable<RTDMControlChannelSession> ControlChannelSessions { get; }
        IEnumerable<RTDMDataChannelSession> DataChannelSessions { get; }

        RTDMControlChannelSession GetControlSession(Guid clientId);
        RTDMDataChannelSession GetDataSession(Guid clientId);

        void RegisterControlSession(Guid clientId, RTDMControlChannelSession session);
        RTDMAuthenticateResult RegisterDataSession(Guid clientId, RTDMDataChannelSession session);
        void UnregisterSession(Guid clientId);

        void MarkHandshakeDone(Guid clientId);
        event Action<Guid> HandshakeDone;

        bool IsAuthenticated(Guid clientId);
        LiveViewPermissions GetLiveViewPermissions(Guid clientId);
        bool CanReceiveData(LiveViewPermissions credentials, string roverUserName, string roverCredentialName);

        void BroadcastToDataChannelSessions(RTDMEvent rtdmEvent, Func<RTDMDataChannelSession,bool> filterCondition);
    }
}
