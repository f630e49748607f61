namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Defines custom error tokens shared between framework and client
    /// </summary>
    public static class ErrorTokens
    {
        /// <summary>
        /// The User Group Name Must Be Unique
        /// </summary>
        public const string UserGroupNameMustBeUnique = nameof(UserGroupNameMustBeUnique);

        /// <summary>
        /// The Package Name Must Be Unique
        /// </summary>
        public const string PackageNameMustBeUnique = nameof(PackageNameMustBeUnique);

        /// <summary>
        /// The Region Name Must Be Unique.
        /// </summary>
        public const string RegionNameMustBeUnique = nameof(RegionNameMustBeUnique);

        /// <summary>
        /// The Theme Name Must Be Unique.
        /// </summary>
        public const string ThemeNameMustBeUnique = nameof(ThemeNameMustBeUnique);

        /// <summary>
        /// The Dealer Name Must Be Unique
        /// </summary>
        public const string DealerNameMustBeUnique = nameof(DealerNameMustBeUnique);

        /// <summary>
        /// Invalid license token is sent from LiveNet
        /// </summary>
        public const string InvalidLicense = nameof(InvalidLicense);
    }
}
