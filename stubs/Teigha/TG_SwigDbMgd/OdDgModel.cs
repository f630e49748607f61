// Stand-in for OdDgModel from the ODA (Teigha) CAD engine, which no registry serves: the drawing engine
// is not rebuilt, so this type only lets the callers compile and run up to the engine, which refuses plainly.
namespace Teigha.TG
{
    using Teigha.Core;

    public class OdDgModel : OdDgElement
    {
        public OdDgModel(params object[] args)
        {
        }

        public enum UnitMeasure
        {
            kMicrometre,
            kMillimetre,
            kCentimetre,
            kDecimetre,
            kMetre,
            kFoot,
            kInch,
            kYard,
            kMile,
            kMaster,
            kStd,
            kSub,
            kUor,
            kLast,
            kSup,
            kNumTypes,
            kUnits,
        }

        public dynamic getMasterUnit(params object[] args) { throw Teigha.Core.Engine.Missing(); }

        public OdDgElementIterator createGraphicsElementsIterator() { throw Teigha.Core.Engine.Missing(); }

        public dynamic getGlobalOrigin(params object[] args) { throw Teigha.Core.Engine.Missing(); }
    }
}
