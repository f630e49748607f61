// Stand-in for the reporting engine's document map entry (Telerik.Reporting.Processing.BookmarkNode); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    public class BookmarkNode
    {
        public BookmarkNode()
        {
            this.Children = new List<BookmarkNode>();
        }

        public string Id { get; set; }

        public string Text { get; set; }

        public int Page { get; set; }

        public int X { get; set; }

        public int Y { get; set; }

        public IList<BookmarkNode> Children { get; private set; }
    }
}
