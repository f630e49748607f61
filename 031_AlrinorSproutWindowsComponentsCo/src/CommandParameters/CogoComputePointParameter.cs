/*
 * Parameters that pass the document context to the base and hold a compute method kind, fixed at
 * construction and exposed read-only as Method.
 */
namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class CogoComputePointParameter : BaseCommandParameters
    {
        private readonly ComputePointsMethodKind methodKind;
        public CogoComputePointParameter(IDocumentContext documentContext, ComputePointsMethodKind methodKind) : base(documentContext)
        {
            this.methodKind = methodKind;
        }

        public ComputePointsMethodKind Method
        {
            get
            {
                return methodKind;
            }
        }
    }
}
