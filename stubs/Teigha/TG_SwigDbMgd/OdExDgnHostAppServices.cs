// Stand-in for OdExDgnHostAppServices from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdExDgnHostAppServices : OdDgnHostAppServices
    {
        public OdExDgnHostAppServices(params object[] args)
        {
        }
    

        public void disableProgressMeterOutput(bool disable) { throw Teigha.Core.Engine.Missing(); }
    

        public OdDgDatabase readFile(string fileName, FileShareMode shareMode, bool partialLoad) { throw Teigha.Core.Engine.Missing(); }
    

        public string getErrorDescription(uint code) { throw Teigha.Core.Engine.Missing(); }
    }
}
