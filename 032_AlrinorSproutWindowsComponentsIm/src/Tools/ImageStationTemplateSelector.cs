using System.Windows;
using System.Windows.Controls;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
namespace Alrinor.Sprout.Windows.Components.Imaging.Tools;
using static ImageStationTemplateSelector;
/// <summary>
///  This class is used to select the right template based on the setup of the image station.
/// </summary>
/// <seealso cref="DataTemplateSelector" />
public class ImageStationTemplateSelector : DataTemplateSelector
{
    private DataTemplate _cameraPoseTemplate;

    private DataTemplate _defaultTemplate;

    /// <summary>
    /// Gets or sets the camera pose template.
    /// </summary>
    public DataTemplate CameraPoseTemplate
    {
        get => _cameraPoseTemplate;
        set => _cameraPoseTemplate = value;
    }

    /// <summary>
    /// Gets or sets the default template.
    /// </summary>
    public DataTemplate DefaultTemplate
    {
        get => _defaultTemplate;
        set => _defaultTemplate = value;
    }

    /// <inheritdoc/>
    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Any item that is not an ImageStationViewerViewModel, or that is null, leaves setup null
        // and so falls through to the camera pose template.
        var viewModel = item as ImageStationViewerViewModel;
        var setup = viewModel?.Setup;

        if (setup is not null)
        {
            // Only a setup implementing ICameraPose gets the camera pose template; every other
            // non-null setup gets the default one.
            if (viewModel.Setup is ICameraPose)
            {
                return CameraPoseTemplate;
            }

            return DefaultTemplate;
        }

        // A missing setup selects the camera pose template, not the default, so both templates
        // must cope with a null setup.
        return CameraPoseTemplate;
    }
}
