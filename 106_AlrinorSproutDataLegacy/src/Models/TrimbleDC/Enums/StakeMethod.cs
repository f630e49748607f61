/*
 * Staking methods numbered implicitly from Undefined at 0, so a default value reads as Undefined,
 * ToThePoint is 1 and ToTheDTM is 18.
 */
namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    internal enum StakeMethod
    {
        Undefined,
        ToThePoint,
        FromAPoint,
        FromStartPosition,
        FromLastPointStaked,
        ToTheLine,
        ToTheArc,
        PointsOffsetFromLine,
        PointsOffsetFromArc,
        OffsetLine,
        OffsetArc,
        PointsOnLine,
        PointsOnArc,
        IntersectPointOfArc,
        CentrePointOfArc,
        SlopeFromLine,
        SlopeFromArc,
        PointOnRoad,
        ToTheDTM
    }
}
