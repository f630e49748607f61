namespace Alrinor.Sprout.Data.Legacy.Models.TrimbleDC.Enums
{
    /// <summary>
    /// Calibration point digit of the dimensions a point pair is used in.
    /// </summary>
    internal enum Dimensions
    {
        None,
        Horizontal,
        Vertical,
        VerticalAndHorizontal,
        Any
    }
}
