namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// Image resampling settings, a valid owner of an image.
    /// </summary>
    public interface IImageResamplingSetting
    {
    }
}
