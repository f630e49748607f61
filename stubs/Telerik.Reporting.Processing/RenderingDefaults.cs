// Stand-in for the reporting engine's shared rendering settings (Telerik.Reporting.Processing.RenderingDefaults); plain form, only the members the paging and
// rendering parts in this repository use.
using System.Collections;
using System.Drawing;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting.Processing
{
    public static class RenderingDefaults
    {
        public static readonly StringFormat ErrorFormat = new StringFormat();

        public static readonly Color ErrorColor = Color.Red;

        public static readonly string TrialMessage = string.Empty;

        public static readonly IStyle TrialMessageStyle = new Style();

        public static Font CreateErrorFont()
        {
            return new Font(FontFamily.GenericSansSerif, 8);
        }

        public static void SetProductName(IDictionary deviceInfo)
        {
        }
    }
}
