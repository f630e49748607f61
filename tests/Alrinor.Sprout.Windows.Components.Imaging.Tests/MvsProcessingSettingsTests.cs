using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Imaging.ViewModels;
using Xunit;
using TempWorkspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tests
{
    public class MvsProcessingSettingsTests
    {
        /// <summary>
        /// The MVS settings dialog edits a copy of the open project's imaging settings: an edit reaches the project only
        /// once the view model stores (here on each update, as the MVS ribbon's settings do).
        /// </summary>
        [Fact]
        public void EditedSigmaReachesTheProjectOnlyWhenStored()
        {
            using (var workspace = new TempWorkspace())
            {
                var viewModel = new MvsProcessingSettingsViewModel(
                    new ActiveProjectSettingMediator<ImagingSettings>(p => p.ImagingSettings),
                    new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings));
                double before = workspace.Project.ImagingSettings.Current.CameraPoseSigma;

                viewModel.SelectedCameraPoseSigma = before + 1.5;
                Assert.Equal(before + 1.5, viewModel.SelectedCameraPoseSigma);
                Assert.Equal(before, workspace.Project.ImagingSettings.Current.CameraPoseSigma);

                viewModel.StoreEachUpdate = true;
                viewModel.SelectedCameraPoseSigma = before + 2.5;
                Assert.Equal(before + 2.5, workspace.Project.ImagingSettings.Current.CameraPoseSigma);
            }
        }
    }
}
