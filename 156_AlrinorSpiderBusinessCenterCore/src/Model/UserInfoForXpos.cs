namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// The user info for xpos.
    /// </summary>
    public sealed class UserInfoForXpos
    {
        /// <summary>
        /// Gets or sets a value indicating whether has coordinate computation kinematic products.
        /// </summary>
        public bool HasXposCCKinematicProduct { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether has coordinate computation static products.
        /// </summary>
        public bool HasXposCCStaticProduct { get; set; }
    }
}
