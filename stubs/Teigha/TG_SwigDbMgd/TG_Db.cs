// Stand-in for TG_Db from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public static class TG_Db
    {
        public static dynamic oddgGetSummaryInformation(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
