/*
 * Adds a main-module flag and a name to extension metadata.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public interface ISproutModuleMetadata : ISproutExtensionMetadata
    {
        bool IsMainModule { get; }
       
        string Name { get; }
    }
}
