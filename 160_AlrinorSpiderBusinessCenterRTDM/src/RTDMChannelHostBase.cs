/*
 * Base for a host of one channel type that links sessions of type TSession to the shared client
 * repository. Subclasses supply start, stop, connect and message handling, and disconnect by
 * default removes the session's ClientId from the repository.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;
using NLog;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public abstract class RTDMChannelHostBase<TSession> : IRTDMProcessComponent where TSession : RTDMChannelSessionBase
    {
        public abstract void Start();
        public abstract void Stop();
        public abstract void OnClientConnected(TSession session);
        public virtual void OnClientDisconnected(TSession session)
        {
            // Overrides need to call this base method for the client to be removed from the
            // repository.
            ClientRepository.UnregisterSession(session.ClientId);
        }
        
        public abstract void OnClientMessage(TSession session, byte[] value);

        protected IRTDMClientRepository ClientRepository { get; }

        protected RTDMChannelHostBase(IRTDMClientRepository clientRepository)
        {
            ClientRepository = clientRepository;
        }

    }
}
