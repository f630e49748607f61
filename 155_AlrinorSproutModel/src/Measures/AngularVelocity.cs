namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// An angle per time.
    /// </summary>
    public sealed class AngularVelocity : MeasureBase
    {
    }
}
