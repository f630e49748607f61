namespace Alrinor.Sprout.Geometry.Contracts
{
    /// <summary>
    /// A curve whose radius changes along its length (clothoid, cubic parabola, bloss).
    /// </summary>
    public interface ITransitionCurve : ICurve
    {
    }
}
