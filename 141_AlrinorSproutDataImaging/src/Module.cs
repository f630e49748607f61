/*
 * Registers the Alrinor.Sprout.Data.Imaging module at the default composition layer; its
 * Initialize and Uninitialize methods do nothing.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.Imaging
{
    [SproutModule("Alrinor.Sprout.Data.Imaging")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    internal sealed class Module : ISproutModule
    {
        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }
    }
}
