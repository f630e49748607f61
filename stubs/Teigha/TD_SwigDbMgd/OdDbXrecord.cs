// Stand-in for OdDbXrecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbXrecord : OdDbObject
    {
        public OdDbXrecord(params object[] args)
        {
        }

        public static OdDbXrecord createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setFromRbChain(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
