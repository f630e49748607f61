namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class GNSSTabViewModel
    {
        internal GNSSTabViewModel(GNSSTreeBuilder treeBuilder)
            : base(Resources.GNSS, treeBuilder)
        {
            this.treeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
