using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.CoordinateSystems.Transformations;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameters of a command that creates a transformation sets report.
    /// </summary>
    /// <remarks>If no transformation set is provided in the parameters of the command, the report will 
    /// default to using all transformation sets of the design.</remarks>
    public sealed class TransformationSetsReportParameters : ReportCommandParameters
    {
        #region Private Fields

        /// <summary>
        /// The converter is created once and shared by all bindings, so Convert must not depend on
        /// instance state.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        private readonly List<ObjectProvider<ITransformationSet>> transformationSets;
        private static readonly object converter = ConverterField.Value;

        #endregion

        #region Public Constructors

        public TransformationSetsReportParameters(IDocumentContext documentContext, string reportName) : this(documentContext, reportName, null)
        { }

        public TransformationSetsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<ITransformationSet>> domainObjectProviders) : base(documentContext, reportName)
        {
            // The list is never null; an empty list means no selection was made and the report
            // falls back to all transformation sets of the design.
            this.transformationSets = new List<ObjectProvider<ITransformationSet>>();
            if (domainObjectProviders != null)
            {
                // Providers are copied, so later changes to the caller's sequence do not alter
                // these parameters.
                this.transformationSets.AddRange(domainObjectProviders);
            }
        }

        #endregion

        #region Public Properties

        public static object Converter => converter;
        public IEnumerable<ObjectProvider<ITransformationSet>> TransformationSets => this.transformationSets;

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

            // In some cases no transformation sets are provided. Currently this case only happens for 
            // reports requested via the entity table. In this case the report will include all available transformation sets
            if (values.Length == 2)
                return new TransformationSetsReportParameters(documentContext, reportName);

            // A third value that is not an enumerable of objects is treated as no selection rather
            // than as an error.
            var transformationSets = values[2] as IEnumerable<object>;   
            if (transformationSets == null)
                return new TransformationSetsReportParameters(documentContext, reportName);

            // Items that cannot be wrapped are dropped, so a selection of three where one fails to
            // wrap yields two providers.
            var providers = transformationSets.Select(ObjectProvider<ITransformationSet>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
            // In some cases the box is checked but no transformation set was found.
            if (providers.Count == 0)
                return new TransformationSetsReportParameters(documentContext, reportName);

            // Only reached with at least one provider, so an empty list here always means all
            // sets.
            return new TransformationSetsReportParameters(documentContext, reportName, providers);
        }

        #endregion
    }
}
