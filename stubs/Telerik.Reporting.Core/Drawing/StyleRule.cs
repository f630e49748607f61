// Stand-in for the reporting engine's style sheet rule (Telerik.Reporting.Drawing.StyleRule); only the members the engine parts in
// this repository use.
using System;
using System.Collections.Generic;

namespace Telerik.Reporting.Drawing
{
    public class StyleRule
    {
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
