/*
 * List item node that finds its nearest enclosing list node by walking up the parent chain, then
 * caches both that list and the marker symbol the list hands out.
 */
using System;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlListItemNode : HtmlNode
    {
        private string itemSymbol;
        private HtmlListNode parentList;

        public HtmlListItemNode()
            : base(Display.Block, "LI")
        {
        }

        public string ItemSymbol
        {
            get
            {
                // The symbol is asked of the list only once. ParentList throws when no list
                // ancestor exists, so reading ItemSymbol outside a list throws too.
                if (itemSymbol == null)
                {
                    itemSymbol = ParentList.GetListItemSymbol();
                }

                return itemSymbol;
            }
        }

        public HtmlListNode ParentList
        {
            get
            {
                if (parentList == null)
                {
                    // The nearest HtmlListNode ancestor wins, so an item in a nested list gets the
                    // inner list's marker.
                    for (HtmlNode node = this.Parent; node != null; node = node.Parent)
                    {
                        if (node is HtmlListNode)
                        {
                            parentList = (HtmlListNode)node;
                            break;
                        }
                    }

                    if (parentList == null)
                    {
                        throw new Exception("List item must be in a list.");
                    }
                }

                return parentList;
            }
        }

        /// <summary>
        /// The parent tag is compared case-insensitively; any tag other than UL or OL throws.
        /// </summary>
        protected override void ValidateParent(string parentName)
        {
            if (parentName.ToUpper() == "UL" || parentName.ToUpper() == "OL")
            {
                return;
            }
            else
            {
                throw new Exception("List item (<li>) must be in a list (<ol> or <ul>).");
            }
        }
    }
}
