namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// An angle above the horizon.
    /// </summary>
    public sealed class Elevation : Angle
    {
    }
}
