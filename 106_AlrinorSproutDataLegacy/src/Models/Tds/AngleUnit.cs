namespace Alrinor.Sprout.Data.Legacy.Models.Tds
{
    /// <summary>
    /// Angle unit of a mode setup record (AU field: 0 degrees, 1 grads).
    /// </summary>
    internal enum AngleUnit
    {
        Degrees,
        Grads
    }
}
