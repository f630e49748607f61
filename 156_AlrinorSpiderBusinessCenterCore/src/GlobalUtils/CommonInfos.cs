namespace Alrinor.Spider.BusinessCenter.Core.GlobalUtils
{
    /// <summary>
    /// Static informations for application.
    /// </summary>
    public static class CommonInfos
    {
        /// <summary>
        /// Gets a value indicating whether is beta version.
        /// </summary>
        public const bool IsBetaVersion = false;
    }
}
