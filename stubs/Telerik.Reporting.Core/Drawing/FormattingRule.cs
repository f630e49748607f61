// Stand-in for the reporting engine's conditional formatting rule (Telerik.Reporting.Drawing.FormattingRule); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class FormattingRule
    {
        public FormattingRule()
        {
            this.Filters = new List<Filter>();
        }

        public IList<Filter> Filters { get; private set; }

        private Style style;

        public Style Style
        {
            get { return this.style ?? (this.style = new Style()); }
        }

        internal bool ShouldSerializeStyle()
        {
            return this.style != null;
        }

        internal void ResetStyle()
        {
            this.style = null;
        }
    }
}
