// Stand-in for OdDbHelix from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbHelix : OdDbEntity
    {
        public OdDbHelix(params object[] args)
        {
        }
    }
}
