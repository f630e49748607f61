namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// An area, held in square metres.
    /// </summary>
    public sealed class Area : MeasureBase
    {
    }
}
