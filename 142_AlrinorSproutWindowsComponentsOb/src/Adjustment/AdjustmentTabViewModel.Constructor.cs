namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Adjustment
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class AdjustmentTabViewModel
    {
        internal AdjustmentTabViewModel(AdjustmentTreeBuilder treeBuilder)
            : base(Resources.Adjustment, treeBuilder)
        {
            this.adjustmentTreeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
