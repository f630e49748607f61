namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A velocity, held in metres per second.
    /// </summary>
    public sealed class Velocity : MeasureBase
    {
    }
}
