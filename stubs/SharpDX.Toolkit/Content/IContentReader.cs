// Stands in for SharpDX.Toolkit.Content.IContentReader: turns an asset's stream into the asset.
namespace SharpDX.Toolkit.Content
{
    using System.IO;

    public interface IContentReader
    {
        object ReadContent(ContentManager contentManager, string assetName, Stream stream, object options);
    }
}
