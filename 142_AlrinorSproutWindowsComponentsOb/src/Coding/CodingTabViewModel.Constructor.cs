namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Coding
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class CodingTabViewModel
    {
        internal CodingTabViewModel(CodingTreeBuilder treeBuilder)
            : base(Resources.CodingTabViewModel_CodingTabViewModel_Feature_Coding, treeBuilder)
        {
            this.treeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
