/*
 * Builds the parameters for a report over technical points, from a document context, a report name
 * and optional point providers. A static one-way converter turns an array of values into an
 * instance, or into null when the values cannot form one. Each constructor path fills a private
 * list, so TechnicalPoints is empty rather than null when no providers are given.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// Represents parameters for a report that contains points.
    /// </summary>
    public sealed class PointsReportParameters : ReportCommandParameters
    {
        private static readonly object converter;
        /// <summary>
        /// Creation is deferred through Lazy, but the static constructor reads Value at once, so
        /// the converter exists as soon as the type is initialized.
        /// </summary>
        private static readonly System.Lazy<object> converterField = new System.Lazy<object>(() => new GenericOneWayConverter(Convert));
        private readonly List<ObjectProvider<ITechnicalPoint>> technicalPoints;

        #region CONSTRUCTORS

        static PointsReportParameters()
        {
            // Static field initializers run before this body, so converterField is already
            // assigned when its Value is read here.
            converter = converterField.Value;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">The report name.</param>
        public PointsReportParameters(IDocumentContext documentContext, string reportName)
            : this(documentContext, reportName, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PointsReportParameters"/> class.
        /// </summary>
        /// <param name="documentContext">The document context.</param>
        /// <param name="reportName">The report name.</param>
        /// <param name="domainObjectProviders">The domain objects.</param>
        public PointsReportParameters(IDocumentContext documentContext, string reportName, IEnumerable<ObjectProvider<ITechnicalPoint>> domainObjectProviders)
            : base(documentContext, reportName)
        {
            // The list is always created, even for null providers, so callers can enumerate
            // TechnicalPoints without a null check.
            this.technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            if (domainObjectProviders != null)
            {
                // AddRange enumerates the sequence now, so later changes to the caller's
                // enumerable are not seen by this instance.
                this.technicalPoints.AddRange(domainObjectProviders);
            }
        }

        #endregion // CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        /// Gets the converter.
        /// </summary>
        public static object Converter
        {
            get
            {
                return converter;
            }
        }

        /// <summary>
        /// Gets an enumeration of technical points.
        /// </summary>
        public IEnumerable<ObjectProvider<ITechnicalPoint>> TechnicalPoints
        {
            get
            {
                return this.technicalPoints;
            }
        }

        #endregion // PROPERTIES

        #region METHODS

        private static object Convert(object[] values)
        {
            switch (values.Length)
            {
                // Both a document context and a report name are required, so fewer than two values
                // cannot form parameters.
                case 0:
                case 1:
                    return null;
                case 2:
                    var documentContext1 = values[0] as IDocumentContext;
                    if (documentContext1 == null)
                    {
                        return null;
                    }

                    var reportName1 = values[1] as string;
                    // A missing, non-string or empty name rejects the whole conversion.
                    if (string.IsNullOrEmpty(reportName1))
                    {
                        return null;
                    }

                    return new PointsReportParameters(documentContext1, reportName1);
                // Three or more values: only indexes 0 to 2 are read, and any later values are
                // ignored.
                default:
                    var documentContext2 = values[0] as IDocumentContext;
                    if (documentContext2 == null)
                    {
                        return null;
                    }

                    var reportName2 = values[1] as string;
                    if (string.IsNullOrEmpty(reportName2))
                    {
                        return null;
                    }

                    var domainObjects = values[2] as IEnumerable<object>;
                    if (domainObjects == null)
                    {
                        // A missing or non-enumerable third value is not an error; it gives
                        // parameters with no points.
                        return new PointsReportParameters(documentContext2, reportName2);
                    }

                    // Items for which TryCreate returns null are dropped, so three items with one
                    // null result give a list of two.
                    var objectProviders = domainObjects.Select(ObjectProvider<ITechnicalPoint>.TryCreate).Where(domainObjectProvider => domainObjectProvider != null).ToList();
                    if (objectProviders.Count == 0)
                    {
                        // When no item yields a provider, the result matches the two-value case.
                        return new PointsReportParameters(documentContext2, reportName2);
                    }

                    return new PointsReportParameters(documentContext2, reportName2, objectProviders);
            }
        }

        #endregion // METHODS
    }
}
