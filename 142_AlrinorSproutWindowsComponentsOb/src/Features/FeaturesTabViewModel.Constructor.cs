namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Features
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class FeaturesTabViewModel
    {
        internal FeaturesTabViewModel(FeatureTreeBuilder treeBuilder)
            : base(Resources.Inspector_Features_Title, treeBuilder)
        {
            this.featureTreeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
