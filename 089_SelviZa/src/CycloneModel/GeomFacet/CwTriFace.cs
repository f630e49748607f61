/*
 * Holds one triangle as three integer vertex indices, readable as public fields or by position
 * through Vertex.
 */
using System.Reflection;

namespace SelviZa.CycloneModel.GeomFacet
{
    /// <summary>
    /// 3D triangle face structure used to store index-based vertexes.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public struct CwTriFace
    {
        public int Vertex1;
        public int Vertex2;
        public int Vertex3;

        public CwTriFace(int v1, int v2, int v3)
        {
            Vertex1 = v1;
            Vertex2 = v2;
            Vertex3 = v3;
        }

        public int Vertex(int index)
        {
            switch (index)
            {
                case 0: return Vertex1;
                case 1: return Vertex2;
                // Any index other than 0 or 1 returns Vertex3, so negative or out-of-range
                // positions still yield a vertex.
                default: return Vertex3;
            }
        }
    }
}
