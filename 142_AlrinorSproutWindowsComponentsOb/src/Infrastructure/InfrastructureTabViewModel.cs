/*
 * Exposes the tree builder's root containers as grids for the infrastructure tab. From them it
 * derives whether the tab has items and whether road stakeout and survey are enabled. These flags
 * are computed on each read, so the handler below raises their change notifications when it runs.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
	using System;
	using System.Linq;
	using Alrinor.Sprout.Windows.Components.ObjectInspector.ViewModels;

	public sealed partial class InfrastructureTabViewModel : TabViewModelBase
	{
		#region Private fields

		private readonly InfrastructureTreeBuilder treeBuilder;

		#endregion

		public RootContainerViewModel AlignmentGrid => this.treeBuilder.AlignmentRoot;

		public RootContainerViewModel CrossSectionTemplateGrid => this.treeBuilder.CrossSectionTemplateRoot;

		public override bool HasItems => this.AlignmentGrid.HasItems || this.RoadGrid.HasItems || this.RoadSurveyGrid.HasItems || this.StakeoutGrid.HasItems || this.CrossSectionTemplateGrid.HasItems;

		/// <summary>
		/// True when at least one stakeout child has items; a node with no children gives false.
		/// </summary>
		public bool IsRoadStakeoutEnabled => this.treeBuilder.StakeoutNode.Children.Any(x => x.HasItems);

		public bool IsRoadSurveyEnabled => this.treeBuilder.RoadSurveyNode.Children.Any(x => x.HasItems);

		public RootContainerViewModel RoadGrid => this.treeBuilder.RoadRoot;

		public RootContainerViewModel RoadSurveyGrid => this.treeBuilder.RoadSurveyRoot;

		public RootContainerViewModel StakeoutGrid => this.treeBuilder.StakeoutRoot;

		private void ProcessingTreeBuilderTreeCreatedOrUpdated(object sender, EventArgs e)
		{
			this.NotifyOfPropertyChange(() => this.IsRoadStakeoutEnabled);
			this.NotifyOfPropertyChange(() => this.IsRoadSurveyEnabled);
		}
	}
}
