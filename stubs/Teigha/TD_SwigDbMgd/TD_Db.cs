// Stand-in for TD_Db from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public static class TD_Db
    {
        public static dynamic odInitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odUninitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic oddbEvaluateFields(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic oddbGetSummaryInfo(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic oddbPutSummaryInfo(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odDbSetTDUCREATE(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odDbSetTDUUPDATE(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
