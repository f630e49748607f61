/*
 * Five named composition layers; default(CompositionLayer) is Core, the first member.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public enum CompositionLayer
    {
        Core,
        PartDiscovery,
        Default,
        Business,
        DesignStyles
    }
}
