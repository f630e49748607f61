// Stand-in for the reporting engine's maker of document map entries (Telerik.Reporting.Processing.IDocumentMapNodeFactory); compiled into the image rendering part, only the
// members the parts in this repository use.
namespace Telerik.Reporting.Processing
{
    internal interface IDocumentMapNodeFactory
    {
        /// <summary>
        /// Adds the entry for the bookmark to the collection and returns the collection of its children.
        /// </summary>
        object AddChild(object mapNodeCollection, BookmarkNode source, bool expanded, bool viewable);
    }
}
