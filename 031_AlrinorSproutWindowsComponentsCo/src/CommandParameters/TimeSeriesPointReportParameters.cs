using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Analysis;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Defines the report command properties for <see cref="ITimeSeriesPointResult"/>.
    /// </summary>
    public sealed class TimeSeriesPointReportParameters : ReportCommandParameters
    {
        private readonly List<ObjectProvider<ITimeSeriesPointResult>> timeSeriesPointResults;

        /// <summary>
        /// Builds report parameters from bound values: document context, a non-empty report name,
        /// and either one result or a sequence of results at index 2.
        /// </summary>
        private static object Convert(object values) 
        {
            IDocumentContext documentContext = null;
            string reportName = null;
            List<ObjectProvider<ITimeSeriesPointResult>> timeSeriesPointResults = new List<ObjectProvider<ITimeSeriesPointResult>>();

            // At least three elements are required, and only the first three are read.
            if (((System.Array)values).Length < 3)
                return null;

            documentContext = ((object[])values)[0] as IDocumentContext;

            if (documentContext == null)
                return null;
            
            reportName = ((object[])values)[1] as string;

            // An empty report name is rejected the same way as a missing one.
            if (string.IsNullOrEmpty(reportName))
                return null;
            
            // A single result is tried first so it is not treated as a sequence.
            var itemValue = ((object[])values)[2] as ITimeSeriesPointResult;

            if (itemValue != null)
            {
                timeSeriesPointResults.Add(ObjectProvider<ITimeSeriesPointResult>.TryCreate(itemValue));
            }
            else
            {
                // Any other value at index 2, including null, leaves the list empty and the
                // parameters are still returned.
                var itemValues = ((object[])values)[2] as IEnumerable<object>;

                if (itemValues != null)
                    timeSeriesPointResults.AddRange(itemValues.Select(ObjectProvider<ITimeSeriesPointResult>.TryCreate));
            }

            return new TimeSeriesPointReportParameters(documentContext, reportName, timeSeriesPointResults);
        }

        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Forces the lazy value during static initialization, so the converter exists as soon as
        /// the type is first used.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of <see cref="TimeSeriesPointReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context where to perform the command.</param>
        /// <param name="reportName">The name of the report.</param>
        /// <param name="timeSeriesPointResults">The time series point results object providers</param>
        public TimeSeriesPointReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<ITimeSeriesPointResult>> timeSeriesPointResults)
            : base(documentContext, reportName)
        {
            // Copies into a private list so later changes to the caller's sequence do not reach
            // these parameters; a null sequence gives an empty list.
            this.timeSeriesPointResults = new List<ObjectProvider<ITimeSeriesPointResult>>();

            if (timeSeriesPointResults != null)
            {
                this.timeSeriesPointResults.AddRange(timeSeriesPointResults);
            }
        }    

        /// <summary>
        /// Gets the converter instance.
        /// </summary>
        public static object Converter
        {
            get
            {
                return converter;
            }
        }

        /// <summary>
        /// Gets the time series point results object providers
        /// </summary>
        public IEnumerable<ObjectProvider<ITimeSeriesPointResult>> TimeSeriesPointResults
        {
            // Returns the internal list typed as IEnumerable, so a caller that casts it back to a
            // list can still modify it.
            get
            {
                return timeSeriesPointResults;
            }
        }
    }
}
