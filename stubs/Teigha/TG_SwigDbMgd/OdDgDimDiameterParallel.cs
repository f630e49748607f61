// Stand-in for OdDgDimDiameterParallel from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgDimDiameterParallel : OdDgDimension
    {
        public OdDgDimDiameterParallel(params object[] args)
        {
        }
    }
}
