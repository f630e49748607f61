namespace Alrinor.Spider.BusinessCenter.Core.Model
{
    /// <summary>
    /// Xpos instance specific statistics
    /// </summary>
    public sealed class XposInstanceStatistics
    {
        /// <summary>
        /// Gets or sets the type of the repository storage.
        /// </summary>
        /// <value>
        /// The type of the repository storage.
        /// </value>
        public string RepositoryStorageType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance if SSL enabled.
        /// </summary>
        public bool IsSslEnabled { get; set; }
    }
}
