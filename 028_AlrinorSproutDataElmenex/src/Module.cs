/*
 * Declares a Sprout module in the default composition layer whose start and stop hooks do nothing.
 */
using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.Elmenex
{

    [SproutModule("Alrinor.Sprout.Data.Elmenex")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    internal sealed class Module : ISproutModule
    {
        /// <summary>
        /// Both hooks are empty, so loading or unloading this module changes no state.
        /// </summary>
        public void Initialize() { }
        public void Uninitialize() { }
    }

}
