// Stand-in for OdDbDatabaseSummaryInfo from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbDatabaseSummaryInfo : System.IDisposable
    {
        public OdDbDatabaseSummaryInfo(params object[] args)
        {
        }

        public void Dispose()
        {
        }

        public void setComments(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
