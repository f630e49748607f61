namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Describes the available CLM license types for LiveNet servers.
    /// </summary>
    public enum ClmLicenseType
    {
        /// <summary>
        /// License type is not synchronized.
        /// </summary>
        None = 0,

        /// <summary>
        /// SmartNet license (2, 4 hours).
        /// </summary>
        SmartNet = 1,

        /// <summary>
        /// Training license.
        /// </summary>
        Training = 2,

        /// <summary>
        /// Evaluation license.
        /// </summary>
        Evaluation = 3,

        /// <summary>
        /// Demo license.
        /// </summary>
        Demo = 4,

        /// <summary>
        /// Hardware license.
        /// </summary>
        Perpetual = 5,

        /// <summary>
        /// Superuser license, for internal purpose only.
        /// </summary>
        Unlimited = 6
    }
}
