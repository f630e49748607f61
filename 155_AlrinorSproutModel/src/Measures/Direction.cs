namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A horizontal direction, an angle from zero up to a full circle.
    /// </summary>
    public sealed class Direction : Angle
    {
    }
}
