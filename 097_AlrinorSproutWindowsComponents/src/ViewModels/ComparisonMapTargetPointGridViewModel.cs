using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Windows.Features;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Persistence.Contracts;


namespace Alrinor.Sprout.Windows.Components.ViewModels
{
	/// <summary>
	/// Used by ComparisonMapWindowViewModel to show Point Grid in map.
	/// </summary>
	public sealed class ComparisonMapTargetPointGridViewModel : PointGridViewModel
	{
		/// <summary>
		/// Computed on first access and cached, so repeated reads of Distance by the grid do not
		/// recompute it.
		/// </summary>
		private readonly FastLazy<double> distance;

		public ComparisonMapTargetPointGridViewModel(DomainItemViewModelContext context, ITechnicalPoint technicalPoint, IComparisonMap comparisonMap)
			: base(context, technicalPoint)
		{
			this.distance = new FastLazy<double>(() => comparisonMap.GetTargetDistance(technicalPoint));
		}

		/// <summary>Returns the target distance of the point in the comparison map.</summary>
		public double Distance
		{
			// The value is fixed after the first read and does not change with later changes to
			// the point.
			get { return this.distance.Value; }
		}
	}
}
