using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameters for a Report on a GNSSProcessingResult.
    /// </summary>
    public sealed class GNSSProcessingReportParameters : ReportCommandParameters
    {
        private readonly IEnumerable<IDomainItemViewModel> domainItemViewModels;
        private readonly IEnumerable<ObjectProvider<GNSSPosition>> gnssPositions;
        private readonly ObjectProvider<GNSSProcessingResult> gnssProcessingResult;

        /// <summary>
        /// The converter is built on first use and then shared by every binding that reads
        /// Converter.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Initializes an instance of the <see cref="GNSSProcessingReportParameters" /> class.
        /// </summary>
        /// <param name="documentContext">A non-null reference to the <see cref="IDocumentContext" /> for the Report.</param>
        /// <param name="reportName">A non-null (possibly whitespace or empty) string that represents the Report Name.</param>
        /// <param name="gnssProcessingResult">A non-null reference to an <see cref="ObjectProvider{GNSSProcessingResult}" />.</param>
        public GNSSProcessingReportParameters(IDocumentContext documentContext, string reportName, ObjectProvider<GNSSProcessingResult> gnssProcessingResult)
            : this(documentContext, reportName, gnssProcessingResult, null)
        {
        }

        /// <summary>
        /// Builds parameters from selected view items only; GNSSProcessingResult and GNSSPositions
        /// stay null on this path.
        /// </summary>
        public GNSSProcessingReportParameters(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<IDomainItemViewModel> domainItemViewModels)
            : base(documentContext, reportName)
        {
            this.domainItemViewModels = domainItemViewModels;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="GNSSProcessingReportParameters" /> class.
        /// </summary>
        /// <param name="documentContext">A non-null reference to the <see cref="IDocumentContext" /> for the Report.</param>
        /// <param name="reportName">A non-null (possibly whitespace or empty) string that represents the Report Name.</param>
        /// <param name="gnssProcessingResult">A non-null reference to an <see cref="ObjectProvider{GNSSProcessingResult}" />.</param>
        /// <param name="gnssPositions">A non-null reference to a collection of <see cref="ObjectProvider{GNSSPosition}" />.</param>
        public GNSSProcessingReportParameters(IDocumentContext documentContext, string reportName, ObjectProvider<GNSSProcessingResult> gnssProcessingResult,
            IEnumerable<ObjectProvider<GNSSPosition>> gnssPositions)
            : base(documentContext, reportName)
        {
            this.gnssProcessingResult = gnssProcessingResult;
            this.gnssPositions = gnssPositions;
        }

        /// <summary>
        /// Returns null unless the bound values are the context, a non-empty report name, a
        /// processing result and optionally a position collection.
        /// </summary>
        public static object Converter => ConverterField.Value;

        public IEnumerable<IDomainItemViewModel> DomainItemViewModels => domainItemViewModels;

        /// <summary>
        /// Gets the collection of GNSSPositions
        /// </summary>
        public IEnumerable<ObjectProvider<GNSSPosition>> GNSSPositions => gnssPositions;

        /// <summary>
        /// Gets the GNSSProcessingResult.
        /// </summary>
        public ObjectProvider<GNSSProcessingResult> GNSSProcessingResult => gnssProcessingResult;

        /// <summary>
        /// True when any selected item that provides a selection extension carries a
        /// GNSSKernelResultSelectionExtension; false when no view items were supplied.
        /// </summary>
        public bool StaticAsKinematics
        {
            get
            {
                var result = false;
                if (DomainItemViewModels != null)
                {
                    result = DomainItemViewModels.OfType<ISelectionExtensionProvider>()
                        .Any(x => x.GetSelectionExtension() is GNSSKernelResultSelectionExtension);
                }

                return result;
            }
        }

        private static object Convert(object[] values)
        {
            // At least three values are required; with two or fewer there is no processing result
            // to report on.
            if (values.Length <= 2)
            {
                return null;
            }

            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            var reportName = values[1] as string;
            // Empty names are refused here although the constructors accept an empty report name.
            if (string.IsNullOrEmpty(reportName))
            {
                return null;
            }

            var gnssProcessingResult = ObjectProvider<GNSSProcessingResult>.TryCreate(values[2]);
            if (gnssProcessingResult == null)
            {
                return null;
            }

            var len = values.Length;
            if (len == 3)
            {
                return new GNSSProcessingReportParameters(documentContext, reportName, gnssProcessingResult);
            }

            // Five or more values are rejected rather than ignoring the extras.
            if (len != 4)
            {
                return null;
            }

            var gnssPositions = values[3] as IEnumerable<GNSSPosition>;
            if (gnssPositions == null)
            {
                return null;
            }

            // Select is deferred, so positions are wrapped each time GNSSPositions is enumerated,
            // and any element TryCreate cannot wrap becomes a null entry.
            return new GNSSProcessingReportParameters(documentContext, reportName,
                gnssProcessingResult, gnssPositions.Select(ObjectProvider<GNSSPosition>.TryCreate));
        }
    }
}
