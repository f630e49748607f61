namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// A simple polygon drawn on images, a valid owner of an image.
    /// </summary>
    public interface ISimplePolygon
    {
    }
}
