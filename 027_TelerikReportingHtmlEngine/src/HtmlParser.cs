/*
 * Turns an HTML fragment into an HtmlNode tree for layout. Parse first rewrites the text with
 * MakeXmlCompliant, then reads it with an XmlReader. The reader is given a document type context
 * and a resolver that maps the XHTML DTD and three entity files to resources found through the
 * HtmlParser type, so named entities can resolve. ParseHtmlNode walks the reader's nodes:
 * StartElement and EndElement move the current node down and up, but only for supported tags,
 * while text and whitespace become child nodes. InsertAnonymousNodes wraps inline runs that sit
 * beside blocks. The root copies inherited styles from the report object, and attributes are
 * applied through the CSS helper parsers against baseStyle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using Telerik.Reporting.Processing.Common;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlParser
    {
        const string xhtmlStrict = "xhtml1-strict.dtd";
        const string xhtmlLat1 = "xhtml-lat1.ent";
        const string xhtmlSpecial = "xhtml-special.ent";
        const string xhtmlSymbol = "xhtml-symbol.ent";

        /// <summary>
        /// The fragment as passed in; it is rewritten only into a local copy during Parse.
        /// </summary>
        readonly string html;
        readonly ReportObject styleParent;
        /// <summary>
        /// Stays null when no parent report object is given, and is then passed as null to the
        /// style and size parsers.
        /// </summary>
        readonly Style baseStyle; 
        
        private HtmlParser(string html, ReportObject parent)
        {
            this.html = html;
            if (parent != null)
            {
                this.styleParent = parent;
                this.baseStyle = new Style(parent);
            }
        }

        public static HtmlNode Parse(string html, ReportObject parent)
        {
            // One parser instance serves exactly one call.
            var p = new HtmlParser(html, parent);
            return p.Parse();
        }

        HtmlNode Parse()
        {
            XmlReaderSettings settings = new XmlReaderSettings();

            // DTD processing must be allowed for the reader to load the document type declared by
            // the context and resolve named entities. Whitespace must not be ignored, so that
            // whitespace nodes reach ParseHtmlNode, which decides which spaces matter.
            settings.ValidationType = ValidationType.None;
            settings.IgnoreComments = true;
            settings.IgnoreWhitespace = false;
            settings.XmlResolver = CreateXhtmlResolver();
            settings.ProhibitDtd = false;

            var context = CreateXhtmlContext();

            using (var text = new StringReader(MakeXmlCompliant(this.html)))
            using (var r = XmlReader.Create(text, settings, context))
            {
                return this.ParseHtmlNode(r);
            }
        }

        internal static string MakeXmlCompliant(string xml)
        {
            // Every whitespace run, including non-breaking space characters, becomes one ordinary
            // space. Entity references such as &nbsp; are still markup at this point and resolve
            // later.
            xml = Regex.Replace(xml, @"\s+|\u00A0", " ", RegexOptions.Multiline);
            // Only bare tags without attributes are matched, in any letter case, so self-closed
            // forms are left as they are.
            xml = Regex.Replace(xml, @"<br>", "<br />", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            xml = Regex.Replace(xml, @"<hr>", "<hr />", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            // Ensures a single root element for the XML reader. The check is case-sensitive and
            // looks only at the exact first and last characters.
            if (!xml.StartsWith("<html") || !xml.EndsWith("html>"))
            {
                xml = "<html>" + xml + "</html>";
            }
            
            return xml;
        }

        static XmlParserContext CreateXhtmlContext()
        {
            XmlNameTable nt = new NameTable();
            XmlNamespaceManager nsmgr = new XmlNamespaceManager(nt);
            // The fragment carries no DOCTYPE of its own, so this context supplies the html
            // document type and the strict DTD as its system id.
            XmlParserContext context = new XmlParserContext(null, nsmgr, null, XmlSpace.None);
            
            context.DocTypeName = "html";
            context.SystemId = HtmlParser.xhtmlStrict;

            return context;
        }

        static XmlResolver CreateXhtmlResolver()
        {
            // Each entry maps a "urn:" URI built from a file name to a resource of the same name
            // located through the HtmlParser type.
            KnownResourceXmlResolver resolver = new KnownResourceXmlResolver();

            resolver.AddResource(new Uri(@"urn:" + HtmlParser.xhtmlStrict), typeof(HtmlParser), HtmlParser.xhtmlStrict);
            resolver.AddResource(new Uri(@"urn:" + HtmlParser.xhtmlLat1), typeof(HtmlParser), HtmlParser.xhtmlLat1);
            resolver.AddResource(new Uri(@"urn:" + HtmlParser.xhtmlSpecial), typeof(HtmlParser), HtmlParser.xhtmlSpecial);
            resolver.AddResource(new Uri(@"urn:" + HtmlParser.xhtmlSymbol), typeof(HtmlParser), HtmlParser.xhtmlSymbol);

            return resolver;
        }

        HtmlNode ParseHtmlNode(XmlReader reader)
        {
            // An unnamed block root. The html element itself produces no node because it is not a
            // supported tag.
            HtmlNode root = new HtmlNode(Display.Block, String.Empty);

            if (this.styleParent != null)
            {
                // Only properties flagged Inherited are copied from the report object.
                StyleProvider.Copy(this.styleParent, root, (rp) => (rp.Flags & ReportPropertyFlags.Inherited) != 0);
            }

            // current is the node that new children are added to. The method returns current after
            // reading, which is the root again once all supported tags are balanced.
            HtmlNode current = root;
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        current = this.StartElement(current, reader);
                        break;
                    case XmlNodeType.EndElement:
                        current = EndElement(current, reader);
                        break;
                    case XmlNodeType.Whitespace:
                        // IsStartElement skips ahead to the next content node. If that node is a
                        // start tag, the reader is now on the element and it is opened right here.
                        // A space is kept only inside an inline parent or after an inline sibling;
                        // for example, the space in "<b>a</b> <i>b</i>" inside a paragraph
                        // survives, but a space between two blocks is dropped.
                        if (reader.IsStartElement() || reader.IsEmptyElement)
                        {
                            if (current.Display != Display.Block || (current.ChildNodes.Count > 0 && current.ChildNodes[current.ChildNodes.Count - 1].Display != Display.Block))
                            {
                                current.ChildNodes.Add(new HtmlWhitespaceNode());
                            }
                            current = this.StartElement(current, reader);
                        }
                        else
                        {
                            // The reader now stands on the following end tag, which is closed
                            // here. A trailing space is kept only inside a non-block parent such
                            // as a span.
                            if (current.Display != Display.Block)
                            {
                                current.ChildNodes.Add(new HtmlWhitespaceNode());
                            }
                            current = EndElement(current, reader);
                        }
                        break;
                    case XmlNodeType.Text:
                        string text = reader.Value;
                        // Leading spaces are trimmed only from the first child of a block, so "<p>
                        // Hi" yields "Hi".
                        if (current.Display == Display.Block && current.ChildNodes.Count == 0)
                            text = text.TrimStart(' ');
                        current.ChildNodes.Add(new HtmlTextNode(text));
                        break;
                    case XmlNodeType.Attribute:
                        break;
                    case XmlNodeType.SignificantWhitespace:
                        break;
                }
            }

            // Normalizes the node being returned, since the root has no end tag of its own to
            // trigger this.
            InsertAnonymousNodes(current);

            return current;
        }

        /// <summary>
        /// Unsupported end tags, such as html or unknown tags, leave current unchanged, matching
        /// StartElement, which never descends into them. Children are normalized before moving back
        /// up to the parent.
        /// </summary>
        HtmlNode EndElement( HtmlNode parent, XmlReader reader )
        {
            var supported = IsSupportedElement(reader.Name);
            if ( supported )
            {
                InsertAnonymousNodes(parent);
                parent = parent.Parent;
            }
            return parent;
        }

        static bool IsSupportedElement( string name )
        {
            // Matching ignores letter case; only the listed tags create nodes.
            switch (name.ToUpperInvariant())
            {
                case "BODY":
                case "P":
                case "DIV":
                case "CENTER":
                case "SPAN":
                case "FONT":
                case "B":
                case "STRONG":
                case "U":
                case "I":
                case "EM":
                case "BR":
                case "UL":
                case "OL":
                case "LI":
                case "A":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// An empty element such as &lt;br /&gt; is added but does not become current, because no
        /// end element follows it. For an unsupported tag nothing is created, and its content goes
        /// to the current parent.
        /// </summary>
        HtmlNode StartElement( HtmlNode parent, XmlReader reader )
        {
            string name = reader.Name;
            bool supported = IsSupportedElement(name);
            HtmlNode element = null;
            if (supported)
            {
                element = HtmlParser.CreateElement(name);
                parent.ChildNodes.Add(element);

                if (!reader.IsEmptyElement)
                {
                    parent = element;
                }

                this.ParseAttributes(element, reader);
            }

            return parent;
        }

        /// <summary>
        /// Attribute names are matched in lowercase. "text" and "color" both set the text color,
        /// link-related attributes are stored as raw strings, and every other attribute is ignored.
        /// </summary>
        void ParseAttributes(HtmlNode node, XmlReader reader)
        {
            if (reader.MoveToFirstAttribute())
            {
                do
                {
                    string value = reader.Value;
                    string name = reader.Name.ToLowerInvariant();

                    switch( name )
                    {
                        case "text":
                        case "color":
                            CssParser.ApplyColor(value, node.Style);
                            break;
                        case "bgcolor":
                            CssBackgroundParser.ApplyBackgroundColor(value, node.Style);
                            break;
                        case "style":
                            CssParser.ParseStyleAttribute(value, node.Style, this.baseStyle);
                            break;
                        case "size":
                            CssFontParser.ApplySizeTagAttribute(value, node.Style, this.baseStyle);
                            break;
                        case "face":
                            CssFontParser.ApplyFontFamily(value, node.Style);
                            break;
                        case "name":
                        case "href":
                        case "target":
                            node.Attributes[name] = value;
                            break;
                    }
                } while (reader.MoveToNextAttribute());
            }
        }

        /// <summary>
        /// Returns null for HTML and any unknown name; StartElement only calls this for supported
        /// tags. CENTER becomes a centered block and A becomes blue underlined inline text.
        /// </summary>
        static HtmlNode CreateElement( string name )
        {
            HtmlNode result = null;
            name = name.ToUpperInvariant();

            switch (name)
            {
                case "HTML":
                    break;
                case "BODY":
                case "P":
                case "DIV":
                    result = new HtmlNode( Display.Block, name );
                    break;
                case "CENTER":
                    result = new HtmlNode(Display.Block, name);
                    result.Style.TextAlign = HorizontalAlign.Center;
                    break;
                case "SPAN":
                case "FONT":
                    result = new HtmlNode(Display.Inline, name);
                    break;
                case "B":
                case "STRONG":
                    result = new HtmlNode(Display.Inline, name);
                    result.Style.Font.Bold = true;
                    break;
                case "U":
                    result = new HtmlNode(Display.Inline, name);
                    result.Style.Font.Underline = true;
                    break;
                case "I":
                case "EM":
                    result = new HtmlNode(Display.Inline, name);
                    result.Style.Font.Italic = true;
                    break;
                case "BR":
                    result = new HtmlNode(Display.Inline, name);
                    break;
                case "UL":
                    result = new HtmlUnorderedListNode();
                    break;
                case "OL":
                    result = new HtmlOrderedListNode();
                    break;
                case "LI":
                    result = new HtmlListItemNode();
                    break;
                case "A":
                    result = new HtmlNode(Display.Inline, name);
                    result.Style.Color = System.Drawing.Color.Blue;
                    result.Style.Font.Underline = true;
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Inside a block or Display.None node that mixes block and inline children, each
        /// consecutive run of inline children is moved into a new unnamed block. For example,
        /// inline A, block P, inline B and inline C become anon(A), P, anon(B, C). Children of
        /// other displays stay in place and do not end a run.
        /// </summary>
        static void InsertAnonymousNodes(HtmlNode node)
        {
            if (Display.Block == node.Display ||
                Display.None == node.Display)
            {
                bool hasInline = false;
                bool hasBlock = false;

                //first check whether anything needs to be done at all
                foreach (HtmlNode child in node.ChildNodes)
                {
                    if (Display.Block == child.Display)
                    {
                        hasBlock = true;
                        if (hasInline)
                        {
                            break;
                        }
                    }
                    else if (child.Display == Display.Inline)
                    {
                        hasInline = true;
                        if (hasBlock)
                        {
                            break;
                        }
                    }
                }

                if (hasBlock)
                {
                    if (hasInline)
                    {
                        // The loop iterates over a copy because ChildNodes is modified inside it.
                        HtmlNode[] children = new HtmlNode[node.ChildNodes.Count];

                        node.ChildNodes.CopyTo(children, 0);

                        HtmlNode anonymousBlockNode = null;
                        foreach (HtmlNode child in children)
                        {
                            if (child.Display == Display.Inline)
                            {
                                if (anonymousBlockNode == null)
                                {
                                    anonymousBlockNode = new HtmlNode(Display.Block, String.Empty);
                                    // The new block takes the position of the first inline child
                                    // in its run, which keeps the document order.
                                    node.ChildNodes.Insert(node.ChildNodes.IndexOf(child), anonymousBlockNode);
                                }

                                node.ChildNodes.Remove(child);
                                anonymousBlockNode.ChildNodes.Add(child);
                            }
                            else if (Display.Block == child.Display && null != anonymousBlockNode)
                            {
                                // A block child ends the current run, so the next inline child
                                // opens a fresh unnamed block.
                                anonymousBlockNode = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
