// Stand-in for OdDgMeshFaceLoops from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgMeshFaceLoops : System.IDisposable
    {
        public OdDgMeshFaceLoops(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public dynamic getFacesNumber(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getPointsNumber(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getUseColorTableIndexesFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getPoint(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFace(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
