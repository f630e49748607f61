using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Windows.Components.Wizards.SetsOfAnglesWizard.ViewModels;
using Alrinor.Sprout.Windows.Components.Wizards.StationSetupWizard.ViewModels;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Wizards.Tests
{
    using Workspace = Alrinor.Sprout.Windows.Components.Tests.Workspace;

    /// <summary>
    /// The station setup and sets of angles wizards need the TPS processing licence: without one they do not open.
    /// </summary>
    public sealed class LicensedWizardsTests : System.IDisposable
    {
        readonly Workspace workspace = new Workspace();

        public void Dispose() => this.workspace.Dispose();

        [Fact]
        public void StationSetupWizard_WithoutLicence_DoesNotOpen()
        {
            Assert.Throws<LicenseCheckoutException>(() => new StationSetupWizardViewModel(this.workspace.Document, null));
        }

        [Fact]
        public void SetsOfAnglesWizard_WithoutLicence_DoesNotOpen()
        {
            Assert.Throws<LicenseCheckoutException>(() => new SetsOfAnglesWizardViewModel(this.workspace.Document, null));
        }
    }
}
