/*
 * Start and stop contract that many of the component interfaces here extend.
 */
namespace Alrinor.Spider.BusinessCenter.RTDM
{
    public interface IRTDMProcessComponent
    {
        void Start();
        void Stop();
    }
}
