/*
 * Lets the user review and pick the install, common data, local user data and default project
 * folders, each read from and written to the configuration service. Folder commands open a picker
 * seeded with the current value and assign the result through the matching setter. Validity gates
 * the Next step: getters set IsValid to true when their paths pass Validation, while
 * UpdateErrorMessage, run after each setter change, sets it from the install folder alone and
 * fills ErrorMessage.
 */
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.UI.Resources;
using System;
using System.Windows.Input;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
	internal class DestinationFolderViewModel : ViewModelBase
	{
		private readonly IConfigurationService configurationService;
		private readonly IInteractionService interactionService;
		private string errormessage;

		public DestinationFolderViewModel(
			RootViewModel rootViewModel,
			IInteractionService interactionService,
			IConfigurationService configurationService)
			: base(rootViewModel)
		{
			this.interactionService = interactionService;
			this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
			SelectInfinityFolderCommand = new RelayCommand(x =>
			{
				// The property name is passed to SelectFolder along with the current path; the
				// returned value goes through the setter, so an unchanged path causes no update.
				InfinityDestinationDirectory = this.interactionService.SelectFolder(nameof(InfinityDestinationDirectory), InfinityDestinationDirectory);
			});
			SelectInfinityCommonApplicationDataFolderCommand = new RelayCommand(x =>
			{
				InfinityCommonApplicationDataFolder = this.interactionService.SelectFolder(nameof(InfinityCommonApplicationDataFolder), InfinityCommonApplicationDataFolder);
			});
			SelectUserDataFolderCommand = new RelayCommand(x =>
			{
				LocalUserDataDirectory = this.interactionService.SelectFolder(nameof(LocalUserDataDirectory), LocalUserDataDirectory);
			});
			SelectSelectDefaultProjectFolderCommand = new RelayCommand(x =>
			{
				DefaultProjectLocationDirectory = this.interactionService.SelectFolder(nameof(DefaultProjectLocationDirectory), DefaultProjectLocationDirectory);
			});
		}

		public string DefaultProjectLocationDirectory
		{
			get
			{
				// The getter only ever sets IsValid to true; it is set back to false only in
				// UpdateErrorMessage.
				if (Validation.IsPathValid(configurationService.AlrinorDocumentsRootFolder)
					&& Validation.IsPathValid(configurationService.InfinityInstallFolder))
				{
					IsValid = true;
				}
				return configurationService.AlrinorDocumentsRootFolder;
			}
			set
			{
				// The value is compared through the public getter, stored in
				// AlrinorDocumentsRootFolder, and then UpdateErrorMessage runs before
				// PropertyChanged is raised.
				SetProperty(value, nameof(DefaultProjectLocationDirectory), newValue
					=> configurationService.AlrinorDocumentsRootFolder = newValue, UpdateErrorMessage);
			}
		}

		public string ErrorMessage
		{
			get => errormessage;
			set => SetProperty(value, nameof(ErrorMessage), ref errormessage);
		}

		public string InfinityCommonApplicationDataFolder
		{
			get
			{
				if (Validation.IsPathValid(configurationService.InfinityCommonApplicationDataFolder)
					&& Validation.IsPathValid(configurationService.InfinityInstallFolder))
				{
					IsValid = true;
				}
				return configurationService.InfinityCommonApplicationDataFolder;
			}
			set
			{
				SetProperty(value, nameof(InfinityCommonApplicationDataFolder), newValue
					=> configurationService.InfinityCommonApplicationDataFolder = newValue, UpdateErrorMessage);
			}
		}

		public string InfinityDestinationDirectory
		{
			get
			{
				if (Validation.IsPathValid(configurationService.InfinityInstallFolder))
				{
					IsValid = true;
				}
				return configurationService.InfinityInstallFolder;
			}
			set
			{
				SetProperty(value, nameof(InfinityDestinationDirectory), newValue
					=> configurationService.InfinityInstallFolder = newValue, UpdateErrorMessage);
			}
		}

		public bool IsValid { get; set; }

		public string LocalUserDataDirectory
		{
			get
			{
				if (Validation.IsPathValid(configurationService.InfinityLocalApplicationDataFolder)
					&& Validation.IsPathValid(configurationService.InfinityInstallFolder))
				{
					IsValid = true;
				}
				return configurationService.InfinityLocalApplicationDataFolder;
			}
			set
			{
				SetProperty(value, nameof(LocalUserDataDirectory), newValue
					=> configurationService.InfinityLocalApplicationDataFolder = newValue, UpdateErrorMessage);
			}
		}

		public ICommand SelectInfinityCommonApplicationDataFolderCommand { get; }
		public ICommand SelectInfinityFolderCommand { get; }

		public ICommand SelectSelectDefaultProjectFolderCommand { get; }

		public ICommand SelectUserDataFolderCommand { get; }

		/// <summary>
		/// Reflects the last value written to IsValid, whether by a getter or by
		/// UpdateErrorMessage.
		/// </summary>
		public override bool CanExecuteNext()
		{
			return IsValid;
		}

		public void UpdateErrorMessage()
		{
			// Only the install folder is checked here; for example, changing the user data folder
			// to a path that fails Validation still leaves IsValid true when the install folder
			// passes.
			if (!Validation.IsPathValid(InfinityDestinationDirectory))
			{
				IsValid = false;
				ErrorMessage = Strings.Destination_Invalid;
			}
			else
			{
				IsValid = true;
				ErrorMessage = string.Empty;
			}
		}
	}
}
