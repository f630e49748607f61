namespace Alrinor.Sprout.Windows.Components.ObjectInspector.TPS
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class TPSTabViewModel
    {
        internal TPSTabViewModel(TPSTreeBuilder treeBuilder)
            : base(Resources.TPS, treeBuilder)
        {
            this.treebuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
