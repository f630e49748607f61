/*
 * Builds the parameters for a report over a set of features, adding a feature list to the document
 * context and report name kept by the base class. A static converter wraps Convert, which reads
 * the context, the report name and an optional sequence of objects from an object array. Each
 * object in that sequence is turned into a feature provider where possible.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
// ReSharper disable RedundantNameQualifier
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Markup;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Workspace;

    public sealed class FeaturesReportParameters : ReportCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new(static () => new GenericOneWayConverter(Convert));

        private static readonly object ConverterInstance = ConverterField.Value;

        private readonly List<ObjectProvider<IFeature>> features;

        public FeaturesReportParameters(IDocumentContext documentContext, string reportName)
            : this(documentContext, reportName, null)
        {
        }

        public FeaturesReportParameters(
            IDocumentContext documentContext,
            string reportName,
            IEnumerable<ObjectProvider<IFeature>> domainObjectProviders)
            : base(documentContext, reportName)
        {
            // A null sequence, as the two-argument constructor passes, yields an empty Features
            // list.
            this.features = new List<ObjectProvider<IFeature>>();

            if (domainObjectProviders is not null)
            {
                this.features.AddRange(domainObjectProviders);
            }
        }

        public static object Converter => ConverterInstance;

        public IEnumerable<ObjectProvider<IFeature>> Features => this.features;

        private static object Convert(object[] values)
        {
            // Fewer than two entries, a missing context, or a null or empty report name each give
            // null rather than an instance.
            if (values.Length > 1)
            {
                var documentContext = values[0] as IDocumentContext;
                if (documentContext is null)
                {
                    return null;
                }

                var reportName = values[1] as string;
                if (string.IsNullOrEmpty(reportName))
                {
                    return null;
                }

                if (values.Length == 2)
                {
                    return new FeaturesReportParameters(documentContext, reportName);
                }

                // Only the third entry is read, so entries after it are ignored; a third entry
                // that is not a sequence of objects gives a report with no features.
                if (values[2] is not IEnumerable<object> featureValues)
                {
                    return new FeaturesReportParameters(documentContext, reportName);
                }

                // Each object goes through TryCreate and null results are dropped, so objects it
                // cannot turn into a feature provider are left out.
                var domainObjectProviders = featureValues
                    .Select(ObjectProvider<IFeature>.TryCreate)
                    .Where(static domainObjectProvider => domainObjectProvider is not null)
                    .ToList();

                if (domainObjectProviders.Count == 0)
                {
                    return new FeaturesReportParameters(documentContext, reportName);
                }

                return new FeaturesReportParameters(documentContext, reportName, domainObjectProviders);
            }

            return null;
        }
    }
}
