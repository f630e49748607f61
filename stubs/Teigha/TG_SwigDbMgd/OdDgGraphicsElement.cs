// Stand-in for OdDgGraphicsElement from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgGraphicsElement : OdDgElement
    {
        public OdDgGraphicsElement(params object[] args)
        {
        }

        public dynamic isErased(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getInvisibleFlag(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getLevelEntryId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getLineStyleEntryId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFillType(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getTransparency(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getLineWeight(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getLevelId(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getFillColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public dynamic getColorIndex(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public static OdDgGraphicsElement cast(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
