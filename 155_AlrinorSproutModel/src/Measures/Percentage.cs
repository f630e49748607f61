namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A ratio shown as a percentage.
    /// </summary>
    public sealed class Percentage : MeasureBase
    {
    }
}
