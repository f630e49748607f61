/*
 * Read-only contract for the graphical view settings, made of five getters that GraphicalSettings
 * implements. It extends IReadOnlySetting, which is where Reload becomes reachable.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// Read-only instance of settings for
    /// Alrinor.Sprout.Windows.Controls.GraphicalView.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Sprout Setting Generator", "1.0-SNAPSHOT")]
    public interface IGraphicalSettings : global::Alrinor.Sprout.Configuration.IReadOnlySetting
    {
        bool AxisHelperEnabled
        {
            get;
        }

        bool ShowBoundingBox
        {
            get;
        }

        /// <summary>
        /// This is the only setting that is not a boolean.
        /// </summary>
        double OverviewBorderThickness
        {
            get;
        }

        bool PersistOnLoad
        {
            get;
        }

        bool ShowMarkers
        {
            get;
        }

    }
}
