namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A length, held in metres.
    /// </summary>
    public sealed class Distance : MeasureBase
    {
    }
}
