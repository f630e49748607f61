/*
 * Measurement parameters holding an optional start and end point alongside the document context.
 * Both points are fixed at construction and can only be read afterwards.
 */
using Alrinor.Sprout.Geometry.Contracts;
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public sealed class CogoMeasureParameters : BaseCommandParameters
    {
        /// <summary>
        /// Both points stay null when only the document context is given.
        /// </summary>
        private readonly IPoint3 endPoint;
        private readonly IPoint3 startPoint;

        public CogoMeasureParameters(IDocumentContext documentContext) : base(documentContext)
        {
        }

        /// <summary>
        /// Chains to the single-argument constructor so the context reaches the base first; neither
        /// point is checked, so either one may still be null.
        /// </summary>
        public CogoMeasureParameters(IDocumentContext documentContext, IPoint3 startPoint, IPoint3 endPoint) : this(documentContext)
        {
            this.startPoint = startPoint;
            this.endPoint = endPoint;
        }

        public IPoint3 EndPoint
        {
            get
            {
                return endPoint;
            }
        }

        public IPoint3 StartPoint
        {
            get
            {
                return startPoint;
            }
        }
    }
}
