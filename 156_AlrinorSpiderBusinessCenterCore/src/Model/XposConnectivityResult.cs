namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Statuses possible for XPOS connectivity
    /// </summary>
    public class XposConnectivityResult
    {
        /// <summary>
        /// A result built without arguments reports Failed until a status is set.
        /// </summary>
        public XposConnectivityResult()
        {
            Status = XposConnectivityResultStatus.Failed;
        }

        /// <summary>
        /// Sets the given status; ConnectedHostname and ConnectionId stay null until assigned.
        /// </summary>
        public XposConnectivityResult(XposConnectivityResultStatus status)
        {
            Status = status;
        }

        /// <summary>
        /// The status of this result
        /// </summary>
        public XposConnectivityResultStatus Status { get; set; }

        /// <summary>
        /// The connected hostname in case of success
        /// </summary>
        public string ConnectedHostname { get; set; }

        /// <summary>
        /// Gets or sets the connection id.
        /// </summary>
        public string ConnectionId { get; set; }
    }
}
