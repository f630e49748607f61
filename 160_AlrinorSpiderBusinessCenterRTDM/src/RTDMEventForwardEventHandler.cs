/*
 * Handler signature for events that forward an RTDM event, using the usual sender and
 * event-arguments pair.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public delegate void RTDMEventForwardEventHandler(object sender, RTDMEventForwardEventArgs e);
}
