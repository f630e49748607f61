/*
 * Selects which of two points, first or second, distances start from.
 */
namespace Alrinor.Sprout.Windows.Components.Cogo.ComputePoints.LineCalculation.Misc
{
    public enum DistanceStartPointStrategy
    {
        FirstPoint = 0,
        SecondPoint = 1
    }
}
