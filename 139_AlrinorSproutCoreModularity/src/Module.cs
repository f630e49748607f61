/*
 * Marks this assembly as a Sprout module in the core composition layer through attributes, while
 * its initialize and uninitialize steps do nothing.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using Alrinor.Sprout.Extensions;
    using NLog;

    [SproutModule("Alrinor.Sprout.Core.Modularity")]
    [ModuleCompositionLayer(CompositionLayer.Core)]
    public sealed class Module : ISproutModule
    {
        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }
    }
}
