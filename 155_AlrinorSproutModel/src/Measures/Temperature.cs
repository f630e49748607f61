namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A temperature, held in degrees Celsius.
    /// </summary>
    public sealed class Temperature : MeasureBase
    {
    }
}
