namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Coordinate system record digit of how the system was chosen.
    /// </summary>
    internal enum CoordSystemOption
    {
        None,
        KeyedIn
    }
}
