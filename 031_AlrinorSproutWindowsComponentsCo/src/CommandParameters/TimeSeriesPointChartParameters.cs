using Alrinor.Sprout.Dom.Analysis;
using System;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Defines the chart command properties for <see cref="ITimeSeriesPointResult"/>.
    /// </summary>
    public sealed class TimeSeriesPointChartParameters : BaseCommandParameters
    {
        /// <summary>
        /// Both results are fixed at construction; there are no setters.
        /// </summary>
        private readonly ITimeSeriesPointKernelResult timeSeriesPointKernelResult;
        private readonly ITimeSeriesPointResult timeSeriesPointResult;

        /// <summary>
        /// Initializes a new instance of <see cref="TimeSeriesPointChartParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context where to perform the command.</param>
        /// <param name="timeSeriesPointResult">The time series point result</param>
        /// <param name="timeSeriesPointKernelResult">The time series point kernel result</param>
        public TimeSeriesPointChartParameters(IDocumentContext documentContext, ITimeSeriesPointResult timeSeriesPointResult, ITimeSeriesPointKernelResult timeSeriesPointKernelResult) 
            : base(documentContext)
        {
            // The point result is required, but the kernel result may be null and is stored as
            // given.
            this.timeSeriesPointResult = timeSeriesPointResult ?? throw new ArgumentNullException(nameof(timeSeriesPointResult));
            this.timeSeriesPointKernelResult = timeSeriesPointKernelResult;
        }    

        /// <summary>
        /// Gets the time series point kernel result
        /// </summary>
        public ITimeSeriesPointKernelResult TimeSeriesPointKernelResult
        {
            get
            {
                return timeSeriesPointKernelResult;
            }
        }

        /// <summary>
        /// Gets the time series point result
        /// </summary>
        public ITimeSeriesPointResult TimeSeriesPointResult
        {
            get
            {
                return timeSeriesPointResult;
            }
        }
    }
}
