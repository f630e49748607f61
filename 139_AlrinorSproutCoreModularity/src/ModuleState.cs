/*
 * Module lifecycle states; default(ModuleState) is Loaded, the first member.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public enum ModuleState
    {
        Loaded,
        Initialized,
        Uninitialized,
        Executing
    }
}
