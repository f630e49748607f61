namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
    using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
    using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

    /// <summary>
    /// The tab's constructor: it keeps its tree builder and shows the builder's roots as its items, in the builder's order.
    /// </summary>
    public sealed partial class InfrastructureTabViewModel
    {
        internal InfrastructureTabViewModel(InfrastructureTreeBuilder treeBuilder)
            : base(Resources.Infrastructure, treeBuilder)
        {
            this.treeBuilder = treeBuilder;
            this.Items.AddRange(new[] { treeBuilder.AlignmentRoot, treeBuilder.RoadRoot, treeBuilder.RoadSurveyRoot, treeBuilder.StakeoutRoot, treeBuilder.CrossSectionTemplateRoot });
        }
    }
}
