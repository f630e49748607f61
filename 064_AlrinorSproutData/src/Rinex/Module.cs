using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Data.Rinex
{
    /// <summary>
    /// Defines the entry point of the module.
    /// </summary>
    [SproutModule("Alrinor.Sprout.Data.Rinex")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
    public sealed class Module : ISproutModule
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Uninitializes the module.
        /// </summary>
        public void Uninitialize()
        {
        }
    }
}
