using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameters of a command that creates a setups report.
    /// </summary>
    /// <remarks>If no setup is provided in the parameters of the command, the report will 
    /// default to using all setups of the design.</remarks>
    public sealed class SetupsReportParameters : ReportCommandParameters
    {
        #region Private Fields

        /// <summary>
        /// The converter is created once and shared by all bindings, so Convert must not depend on
        /// instance state.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        private readonly List<ObjectProvider<ISetup>> setups;
        private static readonly object converter = ConverterField.Value;

        #endregion

        #region Public Constructors

        public SetupsReportParameters(IDocumentContext documentContext, string reportName) : this(documentContext, reportName, null)
        { }

        public SetupsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<ISetup>> domainObjectProviders) : base(documentContext, reportName)
        {
            // The list is never null; an empty list means no selection and makes the report cover
            // all setups of the design.
            this.setups = new List<ObjectProvider<ISetup>>();
            if (domainObjectProviders != null)
            {
                // Providers are copied, so later changes to the caller's sequence do not affect
                // these parameters.
                this.setups.AddRange(domainObjectProviders);
            }
        }

        #endregion

        #region Public Properties

        public static object Converter => converter;
        public IEnumerable<ObjectProvider<ISetup>> Setups => this.setups;

        #endregion

        #region Private Members

        private static object Convert(object[] values)
        {
            // At least the document context and report name are needed; with fewer values no
            // parameters are produced.
            if (values.Length <= 1) return null;
            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null) return null;

            var reportName = values[1] as string;
            if (string.IsNullOrEmpty(reportName)) return null;

            // In some cases no Setups are provided. Currently this case only happens for 
            // reports requested via the entity table. In this case the report will include all available Setups
            if (values.Length == 2)
                return new SetupsReportParameters(documentContext, reportName);

            // A third value that is not an enumerable of objects falls back to all setups instead
            // of failing.
            var setups = values[2] as IEnumerable<object>;
            if (setups == null)
                return new SetupsReportParameters(documentContext, reportName);

            // Items that cannot be wrapped are skipped; if every item is skipped, the check below
            // falls back to all setups.
            var providers = setups.Select(ObjectProvider<ISetup>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
            // In some cases the box is checked but no Setup was found.
            if (providers.Count == 0)
                return new SetupsReportParameters(documentContext, reportName);

            return new SetupsReportParameters(documentContext, reportName, providers);
        }

        #endregion
    }
}
