/*
 * Registers this assembly as a Sprout module through attributes, under the namespace name, at the
 * default composition layer.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using Alrinor.Sprout.Core.Modularity;

    [SproutModule("Alrinor.Sprout.Windows.Controls.GraphicalView")]
    [ModuleCompositionLayer(CompositionLayer.Default)]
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
