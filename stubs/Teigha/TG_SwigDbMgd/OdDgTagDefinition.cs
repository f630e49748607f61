// Stand-in for OdDgTagDefinition from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgTagDefinition : OdDgElement
    {
        public OdDgTagDefinition(params object[] args)
        {
        }

        public enum Type
        {
            kChar,
            kInt16,
            kInt32,
            kDouble,
            kBinary,
        }
    }
}
