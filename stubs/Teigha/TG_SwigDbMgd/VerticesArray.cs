// Stand-in for VerticesArray from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class VerticesArray : System.Collections.Generic.List<OdDgMeshFaceLoops.FacePoint>, System.IDisposable
    {
        public VerticesArray(params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }
}
