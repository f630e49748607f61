// Stands in for SharpDX.Toolkit.Content.IContentResolver: finds the stream of an asset by name.
namespace SharpDX.Toolkit.Content
{
    using System.IO;

    public interface IContentResolver
    {
        bool Exists(string assetName);

        Stream Resolve(string assetName);
    }
}
