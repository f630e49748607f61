namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A coordinate ordinate, held in metres.
    /// </summary>
    public sealed class Ordinate : MeasureBase
    {
    }
}
