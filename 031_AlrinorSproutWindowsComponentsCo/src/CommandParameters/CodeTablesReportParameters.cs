using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Provides command parameters for a command that creates a codetables report.
    /// </summary>
    public sealed class CodeTablesReportParameters : ReportCommandParameters
    {
        /// <summary>
        /// Static initializers run in textual order, so this field must stay above the field that
        /// reads its Value.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Never null. It is empty when no code tables were supplied.
        /// </summary>
        private readonly List<ObjectProvider<ICodeTable>> codeTables;

        /// <summary>
        /// Forces the lazy value at type initialization, so all bindings share one converter.
        /// </summary>
        private static readonly object converter = ConverterField.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTablesReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        public CodeTablesReportParameters(IDocumentContext documentContext, string reportName)
            : this(documentContext, reportName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTablesReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">Name of the report to create.</param>
        /// <param name="domainObjectProviders">The codeTables to use to create the report.</param>
        public CodeTablesReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<ICodeTable>> domainObjectProviders)
            : base(documentContext, reportName)
        {
            // The caller's sequence is copied, so later changes to it are not seen. A null
            // sequence gives an empty list.
            this.codeTables = new List<ObjectProvider<ICodeTable>>();
            if (domainObjectProviders != null)
            {
                this.codeTables.AddRange(domainObjectProviders);
            }
        }

        /// <summary>
        /// The converter for converting the command parameters into a report.
        /// </summary>
        public static object Converter => converter;

        /// <summary>
        /// Gets the code tables to use to create the report.
        /// </summary>
        public IEnumerable<ObjectProvider<ICodeTable>> CodeTables => this.codeTables;

        /// <summary>
        /// Maps bound values: [0] document context, [1] report name, optional [2] item sequence,
        /// and later entries are ignored. Null signals unusable input.
        /// </summary>
        private static object Convert(object[] values)
        {
            // The context and the name are both required, so one value or none yields null.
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
                return new CodeTablesReportParameters(documentContext, reportName);
            }

            // The third value should be an IEnumerable of object args. The args are supposed to be "adaptable" objects to code table.
            var domainObjects = values[2] as IEnumerable<object>;

            // Since u cant't create a codetableslist report out of nothing, it will come always the object(s) (codetable(s)).
            if (domainObjects == null)
            {
                // A value that is not a reference-type sequence fails the cast and falls back to
                // parameters with no code tables.
                return new CodeTablesReportParameters(documentContext, reportName);
            }

            // Items that do not adapt to a code table give null from TryCreate and are filtered
            // out. For example, two inputs with none adaptable give an empty list.
            var codeTables = domainObjects.Select(ObjectProvider<ICodeTable>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
            if (codeTables.Count == 0)
            {
                // Equivalent to passing an empty list, because the report then has no code tables.
                return new CodeTablesReportParameters(documentContext, reportName);
            }

            return new CodeTablesReportParameters(documentContext, reportName, codeTables);
        }
    }
}
