namespace Alrinor.Sprout.Dom.Infrastructure.Road
{
    /// <summary>
    /// Undefined is explicitly zero, so a connection whose kind was never set reads as Undefined.
    /// </summary>
    public enum CrossSectionPointConnectionKind
    {
        Undefined = 0,

        Interpolate,

        Continue,

        // Name that 006 (Alrinor.Sprout.Windows.Components.Infrastructure) gives to the links the user draws between cross-section points.
        Infrastructure,
        CircularArc = 1,
        DayLight = 2,
        EllipticalArc = 3,
        Linear = 4,
        Natural = 5,
        NextCrossSection = 6,
        OneRow = 7,
        PreviousCrossSection = 8,
        Rows = 9
    }
}
