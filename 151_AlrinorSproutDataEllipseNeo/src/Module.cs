/*
 * Declares a module class tagged with the default composition layer, whose Initialize and
 * Uninitialize methods have empty bodies and do nothing.
 */
namespace Alrinor.Sprout.Data.EllipseNeo
{
    using Alrinor.Sprout.Core.Modularity;

    [ModuleCompositionLayer(CompositionLayer.Default)]
    [SproutModule("Alrinor.Sprout.Data.EllipseNeo")]
    internal sealed class Module : ISproutModule
    {
        #region ISproutModule implementation

        public void Initialize()
        {
        }

        public void Uninitialize()
        {
        }

        #endregion
    }
}
