// Stand-in for OdDgElement from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgElement : OdRxObject
    {
        public OdDgElement(params object[] args)
        {
        }

        public dynamic getGeomExtents(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdResult explodeGeometry(OdRxObjectPtrArray entitySet) { throw Teigha.Core.Engine.Missing(); }

        public dynamic createIterator(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
