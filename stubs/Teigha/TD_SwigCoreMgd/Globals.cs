// Stand-in for Globals from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.Core
{
    public static class Globals
    {
        public static dynamic odActivate(params object[] args) { return null; }

        public static dynamic odrxInitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odgsInitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odrxDynamicLinker(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odgsUninitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic odrxUninitialize(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
