using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Provides command parameters for a command that creates gnssplannings report.
    /// </summary>
    public sealed class GNSSPlanningsReportParameters : ReportCommandParameters
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the field that
        /// reads its Value.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Never null. It is empty when no plannings were supplied.
        /// </summary>
        private readonly List<ObjectProvider<IGNSSPlanning>> gnssPlannings;

        /// <summary>
        /// Forces the lazy value at type initialization, so all bindings share one converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSPlanningsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        public GNSSPlanningsReportParameters(IDocumentContext documentContext, string reportName)
            : this(documentContext, reportName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GNSSPlanningsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        /// <param name="domainObjectProviders">The GNSSPlannings to use to create the report.</param>
        public GNSSPlanningsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<IGNSSPlanning>> domainObjectProviders)
            : base(documentContext, reportName)
        {
            // The caller's sequence is copied into a list owned here. A null sequence gives an
            // empty list.
            this.gnssPlannings = new List<ObjectProvider<IGNSSPlanning>>();
            if (domainObjectProviders != null)
            {
                this.gnssPlannings.AddRange(domainObjectProviders);
            }
        }

        /// <summary>
        /// The converter for converting the command parameters into a report.
        /// </summary>
        public static object Converter => converter;

        /// <summary>
        /// Gets the GNSS plannings to use to create the report.
        /// </summary>
        public IEnumerable<ObjectProvider<IGNSSPlanning>> GNSSPlannings => this.gnssPlannings;

        /// <summary>
        /// Maps bound values: [0] document context, [1] report name, optional [2] item sequence,
        /// and extra entries are ignored. Null means the inputs are not usable.
        /// </summary>
        private static object Convert(object[] values)
        {
            // The context and the name are both required, so fewer than two values yields null.
            if (values.Length <= 1)
            {
                return null;
            }

            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            // The second value, i.e. the report name, mustn't be null or empty.
            var reportName = values[1] as string;
            if (string.IsNullOrEmpty(reportName))
            {
                return null;
            }

            if (values.Length == 2)
            {
                return new GNSSPlanningsReportParameters(documentContext, reportName);
            }

            // The third value should be an IEnumerable of object args. The args are supposed to be "adaptable" objects to GNSS planning.
            var domainObjects = values[2] as IEnumerable<object>;

            // Since u cant't create a gnssplanninglist report out of nothing, it will come always the object(s) (gnssplanning(s)).
            if (domainObjects == null)
            {
                // A value that is not a reference-type sequence fails the cast and is handled like
                // an absent sequence.
                return new GNSSPlanningsReportParameters(documentContext, reportName);
            }

            // Items that do not adapt to a GNSS planning give null from TryCreate and are removed.
            // For example, five inputs with four adaptable give four providers.
            var gnssPlannings = domainObjects.Select(ObjectProvider<IGNSSPlanning>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
            if (gnssPlannings.Count == 0)
            {
                // Same outcome as the two-argument constructor: a report with no plannings.
                return new GNSSPlanningsReportParameters(documentContext, reportName);
            }

            return new GNSSPlanningsReportParameters(documentContext, reportName, gnssPlannings);
        }
    }
}
