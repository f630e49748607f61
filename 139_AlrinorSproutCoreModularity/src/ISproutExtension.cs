namespace Alrinor.Sprout.Core.Modularity
{
    /// <summary>
    /// Marks a part type as a Sprout extension; its exports carry <see cref="ISproutExtensionMetadata"/>.
    /// </summary>
    public interface ISproutExtension
    {
    }
}
