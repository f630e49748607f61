namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Header digit of the coordinate order; starts at 1, 0 names no order.
    /// </summary>
    internal enum CoordinateOrder
    {
        NorthEastElevation = 1,
        EastNorthElevation
    }
}
