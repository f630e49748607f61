/*
 * Adds a constructor taking a composition layer and a module count; the layer-only constructor
 * runs before the count is stored.
 */
namespace Alrinor.Sprout.Core.Modularity
{
    public partial class CompositionLayerEventArgs
    {
        public CompositionLayerEventArgs(CompositionLayer compositionLayer, int modulesCount)
            : this(compositionLayer)
        {
            this.ModulesCount = modulesCount;
        }
    }
}
