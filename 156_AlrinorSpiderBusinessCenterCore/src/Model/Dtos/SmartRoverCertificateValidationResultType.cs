namespace Alrinor.Spider.BusinessCenter.Core.Model.Dtos
{
    /// <summary>
    /// Result of the smart rover certificate validation.
    /// </summary>
    public enum SmartRoverCertificateValidationResultType
    {
        /// <summary>
        /// Valid certificate chain from smart rover.
        /// </summary>
        Valid = 0,

        /// <summary>
        /// Root or intermediate key problem in smart rover.
        /// </summary>
        ChainInvalid = 1,

        /// <summary>
        /// Root or intermediate key problem in web hosting.
        /// </summary>
        RootOrParentInvalid = 2,

        /// <summary>
        /// No certificate presented error.
        /// </summary>
        NoCertificate = 3,

        /// <summary>
        /// The root or intermediate certificate is not correctly implemented.
        /// </summary>
        CryptographicChecksFailed = 4
    }
}
