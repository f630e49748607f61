/*
 * Pairs a time series point kernel result with a chart kind as one IChartDefinition, letting one
 * kernel result back several chart variants that differ only in ChartKind.
 */
namespace Alrinor.Sprout.Reporting.Charts
{
	using Alrinor.Sprout.Dom.Analysis;

	/// <summary>
	/// Time series chart definition.
	/// </summary>
	public sealed class TimeSeriesPointChartDefinition : IChartDefinition
	{
		#region Constructors and Destructors

		/// <summary>
		/// Both values are stored unchecked and never change after construction.
		/// </summary>
		public TimeSeriesPointChartDefinition(ITimeSeriesPointKernelResult kernelResult, TimeSeriesPointChartKind chartKind)
		{
			this.kernelResult = kernelResult;
			this.chartKind = chartKind;
		}

		#endregion

		#region Public Properties

		public TimeSeriesPointChartKind ChartKind
		{
			get
			{
				return this.chartKind;
			}
		}

		public ITimeSeriesPointKernelResult KernelResult
		{
			get
			{
				return this.kernelResult;
			}
		}

		#endregion

		#region Fields

		private readonly TimeSeriesPointChartKind chartKind;
		private readonly ITimeSeriesPointKernelResult kernelResult;

		#endregion
	}
}
