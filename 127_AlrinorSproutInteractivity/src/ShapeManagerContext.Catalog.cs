using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Interactivity
{
    public sealed partial class ShapeManagerContext
    {
        /// <summary>The catalog of the document the shapes show; null without a document.</summary>
        public IPersistenceCatalog Catalog => DocumentContext?.Catalog;
    }
}
