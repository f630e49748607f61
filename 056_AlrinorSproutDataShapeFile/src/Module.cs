/*
 * Declares a module under this library's name at the default composition layer; its initialize and
 * uninitialize hooks do nothing.
 */
using Alrinor.Sprout.Core.Modularity;


namespace Alrinor.Sprout.Data.ShapeFile
{
    [SproutModule("Alrinor.Sprout.Data.ShapeFile")]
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
