namespace Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
using static Alrinor.Sprout.Windows.Components.Imaging.ViewModels.MvsProcessingSettingsViewModel;
/// <summary>
/// The general mvs settings which need to be set for mvs process to execute MVS and NVM operations.
/// </summary>
/// <remarks>
/// This class inherits from <see cref="MvsProcessingSettingsParameterViewModel"/> which implements basic functionality about setting a internal mvs settings value.
/// </remarks>
/// <seealso cref="MvsProcessingSettingsParameterViewModel" />
public sealed class MvsProcessingSettingsViewModel : MvsProcessingSettingsParameterViewModel
{
    /// <inheritdoc />
    public MvsProcessingSettingsViewModel()
        : base(ActiveProjectSettingMediator.Create(p => p.ImagingSettings), ActiveProjectSettingMediator.Create(p => p.ProjectSettings), false, true) { }

    /// <inheritdoc />
    public MvsProcessingSettingsViewModel(
        ActiveProjectSettingMediator<Alrinor.Sprout.Dom.Persistence.Settings.ImagingSettings> imagingSettingMediator,
        ActiveProjectSettingMediator<Alrinor.Sprout.Dom.Persistence.Settings.ProjectSettings> projectSettingMediator)
        : base(imagingSettingMediator, projectSettingMediator, false, true) { }
}
