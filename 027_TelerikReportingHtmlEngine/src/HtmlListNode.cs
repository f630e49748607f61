/*
 * Base for list element nodes, always displayed as blocks, that works out how deeply a list is
 * nested by walking the Parent chain to the nearest enclosing list node; subclasses supply the
 * item symbol.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;
using System.Drawing.Imaging;

namespace Telerik.Reporting.HtmlEngine
{
    abstract class HtmlListNode : HtmlNode
    {
        public abstract string GetListItemSymbol();

        /// <summary>
        /// -1 means not yet computed; ListLevel fills it on first read and caches it, e.g. a list
        /// inside a list inside a top-level list gets 2.
        /// </summary>
        private int listLevel = -1;

        protected HtmlListNode(string tagName) 
            : base(Display.Block, tagName) { }
        
        public int ListLevel
        {
            get
            {
                if (this.listLevel < 0)
                {
                    HtmlListNode parentListNode = HtmlListNode.GetParentListNode(this);
                    if (parentListNode == null)
                    {
                        this.listLevel = 0;
                    }
                    else
                    {
                        this.listLevel = 1 + parentListNode.ListLevel;
                    }
                }
                return this.listLevel;
            }
        }

        public static HtmlListNode GetParentListNode(HtmlNode node)
        {
            for (HtmlNode parent = node.Parent; parent != null; parent = parent.Parent)
            {
                if (parent is HtmlListNode)
                {
                    return (HtmlListNode)parent;
                }
            }
            return null;
        }
    }
}
