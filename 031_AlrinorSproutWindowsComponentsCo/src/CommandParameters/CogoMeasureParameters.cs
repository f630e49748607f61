using Alrinor.Sprout.Geometry.Contracts;
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Measure parameters carrying only the document context.
    /// </summary>
    public sealed class CogoMeasureParameters : BaseCommandParameters
    {
        /// <summary>
        /// Neither point is assigned in the shown code, so both remain null.
        /// </summary>
        private readonly IPoint3 endPoint;
        private readonly IPoint3 startPoint;

        public CogoMeasureParameters(IDocumentContext documentContext) : base(documentContext)
        {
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
