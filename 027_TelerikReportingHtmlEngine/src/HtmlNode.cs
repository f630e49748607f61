/*
 * Represents one node of a parsed HTML tree that is also its own style object. HtmlNode implements
 * IStyle and its sub-interfaces by returning itself, and each style property reads or writes
 * through a static provider class (StyleProvider, FontProvider, PaddingProvider and so on) keyed
 * on this node, so parsers such as CssPaddingParser end up storing values against the node.
 * Children live in a NodeCollection that sets each child's Parent on insertion and clears it on
 * removal; Level, ToString and list-level lookups rely on those links. ToString renders the
 * subtree as indented pseudo-XML listing non-default style values.
 */
using System;
using System.Text;
using System.Drawing;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing.Common;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlNode : ReportObject, IReportObjectHierarchy, IDisposable
        , IStyle, IFont, IBackgroundImage, IBorderColor, IBorderStyle, IBorderWidth, IPadding
    {
        #region Fields

        private readonly Display display;
        private readonly string tagName;
        /// <summary>
        /// Not readonly because Dispose sets it to null; after disposal ChildNodes returns null.
        /// </summary>
        private NodeCollection childNodes;
        private HtmlNode parent;
        /// <summary>
        /// StringDictionary stores keys in lower case, so attribute lookups ignore case.
        /// </summary>
        private readonly StringDictionary attributes;

        #endregion

        #region Constructors and Destructor

        internal HtmlNode(Display display, string tagName)
        {
            this.display = display;
            this.tagName = tagName;
            // The collection keeps a back-reference to this node so its insert and remove
            // overrides can update each child's Parent.
            this.childNodes = new NodeCollection(this);
            this.attributes = new StringDictionary();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the same parent as a ReportObject for the reporting hierarchy.
        /// </summary>
        ReportObject IReportObjectHierarchy.Parent
        {
            get { return this.Parent; }
        }

        public Display Display
        {
            get { return this.display; }
        }

        /// <summary>
        /// Returns the node itself; the IStyle members are explicit implementations, so they are
        /// reachable only through this property or an IStyle cast.
        /// </summary>
        public IStyle Style
        {
            get { return this; }
        }
        
        public HtmlNode Parent
        {
            get { return this.parent; }
            // Only OnElementAdded and OnElementRemoved assign this, so the parent link follows
            // collection membership. ValidateParent sees the new parent's tag name before the
            // assignment, and clearing to null skips validation.
            private set 
            {
                if (value != null)
                {
                    this.ValidateParent(value.TagName);
                }
                this.parent = value;
            }
        }


        public NodeCollection ChildNodes
        {
            get { return this.childNodes; }
        }
        
        public string TagName
        {
            get { return this.tagName; }
        }


        public StringDictionary Attributes
        {
            get { return this.attributes; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hook for subclasses to reject an unsuitable parent, for example by throwing; the base
        /// accepts any parent.
        /// </summary>
        protected virtual void ValidateParent(string parentName)
        { 
        }

        void IDisposable.Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Children are disposed first, so the whole subtree is released depth-first before
                // this node drops its list.
                this.childNodes.ForEach(e => ((IDisposable)e).Dispose());
                // Clear goes through Collection.ClearItems, which NodeCollection does not
                // override, so OnElementRemoved is not called and the children's Parent links stay
                // set.
                this.ChildNodes.Clear();
                this.childNodes = null;
            }
        }

        public override string ToString()
        {
            // Two spaces per ancestor, e.g. a grandchild of the root (Level 2) gets four spaces.
            string indent = new string(' ', 2 * this.Level);

            // Nodes without a tag name are shown as ANONYMOUSBLOCK, and any # characters are
            // stripped from the name, e.g. #abc becomes abc.
            string nodeName = (string.IsNullOrEmpty(this.TagName)) ? "ANONYMOUSBLOCK" : this.TagName;
            nodeName = nodeName.Replace("#", string.Empty);
            string xml = "\r\n" + indent + "<" + nodeName;
            xml += this.PropertiesToString();

            string childrenXml = this.ChildrenToString();
            // A node with children gets matching open and close tags with the children on
            // following lines. A leaf is written self-closing, e.g. a childless p at Level 1
            // becomes a line break, two spaces and <p/>.
            if (!string.IsNullOrEmpty(childrenXml))
            {
                xml += ">" + childrenXml + "\r\n" + indent + "</" + nodeName + ">";
            }
            else
            {
                xml += "/>";
            }

            return xml;
        }

        /// <summary>
        /// Lists only values that differ from their defaults: Color other than black, a set
        /// BackgroundColor, non-empty border, font and padding summaries from the providers,
        /// TextAlign other than Left and a non-zero TextIndent. Subclasses can override this to add
        /// their own attributes.
        /// </summary>
        protected virtual string PropertiesToString()
        {
            IStyle style = this.Style;
            StringBuilder xml = new StringBuilder();

            if (Color.Black != style.Color)
                xml.AppendFormat(" Color='{0}'", style.Color);

            if (Color.Empty != style.BackgroundColor)
                xml.AppendFormat(" BgColor='{0}'", style.BackgroundColor);

            string border = BorderStyleProvider.ToString(style.ReportObject);
            if (!string.IsNullOrEmpty(border))
                xml.AppendFormat(" BorderStyle='{0}'", border);

            border = BorderWidthProvider.ToString(style.ReportObject);
            if (!string.IsNullOrEmpty(border))
                xml.AppendFormat(" BorderWidth='{0}'", border);

            string font = FontProvider.ToString(style.ReportObject);
            if (!string.IsNullOrEmpty(font))
                xml.AppendFormat(" Font='{0}'", font);

            string padding = PaddingProvider.ToString(style.ReportObject);
            if (!string.IsNullOrEmpty(padding))
                xml.AppendFormat(" Padding='{0}'", padding);

            if (style.TextAlign != HorizontalAlign.Left)
                xml.AppendFormat(" TextAlign='{0}'", style.TextAlign);

            // Formatted with the invariant culture so the decimal separator does not vary with the
            // machine locale.
            string indent = style.TextIndent.ToString(CultureInfo.InvariantCulture);
            if (style.TextIndent != Unit.Zero)
                xml.AppendFormat(" TextIndent='{0}'", indent);

            return xml.ToString();
        }

        private string ChildrenToString()
        {
            string xml = string.Empty;
            // Each child's ToString starts with its own line break and indent, so plain
            // concatenation yields the nested layout.
            foreach (HtmlNode node in this.ChildNodes)
            {
                xml += node.ToString();
            }
            return xml;
        }

        /// <summary>
        /// Depth in the tree, counted by walking Parent links: 0 for a node with no parent, 1 for
        /// its children, and so on; it is recomputed on each read.
        /// </summary>
        private int Level
        {
            get
            {
                HtmlNode parent = this.Parent;
                if (parent != null)
                {
                    return 1 + parent.Level;
                }
                return 0;
            }
        }

        /// <summary>
        /// The base node contributes no text of its own and only visits its children in order, so
        /// text comes from subclasses that override this.
        /// </summary>
        public virtual void GetPlainText(StringBuilder builder)
        {
            foreach (HtmlNode node in this.ChildNodes)
            {
                node.GetPlainText(builder);
            }
        }
        
        /// <summary>
        /// Called by NodeCollection.InsertItem after the child is already in the list; this is the
        /// only place a parent link is set.
        /// </summary>
        private void OnElementAdded(HtmlNode element)
        {
            element.Parent = this;
        }

        private void OnElementRemoved(HtmlNode element)
        {
            // Called by NodeCollection.RemoveItem; a removed node becomes a root again with Level
            // 0.
            element.Parent = null;
        }

        #endregion

        #region IStyle Members

        /// <summary>
        /// Each scalar style value is stored by StyleProvider against this node rather than in
        /// fields of this class.
        /// </summary>
        Color IStyle.BackgroundColor
        {
            get { return StyleProvider.GetBackgroundColor(this); }
            set { StyleProvider.SetBackgroundColor(this, value); }
        }

        /// <summary>
        /// These sub-style getters return the node itself, so a chain like Style.Padding.Top = x
        /// ends in PaddingProvider.SetTop(this, x).
        /// </summary>
        IBackgroundImage IStyle.BackgroundImage
        {
            get { return this; }
        }
        IBorderColor IStyle.BorderColor
        {
            get { return this; }
        }
        IBorderStyle IStyle.BorderStyle
        {
            get { return this; }
        }
        IBorderWidth IStyle.BorderWidth
        {
            get { return this; }
        }

        Color IStyle.Color
        {
            get { return StyleProvider.GetColor(this); }
            set { StyleProvider.SetColor(this, value); }
        }

        IFont IStyle.Font
        {
            get { return this; }
        }

        Drawing.LineStyle IStyle.LineStyle
        {
            get { return StyleProvider.GetLineStyle(this); }
            set { StyleProvider.SetLineStyle(this, value); }
        }

        Unit IStyle.LineWidth
        {
            get { return StyleProvider.GetLineWidth(this); }
            set { StyleProvider.SetLineWidth(this, value); }
        }
        IPadding IStyle.Padding
        {
            get { return this; }
        }

        HorizontalAlign IStyle.TextAlign
        {
            get { return StyleProvider.GetTextAlign(this); }
            set { StyleProvider.SetTextAlign(this, value); }
        }

        VerticalAlign IStyle.VerticalAlign
        {
            get { return StyleProvider.GetVerticalAlign(this); }
            set { StyleProvider.SetVerticalAlign(this, value); }
        }

        Unit IStyle.TextIndent
        {
            get { return StyleProvider.GetTextIndent(this); }
            set { StyleProvider.SetTextIndent(this, value); }
        }

        /// <summary>
        /// Gives providers the node as a ReportObject; PropertiesToString passes it to their
        /// ToString helpers.
        /// </summary>
        ReportObject IStyle.ReportObject
        {
            get { return this; }
        }

        #endregion

        #region IFont Members

        /// <summary>
        /// Font members delegate to FontProvider with this node as the key, as the other interface
        /// regions delegate to their own providers.
        /// </summary>
        Boolean IFont.Bold
        {
            get { return FontProvider.GetBold(this); }
            set { FontProvider.SetBold(this, value); }
        }

        Boolean IFont.Italic
        {
            get { return FontProvider.GetItalic(this); }
            set { FontProvider.SetItalic(this, value); }
        }

        String IFont.Name
        {
            get { return FontProvider.GetName(this); }
            set { FontProvider.SetName(this, value); }
        }
        Unit IFont.Size
        {
            get { return FontProvider.GetSize(this); }
            set { FontProvider.SetSize(this, value); }
        }

        Boolean IFont.Strikeout
        {
            get { return FontProvider.GetStrikeout(this); }
            set { FontProvider.SetStrikeout(this, value); }
        }

        System.Drawing.FontStyle IFont.Style
        {
            get { return FontProvider.GetStyle(this); }
            set { FontProvider.SetStyle(this, value); }
        }

        Boolean IFont.Underline
        {
            get { return FontProvider.GetUnderline(this); }
            set { FontProvider.SetUnderline(this, value); }
        }

        /// <summary>
        /// Builds the GDI+ font through FontProvider from the values stored for this node.
        /// </summary>
        System.Drawing.Font IFont.ToGdiFont()
        {
            return FontProvider.ToGdiFont(this);
        }
        #endregion

        #region IBackgroundImage Members

        System.Drawing.Image IBackgroundImage.ImageData
        {
            get { return BackgroundImageProvider.GetImageData(this); }
            set { BackgroundImageProvider.SetImageData(this, value); }
        }

        String IBackgroundImage.MimeType
        {
            get { return BackgroundImageProvider.GetMimeType(this); }
            set { BackgroundImageProvider.SetMimeType(this, value); }
        }

        BackgroundRepeat IBackgroundImage.Repeat
        {
            get { return BackgroundImageProvider.GetRepeat(this); }
            set { BackgroundImageProvider.SetRepeat(this, value); }
        }
        #endregion

        #region IBorderColor Members

        System.Drawing.Color IBorderColor.Bottom
        {
            get { return BorderColorProvider.GetBottom(this); }
            set { BorderColorProvider.SetBottom(this, value); }
        }

        System.Drawing.Color IBorderColor.Default
        {
            get { return BorderColorProvider.GetDefault(this); }
            set { BorderColorProvider.SetDefault(this, value); }
        }

        System.Drawing.Color IBorderColor.Left
        {
            get { return BorderColorProvider.GetLeft(this); }
            set { BorderColorProvider.SetLeft(this, value); }
        }

        System.Drawing.Color IBorderColor.Right
        {
            get { return BorderColorProvider.GetRight(this); }
            set { BorderColorProvider.SetRight(this, value); }
        }

        System.Drawing.Color IBorderColor.Top
        {
            get { return BorderColorProvider.GetTop(this); }
            set { BorderColorProvider.SetTop(this, value); }
        }

        #endregion

        #region IBorderStyle Members

        Drawing.BorderType IBorderStyle.Bottom
        {
            get { return BorderStyleProvider.GetBottom(this); }
            set { BorderStyleProvider.SetBottom(this, value); }
        }

        BorderType IBorderStyle.Default
        {
            get { return BorderStyleProvider.GetDefault(this); }
            set { BorderStyleProvider.SetDefault(this, value); }
        }

        BorderType IBorderStyle.Left
        {
            get { return BorderStyleProvider.GetLeft(this); }
            set { BorderStyleProvider.SetLeft(this, value); }
        }

        BorderType IBorderStyle.Right
        {
            get { return BorderStyleProvider.GetRight(this); }
            set { BorderStyleProvider.SetRight(this, value); }
        }

        BorderType IBorderStyle.Top
        {
            get { return BorderStyleProvider.GetTop(this); }
            set { BorderStyleProvider.SetTop(this, value); }
        }

        #endregion

        #region IBorderWidth Members
        Unit IBorderWidth.Bottom
        {
            get { return BorderWidthProvider.GetBottom(this); }
            set { BorderWidthProvider.SetBottom(this, value); }
        }

        Unit IBorderWidth.Default
        {
            get { return BorderWidthProvider.GetDefault(this); }
            set { BorderWidthProvider.SetDefault(this, value); }
        }

        Unit IBorderWidth.Left
        {
            get { return BorderWidthProvider.GetLeft(this); }
            set { BorderWidthProvider.SetLeft(this, value); }
        }

        Unit IBorderWidth.Right
        {
            get { return BorderWidthProvider.GetRight(this); }
            set { BorderWidthProvider.SetRight(this, value); }
        }

        Unit IBorderWidth.Top
        {
            get { return BorderWidthProvider.GetTop(this); }
            set { BorderWidthProvider.SetTop(this, value); }
        }

        #endregion
        
        #region IPadding Members

        Unit IPadding.Bottom
        {
            get { return PaddingProvider.GetBottom(this); }
            set { PaddingProvider.SetBottom(this, value); }
        }

        Unit IPadding.Left
        {
            get { return PaddingProvider.GetLeft(this); }
            set { PaddingProvider.SetLeft(this, value); }
        }

        Unit IPadding.Right
        {
            get { return PaddingProvider.GetRight(this); }
            set { PaddingProvider.SetRight(this, value); }
        }

        Unit IPadding.Top
        {
            get { return PaddingProvider.GetTop(this); }
            set { PaddingProvider.SetTop(this, value); }
        }
        #endregion

        #region Nested Types

        /// <summary>
        /// Keeps parent links in step with membership. Add and Insert end in InsertItem, and Remove
        /// and RemoveAt end in RemoveItem, each of which informs the owner. Replacing an item by
        /// index and Clear use SetItem and ClearItems, which are not overridden.
        /// </summary>
        internal class NodeCollection : Collection<HtmlNode>
        {
            private readonly HtmlNode owner;

            internal NodeCollection(HtmlNode owner)
            {
                this.owner = owner;
            }

            /// <summary>
            /// Throws ArgumentNullException for a null action. The action must not add or remove
            /// items of this collection, since it runs inside a foreach over it.
            /// </summary>
            internal void ForEach(Action<HtmlNode> action)
            {
                if (action == null)
                {
                    throw new ArgumentNullException("action");
                }

                foreach (var item in this)
                {
                    action(item);
                }
            }

            protected override void InsertItem(Int32 index, HtmlNode element)
            {
                // The base insert runs first, so the element is in the list before the owner sets
                // its Parent.
                base.InsertItem(index, element);
                owner.OnElementAdded(element);
            }

            protected override void RemoveItem(Int32 index)
            {
                // The element is read before removal because the index no longer refers to it
                // afterwards.
                HtmlNode element = base[index];
                base.RemoveItem(index);
                owner.OnElementRemoved(element);
            }

        }
        #endregion
    }
}
