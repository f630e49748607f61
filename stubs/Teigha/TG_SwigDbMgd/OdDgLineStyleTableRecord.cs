// Stand-in for OdDgLineStyleTableRecord from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgLineStyleTableRecord : OdDgElement
    {
        public OdDgLineStyleTableRecord(params object[] args)
        {
        }
    

        public uint getEntryId() { throw Teigha.Core.Engine.Missing(); }
    

        public string getName() { throw Teigha.Core.Engine.Missing(); }
    }
}
