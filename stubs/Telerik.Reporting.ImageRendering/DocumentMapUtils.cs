// Stand-in for the reporting engine's document map helpers (Telerik.Reporting.Processing.DocumentMapUtils); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    internal static class DocumentMapUtils
    {
        /// <summary>
        /// The bookmark with the given id, searched depth first, or null.
        /// </summary>
        public static BookmarkNode FindBookmarkNode(IList<BookmarkNode> nodes, string id)
        {
            foreach (BookmarkNode node in nodes)
            {
                if (node.Id == id)
                {
                    return node;
                }
                BookmarkNode found = FindBookmarkNode(node.Children, id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
