namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Header digit of the angle unit; starts at 1, 0 names no unit.
    /// </summary>
    internal enum AngleUnits
    {
        Degrees = 1,
        Grads
    }
}
