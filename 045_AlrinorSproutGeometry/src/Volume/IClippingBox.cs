namespace Alrinor.Sprout.Geometry.Volume
{
    /// <summary>
    /// A box that clips volumes; a surface element's layer may not be one (type constraints name it).
    /// </summary>
    public interface IClippingBox
    {
    }
}
