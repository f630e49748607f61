namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    internal sealed partial class LevelTabViewModel
    {
        internal LevelTabViewModel(LevelTreeBuilder treeBuilder)
            : base(Resources.Level, treeBuilder)
        {
            this.treeBuilder = treeBuilder;
            this.Items.AddRange(treeBuilder.Roots);
        }
    }
}
