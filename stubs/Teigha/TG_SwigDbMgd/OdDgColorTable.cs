// Stand-in for OdDgColorTable from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgColorTable : OdDgElement
    {
        public OdDgColorTable(params object[] args)
        {
        }

        public static dynamic DefaultPalette { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }
    }
}
