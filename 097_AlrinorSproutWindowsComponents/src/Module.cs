using Alrinor.Sprout.Core.Modularity;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    ///     Module for the windows components.
    /// </summary>
    [SproutModule("Alrinor.Sprout.Windows.Components")]
    [ModuleCompositionLayer(CompositionLayer.Business)]
    public sealed class Module : ISproutModule
    {
        /// <summary>
        ///     Initializes the <see cref="Module" /> instance.
        /// </summary>
        public void Initialize()
        {
            Assembly.Initialize();
        }

        /// <summary>
        ///     Uninitializes the <see cref="Module" /> instance.
        /// </summary>
        public void Uninitialize()
        {
            Assembly.Uninitialize();
        }
    }
}
