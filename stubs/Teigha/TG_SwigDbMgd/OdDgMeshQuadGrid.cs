// Stand-in for OdDgMeshQuadGrid from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgMeshQuadGrid : OdDgGraphicsElement
    {
        public OdDgMeshQuadGrid(params object[] args)
        {
        }

        public dynamic getRowsNumber(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getColumnsNumber(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d getPoint(uint row, uint column) { throw Teigha.Core.Engine.Missing(); }
    }
}
