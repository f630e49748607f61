/*
 * Wraps a comparison map as an IChartDefinition so it can be passed along as a histogram chart
 * request, exposing the map read-only.
 */
namespace Alrinor.Sprout.Reporting.Charts
{
	using Alrinor.Sprout.Dom.Features;

	/// <summary>
	/// Comparison map histogram chart definition.
	/// </summary>
	public sealed class ComparisonMapHistogramChartDefinition : IChartDefinition
	{
		#region Fields

		private readonly IComparisonMap comparisonMap;
		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Stores the map as given; a null argument is not rejected here.
		/// </summary>
		public ComparisonMapHistogramChartDefinition(IComparisonMap comparisonMap)
		{
			this.comparisonMap = comparisonMap;
		}

		#endregion

		#region Public Properties

		public IComparisonMap ComparisonMap
		{
			get
			{
				return this.comparisonMap;
			}
		}

		#endregion
	}
}
