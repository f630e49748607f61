// Stand-in for OdDgMeshFaceLoops from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgMeshFaceLoops : OdDgGraphicsElement
    {
        public OdDgMeshFaceLoops(params object[] args)
        {
        }

        public uint getFacesNumber() { throw Teigha.Core.Engine.Missing(); }

        public uint getPointsNumber() { throw Teigha.Core.Engine.Missing(); }

        public bool getUseColorTableIndexesFlag() { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d getPoint(uint index) { throw Teigha.Core.Engine.Missing(); }

        public void getFace(uint index, VerticesArray vertices) { throw Teigha.Core.Engine.Missing(); }

        /// <summary>One corner of a face: the point's index, its colour index and whether the edge from it is visible.</summary>
        public class FacePoint
        {
            public int m_pointIndex;

            public int m_colorIndex;

            public bool m_impliesVisibleEdge;
        }
    }
}
