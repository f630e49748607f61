using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Represents the parameters for showing the Properties of a <see cref="GNSSProcessingResult"/>.
    /// </summary>
    public sealed class GNSSProcessingResultParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Initializes an instance of the <see cref="GNSSProcessingResultParameters"/> class.
        /// </summary>
        /// <param name="gnssProcessingResult">A non-null reference to an <see cref="ObjectProvider{GNSSProcessingResult}"/>.</param>
        public GNSSProcessingResultParameters(ObjectProvider<GNSSProcessingResult> gnssProcessingResult)
            : this(gnssProcessingResult, null)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="GNSSProcessingResultParameters"/> class.
        /// </summary>
        /// <param name="gnssProcessingResult">A non-null reference to an <see cref="ObjectProvider{GNSSProcessingResult}"/>.</param>
        /// <param name="documentContext">A nullable reference to an <see cref="IDocumentContext"/>.</param>
        public GNSSProcessingResultParameters(ObjectProvider<GNSSProcessingResult> gnssProcessingResult, IDocumentContext documentContext)
            : this(gnssProcessingResult, null, documentContext)
        { }

        /// <summary>
        /// Selection-based path: GNSSProcessingResult and GNSSPositions are left null, and neither
        /// argument is checked.
        /// </summary>
        public GNSSProcessingResultParameters(IEnumerable<IDomainItemViewModel> domainItemViewModels, IDocumentContext documentContext)
        {
            this.DomainItemViewModels = domainItemViewModels;
            this.DocumentContext = documentContext;
        }

        /// <summary>
        /// Initializes an instance of the <see cref="GNSSProcessingResultParameters"/> class.
        /// </summary>
        /// <param name="gnssProcessingResult">A non-null reference to an <see cref="ObjectProvider{GNSSProcessingResult}"/>.</param>
        /// <param name="gnssPositions">A non-null reference to a collection of <see cref="ObjectProvider{GNSSPosition}"/>.</param>
        /// <param name="documentContext">A nullable reference to an <see cref="IDocumentContext"/>.</param>
        public GNSSProcessingResultParameters(ObjectProvider<GNSSProcessingResult> gnssProcessingResult, IEnumerable<ObjectProvider<GNSSPosition>> gnssPositions, IDocumentContext documentContext)
        {
            this.GNSSProcessingResult = gnssProcessingResult;
            this.GNSSPositions = gnssPositions;
            this.DocumentContext = documentContext;
        }

        /// <summary>
        /// One-way <see cref="IValueConverter"/> singleton.
        /// </summary>
        public static object Converter => ConverterField.Value;

        /// <summary>
        /// Gets, sets the DocumentContext
        /// </summary>
        public IDocumentContext DocumentContext { get; set; }
        
        /// <summary>
        /// Only set by the selection constructor or by callers; Convert never fills it.
        /// </summary>
        public IEnumerable<IDomainItemViewModel> DomainItemViewModels { get; set; }

        /// <summary>
        /// Gets, sets the GNSSPositions
        /// </summary>
        public IEnumerable<ObjectProvider<GNSSPosition>> GNSSPositions { get; set; }

        /// <summary>
        /// Gets, sets the GNSSProcessingResult.
        /// </summary>
        public ObjectProvider<GNSSProcessingResult> GNSSProcessingResult { get; set; }

        /// <summary>
        /// Maps value counts as follows: one is the result, two is the result and context, three is
        /// the result, positions and context; any other count returns null.
        /// </summary>
        private static object Convert(object[] values)
        {
            // expecting one to three elements:
            ObjectProvider<GNSSProcessingResult> result;
            IEnumerable<IGNSSPosition> positions;
            IDocumentContext documentContext = null;

            switch (values.Length)
            {
                case 0:
                    {
                        return null;
                    }
                case 1:
                {
                    result = ObjectProvider<GNSSProcessingResult>.TryCreate(values[0]);
                    if (result == null)
                    {
                        return null;
                    }
                    return new GNSSProcessingResultParameters(result);
                }
                case 2:
                {
                    result = ObjectProvider<GNSSProcessingResult>.TryCreate(values[0]);
                    if (result == null)
                    {
                        return null;
                    }
                    // A second value that is not an IDocumentContext becomes a null context rather
                    // than a rejection.
                    return new GNSSProcessingResultParameters(result, values[1] as IDocumentContext);
                }
                case 3:
                    {
                        // The three-value order differs from the constructor order: positions sit
                        // at index 1 and the context at index 2.
                        positions = values[1] as IEnumerable<IGNSSPosition>;
                        result = ObjectProvider<GNSSProcessingResult>.TryCreate(values[0]);
                        documentContext = values[2] as IDocumentContext;
                        break;
                    }
                default:
                    {
                        return null;
                    }
            }

            // With three values, either a result or a position collection is enough, so the
            // parameters may carry a null result alongside positions.
            if (result == null && positions == null)
            {
                return null;
            }

            if (positions != null)
            {
                // Positions are wrapped lazily; elements TryCreate cannot wrap appear as null
                // entries when enumerated.
                return new GNSSProcessingResultParameters(result, positions.Select(ObjectProvider<GNSSPosition>.TryCreate), documentContext);
            }
            // Reached only with three values whose second value is not an IGNSSPosition
            // collection, so the result is non-null here.
            return new GNSSProcessingResultParameters(result, documentContext);
        }
    }
}
