namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A latitude, held in radians.
    /// </summary>
    public sealed class Latitude : MeasureBase
    {
    }
}
