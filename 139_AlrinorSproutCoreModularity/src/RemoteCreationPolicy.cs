namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Specifies the requested sharing policy on a part.
    /// </summary>
    public enum RemoteCreationPolicy
    {
        /// <summary>
        /// Stored under the RemoteCreationPolicy metadata key.
        /// </summary>
        GloballyShared,
        Any
    }
}
