namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes the available CLM license states on LiveNet servers.
    /// </summary>
    public enum SbcClmLicenseStatus
    {
        /// <summary>
        /// License server is not used by the LiveNet.
        /// </summary>
        NotUsed = 0,

        /// <summary>
        /// License server is not initialized yet.
        /// </summary>
        NotInitialized,

        /// <summary>
        /// Valid, normal state.
        /// </summary>
        Valid,

        /// <summary>
        /// License limit(s) exceeded.
        /// </summary>
        Exceeded,

        /// <summary>
        /// License server is in Grace period.
        /// </summary>
        Grace,

        /// <summary>
        /// License is expired while license server in Grace state.
        /// </summary>
        GraceExpired,

        /// <summary>
        /// Weblicense is not available for current Maintenance period.
        /// </summary>
        InvalidNoWebLicense,

        /// <summary>
        /// License server Maintenance period expired.
        /// </summary>
        InvalidMaintenanceDate,

        /// <summary>
        /// License server invalid, but since LiveNet start no request was sent.
        /// </summary>
        InvalidAfterRestart,

        /// <summary>
        /// Unlimited licence: no licence server limits apply.
        /// </summary>
        UnlimitedLicense
    }
}
