namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A longitude, held in radians.
    /// </summary>
    public sealed class Longitude : MeasureBase
    {
    }
}
