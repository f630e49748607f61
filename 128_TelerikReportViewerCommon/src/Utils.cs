/*
 * Searches a bookmark tree depth-first for a node by ID.
 */
namespace Telerik.ReportViewer.Common
{
using System;
using System.Collections.Generic;
using Telerik.Reporting.Processing;


static class Utils
{
    public static BookmarkNode FindBookmarkNode(IEnumerable<BookmarkNode> nodes, string id)
    {
        if (nodes != null)
        {
            BookmarkNode item;
            foreach (BookmarkNode node in nodes)
            {
                // Each node is checked before its children, so the first match in pre-order wins;
                // String.Compare here is culture- and case-sensitive. Null nodes or no match
                // return null.
                if (String.Compare(node.Id, id) == 0)
                {
                    return (node);
                }

                item = FindBookmarkNode(node.Children, id);
                if (item != null)
                {
                    return (item);
                }
            }
        }
        return (null);
    }
}
}
