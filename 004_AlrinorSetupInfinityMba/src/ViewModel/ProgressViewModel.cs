/*
 * Turns bundle engine callbacks into one percentage and a status message for the progress page.
 * Planning records the order of the packages that will execute. Each ExecutePackageBegin uses that
 * order to set how many packages count as installed and shows a readable name for the package.
 * Cache and execute percentages from the callbacks are combined in UpdateProgress. The handlers
 * that report a Result back to the engine answer Cancel once Bundle.Cancelled is set. All shared
 * state is touched under lock(this), the same object RootViewModel locks while it asks whether to
 * cancel.
 */
using System;
using System.Collections.Generic;
using Alrinor.Setup.Infinity.Mba.Tools;
using Alrinor.Setup.Infinity.Mba.UI.Resources;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class ProgressViewModel : ViewModelBase
    {
        /// <summary>
        /// Maps each package id that will execute to its zero-based position in the plan. It is
        /// rebuilt on every PlanBegin.
        /// </summary>
        private readonly Dictionary<string, int> executingPackageOrderIndex;
        private int cacheProgress;
        private int executeProgress;
        /// <summary>
        /// One-based position of the package currently executing, used as the count of whole
        /// packages in the progress formula.
        /// </summary>
        private int installedPackages;
        private string message;
        private int progress;
        private string progressHeadline;
        private string progressInstructions;

        public ProgressViewModel(RootViewModel rootViewModel) : base(rootViewModel)
        {
            executingPackageOrderIndex = new Dictionary<string, int>();
            Message = Strings.Preparation;

            // Subscribed inline. If the id is not in the plan map, the message still changes but
            // installedPackages keeps its previous value.
            Bundle.ExecutePackageBegin += (sender, args) =>
            {
                lock (this)
                {
                    ConvertPackageIdToMessage(args.PackageId);

                    int index;
                    if (executingPackageOrderIndex.TryGetValue(args.PackageId, out index))
                    {
                        installedPackages = index + 1;
                    }
                }
            };

            // -1 marks the bar as indeterminate until the first UpdateProgress call writes a real
            // value.
            Progress = -1;
            installedPackages = 1;

            Bundle.ExecuteProgress += ApplyExecuteProgress;
            Bundle.PlanBegin += PlanBegin;
            Bundle.PlanPackageComplete += PlanPackageComplete;
            Bundle.Progress += ApplyProgress;
            Bundle.CacheAcquireProgress += CacheAcquireProgress;
            Bundle.CacheComplete += CacheComplete;
            Bundle.ExecuteComplete += ExecuteComplete;
        }

        public bool IsProgressIndeterminate
        {
            get { return Progress == -1; }
        }

        public string Message
        {
            // Only the raw part is stored. The getter adds the Installing prefix for every action
            // except Uninstall, so Repair also shows Installing.
            get { return (Bundle.RequestedAction != LaunchAction.Uninstall ? Strings.Installing : Strings.Uninstalling) + ": " + message; }
            set { SetProperty(value, nameof(Message), ref message); }
        }

        public int Progress
        {
            get { return progress; }

            set
            {
                if (progress != value)
                {
                    progress = value;

                    OnPropertyChanged(nameof(Progress));
                    OnPropertyChanged(nameof(IsProgressIndeterminate));
                }
            }
        }

        public string ProgressHeadline
        {
            // For an action other than Install, Repair or Uninstall, the getter returns the last
            // cached value, which is null before any matching read.
            get
            {
                if (Bundle.RequestedAction == LaunchAction.Install || Bundle.RequestedAction == LaunchAction.Repair)
                {
                    progressHeadline = Strings.Progress_Headline;
                }
                if (Bundle.RequestedAction == LaunchAction.Uninstall)
                {
                    progressHeadline = Strings.Progress_Headline_Uninstall;
                }

                return progressHeadline;
            }
        }

        public string ProgressInstructions
        {
            get
            {
                if (Bundle.RequestedAction == LaunchAction.Install || Bundle.RequestedAction == LaunchAction.Repair)
                {
                    progressInstructions = Strings.Progress_Instructions;
                }
                if (Bundle.RequestedAction == LaunchAction.Uninstall)
                {
                    progressInstructions = Strings.Progress_Instructions_Uninstall;
                }

                return progressInstructions;
            }
        }

        private void ApplyExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            lock (this)
            {
                executeProgress = e.OverallPercentage;
                UpdateProgress();

                // Tells the engine to cancel once the user has confirmed cancellation; otherwise
                // processing continues.
                e.Result = Bundle.Cancelled ? Result.Cancel : Result.Ok;
            }
        }

        private void ApplyProgress(object sender, ProgressEventArgs e)
        {
            lock (this)
            {
                e.Result = Bundle.Cancelled ? Result.Cancel : Result.Ok;

                // Each Progress callback that is not cancelled refreshes the progress computed by
                // UpdateProgress.
                if (e.Result == Result.Ok)
                {
                    UpdateProgress();
                }
            }
        }

        private void CacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            lock (this)
            {
                // The engine's overall cache percentage feeds the first half of the formula.
                cacheProgress = e.OverallPercentage;
                UpdateProgress();

                e.Result = Bundle.Cancelled ? Result.Cancel : Result.Ok;
            }
        }

        private void CacheComplete(object sender, CacheCompleteEventArgs e)
        {
            lock (this)
            {
                // Forces the cache half to full, whatever the last reported percentage was.
                cacheProgress = 100;
                UpdateProgress();
            }
        }

        /// <summary>
        /// Known package ids get localized names. An unknown id is treated as the removal of a
        /// previous bundle when ProductCodeRelatedBundle is set. Otherwise the raw id is shown and
        /// logged.
        /// </summary>
        private void ConvertPackageIdToMessage(string packageId)
        {
            switch (packageId)
            {
                case "VcRedist2008_x86":
                    Message = Strings.VcRedist_2008_x86;
                    break;
                case "VcRedist2008_x64":
                    Message = Strings.VcRedist_2008_x64;
                    break;
                case "VcRedist2013_x64":
                    Message = Strings.VcRedist_2013_x64;
                    break;
                case "VcRedist2015_2019_x64":
                    Message = Strings.VcRedist_2015_2019_x64;
                    break;
                case "NetFx48Redist":
                    Message = Strings.NetFramework48;
                    break;
                case "ClmFullPackage":
                    Message = Strings.ClmFullPackage;
                    break;
                case "Infinity_x64":
                    Message = Strings.Infinity;
                    break;
                default:
                    if (!string.IsNullOrEmpty(Bundle.ProductCodeRelatedBundle))
                    {
                        Message = Strings.DeletePreviousBundle;
                    }
                    else
                    {
                        Message = packageId;
                        Logger.Log("Not handled package id: " + packageId);
                    }

                    break;
            }
        }

        private void ExecuteComplete(object sender, ExecuteCompleteEventArgs e)
        {
            lock (this)
            {
                // Forces executeProgress to 100 at the end of execution.
                executeProgress = 100;
                UpdateProgress();
            }
        }

        private void PlanBegin(object sender, PlanBeginEventArgs e)
        {
            lock (this)
            {
                // Clearing here keeps positions from an earlier plan from shifting the new order.
                executingPackageOrderIndex.Clear();
            }
        }

        private void PlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            // Packages with no execute action are skipped, so positions count only packages that
            // will run. Add throws if the same id is reported twice within one plan.
            if (e.Execute != ActionState.None)
            {
                lock (this)
                {
                    executingPackageOrderIndex.Add(e.PackageId, executingPackageOrderIndex.Count);
                }
            }
        }

        /// <summary>
        /// Integer average of the cache percentage and the execute share. The execute share is
        /// whole installed packages plus the current package percentage, spread over PackageCount+1
        /// slots. Example: PackageCount 3, cache 100, installedPackages 2, execute 50 gives (100 +
        /// 250/4)/2 = (100 + 62)/2 = 81.
        /// </summary>
        private void UpdateProgress()
        {
            Progress = (cacheProgress + (installedPackages * 100 + executeProgress) / (Bundle.PackageCount + 1)) / 2;
        }
    }
}
