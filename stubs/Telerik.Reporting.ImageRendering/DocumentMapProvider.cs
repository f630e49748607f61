// Stand-in for the reporting engine's document map builder (Telerik.Reporting.Processing.DocumentMapProvider); compiled into the image rendering part, only the
// members the parts in this repository use.
using System.Collections.Generic;

namespace Telerik.Reporting.Processing
{
    internal class DocumentMapProvider
    {
        private readonly IDocumentMapNodeFactory factory;

        public DocumentMapProvider(IDocumentMapNodeFactory factory)
        {
            this.factory = factory;
        }

        /// <summary>
        /// Adds an entry for every bookmark, children under their parent's entry.
        /// </summary>
        public void BuildDocumentMap(object rootCollection, IList<BookmarkNode> nodes, bool viewable)
        {
            foreach (BookmarkNode node in nodes)
            {
                object children = this.factory.AddChild(rootCollection, node, false, viewable);
                this.BuildDocumentMap(children, node.Children, viewable);
            }
        }
    }
}
