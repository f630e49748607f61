namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Specifies origin of a part.
    /// </summary>
    public enum PartOrigin
    {
        /// <summary>
        /// Stored under the RemoteOrigin metadata key.
        /// </summary>
        Local,
        Remote
    }
}
