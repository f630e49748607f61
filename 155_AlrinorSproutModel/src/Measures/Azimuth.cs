namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A direction angle measured from north.
    /// </summary>
    public sealed class Azimuth : Angle
    {
    }
}
