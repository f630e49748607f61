/*
 * Bullet list node that chooses its marker from a three-symbol cycle by nesting level and computes
 * it once per list.
 */
using System;

namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlUnorderedListNode : HtmlListNode
    {
        private static readonly string[] itemSymbols = { "•", "◦", "▪" };
        private string itemSymbol = String.Empty;

        public HtmlUnorderedListNode() : base("UL") {}

        public static string GetListItemSymbol(int level)
        {
            // Level 0 gives "•", 1 gives "◦", 2 gives "▪", and level 3 wraps back to "•".
            return itemSymbols[level % itemSymbols.Length];
        }

        public override string GetListItemSymbol()
        {
            // String.Empty marks a marker that has not been computed yet.
            if (string.Empty == itemSymbol)
            {
                itemSymbol = GetListItemSymbol(this.ListLevel);
            }
            return itemSymbol;
        }
    }
}
