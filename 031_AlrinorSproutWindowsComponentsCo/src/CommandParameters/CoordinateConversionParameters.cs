/*
 * Coordinate conversion parameters: a document context plus a list of technical points, built
 * directly or through the static one-way converter from bound values. The converter is created
 * once, at type initialization, and is shared.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CoordinateConversionParameters : BaseCommandParameters
    {
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        private readonly List<ITechnicalPoint> technicalPoints;

        /// <summary>
        /// Static initializers run in declaration order, so ConverterField is already set when this
        /// line reads its Value; if the two were swapped, it would still be null here.
        /// </summary>
        private static readonly object ConverterInstance = ConverterField.Value;

        public CoordinateConversionParameters(IDocumentContext documentContext, IEnumerable<ITechnicalPoint> technicalPoints) :
          base(documentContext)
        {

            // A null sequence yields an empty list, so TechnicalPoints is never null.
            this.technicalPoints = new List<ITechnicalPoint>();
            if (technicalPoints != null)
            {
                this.technicalPoints.AddRange(technicalPoints);
            }
        }

        public static object Converter
        {
            get
            {
                return ConverterInstance;
            }
        }

        public IList<ITechnicalPoint> TechnicalPoints
        {
            get
            {
                return technicalPoints;
            }
        }

        /// <summary>
        /// Builds the parameters from the bound values: the document context
        /// and, optionally, the technical points.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <returns>The parameters, or null if no document context is given.</returns>
        private static object Convert(object values)
        {
            if (((object[])values).Length < 1)
            {
                return null;
            }

            var ctx = ((object[])values)[0] as IDocumentContext;

            if (ctx == null)
            {
                return null;
            }

            // Points are read only when exactly two values arrive: [ctx, points] copies the
            // points, while [ctx] or [ctx, points, x] gives an empty list.
            var points = ((object[])values).Length == 2 ? ((object[])values)[1] as IEnumerable<ITechnicalPoint> : null;

            return new CoordinateConversionParameters(ctx, points);
        }
    }
}
