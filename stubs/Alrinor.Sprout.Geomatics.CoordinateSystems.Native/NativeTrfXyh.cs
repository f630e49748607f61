// Stand-in for the native coordinate engine's Helmert XYH transformation object that 115's HelmertXYHEvaluator
// holds by pointer (the engine is not in the repo): the 2D Helmert parameters and the height shift.
using System.Runtime.InteropServices;

namespace Alrinor.Sprout.Geomatics.CoordinateSystems.Native
{
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeTrfXyh
    {
        public double OriginX;
        public double OriginY;
        public double ShiftX;
        public double ShiftY;
        public double Rotation;
        public double Scale;
        public double HeightShift;
    }
}
