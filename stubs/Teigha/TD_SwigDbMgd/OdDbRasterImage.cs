// Stand-in for OdDbRasterImage from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbRasterImage : OdDbEntity
    {
        public OdDbRasterImage(params object[] args)
        {
        }

        public static OdDbRasterImage createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setImageDefId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setOrientation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDisplayOpt(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static dynamic ImageDisplayOpt { get { throw Teigha.Core.Engine.Missing(); } set { throw Teigha.Core.Engine.Missing(); } }

        public void setXData(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic createExtensionDictionary(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId extensionDictionary(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
