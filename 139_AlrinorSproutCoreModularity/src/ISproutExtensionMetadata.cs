/*
 * Metadata view carrying a version number and a Sprout-export flag.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public interface ISproutExtensionMetadata
    {
        int Version { get; }
        bool IsSproutExport { get; }       
    }
}
