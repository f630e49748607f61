/*
 * Runs the HTML parser and layout engine against a measuring context with fixed font metrics, so
 * that sizes and wrapping can be predicted by arithmetic. FixedMeasureContext supplies the
 * measurements and the ElementFactory whose Element objects the engine fills in as its layout
 * tree. Layout parses a fragment and lays it out in a box of the given width, and Texts and All
 * walk the resulting tree depth-first. The tests check line height and wrapping, the padding of
 * continued inline fragments, and tag recognition under a culture with unusual casing rules.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.HtmlEngine;
using Telerik.Reporting.Processing.Common;
using Xunit;

namespace Telerik.Reporting.HtmlEngine.Tests
{
    public class HtmlLayoutTests
    {
        /// <summary>
        /// Measures in millimetres with fixed metrics: every character is half an em wide and a
        /// line is 1.2 em high.
        /// </summary>
        class FixedMeasureContext : IHtmlMeasureContext
        {
            public IHtmlLayoutElementFactory ElementFactory { get; } = new ElementFactory();

            /// <summary>
            /// The font size converted to millimetres is the em; for 20pt that is about 7.056 mm.
            /// </summary>
            static float Em(IFont font) { return (float)font.Size.ToMm(); }

            public SizeF MeasureString(string text, IFont font, SizeF layoutArea, StringFormat stringFormat, out int charsFitted, out int linesFitted)
            {
                float charWidth = Em(font) / 2;
                // Fits as many whole characters as the width allows, never more than the text
                // holds: at 20pt each character is about 3.528 mm wide, so a 20 mm area fits 5.
                charsFitted = Math.Min(text.Length, (int)(layoutArea.Width / charWidth));
                linesFitted = 1;
                // The width covers only the fitted characters, and the height is always exactly
                // one line.
                return new SizeF(charsFitted * charWidth, CalculateLineHeight(font));
            }

            public float CalculateLineHeight(IFont font) { return Em(font) * 1.2f; }
            public float CalculateBaseline(IFont font) { return Em(font); }
            public float GetEmSizeGraphicalUnits(IFont font) { return Em(font); }
            /// <summary>
            /// Converts pixels at 96 per inch to millimetres, so 40px becomes about 10.58 mm.
            /// </summary>
            public float PixelToGraphicalUnit(float p) { return p * 25.4f / 96; }
            public StringFormat CreateMeasureStringFormat() { return new StringFormat(StringFormat.GenericTypographic); }
        }

        class Element : ITextLayoutElement, IListItemMarkerLayoutElement
        {
            /// <summary>
            /// The list-item marker factory passes null, and null as IStyle is null, so the element
            /// falls back to a new Style.
            /// </summary>
            public Element(ReportObject source) { this.Style = source as IStyle ?? new Style(); }
            public IStyle Style { get; }
            public Display Display { get; set; }
            public Measurements Measurements { get; } = new Measurements();
            public string TagName { get; set; }
            public double Baseline { get; set; }
            public bool IsStartElement { get; set; }
            public bool IsEndElement { get; set; }
            public StringDictionary Attributes { get; } = new StringDictionary();
            public double ClientBaseline { get { return this.Baseline; } }
            public IHtmlLayoutElement Parent { get; set; }
            public IList<IHtmlLayoutElement> ChildElements { get; } = new List<IHtmlLayoutElement>();
            public string Text { get; set; }
            public bool IsSymbol { get; set; }
        }

        class ElementFactory : IHtmlLayoutElementFactory
        {
            public IHtmlLayoutElement CreateLayoutElement(ReportObject source) { return new Element(source); }
            public ITextLayoutElement CreateTextLayoutElement(ReportObject source) { return new Element(source); }
            public IListItemMarkerLayoutElement CreateListItemMarkerLayoutElement() { return new Element(null); }
        }

        static IHtmlLayoutElement Layout(string html, float width)
        {
            HtmlNode node = HtmlParser.Parse(html, null);
            // The layout box is 1000 units tall so that height never limits the result; only the
            // width forces wrapping.
            return HtmlLayoutEngine.Layout(new FixedMeasureContext(), new RectangleF(0, 0, width, 1000), new Style(), node, true);
        }

        static IEnumerable<Element> Texts(IHtmlLayoutElement element)
        {
            var text = element as Element;
            // Pre-order traversal: a text element is yielded before its descendants, so the
            // fragment's first text comes first.
            if (text != null && text.Text != null) yield return text;
            foreach (var child in element.ChildElements)
                foreach (var t in Texts(child)) yield return t;
        }

        [Fact]
        public void StyledFragmentIsMeasuredAndWrapped()
        {
            IHtmlLayoutElement wide = Layout("<span style=\"font-size: 20pt\">Big</span> text&nbsp;here", 200);
            IHtmlLayoutElement narrow = Layout("<span style=\"font-size: 20pt\">Big</span> text&nbsp;here", 20);

            var big = new List<Element>(Texts(wide))[0];
            Assert.Equal("Big", big.Text.Trim());
            // 20pt is about 7.056 mm, and 7.056 × 1.2 is about 8.467 mm, compared to three
            // decimals.
            Assert.Equal(Unit.Point(20).ToMm() * 1.2, big.Measurements.Height, 3);
            // With only 20 units of width the text must wrap onto more lines, so the total height
            // grows.
            Assert.True(narrow.Measurements.Height > wide.Measurements.Height);
        }

        static IEnumerable<IHtmlLayoutElement> All(IHtmlLayoutElement element)
        {
            yield return element;
            foreach (var child in element.ChildElements)
                foreach (var e in All(child)) yield return e;
        }

        [Fact]
        public void WrappedInlineElementContinuesWithoutItsLeftPadding()
        {
            // The 40px of padding takes about 10.58 mm of the 40 mm width, and the test requires
            // the span to split into several fragments.
            IHtmlLayoutElement root = Layout("<span style=\"padding-left: 40px\">aaaa bbbb cccc dddd eeee</span>", 40);

            var fragments = new List<IHtmlLayoutElement>(All(root)).FindAll(e => e.TagName == "SPAN");
            Assert.True(fragments.Count > 1);
            // Skips the first fragment, which carries the left padding; every later fragment must
            // measure only its children plus its right padding.
            foreach (var fragment in fragments.GetRange(1, fragments.Count - 1))
            {
                double content = 0;
                foreach (var child in fragment.ChildElements) content += child.Measurements.Width;
                Assert.Equal(content + fragment.Measurements.PadRight, fragment.Measurements.Width, 3);
            }
        }

        [Fact]
        public void ItalicAndListItemTagsAreRecognisedUnderTurkishCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Under tr-TR, upper-casing 'i' gives a dotted capital I, so culture-sensitive case
            // conversion would turn 'li' and 'i' into names that don't match LI and I.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("tr-TR");
            try
            {
                HtmlNode root = HtmlParser.Parse("<ul><li><i>x</i></li></ul>", null);

                var nodes = new List<HtmlNode>();
                // An explicit stack visits every node; the visiting order doesn't matter because
                // the assertions only test membership.
                var pending = new Stack<HtmlNode>(new[] { root });
                while (pending.Count > 0)
                {
                    var node = pending.Pop();
                    nodes.Add(node);
                    foreach (HtmlNode child in node.ChildNodes) pending.Push(child);
                }
                Assert.Contains(nodes, n => n is HtmlListItemNode);
                Assert.Contains(nodes, n => n.TagName == "I" && n.Style.Font.Italic);
            }
            finally
            {
                // Restores the thread culture so that later tests on the same thread aren't
                // affected.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
