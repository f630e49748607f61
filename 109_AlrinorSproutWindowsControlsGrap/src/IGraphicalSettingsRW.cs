/*
 * Read-write contract that redeclares the five read-only properties with setters and adds
 * ISetting, which is where Save becomes reachable.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using Alrinor.Sprout.Configuration;
    /// <summary>
    /// Read-write instance of settings for
    /// Alrinor.Sprout.Windows.Controls.GraphicalView.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Sprout Setting Generator", "1.0-SNAPSHOT")]
    public interface IGraphicalSettingsRW : IGraphicalSettings, ISetting
    {
        /// <summary>
        /// Each redeclaration hides the same-named getter from IGraphicalSettings, so one public
        /// property in GraphicalSettings satisfies both interface members.
        /// </summary>
        bool AxisHelperEnabled
        {
            get;
            set;
        }

        bool ShowBoundingBox
        {
            get;
            set;
        }

        double OverviewBorderThickness
        {
            get;
            set;
        }

        bool PersistOnLoad
        {
            get;
            set;
        }

        bool ShowMarkers
        {
            get;
            set;
        }

    }
}
