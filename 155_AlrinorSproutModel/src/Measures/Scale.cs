namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A scale factor.
    /// </summary>
    public sealed class Scale : MeasureBase
    {
    }
}
