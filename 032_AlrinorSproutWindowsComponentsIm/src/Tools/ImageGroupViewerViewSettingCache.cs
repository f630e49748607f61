using System;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;
using static Alrinor.Sprout.Windows.Components.Imaging.Tools.ImageGroupViewerViewSettingCache;
/// <summary>
/// This is a cache class that contains the <see cref="ImageGroupViewerView"/> setting.
/// </summary>
internal sealed class ImageGroupViewerViewSettingCache : ViewSettingsCache
{
    /// <summary>
    /// The instance
    /// </summary>
    private static readonly Lazy<ViewSettingsCache> InstanceField = new(() => new ViewSettingsCache("ImageGroupViewerView", true));

    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static ViewSettingsCache Instance => InstanceField.Value;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImageGroupViewerViewSettingCache"/> class.
    /// </summary>
    public ImageGroupViewerViewSettingCache() { }
}
