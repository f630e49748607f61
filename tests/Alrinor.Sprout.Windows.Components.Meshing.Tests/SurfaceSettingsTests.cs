using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    public class SurfaceSettingsTests
    {
        /// <summary>
        /// The surface settings window edits a copy of the project's cut/fill map settings, and OK stores it in the project.
        /// </summary>
        [WpfFact]
        public void Ok_StoresTheEditedCutFillSettingsInTheProject()
        {
            using (var workspace = new Workspace())
            {
                Services.Register();
                var settings = new SurfaceSettingsViewModel { MaxCutTolerance = 0.25 };

                settings.OnOk();

                Assert.Equal(0.25, workspace.Project.CutFillMapSettings.Current.MaxCutTolerance);
            }
        }

        /// <summary>
        /// Until OK the edits stay on the window's copy; the tolerance bounds follow the edited cut and fill tolerances
        /// (the fill tolerance may take its maximum only while fill is at most zero and cut is positive, and the other
        /// way round for the cut tolerance's minimum).
        /// </summary>
        [Fact]
        public void Edits_StayOnTheCopy_AndSetTheToleranceBounds()
        {
            using (var workspace = new Workspace())
            {
                Services.Register();
                var settings = new SurfaceSettingsViewModel { MaxCutTolerance = 2, MaxFillTolerance = 0 };

                Assert.True(settings.AllowMaxValueOfMaxFillTolerance);
                Assert.False(settings.AllowMinValueOfMaxCutTolerance);
                Assert.NotEqual(2, workspace.Project.CutFillMapSettings.Current.MaxCutTolerance);

                settings.MaxCutTolerance = 0;
                settings.MaxFillTolerance = -1;
                Assert.False(settings.AllowMaxValueOfMaxFillTolerance);
                Assert.True(settings.AllowMinValueOfMaxCutTolerance);
            }
        }
    }
}
