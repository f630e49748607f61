namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A GPS time.
    /// </summary>
    public sealed class GPSTime : MeasureBase
    {
    }
}
