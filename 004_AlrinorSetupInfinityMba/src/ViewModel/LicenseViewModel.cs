/*
 * Holds the license acceptance flag; Next is allowed only once LicenseAccepted is true, and each
 * change raises PropertyChanged, prompting WPF to re-check command states.
 */
using Alrinor.Setup.Infinity.Mba.Models;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
	internal class LicenseViewModel : ViewModelBase
	{
		private bool licenseAccepted;

		public LicenseViewModel(RootViewModel rootViewModel) : base(rootViewModel)
		{ }

		public bool LicenseAccepted
		{
			get => licenseAccepted;
			set => SetProperty(value, nameof(LicenseAccepted), ref licenseAccepted);
		}

		public override bool CanExecuteNext()
		{
			return LicenseAccepted;
		}
	}
}
