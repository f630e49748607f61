/*
 * Holds an image key and tool-tip text as a fixed pair, set once through the constructor and read
 * back through two get-only properties.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.GroundControlPointsWizard
{
    public class ComboImageItem
    {
        private readonly string displayImageKey;
        private readonly string toolTip;

        /// <summary>
        /// The tool tip comes first and the icon second; the icon is stored as the display image
        /// key.
        /// </summary>
        public ComboImageItem(string toolTip, string icon)
        {
            displayImageKey = icon;
            this.toolTip = toolTip;
        }

        public string DisplayImageKey
        {
            get
            {
                return displayImageKey;
            }
        }

        public string ToolTip
        {
            get
            {
                return toolTip;
            }
        }
    }
}
