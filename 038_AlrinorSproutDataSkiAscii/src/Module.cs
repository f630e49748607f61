using Alrinor.Sprout.Core.Modularity;
namespace Alrinor.Sprout.Data.SkiAscii
{
    
    #region Module definition

    // On the following line please specify the name of the data plugin.
    [SproutModuleAttribute("Alrinor.Sprout.Data.SkiAscii")]
    [ModuleCompositionLayerAttribute(CompositionLayer.Default)]

    #endregion

    internal sealed class Module : ISproutModule
    {
        #region Interface implementation

        #region ISproutModule

        /// <summary>
        /// Nothing is set up at load, so the host registers this data-access module with no side
        /// effects.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// Nothing is held, so there is nothing to release on shutdown.
        /// </summary>
        public void Uninitialize()
        {
        }

        #endregion

        #endregion
    }
}
