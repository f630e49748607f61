namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Contains result of XPOS connectivity.
    /// </summary>
    public enum XposConnectivityResultStatus
    {
        /// <summary>
        /// Connection test successful.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Connection test successful, no subscription found.
        /// </summary>
        SuccessNoSbc = 1,

        /// <summary>
        /// Connection test failed.
        /// </summary>
        Failed = 2,

        /// <summary>
        /// Connection test failed due to invalid certificate provide.
        /// </summary>
        FailedInvalidCertificate = 3,

        /// <summary>
        /// Connection test failed due to no certificate provide.
        /// </summary>
        FailedMissingCertificate = 4,

        /// <summary>
        /// Connection test failed due to failed connection to web.
        /// </summary>
        FailedWebConnectionNotPossible = 5,

        /// <summary>
        /// Connection test failed due to failed connection to Central.
        /// </summary>
        FailedCentralConnectionNotPossible = 6,

        /// <summary>
        /// Connection test failed due to other Sbc is connected to request CAG.
        /// </summary>
        FailedCentralOtherSbcConnected = 7,

        /// <summary>
        /// Connection test successful, but the instance is not matched with the application.
        /// </summary>
        NotMachedWithApplication = 8
    }
}
