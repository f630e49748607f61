namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Header digit of the distance unit; starts at 1, 0 names no unit.
    /// </summary>
    internal enum DistanceUnits
    {
        Meters = 1,
        Feet,
        UsFeet
    }
}
