// Stand-in for OdDgAnnotationCellHeader3d from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgAnnotationCellHeader3d : OdDgGraphicsElement
    {
        public OdDgAnnotationCellHeader3d(params object[] args)
        {
        }
    }
}
