/*
 * Station classes run from Undefined at 0 through EndOfRoad at 15, with Intersection at 9;
 * inserting a member mid-list would shift every later numeric value.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum StationClass
    {
        Undefined,
        Arbitrary,
        StraightToSpiral,
        SpiralToArc,
        ArcToSpiral,
        SpiralToStraight,
        SpiralToSpiral,
        StraightToArc,
        ArcToStraight, 
        Intersection, 
        CrossSection, 
        VertCurveStart, 
        VertCurveEnd, 
        VertPointIntersection,
        StartOfRoad,
        EndOfRoad
    }
}
