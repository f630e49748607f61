/*
 * Declares the display kinds and the node contract that HTML layout works on: each element exposes
 * its style, display kind, a Measurements box, tag name, baseline values, start and end flags,
 * attributes, and its place in a parent and child tree.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing.Common
{
    internal enum Display
    {
        Inline,
        Block,
        ListItem,
        Line,
        None,
        InlineBlock
    }

    internal interface IHtmlLayoutElement
    {
        Telerik.Reporting.Drawing.IStyle Style { get; }
        Display Display { get; set; }
        Measurements Measurements { get; }
        string TagName { get; set; }
        double Baseline { get; set; }

        bool IsStartElement { get; set; }
        bool IsEndElement { get; set; }

        StringDictionary Attributes { get; }
        double ClientBaseline { get; }

        IHtmlLayoutElement Parent { get; }
        IList<IHtmlLayoutElement> ChildElements { get; }

        string ToString();
    }
}
