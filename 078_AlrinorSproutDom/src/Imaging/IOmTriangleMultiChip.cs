namespace Alrinor.Sprout.Dom.Imaging
{
    /// <summary>
    /// A multi-chip orthomosaic triangle, a valid owner of an image.
    /// </summary>
    public interface IOmTriangleMultiChip
    {
    }
}
