/*
 * Ordered-list node tagged "OL" whose item markers are consecutive numbers followed by a period,
 * counted per list instance.
 */
namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlOrderedListNode : HtmlListNode
    {
        private int orderNumber = 1;
        
        public HtmlOrderedListNode()
            : base("OL")
        {
        }

        public override string GetListItemSymbol()
        {
            // The post-increment makes the first call return "1." and the second "2.", so every
            // call uses up a number.
            return string.Format("{0}.", this.orderNumber++);
        }
    }
}
