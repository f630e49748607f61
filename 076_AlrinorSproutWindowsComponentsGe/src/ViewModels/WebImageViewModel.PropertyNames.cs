namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    public sealed partial class WebImageViewModel
    {
        /// <summary>The names of the street-level image service's feature properties the image rows read.</summary>
        private static partial class PropertyName
        {
            public const string CameraMake = "camera_make";
            public const string CameraModel = "camera_model";
            public const string DateTime = "captured_at";
            public const string UserName = "username";
        }
    }
}
