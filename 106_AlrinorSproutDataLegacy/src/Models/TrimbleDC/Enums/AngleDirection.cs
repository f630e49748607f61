namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Header digit of the angle direction; starts at 1, 0 names no direction.
    /// </summary>
    internal enum AngleDirection
    {
        Clockwise = 1,
        Anticlockwise
    }
}
