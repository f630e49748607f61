namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Workspace;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The <see cref="TimeSeriesPointParameters"/> class represents the parameters passed to 
    /// Time Series Command.
    /// </summary>
    public sealed class TimeSeriesPointParameters : GenericCommandParameters
    {
        /// <summary>
        /// Create <see cref="TimeSeriesPointParameters"/> instances. 
        /// </summary>
        private static readonly Lazy<object> ConverterField =
            new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// container to store selected references.
        /// </summary>
        private readonly List<ObjectProvider<ITechnicalPoint>> references;

        /// <summary>
        /// container to store selected technical points.
        /// </summary>
        private readonly List<ObjectProvider<ITechnicalPoint>> technicalPoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSeriesPointParameters"/> class, with the document context.
        /// </summary>
        /// <param name="documentContext"> The document context. </param>
        /// <param name="references"> The selected references. </param>
        /// <param name="technicalPoints"> The selected TechnicalPoints. </param>
        public TimeSeriesPointParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<ITechnicalPoint>> references, IEnumerable<ObjectProvider<ITechnicalPoint>> technicalPoints)
            : base(documentContext)
        {
            // Both lists always exist, so the getters never return null; a null argument becomes
            // an empty list.
            this.references = new List<ObjectProvider<ITechnicalPoint>>();
            this.technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            if (references != null)
            {
                // The input is copied now, so a lazy query such as the one from Convert runs once
                // here and later changes to the source are not seen.
                this.references.AddRange(references);
            }

            if (technicalPoints != null)
            {
                this.technicalPoints.AddRange(technicalPoints);
            }
        }

        /// <summary>
        /// Gets Converter.
        /// </summary>
        public static object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets selected references.
        /// </summary>
        public IEnumerable<ObjectProvider<ITechnicalPoint>> References
        {
            // The internal list is returned as IEnumerable, so a caller that casts it back to a
            // list could change it.
            get { return this.references; }
        }

        /// <summary>
        /// Gets Selected technical Points.
        /// </summary>
        public IEnumerable<ObjectProvider<ITechnicalPoint>> TechnicalPoints
        {
            get { return this.technicalPoints; }
        }

        /// <summary>
        /// Converts an object array to this command parameter.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns><see cref="TimeSeriesPointParameters"/> instances. </returns>
        private static object Convert(object values)
        {
            // All three slots are required, in this order: document context, references, technical
            // points. The cast assumes an object array.
            if (((object[])values).Length < 3)
            {
                return null;
            }

            IDocumentContext documentContext = ((object[])values)[0] as IDocumentContext;
            if (documentContext == null)
            {
                return null;
            }

            // An empty collection is accepted and gives an empty list; only a missing or
            // non-enumerable value returns null.
            IEnumerable<object> sourceObjects = ((object[])values)[1] as IEnumerable<object>;
            if (sourceObjects == null)
            {
                return null;
            }

            IEnumerable<object> technicalPointsSource = ((object[])values)[2] as IEnumerable<object>;

            if (technicalPointsSource == null)
            {
                return null;
            }

            // Items that TryCreate cannot turn into a provider are dropped silently, so the result
            // may hold fewer items than were selected, or none.
            return new TimeSeriesPointParameters(
                documentContext,
                sourceObjects.Select(ObjectProvider<ITechnicalPoint>.TryCreate)
                .Where(domainObjectProvider => domainObjectProvider != null), technicalPointsSource
                .Select(ObjectProvider<ITechnicalPoint>.TryCreate)
                .Where(domainObjectProvider => domainObjectProvider != null));
        }
    }
}
