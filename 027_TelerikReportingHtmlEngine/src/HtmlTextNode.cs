/*
 * Inline leaf node holding a fixed text string, which it adds verbatim to plain-text output and to
 * its debug description.
 */
using System.Text;
using Telerik.Reporting.Processing.Common;

namespace Telerik.Reporting.HtmlEngine
{
    internal class HtmlTextNode : HtmlNode
    {
        private readonly string text;

        public HtmlTextNode(string text)
            : this("#TEXT", text)
        {
        }

        /// <summary>
        /// The protected constructor lets subclasses store text under their own tag name, as the
        /// whitespace node does with "#WHITESPACE".
        /// </summary>
        protected HtmlTextNode(string tagName, string text)
            : base(Display.Inline, tagName)
        {
            this.text = text;
        }

        public string Text
        {
            get
            {
                return text;
            }
        }

        public override void GetPlainText(StringBuilder builder)
        {
            builder.Append(Text);
        }

        /// <summary>
        /// Adds the Text property and base class properties to the HTML node to string result.
        /// </summary>
        protected override string PropertiesToString()
        {
            return string.Format(" Text='{0}'", this.Text) + base.PropertiesToString();
        }
    }
}
