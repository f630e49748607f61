namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// An image placed in a scene, a valid owner of an image.
    /// </summary>
    public interface IPlacedImage
    {
    }
}
