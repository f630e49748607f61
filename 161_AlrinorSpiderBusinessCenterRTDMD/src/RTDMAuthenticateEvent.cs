namespace Alrinor.Spider.BusinessCenter.RTDM.Dom
{
    /// <summary>
    /// Common base for the request and response events exchanged during channel authentication.
    /// </summary>
    public abstract class RTDMAuthenticateEvent : RTDMEvent
    {
        /// <summary>
        /// Initializes a new instance of the RTDMAuthenticateEvent class.
        /// </summary>
        protected RTDMAuthenticateEvent()
        {
        }
    }
}
