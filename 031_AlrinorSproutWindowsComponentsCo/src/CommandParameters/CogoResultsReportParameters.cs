/*
 * Holds the parameters for a COGO results report, with an optional list of application providers,
 * and exposes a one-way converter that builds them from an object array. Convert reads the array
 * as [document context, report name, optional applications]. It returns null if there are fewer
 * than two items, the context is missing or the name is empty. Items that TryCreate turns into
 * null are dropped, and if none remain the parameters carry no applications.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Workspace;


namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public sealed class CogoResultsReportParameters : ReportCommandParameters {
	    /// <summary>
	    /// The static converter field reads this value during type initialization, so the converter
	    /// is built as soon as the type is first initialized.
	    /// </summary>
	    private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

		private readonly List<ObjectProvider<ICogoApplication>> cogoApplications;
        private static readonly object converter = ConverterField.Value;

		public CogoResultsReportParameters(IDocumentContext documentContext, string reportName) : base(documentContext, reportName) {
			cogoApplications = new List<ObjectProvider<ICogoApplication>>();
		}

		/// <summary>
		/// A null sequence is accepted and leaves the list empty, the same result as the
		/// two-argument constructor.
		/// </summary>
		public CogoResultsReportParameters (IDocumentContext documentContext,string reportName, IEnumerable<ObjectProvider<ICogoApplication>> applications) : base(documentContext, reportName) {
			cogoApplications = new List<ObjectProvider<ICogoApplication>>();

			if (applications != null) {
				cogoApplications.AddRange (applications);
			}
		}

        public static object Converter => converter;

        public IEnumerable<ObjectProvider<ICogoApplication>> CogoApplications => cogoApplications;

        /// <summary>
        /// Example: {context, "R"} gives parameters with no applications, {context, ""} gives null,
        /// and {context, "R", list} keeps only the list items that TryCreate wraps.
        /// </summary>
        private static object Convert (object values)  {
			if (((object[]) values).Length <= 1)
				return null;

            var documentContext = ((object[]) values)[0] as IDocumentContext;

            if (documentContext == null)
				return null;

            var reportName = ((object[]) values)[1] as string;

			if (string.IsNullOrEmpty(reportName))
				return null;

			if (((object[]) values).Length == 2)
				return new CogoResultsReportParameters (documentContext, reportName);

            var applications = ((object[]) values)[2] as IEnumerable<object>;

			if (applications == null)
				return new CogoResultsReportParameters (documentContext, reportName);

            var objectProviders = (from item in applications
                                   select ObjectProvider<ICogoApplication>.TryCreate(item)).Where(domainObjectProvider => domainObjectProvider != null)
                .ToList();

			if (objectProviders.Count == 0)
				return new CogoResultsReportParameters (documentContext, reportName);

			return new CogoResultsReportParameters (documentContext, reportName, objectProviders);
		}
	}
}
