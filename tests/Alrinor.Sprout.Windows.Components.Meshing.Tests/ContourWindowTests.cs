using System.Linq;
using Alrinor.Sprout.Windows.Components.Meshing.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Meshing.Tests
{
    using Workspace = Alrinor.Sprout.Operations.Tests.Workspace;

    public class ContourWindowTests
    {
        /// <summary>
        /// The contour pane's minor interval must be positive and its major frequency not negative; generating is
        /// refused while the surface-volumes licence can't be checked out (the licence client here refuses).
        /// </summary>
        [WpfFact]
        public void Intervals_AreValidated_AndGeneratingNeedsTheLicence()
        {
            using (new Workspace())
            {
                Services.Register();
                var contours = new ContourWindowViewModel { IsValidating = true };

                contours.MinorInterval = 0;
                contours.MajorFrequency = -1;
                Assert.NotEmpty(contours.GetErrors(nameof(contours.MinorInterval)).Cast<object>());
                Assert.NotEmpty(contours.GetErrors(nameof(contours.MajorFrequency)).Cast<object>());

                contours.MinorInterval = 0.5;
                contours.MajorFrequency = 0;
                Assert.Empty(contours.GetErrors(nameof(contours.MinorInterval)).Cast<object>());
                Assert.Empty(contours.GetErrors(nameof(contours.MajorFrequency)).Cast<object>());

                Assert.False(contours.GenerateContoursCommand.CanExecute(null));
            }
        }
    }
}
