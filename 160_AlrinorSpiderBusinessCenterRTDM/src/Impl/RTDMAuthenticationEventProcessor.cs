/*
 * Handles authentication requests that arrive on either channel of a client. Both paths record the
 * client id on the session, ask the client repository for a result, mark the session authenticated
 * on success and reply with that result. Only the data channel path completes the handshake, and
 * only when it succeeds.
 */
using Alrinor.Spider.BusinessCenter.RTDM.ControlChannel;
using Alrinor.Spider.BusinessCenter.RTDM.DataChannel;
using Alrinor.Spider.BusinessCenter.RTDM.Dom;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Handshake: a client first authenticates its control channel with its credentials, then its
    /// data channel with the same client id and the channels it wants; each side gets a response.
    /// </summary>
    public class RTDMAuthenticationEventProcessor : RTDMEventProcessor<RTDMAuthenticateRequestEvent>
    {
        private readonly IRTDMClientRepository _clientRepository;

        public RTDMAuthenticationEventProcessor(IRTDMClientRepository clientRepository)
        {
            _clientRepository = clientRepository;
        }

        /// <summary>
        /// An authentication request that arrives without a session is ignored.
        /// </summary>
        public override void ProcessEvent(RTDMAuthenticateRequestEvent rtdmEvent)
        {
        }

        public override void ProcessClientEvent(RTDMControlChannelSession session, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            session.ClientId = rtdmEvent.ClientId;
            // The control session is registered before the credentials are checked, so it is
            // linked to the client's data session whatever the outcome.
            _clientRepository.RegisterControlSession(rtdmEvent.ClientId, session);
            var result = _clientRepository.SetCredentials(rtdmEvent.ClientId, rtdmEvent.Credentials);
            session.IsAuthenticated = result == RTDMAuthenticateResult.Success;
            session.Send(new RTDMAuthenticateResponseEvent { ClientId = rtdmEvent.ClientId, Result = result });
        }

        public override void ProcessClientEvent(RTDMDataChannelSession session, RTDMAuthenticateRequestEvent rtdmEvent)
        {
            session.ClientId = rtdmEvent.ClientId;
            session.Channels = rtdmEvent.Channels;
            var result = _clientRepository.RegisterDataSession(rtdmEvent.ClientId, session);
            session.IsAuthenticated = result == RTDMAuthenticateResult.Success;
            session.Send(new RTDMAuthenticateResponseEvent { ClientId = rtdmEvent.ClientId, Result = result });
            // The handshake event fires only after the success response has been sent.
            if (session.IsAuthenticated)
            {
                _clientRepository.MarkHandshakeDone(rtdmEvent.ClientId);
            }
        }
    }
}
