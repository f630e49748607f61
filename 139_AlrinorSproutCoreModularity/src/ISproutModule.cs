/*
 * Module lifecycle contract made of paired Initialize and Uninitialize calls.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public interface ISproutModule
    {
        void Initialize();
        void Uninitialize();
    }
}
