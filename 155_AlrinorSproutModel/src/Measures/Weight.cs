namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A weight, held in kilograms.
    /// </summary>
    public sealed class Weight : MeasureBase
    {
    }
}
