namespace Alrinor.Sprout.Reporting.Charts
{
	using Alrinor.Sprout.Dom.Features;

	/// <summary>
	/// Comparison map histogram chart definition.
	/// </summary>
	public sealed class ComparisonMapHistogramChartDefinition : IChartDefinition
	{
		#region Fields

		/// <summary>
		/// This field is never assigned here, so ComparisonMap always returns null.
		/// </summary>
		private readonly IComparisonMap comparisonMap;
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
