using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;
using static Alrinor.Sprout.Windows.Components.Imaging.Tools.ImageStationComparer;
/// <summary>
/// The image station comparer implement <see cref="IEqualityComparer{T}" /> .
/// </summary>
internal sealed class ImageStationComparer : IEqualityComparer<IImageStation>
{
    /// <summary>
    /// The instance factory
    /// </summary>
    [NonSerialized]
    private static readonly Lazy<ImageStationComparer> InstanceFactory = new(() => new ImageStationComparer());

    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static ImageStationComparer Instance => InstanceFactory.Value;

    /// <summary>
    /// Equalses the specified x.
    /// </summary>
    /// <param name="x">The x.</param>
    /// <param name="y">The y.</param>
    /// <returns>Returns true or false.</returns>
    public bool Equals(IImageStation x, IImageStation y)
    {
        if (ReferenceEquals(x, y))
        {
            return true;
        }

        if (x is null || y is null)
        {
            return false;
        }

        // Uses object.Equals, so two null setups count as equal and a setup's own equality decides
        // the rest.
        if (!Equals(x.Setup, y.Setup))
        {
            return false;
        }

        // Images are matched by entity id, not by their other data; order and duplicates follow
        // ContainsEqualElements.
        return Sequence.ContainsEqualElements(x.Images, y.Images, EntityIdComparer<IImage>.Instance);
    }

    /// <summary>
    /// Gets the hash code.
    /// </summary>
    /// <param name="obj">The image station object.</param>
    /// <returns>A hash code for the specified object</returns>
    public int GetHashCode(IImageStation obj)
    {
        if (obj is null)
        {
            return 0;
        }

        // Summing per-image hashes keeps the result independent of image order. A null setup seeds
        // 29 instead of its hash, so equal stations still get equal codes.
        return obj.Images.Aggregate(obj.Setup?.GetHashCode() ?? 29, (current, image) => current + EntityIdComparer<IImage>.Instance.GetHashCode(image));
    }
}
