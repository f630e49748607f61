// Stand-in for OdDbBlockReference from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TD
{
    using Teigha.Core;

    public class OdDbBlockReference : OdDbEntity
    {
        /// <summary>
        /// The arguments are ignored and no native block reference is created or attached, unlike
        /// the engine's wrapper, which stands for a real native object; such an instance holds no
        /// data.
        /// </summary>
        public OdDbBlockReference(params object[] args)
        {
        }

        public OdGeMatrix3d blockTransform(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic appendAttribute(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDbObjectId blockTableRecord(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic explodeGeometry(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdGePoint3d position(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic attributeIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDbBlockReference createObject(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setDatabaseDefaults(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setBlockTableRecord(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLayer(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setLinetype(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setBlockTransform(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setScaleFactors(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public void setRotation(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic transformBy(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
