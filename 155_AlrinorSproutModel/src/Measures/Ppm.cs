namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A scale correction in parts per million.
    /// </summary>
    public sealed class Ppm : MeasureBase
    {
    }
}
