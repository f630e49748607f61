using System.Globalization;

namespace Alrinor.Sprout.Windows.UserControls
{
    public partial class StrokeThicknessHelper
    {
        /// <summary>
        /// Gets the text that shows a stroke thickness in pixels, e.g. "3 px".
        /// </summary>
        public static string GetStrokeThicknessString(int thickness)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} px", thickness);
        }
    }
}
