/*
 * Summarises one cross-section template for a grid row. The constructor passes the template to the
 * base view model and then derives two counts from its components: the number of distinct
 * materials and the total number of points. The counts are computed once here and exposed through
 * read-only properties.
 */
namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Infrastructure
{
	#region Using Directives

	using System.Linq;
	using Alrinor.Sprout.Dom.Infrastructure.Road;
	using Alrinor.Sprout.Windows.Components.ViewModels;

	#endregion

	internal sealed class CrossSectionTemplateGridViewModel : DomainItemViewModel<CrossSectionTemplate>
	{
		#region Fields

		private CrossSectionTemplate crossSectionTemplate = null;
		private int materialLayersCount = 0;
		private int nodesCount = 0;

		#endregion

		#region Constructors

		public CrossSectionTemplateGridViewModel(DomainItemViewModelContext context, CrossSectionTemplate crossSectionTemplate) :
			base(context, crossSectionTemplate)
		{
			this.SetCrossSectionTemplate(crossSectionTemplate);
		}

		#endregion

		#region Public properties

		public int MaterialLayersCount { get => this.materialLayersCount; private set => this.materialLayersCount = value; }

		public int NodesCount { get => this.nodesCount; private set => this.nodesCount = value; }

		#endregion

		#region Private methods

		private void Reset()
		{
			this.MaterialLayersCount = 0;
			this.NodesCount = 0;
		}

		private void SetCrossSectionTemplate(CrossSectionTemplate newCrossSectionTemplate)
		{
			this.crossSectionTemplate = newCrossSectionTemplate;
			// Counts are cleared first, so a null template leaves both at zero.
			this.Reset();
			if (this.crossSectionTemplate == null)
			{
				return;
			}

			// Counts distinct materials: components with materials A, A and B give 2.
			this.MaterialLayersCount = this.crossSectionTemplate.Components.GroupBy(g => g.Material).Count();
			var templates = this.crossSectionTemplate.Components;
			this.NodesCount = templates.Sum(c => c.Points.Count);
		}

		#endregion
	}
}
