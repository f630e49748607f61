// Stand-in for OdDbSolid from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbSolid : OdDbEntity
    {
        public OdDbSolid(params object[] args)
        {
        }

        public dynamic getPointAt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public double thickness(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGeVector3d normal(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
