// Stand-in for OdDgDatabase from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgDatabase : OdRxObject
    {
        public OdDgDatabase(params object[] args)
        {
        }

        public dynamic getColorTable(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDgElement getLineStyleTable(OpenMode mode) { throw Teigha.Core.Engine.Missing(); }

        public OdDgElement getLevelTable(OpenMode mode) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getMajorVersion(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getMinorVersion(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getModelTable(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
