namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class ImagingTabViewModel
    {
        internal ImagingTabViewModel(ImagingTreeBuilder treeBuilder)
            : base(Resources.Imaging, treeBuilder)
        {
            this.imagingTreeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
