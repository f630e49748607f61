/*
 * Turns live view events into bytes and back for the control and data channels. Every call goes to
 * the shared RTDMEventSerializer instance.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;

namespace Alrinor.Spider.BusinessCenter.RTDM.Impl
{
    /// <summary>
    /// Both channels use the current wire format of the live view events.
    /// </summary>
    internal class RTDMChannelEventSerializer : IRTDMChannelEventSerializer
    {
        public byte[] SerializeForControlChannel(RTDMEvent rtdmEvent) => RTDMEventSerializer.Instance.Serialize(rtdmEvent);

        public byte[] SerializeForDataChannel(RTDMEvent rtdmEvent) => RTDMEventSerializer.Instance.Serialize(rtdmEvent);

        /// <summary>
        /// Reading uses the same serializer as writing, so bytes from either channel decode the
        /// same way.
        /// </summary>
        public RTDMEvent DeserializeForControlChannel(byte[] value) => RTDMEventSerializer.Instance.Deserialize(value);

        public RTDMEvent DeserializeForDataChannel(byte[] value) => RTDMEventSerializer.Instance.Deserialize(value);
    }
}
