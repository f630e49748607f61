// The names under which this part registers its view commands (Assembly.RegisterCommands); the names 031's
// ApplicationCommandKeys holds are taken from there.
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using global::Alrinor.Sprout.Windows.Components.Contracts;

    internal static class UICommands
    {
        public const string ZoomOut_Name = ApplicationCommandKeys.ZoomOut;
        public const string ZoomIn_Name = ApplicationCommandKeys.ZoomIn;
        public const string PanLeft_Name = ApplicationCommandKeys.PanLeft;
        public const string PanRight_Name = ApplicationCommandKeys.PanRight;
        public const string PanTop_Name = ApplicationCommandKeys.PanUp;
        public const string PanBottom_Name = ApplicationCommandKeys.PanDown;
        public const string LookAt_Name = ApplicationCommandKeys.LookAt;
        public const string MoveCamera_Name = ApplicationCommandKeys.MoveCameraHere;
        public const string ZoomTo_Name = ApplicationCommandKeys.ZoomTo;
        public const string ResetZoom_Name = ApplicationCommandKeys.ResetZoom;
        public const string SynchronizeViewGoogleEarth_Name = ApplicationCommandKeys.ViewDataInGoogleEarth;
    }
}

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// The texts under which the user settings keep the camera's view mode (075 UserSettings.CameraMode, whose
    /// default is "ThreeD"); ProjectDocumentProvider writes and reads them.
    /// </summary>
    internal static class ProjectionTypes
    {
        public const string Planar = "TwoD";
        public const string Perspective = "ThreeD";
    }
}

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// The ids of the graphical view's shortcut commands, whose key gestures 097's InputBindingsProvider looks up in the
    /// shortcut scheme (ids the scheme lacks are skipped).
    /// </summary>
    internal static class DxShortcutKeys
    {
        public const string ZoomAll = "ZoomAll";
        public const string ZoomPreviousView = "ZoomPreviousView";
        public const string ZoomRectangle = "ZoomRectangle";
        public const string ZoomTo = global::Alrinor.Sprout.Windows.Components.Contracts.ApplicationCommandKeys.ZoomTo;
        public const string AdjustViewPoint = "AdjustViewPoint";
        public const string TogglePanZoom = "TogglePanZoom";
        public const string Pan = "Pan";
        public const string Zoom = "Zoom";
    }
}

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    /// <summary>
    /// The exception texts SynchronizeViewConfiguration raises (their keys spell them out).
    /// </summary>
    internal static class T3DResource
    {
        public const string SynchronizeViewConfiguration_ThrowIfInvalidPathName_ArgumentPathName_isnotavalidpath = "'{0}' is not a valid path.";
        public const string SynchronizeViewConfiguration_ThrowIfNotInitialized_Synchronize3DPointCloudView_isnotinitialized = "The synchronized 3D point cloud view is not initialized.";
    }
}
