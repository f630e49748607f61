using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    /// <summary>
    /// The constructor the features tree calls: the builder fills the given category node with the point tree.
    /// </summary>
    internal partial class PointTreeBuilder
    {
        public PointTreeBuilder(CategoryContainerNodeViewModel pointNode)
        {
            this.pointNode = pointNode;
            this.pointRootSyncLock = new object();
        }
    }
}
