// Stand-in for OdDbSurface from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbSurface : OdDbEntity
    {
        public OdDbSurface(params object[] args)
        {
        }
    }
}
