namespace Alrinor.Sprout.Model.Measures
{
    /// <summary>
    /// A volume, held in cubic metres.
    /// </summary>
    public sealed class Volume : MeasureBase
    {
    }
}
