using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Provides command parameters for a command that creates an application report.
    /// </summary>
    public sealed class ApplicationsReportParameters : ReportCommandParameters
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the field that
        /// reads its Value. If moved below, that read would hit a null field.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Never null. It is empty when no items were supplied, so readers can enumerate it without
        /// a null check.
        /// </summary>
        private readonly List<ObjectProvider<IApplication>> applications;

        /// <summary>
        /// Forces the lazy value at type initialization, so every binding shares this one converter
        /// instance.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        public ApplicationsReportParameters(IDocumentContext documentContext, string reportName)
            : this(documentContext, reportName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicationsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        /// <param name="domainObjectProviders">The applications to use to create the report.</param>
        public ApplicationsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<IApplication>> domainObjectProviders)
            : base(documentContext, reportName)
        {
            // The items are copied into a list owned by this instance, so later changes to the
            // caller's sequence are not seen. A null sequence gives an empty list.
            this.applications = new List<ObjectProvider<IApplication>>();
            if (domainObjectProviders != null)
            {
                this.applications.AddRange(domainObjectProviders);
            }
        }

        /// <summary>
        /// The converter for converting the command parameters into a report.
        /// </summary>
        public static object Converter => converter;

        /// <summary>
        /// Gets the applications to use to create the report.
        /// </summary>
        public IEnumerable<ObjectProvider<IApplication>> Applications => this.applications;

        /// <summary>
        /// Maps bound values to parameters: [0] document context, [1] report name, optional [2]
        /// item sequence, and any later entries are ignored. Null means the inputs are not usable.
        /// </summary>
        private static object Convert(object[] values)
        {
            // Both the context and the name are required, so fewer than two values cannot form
            // parameters.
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

            // Exactly two values means no item sequence is bound, which gives a report with no
            // applications.
            if (values.Length == 2)
            {
                return new ApplicationsReportParameters(documentContext, reportName);
            }

            // The third value should be an IEnumerable of object args. The args are supposed to be "adaptable" objects to application.
            var domainObjects = values[2] as IEnumerable<object>;

            // Note that currently the command parameters are only created by our UI visual components. 
            // As a consequence, we should at least have the current application.
            if (domainObjects == null)
            {
                // A value that is not a reference-type sequence fails the cast and is treated like
                // an absent sequence rather than an error.
                return new ApplicationsReportParameters(documentContext, reportName);
            }

            // Items that cannot be adapted to an application come back null from TryCreate and are
            // dropped. For example, three inputs of which one adapts give a single provider.
            var applications = domainObjects.Select(ObjectProvider<IApplication>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
            if (applications.Count == 0)
            {
                // Gives the same result as the two-argument constructor. Keeping this branch
                // separate only avoids passing an empty list.
                return new ApplicationsReportParameters(documentContext, reportName);
            }

            return new ApplicationsReportParameters(documentContext, reportName, applications);
        }
    }
}
