// Stand-in for OdDbRasterImageDef from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbRasterImageDef : OdDbObject
    {
        public OdDbRasterImageDef(params object[] args)
        {
        }

        public static OdDbRasterImageDef createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdResult setSourceFileName(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId objectId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic createImageDictionary(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
