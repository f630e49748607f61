/*
 * Contract for turning events into bytes and back, with separate methods for the control and data
 * channels so the two formats can differ.
 */
using Alrinor.Spider.BusinessCenter.RTDM.Dom;

namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMChannelEventSerializer
    {
        byte[] SerializeForControlChannel(RTDMEvent rtdmEvent);
        byte[] SerializeForDataChannel(RTDMEvent rtdmEvent);

        RTDMEvent DeserializeForControlChannel(byte[] value);
        RTDMEvent DeserializeForDataChannel(byte[] value);
    }
}
