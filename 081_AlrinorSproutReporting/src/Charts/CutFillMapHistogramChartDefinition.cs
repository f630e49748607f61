/*
 * Wraps a cut/fill map as an IChartDefinition for a histogram chart and exposes it through a
 * read-only property.
 */
namespace Alrinor.Sprout.Reporting.Charts
{
	using Alrinor.Sprout.Dom.Features;

	/// <summary>
	/// CutFill map histogram chart definition.
	/// </summary>
	public sealed class CutFillMapHistogramChartDefinition : IChartDefinition
	{
		#region Fields

		private readonly ICutFillMap cutFillMap;

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Keeps the reference it is given, including null, without checking it.
		/// </summary>
		public CutFillMapHistogramChartDefinition(ICutFillMap cutFillMap)
		{
			this.cutFillMap = cutFillMap;
		}

		#endregion

		#region Public Properties

		public ICutFillMap CutFillMap
		{
			get
			{
				return this.cutFillMap;
			}
		}

		#endregion
	}
}
