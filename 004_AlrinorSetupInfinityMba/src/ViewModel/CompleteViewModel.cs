/*
 * Drives the final setup page: headline and instruction text are chosen from the bundle's error
 * code, its requested action and the first failed package, and log files of failed packages are
 * offered for opening. The close command can launch the installed product before exiting with code
 * 0. Every value is computed from Bundle on each read, so the view shows the bundle state at the
 * time it binds.
 */
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.UI.Resources;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
	internal class CompleteViewModel : ViewModelBase
	{
		private readonly IInteractionService interactionService;
		private ICommand closeCommand;
		private bool launchInfinitySelected = true;

		public CompleteViewModel(RootViewModel rootViewNodel, IInteractionService interactionService) : base(rootViewNodel)
		{
			this.interactionService = interactionService ?? throw new ArgumentNullException(nameof(interactionService));
		}

		public ICommand CloseCommand
		{
			get
			{
				if (closeCommand is null)
				{
					// Created on first read and reused; exit code 0 is passed even when launching
					// is skipped or setup failed.
					closeCommand = new RelayCommand(x =>
					{
						if (LaunchInfinitySelected && Bundle.LaunchInfinityPossible)
						{
							interactionService.LaunchInfinity();
						}
						interactionService.ExitApplication(0);
					});
				}
				return closeCommand;
			}
		}

		public string CompleteHeadline
		{
			get
			{
				// AccessDenied and any unlisted code share the failed headline; only the
				// instructions text tells them apart.
				switch (Bundle.ErrorCode)
				{
					case SystemErrorCode.Success:
						return SuccessHeader;

					case SystemErrorCode.UserCancelled:
						return UserCancelledHeader;

					case SystemErrorCode.AccessDenied:
						return FailedHeader;

					default:
						return FailedHeader;
				}
			}
		}

		public string CompleteInstructions
		{
			get
			{
				switch (Bundle.ErrorCode)
				{
					case SystemErrorCode.Success:
						return SuccessMessage;

					case SystemErrorCode.UserCancelled:
						return UserCancelledMessage;

					case SystemErrorCode.AccessDenied:
						return AccessDeniedMessage;

					default:
						return FailedMessage;
				}
			}
		}

		public bool HasAnyLogfilesToShow
		{
			get
			{
				// A zero Result shows no logs; otherwise logs appear only if some package failed
				// and the history holds at least one log file.
				if (Bundle.Result == 0)
				{
					return false;
				}

				if (!Bundle.PackageExecutionHistory.DidAnyFailed)
				{
					return false;
				}

				return Bundle.PackageExecutionHistory.HasAnyLogfile;
			}
		}

		public bool LaunchInfinitySelected
		{
			get => launchInfinitySelected;
			set
			{
				// Besides LaunchInfinitySelected itself, a change also raises PropertyChanged for
				// CloseCommand.
				SetProperty(value, nameof(LaunchInfinitySelected), ref launchInfinitySelected,
#pragma warning disable VSTHRD110 // Observe result of async calls
					() => OnPropertyChanged(nameof(CloseCommand)));
#pragma warning restore VSTHRD110 // Observe result of async calls
			}
		}

		/// <summary>
		/// Strings.LaunchInfinity is a format string whose {0} receives Bundle.Version.
		/// </summary>
		public string LaunchInfinityText => string.Format(Strings.LaunchInfinity, Bundle.Version);

		public List<LogEntryViewModel> Logfiles
		{
			get
			{
				if (!Bundle.PackageExecutionHistory.DidAnyFailed)
				{
					return new List<LogEntryViewModel>();
				}

				// A new list is built on every read, gathering the log files of each failed
				// package in the order GetAllFailed returns them.
				var result = new List<LogEntryViewModel>();
				var failedPackages = Bundle.PackageExecutionHistory.GetAllFailed();
				foreach (var failed in failedPackages)
				{
					var logfilesPerFailedPackage = Bundle.PackageExecutionHistory.GetLogfilesForPackageId(failed)
						.Select(x => new LogEntryViewModel(x));
					result.AddRange(logfilesPerFailedPackage);
				}
				return result;
			}
		}

		private string AccessDeniedMessage => Strings.AccessDeniedMessage;

		private string FailedHeader => Strings.CompleteFailed_Headline;

		private string FailedMessage
		{
			get
			{
				var failedPackage = Bundle.PackageExecutionHistory.GetFirstFailed();
				// An unsupported operating system takes precedence over every package-specific
				// check below, whichever package failed.
				if (failedPackage.DetectResult == DetectResult.UnsupportedOperatingSystem)
				{
					return Strings.OperatingSystemLaunchConditionFailed;
				}

				// For InfinityBundle, an error code or detect result not matched here falls
				// through to the generic failure instructions, whereas ClmFullPackage always gets
				// a package-specific text, ClmInstallationFailedGeneral by default.
				if (failedPackage.PackageId == "InfinityBundle")
				{
					if (failedPackage.ErrorCode == SystemErrorCode.DowngradeDetected)
					{
						return Strings.Downgrade_Warning;
					}
					else if (failedPackage.DetectResult == DetectResult.NotInstalled)
					{
						return Strings.BundleInstalledLaunchConditionFailed;
					}
				}
				else if (failedPackage.PackageId == "ClmFullPackage")
				{
					if (failedPackage.ErrorCode == SystemErrorCode.ProductVersion)
					{
						return Strings.ClmInstallationFailedUpgradeNotPossible;
					}
					if (failedPackage.ErrorCode == SystemErrorCode.HotfixesNotFound)
					{
						return Strings.ClmInstallationFailedHotfixNotFound;
					}
					if (failedPackage.ErrorCode == SystemErrorCode.PackagesInUse)
					{
						return Strings.ClmInstallationFailedPackagesInUse;
					}
					if (failedPackage.ErrorCode == SystemErrorCode.FailNoactionReboot)
					{
						return Strings.ClmInstallationFailedRebootPending;
					}
					return Strings.ClmInstallationFailedGeneral;
				}
				return Strings.CompleteFailed_Instructions;
			}
		}

		private string SuccessHeader
		{
			get
			{
				// Any requested action other than Uninstall, such as Install or Repair, uses the
				// install wording.
				if (Bundle.RequestedAction == LaunchAction.Uninstall)
				{
					return Strings.Complete_Headline_Uninstall;
				}
				else
				{
					return Strings.Complete_Headline;
				}
			}
		}

		private string SuccessMessage
		{
			get
			{
				if (Bundle.RequestedAction == LaunchAction.Uninstall)
				{
					return Strings.Complete_Instructions_Uninstall;
				}
				else
				{
					return Strings.Complete_Instructions;
				}
			}
		}

		private string UserCancelledHeader => Strings.Cancelled_Headline;

		private string UserCancelledMessage => Strings.Cancelled_Instructions;
	}
}
