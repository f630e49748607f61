namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// An atmospheric pressure.
    /// </summary>
    public sealed class Pressure : MeasureBase
    {
    }
}
