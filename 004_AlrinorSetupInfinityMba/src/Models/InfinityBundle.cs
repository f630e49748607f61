/*
 * Drives a WiX Burn bootstrapper engine through detect, plan and apply for the installation
 * bundle, and exposes the outcome as change-notifying properties. The constructor subscribes to
 * the bootstrapper's events and starts detection at once. DetectComplete prepares per-package log
 * paths and launch checks, then either finishes with an error or moves to Initialized and, when
 * the display is not Full, plans by itself. PlanComplete starts Apply, and each package's
 * completion is stored in the package execution history, with the CLM package's result refined
 * from its XML log. ApplyComplete turns the final status and that history into ErrorCode and sets
 * InstallationState to Finished, which can launch the application and exit. Progress, cache,
 * execute and plan events are re-raised unchanged for the UI.
 */
namespace Alrinor.Setup.Infinity.Mba.Models
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using Alrinor.Setup.Infinity.Mba.ClmXmlLog;
    using Alrinor.Setup.Infinity.Mba.Services;
    using Alrinor.Setup.Infinity.Mba.UI.Resources;
    using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;

    /// <summary>
    /// Represents the installation bundle.
    /// </summary>
    internal sealed class InfinityBundle : PropertyNotifyBase
    {
        /// <summary>
        /// Backing field for the <see cref="Cancelled"/> property.
        /// </summary>
        private bool cancelled;

        /// <summary>
        /// Backing field for the <see cref="ErrorCode"/> property.
        /// </summary>
        private SystemErrorCode errorCode;

        /// <summary>
        /// Backing field for the <see cref="InstallationState"/> property.
        /// </summary>
        private InstallationState installationState;

        /// <summary>
        /// Backing field for the <see cref="RequestedAction"/> property.
        /// </summary>
        private LaunchAction requestedAction;

        /// <summary>
        /// Backing field for the <see cref="Result"/> property.
        /// </summary>
        private int result;

        /// <summary>
        /// Backing field for the <see cref="ShouldCleanUserData"/> property.
        /// </summary>
        private bool shouldCleanUserData;

        /// <summary>
        /// The path of the CLM XML log file.
        /// </summary>
        private string clmXmlLogPath;

        /// <summary>
        /// The configuration service.
        /// </summary>
        private readonly IConfigurationService configurationService;

        /// <summary>
        /// The interaction service.
        /// </summary>
        private readonly IInteractionService interactionService;

        /// <summary>
        /// Version of the related MSI package with id Infinity_x64, taken from
        /// DetectRelatedMsiPackage; it stays null when no such package is reported, and
        /// DetectComplete reads it to decide whether NeedsRegistryFix is set.
        /// </summary>
        private Version detectedInfinityMsiVersion;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfinityBundle"/> class.
        /// </summary>
        /// <param name="bootstrapper">The bootstrapper.</param>
        /// <param name="engine">The engine.</param>
        /// <param name="configurationService">The configurationService (configurable parameters).</param>
        /// <param name="interactionService">The interactionService.</param>
        /// <param name="packageExecutionHistory">The package execution history to use.</param>
        public InfinityBundle(IInfinityBootstrapper bootstrapper, IEngine engine, IInteractionService interactionService, IConfigurationService configurationService, IPackageExecutionHistory packageExecutionHistory = null)
        {
            // The two services and the engine are checked for null because later handlers use them
            // without checks; the bootstrapper is stored as given and is dereferenced below when
            // its events are subscribed.
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));
            this.interactionService = interactionService ?? throw new ArgumentNullException(nameof(interactionService));
            this.Engine = engine ?? throw new ArgumentNullException(nameof(engine));
            this.Bootstrapper = bootstrapper;
            // Set before anything else so the state starts at None; BeginDetect moves it on to
            // Initializing a few lines later.
            this.InstallationState = InstallationState.None;

            // Read from the engine once at construction; IsInstalled then gates the upgrade and
            // downgrade handling in the related-bundle and related-MSI callbacks.
            this.IsInstalled = this.Engine.EvaluateCondition("WixBundleInstalled");
            this.Version = this.Engine.GetVersionVariable("WixBundleVersion");

            // All handlers are attached before BeginDetect runs at the end of the constructor, so
            // that no detect callback raised during detection is missed.
            bootstrapper.DetectBegin += this.BootstrapperOnDetectBegin;
            bootstrapper.DetectRelatedBundle += this.BootstrapperOnDetectRelatedBundle;
            bootstrapper.DetectRelatedMsiPackage += this.BootstrapperOnDetectRelatedMsiPackage;
            bootstrapper.DetectPackageBegin += this.BootstrapperOnDetectPackageBegin;
            bootstrapper.DetectPackageComplete += this.BootstrapperOnDetectPackageComplete;
            bootstrapper.DetectComplete += this.BootstrapperOnDetectComplete;
            bootstrapper.PlanBegin += this.BootstrapperOnPlanBegin;
            bootstrapper.PlanPackageComplete += this.BootstrapperOnPlanPackageComplete;
            bootstrapper.PlanPackageBegin += this.BootstrapperOnPlanPackageBegin;
            bootstrapper.PlanRelatedBundle += this.BootstrapperOnPlanRelatedBundle;
            bootstrapper.PlanComplete += this.BootstrapperOnPlanComplete;
            bootstrapper.ExecutePackageBegin += this.BootstrapperOnExecutePackageBegin;
            bootstrapper.ExecutePackageComplete += this.BootstrapperOnExecutePackageComplete;
            bootstrapper.ExecuteProgress += this.BootstrapperOnExecuteProgress;
            bootstrapper.Progress += this.BootstrapperOnProgress;
            bootstrapper.CacheAcquireProgress += this.BootstrapperOnCacheAcquireProgress;
            bootstrapper.CacheComplete += this.BootstrapperOnCacheComplete;
            bootstrapper.ExecuteComplete += this.BootstrapperOnExecuteComplete;
            bootstrapper.ApplyBegin += this.BootstrapperOnApplyBegin;
            bootstrapper.ResolveSource += this.BootstrapperOnResolveSource;
            bootstrapper.ApplyComplete += this.BootstrapperOnApplyComplete;
            bootstrapper.Error += this.BootstrapperOnError;

            // A caller may supply its own history; otherwise a new PackageExecutionHistory is
            // created and owned by this instance.
            this.PackageExecutionHistory = packageExecutionHistory ?? new PackageExecutionHistory();

            // Detection starts inside the constructor, so creating the bundle immediately sets the
            // state to Initializing and calls Engine.Detect.
            this.BeginDetect();
        }

        /// <summary>
        /// An event that indicates the Cache of a package has made progress.
        /// </summary>
        public event EventHandler<CacheAcquireProgressEventArgs> CacheAcquireProgress;

        /// <summary>
        /// An event that indicates the Cache of a package has completed.
        /// </summary>
        public event EventHandler<CacheCompleteEventArgs> CacheComplete;

        /// <summary>
        /// An event that indicates the execute phase of the install operation has completed.
        /// </summary>
        public event EventHandler<ExecuteCompleteEventArgs> ExecuteComplete;

        /// <summary>
        /// An event that indicates execution of a package is beginning.
        /// </summary>
        public event EventHandler<ExecutePackageBeginEventArgs> ExecutePackageBegin;

        /// <summary>
        /// An event that indicates execution has made progress.
        /// </summary>
        public event EventHandler<ExecuteProgressEventArgs> ExecuteProgress;

        /// <summary>
        /// An event that indicates the planning phase has begun.
        /// </summary>
        public event EventHandler<PlanBeginEventArgs> PlanBegin;

        /// <summary>
        /// An event that indicates the planning phase has completed for a package.
        /// </summary>
        public event EventHandler<PlanPackageCompleteEventArgs> PlanPackageComplete;

        /// <summary>
        /// An event that indicates progress has been made on a longer operation.
        /// The most common being either Acquiring or Applying progress.
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress;

        /// <summary>
        /// Gets a list of all application data folders to remove in uninstall scenario.
        /// </summary>
        public List<string> ApplicationDataFolders => new List<string>
        {
            this.configurationService.InfinityCommonApplicationDataFolder,
            this.configurationService.InfinityLocalApplicationDataFolder
        };

        /// <summary>
        /// Gets or sets a value indicating whether the install is cancelled.
        /// </summary>
        public bool Cancelled
        {
            // Plan and BeginDetect reset this to false; the error handler and the package-complete
            // handler read it to decide whether to cancel.
            get => this.cancelled;
            set => this.SetProperty(value, ref this.cancelled);
        }

        /// <summary>
        /// Gets the resume type of the application.
        /// </summary>
        public ResumeType CommandResume => this.Bootstrapper.CommandResume;

        /// <summary>
        /// Gets or sets the error code of the application.
        /// </summary>
        public SystemErrorCode ErrorCode
        {
            // Compared against 0 and Success by the InstallationState setter,
            // LaunchInfinityPossible and ApplyComplete, so it has to be set before
            // InstallationState becomes Finished.
            get => this.errorCode;

            set
            {
                this.SetProperty(value, ref this.errorCode);
                // The log entry is written on every assignment, including assignments of the same
                // value, after SetProperty has run.
                Logger.Log("ErrorCode set to '" + this.errorCode + "'");
            }
        }

        /// <summary>
        /// Gets or sets the installation state.
        /// </summary>
        public InstallationState InstallationState
        {
            get => this.installationState;

            set
            {
                // Every state change is logged; only a change to Finished can trigger the
                // launch-and-exit path below.
                this.SetProperty(value, ref this.installationState);
                Logger.Log($"{nameof(this.InstallationState)} set to '{this.installationState}'");

                // Auto-launch needs all three at once: state Finished, RestartAfterInstallation
                // enabled and ErrorCode 0. For example, DetectComplete assigns Failed before
                // Finished, so a failed launch condition never reaches LaunchInfinity.
                if (this.installationState != InstallationState.Finished || !this.configurationService.RestartAfterInstallation || this.ErrorCode != 0)
                {
                    return;
                }

                // LaunchInfinity checks LaunchInfinityPossible again, yet the application exits
                // with Success here whether or not the launch happened, because its return value
                // is not read.
                this.LaunchInfinity();
                this.interactionService.ExitApplication((int)SystemErrorCode.Success);
            }
        }

        /// <summary>
        /// Gets a value indicating whether a possible installation area was detected.
        /// </summary>
        public bool LaunchInfinityPossible
        {
            get
            {
                // Only Install and Modify count; Repair, Uninstall and every other LaunchAction
                // make the launch impossible even when ErrorCode is Success.
                var launchActionOk = this.RequestedAction == LaunchAction.Install || this.RequestedAction == LaunchAction.Modify;
                return launchActionOk && this.ErrorCode == SystemErrorCode.Success;
            }
        }

        /// <summary>
        /// Gets the Package Count.
        /// </summary>
        public int PackageCount { get; private set; }

        /// <summary>
        /// Gets the package execution history.
        /// </summary>
        public IPackageExecutionHistory PackageExecutionHistory { get; }

        /// <summary>
        /// Gets the current installed product code.
        /// </summary>
        public string ProductCodeRelatedBundle { get; private set; }

        /// <summary>
        /// Gets or sets the requested action.
        /// </summary>
        public LaunchAction RequestedAction
        {
            get => this.requestedAction;

            set => this.SetProperty(value, ref this.requestedAction);
        }

        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        public int Result
        {
            get => this.result;

            set => this.SetProperty(value, ref this.result);
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not user data shall be cleaned.
        /// </summary>
        public bool ShouldCleanUserData
        {
            get => this.shouldCleanUserData;

            set => this.SetProperty(value, ref this.shouldCleanUserData);
        }

        /// <summary>
        /// Gets the version.
        /// </summary>
        public Version Version { get; }

        /// <summary>
        /// Gets the bootstrapper.
        /// </summary>
        private IInfinityBootstrapper Bootstrapper { get; }

        /// <summary>
        /// Gets the engine.
        /// </summary>
        private IEngine Engine { get; }

        /// <summary>
        /// Gets a value indicating whether the Infinity bundle is installed.
        /// </summary>
        private bool IsInstalled { get; }

        /// <summary>
        /// Closes the splash screen window.
        /// </summary>
        public void CloseSplashScreen()
        {
            // Passes straight through to the engine.
            this.Engine.CloseSplashScreen();
        }

        /// <summary>
        /// Launches the Alrinor Infinity application.
        /// </summary>
        public bool LaunchInfinity()
        {
            Logger.LogMethod();
            // Logs the inputs of LaunchInfinityPossible before testing it, so the reason for a
            // refused launch can be read from the log.
            Logger.Log($"RequestedAction={this.RequestedAction}; ErrorCode={this.ErrorCode}; {nameof(this.LaunchInfinityPossible)}={this.LaunchInfinityPossible}");
            if (!this.LaunchInfinityPossible)
            {
                Logger.Log($"Launch Infinity not possible, RequestedAction={this.RequestedAction}");
                return false;
            }

            // The result of the interaction service is returned as is; this method returns false
            // only when the precondition fails.
            return this.interactionService.LaunchInfinity();
        }

        /// <summary>
        /// Starts planning the bundle install.
        /// </summary>
        public void Plan()
        {
            // DispatchIfNeeded receives this same method; when it reports true, this call returns
            // at once and the reset and planning run in the invocation it handed on.
            if (this.interactionService.DispatchIfNeeded(this.Plan))
            {
                return;
            }

            // The result state is reset before planning so that values left from an earlier
            // attempt do not leak into PlanComplete or ApplyComplete.
            this.Cancelled = false;
            this.ErrorCode = SystemErrorCode.Success;
            this.Result = 0;

            this.Engine.Plan(this.RequestedAction);
        }

        /// <summary>
        /// A nonzero engine status always wins. Otherwise the CLM exit code is used: 0 and 1223
        /// pass through unchanged, and any other code is ORed with 0x80070000 and cut to 32 bits,
        /// so exit code 5 becomes 0x80070005.
        /// </summary>
        private static SystemErrorCode GetClmExecutionResult(ClmInstallationResult clmInstallationResult, SystemErrorCode executionResultFromEngine)
        {
            if (executionResultFromEngine != 0)
            {
                return executionResultFromEngine;
            }

            // Held as a long so the OR with 0x80070000 and the following mask are done in 64 bits;
            // the mask then drops any bits above 32, for example the sign extension of a negative
            // code.
            long executionResult = clmInstallationResult.ExitCode;
            if (executionResult == 0 || executionResult == 1223)
            {
                return (SystemErrorCode)executionResult;
            }

            executionResult = executionResult | 0x80070000;
            return (SystemErrorCode)(executionResult & 0xFFFFFFFF);
        }

        /// <summary>
        /// Starts detection of the bundle installation state.
        /// </summary>
        private void BeginDetect()
        {
            // Entering Initializing before the engine call lets a UI bound to InstallationState
            // show that detection is running.
            this.InstallationState = InstallationState.Initializing;

            // The requested action starts as the command-line action; later handlers, including
            // Plan, use whatever value RequestedAction holds at the time.
            this.RequestedAction = this.Bootstrapper.CommandAction;
            this.Cancelled = false;
            this.ErrorCode = SystemErrorCode.Success;
            this.Result = 0;
            // The variable is given its own name as its value before detection, so conditions
            // evaluated during detect and later phases see it set.
            this.Engine.SetVariable("RUN_UNINSTALL_PREPROCESS", "RUN_UNINSTALL_PREPROCESS");
            this.Engine.Detect();
        }

        private void BootstrapperOnApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            // Each of the three folder overrides is passed to the engine only when configured as a
            // non-empty string; otherwise the engine variable is left as it was.
            if (!string.IsNullOrEmpty(this.configurationService.AlrinorDocumentsRootFolderForAppConfig))
            {
                this.Engine.SetVariable("AlrinorDocumentsRootFolderForAppConfig", this.configurationService.AlrinorDocumentsRootFolderForAppConfig);
            }

            if (!string.IsNullOrEmpty(this.configurationService.InfinityLocalApplicationDataFolderForAppConfig))
            {
                this.Engine.SetVariable("InfinityLocalApplicationDataFolderForAppConfig", this.configurationService.InfinityLocalApplicationDataFolderForAppConfig);
            }

            if (!string.IsNullOrEmpty(this.configurationService.InfinityCommonApplicationDataFolderForAppConfig))
            {
                this.Engine.SetVariable("InfinityCommonApplicationDataFolderForAppConfig", this.configurationService.InfinityCommonApplicationDataFolderForAppConfig);
            }

            // ProcessToClose comes from the engine; when it is empty or whitespace, no process is
            // touched.
            string processToClose = this.Engine.GetStringVariable("ProcessToClose");

            if (!string.IsNullOrWhiteSpace(processToClose))
            {
                Logger.Log("Check if process '" + processToClose + "' is running");
                // Every process whose name matches is killed without prompting, before any package
                // of the apply phase runs.
                Process[] infinityProcesses = Process.GetProcessesByName(processToClose);
                foreach (var process in infinityProcesses)
                {
                    Logger.Log("Kill running process '" + processToClose + "'");
                    process.Kill();
                }
            }

            // PackageCount is refreshed from the engine only for Install, Repair and Modify, so
            // for Uninstall it keeps its earlier value, which is 0 unless set before.
            if (this.RequestedAction == LaunchAction.Install ||
                this.RequestedAction == LaunchAction.Repair ||
                this.RequestedAction == LaunchAction.Modify)
            {
                this.PackageCount = this.Engine.PackageCount;
            }
        }

        private void BootstrapperOnApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            // Re-invokes itself through DispatchIfNeeded with the same sender and args; when that
            // reports true, this call returns and the other invocation does all the work below.
            if (this.interactionService.DispatchIfNeeded(() => this.BootstrapperOnApplyComplete(sender, e)))
            {
                return;
            }

            // If it's uninstall and user chose to remove user data - proceed with removing
            if (this.RequestedAction == LaunchAction.Uninstall && this.ShouldCleanUserData)
            {
                Logger.Log("Finalizing uninstallation. Cleaning up user data");
                this.CleanupUserData();
            }

            this.Result = e.Status;
            var result = e.Status;
            // A success HRESULT maps to Success. On failure, Failed is chosen when the history
            // records any failed package, otherwise UserCancelled, so a failure with no failed
            // package is reported as a cancellation.
            this.ErrorCode = Hresult.Succeeded(result) ? SystemErrorCode.Success : (this.PackageExecutionHistory.DidAnyFailed ? SystemErrorCode.Failed : SystemErrorCode.UserCancelled);

            if (this.ErrorCode == SystemErrorCode.Success)
            {
                // Even when the engine reports success, a failed CLM package in the history
                // overrides the result, except when its code is Success or DowngradeDetected.
                var clmEntry = this.PackageExecutionHistory.GetPackageExecutionHistoryEntry("ClmFullPackage");
                if (clmEntry != null && clmEntry.ErrorCode != SystemErrorCode.Success && clmEntry.ErrorCode != SystemErrorCode.DowngradeDetected)
                {
                    // Writes the backing field directly, so this assignment raises no property
                    // change and writes no ErrorCode log entry; the new value is still seen by the
                    // Finished check that follows.
                    this.errorCode = clmEntry.ErrorCode;
                }
            }

            // Setting Finished runs the setter's auto-launch check against the ErrorCode computed
            // just above; when it launches, the application exits before the prompts below.
            this.InstallationState = InstallationState.Finished;

            // Handle access denied
            if (result == unchecked((int)0x80070005) || result == unchecked((int)0x8007051B))
            {
                // The access-denied prompt appears only with a Full display; with Passive or None
                // display the code falls through to the restart and exit handling.
                if (Display.Full == this.Bootstrapper.CommandDisplay)
                {
                    string caption = string.Format(Strings.Productname, this.Version);
                    var messageResult = this.interactionService.ShowMessageBox(Strings.ErrorAccessDenied, caption, MessageBoxButton.OK, MessageBoxImage.Error, this.Bootstrapper.CommandDisplay);

                    if (messageResult == MessageBoxResult.OK)
                    {
                        // After the user confirms, the apply result becomes -1 and ErrorCode
                        // becomes AccessDenied; returning here skips the restart prompt and the
                        // automatic exit below.
                        e.Result = unchecked((Result)(-1));
                        this.ErrorCode = SystemErrorCode.AccessDenied;
                        return;
                    }
                }
            }

            // Handle reboots
            if (ApplyRestart.RestartRequired == e.Restart || ApplyRestart.RestartInitiated == e.Restart)
            {
                // A restart prompt is shown only with a Full display; answering No, or running
                // with another display mode, leaves e.Result unchanged.
                if (Display.Full == this.Bootstrapper.CommandDisplay)
                {
                    string caption = string.Format(Strings.Productname, this.Version);
                    var messageResult = this.interactionService.ShowMessageBox(Strings.RestartRequired, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning, this.Bootstrapper.CommandDisplay);

                    if (messageResult == MessageBoxResult.Yes)
                    {
                        e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Restart;
                        // The exit code passed on is the numeric value of Result.Restart.
                        this.interactionService?.ExitApplication((int)e.Result);
                        return;
                    }
                }
            }

            // Hide at last to avoid async with the Apply callback.
            if (Display.Full != this.Bootstrapper.CommandDisplay)
            {
                // Passive display only adds a log line; both Passive and None exit with the raw
                // apply status as the process exit code.
                if (Display.Passive == this.Bootstrapper.CommandDisplay)
                {
                    Logger.Log("Automatically closing the window for non-interactive install");
                }

                this.interactionService.ExitApplication(e.Status);
            }
        }

        private void BootstrapperOnCacheAcquireProgress(object sender, CacheAcquireProgressEventArgs e)
        {
            // Forwards the engine's sender and args unchanged, so a subscriber that sets a result
            // on the args affects the engine; the other forwarding handlers below work the same
            // way.
            this.CacheAcquireProgress?.Invoke(sender, e);
        }

        private void BootstrapperOnCacheComplete(object sender, CacheCompleteEventArgs e)
        {
            this.CacheComplete?.Invoke(sender, e);
        }

        private void BootstrapperOnDetectBegin(object sender, DetectBeginEventArgs e)
        {
        }

        private void BootstrapperOnDetectComplete(object sender, DetectCompleteEventArgs e)
        {
            // Migration from 3.0.0 to later version requires fix in registry
            if (detectedInfinityMsiVersion?.Major == 3 && detectedInfinityMsiVersion?.Minor == 0)
            {
                this.Engine.SetVariable("NeedsRegistryFix", "true");
            }

            // One timestamp is shared by all the log names below, so the logs of a single run can
            // be matched by their suffix.
            string dateTime = $"{DateTime.Now:yyyyMMddHHmmss}";

            string vcRedist2008ExecutionLogFileName = "BRIRIVO_vcredist_2008_x86_log_" + dateTime + ".txt";
            string vcRedist2008x64ExecutionLogFileName = "BRIRIVO_vcredist_2008_x64_log_" + dateTime + ".txt";
            string vcRedist2013ExecutionLogFileName = "BRIRIVO_vcredist_2013_x64_log_" + dateTime + ".txt";
            string vcRedist2015_2019ExecutionLogFileName = "BRIRIVO_vcredist_2015_2019_x64_log_" + dateTime + ".txt";
            // The CLM text and XML logs share the same base name and differ only in extension, so
            // the prefix search in GetPackageLogfiles for ClmFullPackage returns both files.
            string clmExecutionLogFileName = "BRIRIVO_CLM_log_" + dateTime + ".txt";
            string clmXmlExecutionLogFileName = "BRIRIVO_CLM_log_" + dateTime + ".xml";
            string infinityExecutionLogFileName = "BRIRIVO_Infinity_log_" + dateTime + ".txt";
            string infinityPostprocessingExecutionLogFileName = "BRIRIVO_InfinityPostprocessing_log_" + dateTime + ".txt";
            string infinityPreprocessingExecutionLogFileName = "BRIRIVO_InfinityPreprocessing_log_" + dateTime + ".txt";
            string infinityRegistryFixExecutionLogFileName = "BRIRIVO_InfinityRegistryFix_log_" + dateTime + ".txt";

            string tempPath = Path.GetTempPath();
            // Kept in a field because OnExecuteClmComplete reads the XML log from this exact path
            // after the CLM package has run.
            this.clmXmlLogPath = Path.Combine(tempPath, clmXmlExecutionLogFileName);

            // Each log path lives in the system temp folder and is handed to the engine under a
            // variable name that GetPackageLogfiles reads back for the matching package.
            this.Engine.SetVariable("VcRedist2008_x86_LogPath", Path.Combine(tempPath, vcRedist2008ExecutionLogFileName));
            this.Engine.SetVariable("VcRedist2008_x64_LogPath", Path.Combine(tempPath, vcRedist2008x64ExecutionLogFileName));
            this.Engine.SetVariable("VcRedist2013_x64_LogPath", Path.Combine(tempPath, vcRedist2013ExecutionLogFileName));
            this.Engine.SetVariable("VcRedist2015_2019_x64_LogPath", Path.Combine(tempPath, vcRedist2015_2019ExecutionLogFileName));
            this.Engine.SetVariable("ClmLogPath", Path.Combine(tempPath, clmExecutionLogFileName));
            this.Engine.SetVariable("ClmXmlLogPath", this.clmXmlLogPath);
            this.Engine.SetVariable("InfinityLogPath", Path.Combine(tempPath, infinityExecutionLogFileName));
            this.Engine.SetVariable("InfinityPostprocessingLogPath", Path.Combine(tempPath, infinityPostprocessingExecutionLogFileName));
            this.Engine.SetVariable("InfinityPreprocessingLogPath", Path.Combine(tempPath, infinityPreprocessingExecutionLogFileName));
            this.Engine.SetVariable("InfinityRegistryFixLogPath", Path.Combine(tempPath, infinityRegistryFixExecutionLogFileName));

            string launchCondition = this.Engine.GetStringVariable("OperatingSystemLaunchCondition");
            // An empty or whitespace condition is skipped; a condition that evaluates to false
            // records the bundle as Failed with an unsupported-OS detect result.
            if (!string.IsNullOrWhiteSpace(launchCondition) && !this.Engine.EvaluateCondition(launchCondition))
            {
                this.PackageExecutionHistory.StoreCompleteStatus("InfinityBundle", SystemErrorCode.Failed, DetectResult.UnsupportedOperatingSystem, this.GetPackageLogfiles("InfinityBundle"));
                this.ErrorCode = SystemErrorCode.Failed;
                // Execution is not stopped here: the bundle-installed check below still runs and
                // can store a second Failed entry.
                this.InstallationState = InstallationState.Finished;
            }

            launchCondition = this.Engine.GetStringVariable("BundleInstalledLaunchCondition");
            // Same pattern as the OS check, but a false condition is recorded with the
            // NotInstalled detect result.
            if (!string.IsNullOrWhiteSpace(launchCondition) && !this.Engine.EvaluateCondition(launchCondition))
            {
                this.PackageExecutionHistory.StoreCompleteStatus("InfinityBundle", SystemErrorCode.Failed, DetectResult.NotInstalled, this.GetPackageLogfiles("InfinityBundle"));
                this.ErrorCode = SystemErrorCode.Failed;
                this.InstallationState = InstallationState.Finished;
            }

            // A failed detect status or any failure in the history ends the flow at Finished with
            // Failed, so the configuration hook, Initialized and automatic planning below are
            // skipped.
            if (Hresult.Failed(e.Status) || this.PackageExecutionHistory.DidAnyFailed)
            {
                this.ErrorCode = SystemErrorCode.Failed;
                this.InstallationState = InstallationState.Finished;
                return;
            }

            // The configuration service is told that detection has finished before the state moves
            // to Initialized.
            this.configurationService.OnDetectComplete();
            this.InstallationState = InstallationState.Initialized;

            // Run non interactive installs automatically
            if (this.Bootstrapper.CommandDisplay != Display.Full)
            {
                Logger.Log("Invoking automatic plan for non-interactive mode.");
                // With Passive or None display nothing else would start planning, so Plan is
                // called directly; with a Full display, planning waits for the UI.
                this.Plan();
            }
        }

        private void BootstrapperOnDetectPackageBegin(object sender, DetectPackageBeginEventArgs e)
        {
        }

        private void BootstrapperOnDetectPackageComplete(object sender, DetectPackageCompleteEventArgs e)
        {
        }

        private void BootstrapperOnDetectRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            // Overwritten by each related bundle the engine reports, so the last one reported
            // wins.
            this.ProductCodeRelatedBundle = e.ProductCode;

            // Upgrade and downgrade are noted only when this bundle itself is not yet installed.
            if (!this.IsInstalled && e.RelationType == RelationType.Upgrade)
            {
                this.configurationService.InstallerActionType = InstallerActionType.Upgrade;
            }

            if (!this.IsInstalled && e.Operation == RelatedOperation.Downgrade)
            {
                // A downgrade is recorded as a DowngradeDetected history entry instead of stopping
                // detection; ApplyComplete later ignores DowngradeDetected only for the CLM entry.
                this.PackageExecutionHistory.StoreCompleteStatus("InfinityBundle", SystemErrorCode.DowngradeDetected, DetectResult.Undefined, this.GetPackageLogfiles("InfinityBundle"));
            }
        }

        private void BootstrapperOnDetectRelatedMsiPackage(object sender, DetectRelatedMsiPackageEventArgs e)
        {
            // Only the x64 package id supplies the version used for the registry-fix check.
            if (e.PackageId == "Infinity_x64")
            {
                this.detectedInfinityMsiVersion = e.Version;
            }

            // Any of the three package ids seen as a major upgrade, while the bundle is not
            // installed, switches the installer action type to Upgrade.
            if ((e.PackageId == "Infinity" || e.PackageId == "Infinity_x86" || e.PackageId == "Infinity_x64") && !this.IsInstalled && e.Operation == RelatedOperation.MajorUpgrade)
            {
                this.configurationService.InstallerActionType = InstallerActionType.Upgrade;
            }
        }

        private void BootstrapperOnError(object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs args)
        {
            // Marshalled the same way as ApplyComplete; when DispatchIfNeeded reports true, all
            // handling happens in the re-invoked call.
            if (this.interactionService.DispatchIfNeeded(() => this.BootstrapperOnError(sender, args)))
            {
                return;
            }

            // A null Data list is logged as an empty bracket pair instead of throwing in
            // string.Join.
            string failedPackagedIds = args.Data != null ? string.Join(",", args.Data) : string.Empty;

            Logger.Log(
                LogLevel.Error,
                $"Handled error event. {args.PackageId} - {args.ErrorType}[{args.ErrorCode}/{args.UIHint:x8}] - {args.ErrorMessage} - [{failedPackagedIds}]");

            // The cancel check comes before ErrorCode is assigned, so an error during a cancelled
            // run leaves ErrorCode unchanged.
            if (this.Cancelled)
            {
                // If UI was cancelled, continue with canceling, so we can clean up the engine resources.
                args.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Cancel;
                return;
            }

            // The engine's error code is stored as is, before any prompt, so it stays in effect
            // even when the user chooses to continue.
            this.ErrorCode = (SystemErrorCode)args.ErrorCode;

            //// Special case for sudden exit of some package to avoid "can't find admin pw to perform cleaning operation"
            if (this.InstallationState == InstallationState.Applying && 1223 == args.ErrorCode)
            {
                this.InstallationState = InstallationState.Finished;
                return;
            }

            if (Display.Full == this.Bootstrapper.CommandDisplay)
            {
                MessageBoxButton messageButton = MessageBoxButton.OK;
                // The low four bits of UIHint select the buttons: 0 OK, 1 OKCancel, 3 YesNoCancel
                // and 4 YesNo; any other value keeps the OK default.
                switch (args.UIHint & 0x0F)
                {
                    case 0:
                        messageButton = MessageBoxButton.OK;
                        break;

                    case 1:
                        messageButton = MessageBoxButton.OKCancel;
                        break;

                    case 3:
                        messageButton = MessageBoxButton.YesNoCancel;
                        break;

                    case 4:
                        messageButton = MessageBoxButton.YesNo;
                        break;
                }

                var result = this.interactionService.ShowMessageBox(args.ErrorMessage, "WiX Toolset", messageButton, MessageBoxImage.Error, this.Bootstrapper.CommandDisplay);
                // The WPF MessageBoxButton values for OK, OKCancel, YesNoCancel and YesNo are 0,
                // 1, 3 and 4, so this holds only for the four mapped hints; for a hint such as 2
                // the box is still shown but the engine result is left unchanged.
                if ((args.UIHint & 0x0F) == (int)messageButton)
                {
                    args.Result = (Result)result;
                }
            }
        }

        private void BootstrapperOnExecuteComplete(object sender, ExecuteCompleteEventArgs e)
        {
            this.ExecuteComplete?.Invoke(sender, e);
        }

        private void BootstrapperOnExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            this.ExecutePackageBegin?.Invoke(sender, e);
        }

        private void BootstrapperOnExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            Logger.LogMethod(sender, e);

            // Check that Infinity applicaton is not running
            if (e.PackageId == "Infinity_preprocess_install" || e.PackageId == "Infinity_preprocess_uninstall")
            {
                if (!this.Cancelled)
                {
                    // This list is never read; the loop below queries the running processes
                    // through IsInfinityProcessRunning.
                    Process[] infinityProcesses = Process.GetProcessesByName("Infinity");

                    if (Display.Full == this.Bootstrapper.CommandDisplay)
                    {
                        // Each pass may wait up to three seconds in IsInfinityProcessRunning, then
                        // asks the user again; only Cancel leaves the loop while the application
                        // is still running.
                        while (this.IsInfinityProcessRunning())
                        {
                            string warningMessage = Strings.InfinityInstallUninstall_InfinityMustBeClosed;
                            var warningDialogResult = this.interactionService.ShowMessageBox(warningMessage, Strings.Infinity, MessageBoxButton.OKCancel, MessageBoxImage.Warning, this.Bootstrapper.CommandDisplay);
                            if (warningDialogResult == MessageBoxResult.Cancel)
                            {
                                // Cancelling returns before anything is stored, so the
                                // preprocessing package gets no history entry; setting Cancelled
                                // makes later error events answer Cancel.
                                e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Cancel;
                                this.Cancelled = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // With Passive or None display no check is made and no wait happens; an
                        // error line is written and execution continues.
                        Logger.Log(LogLevel.Error, "Infinity application is not closed.");
                    }
                }
            }

                // History is written only for Install, Repair and Modify, so during an uninstall
                // no package completion is recorded.
                if (this.RequestedAction != LaunchAction.Install &&
                this.RequestedAction != LaunchAction.Repair &&
                this.RequestedAction != LaunchAction.Modify)
            {
                return;
            }

            // The raw package status is taken as the result unless the CLM handling below replaces
            // it.
            var executionResult = (SystemErrorCode)e.Status;
            if (e.PackageId == "ClmFullPackage")
            {
                executionResult = this.OnExecuteClmComplete(e, executionResult);

                // When the user chose to retry a CLM package blocked by running processes, nothing
                // is stored, so the history keeps only the final attempt.
                if (e.Result == Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry)
                {
                    return;
                }
            }

            // The restart flag is true for any restart value other than zero.
            this.PackageExecutionHistory.StoreCompleteStatus(e.PackageId, executionResult, DetectResult.Undefined, this.GetPackageLogfiles(e.PackageId), e.Restart != 0);
        }

        private void BootstrapperOnExecuteProgress(object sender, ExecuteProgressEventArgs e)
        {
            this.ExecuteProgress?.Invoke(sender, e);
        }

        private void BootstrapperOnPlanBegin(object sender, PlanBeginEventArgs e)
        {
            this.PlanBegin?.Invoke(sender, e);
        }

        /// <summary>
        /// A successful plan always moves straight to Applying and starts Apply with the main
        /// window handle; a failed plan ends at Finished with Failed.
        /// </summary>
        private void BootstrapperOnPlanComplete(object sender, PlanCompleteEventArgs e)
        {
            // Must always start apply.
            if (Hresult.Succeeded(e.Status))
            {
                this.InstallationState = InstallationState.Applying;
                this.Engine.Apply(this.interactionService.GetMainWindowHandle());
            }
            else
            {
                this.InstallationState = InstallationState.Finished;
                this.ErrorCode = SystemErrorCode.Failed;
            }
        }

        private void BootstrapperOnPlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
        }

        private void BootstrapperOnPlanPackageComplete(object sender, PlanPackageCompleteEventArgs e)
        {
            this.PlanPackageComplete?.Invoke(sender, e);
        }

        private void BootstrapperOnPlanRelatedBundle(object sender, PlanRelatedBundleEventArgs e)
        {
            // During Install every related bundle the engine plans for is set to Absent; other
            // actions keep the engine's planned state.
            if (this.RequestedAction == LaunchAction.Install)
            {
                // Instruct engine to remove the related bundle
                e.State = RequestState.Absent;
            }
        }

        private void BootstrapperOnProgress(object sender, ProgressEventArgs e)
        {
            this.Progress?.Invoke(sender, e);
        }

        private void BootstrapperOnResolveSource(object sender, ResolveSourceEventArgs e)
        {
            // The extra diagnostic logging runs only when no download source is available; the
            // source fallback below runs either way.
            if (string.IsNullOrEmpty(e.DownloadSource))
            {
                Logger.Log("Download source file '" + e.DownloadSource + "' not found");
                Logger.Log("Local source file '" + e.LocalSource + "' not found");
                Logger.Log($"Result of the operation: '{e.Result}'");
                Logger.Log("WixBundleOriginalSource: " + this.Engine.GetStringVariable("WixBundleOriginalSource"));
                Logger.Log("WixBundleOriginalSourceFolder: " + this.Engine.GetStringVariable("WixBundleOriginalSourceFolder"));
                Logger.Log("WixBundleSourceProcessPath: " + this.Engine.GetStringVariable("WixBundleSourceProcessPath"));
                Logger.Log("WixBundleSourceProcessFolder: " + this.Engine.GetStringVariable("WixBundleSourceProcessFolder"));
            }

            var original = this.Engine.GetStringVariable("WixBundleOriginalSource");

            // When the engine's local source differs, case-insensitively, from the bundle's
            // original source, the source is redirected to the original path and the engine is
            // told to retry.
            if (string.Compare(e.LocalSource, original, StringComparison.OrdinalIgnoreCase) != 0)
            {
                this.Engine.SetLocalSource(e.PackageOrContainerId, e.PayloadId, original);
                e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry;
                return;
            }

            // Set error, so we don't take latter actions.
            Logger.Log("Error: Resolving source package of " + e.LocalSource + " failed");
            // When the local source already equals the original, there is nowhere left to look, so
            // -1 is returned.
            e.Result = unchecked((Result)(-1));
        }

        /// <summary>
        /// Removes user data, like license files.
        /// </summary>
        private void CleanupUserData()
        {
            // The outer catch covers building the folder list; a failure on one folder is caught
            // inside the loop, so the remaining folders are still tried.
            try
            {
                foreach (var applicationDatafolder in this.ApplicationDataFolders)
                {
                    string path = applicationDatafolder;
                    Logger.Log("Removing folder: " + path);
                    try
                    {
                        // Recursive delete, so everything below each application data folder is
                        // removed, not just empty folders.
                        Directory.Delete(path, true);
                        Logger.Log("Folder deleted: " + path);
                    }
                    catch (Exception e)
                    {
                        Logger.Log(LogLevel.Error, $"Error trying to delete folder '{path}'. Exception: {e}");
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevel.Error, $"Cleaning up user data failed. Exception: {e}");
            }
        }

        private List<string> GetPackageLogfiles(string packageId)
        {
            string logfilePath = string.Empty;
            // Only the packages listed here map to a log variable; any other id, including
            // InfinityBundle, gets an empty path and so an empty list.
            switch (packageId)
            {
                case "VcRedist2008_x86":
                    logfilePath = this.Engine.GetStringVariable("VcRedist2008_x86_LogPath");
                    break;
                case "VcRedist2008_x64":
                    logfilePath = this.Engine.GetStringVariable("VcRedist2008_x64_LogPath");
                    break;
                case "VcRedist2013_x64":
                    logfilePath = this.Engine.GetStringVariable("VcRedist2013_x64_LogPath");
                    break;
                case "VcRedist2015_2019_x64":
                    logfilePath = this.Engine.GetStringVariable("VcRedist2015_2019_x64_LogPath");
                    break;
                case "ClmFullPackage":
                    logfilePath = this.Engine.GetStringVariable("ClmLogPath");
                    break;
                case "Infinity_x64":
                    logfilePath = this.Engine.GetStringVariable("InfinityLogPath");
                    break;
                default:
                    break;
            }

            if (string.IsNullOrWhiteSpace(logfilePath))
            {
                return new List<string>();
            }

            // The search uses the log file's folder and its name without extension as a prefix, so
            // a path of temp\BRIRIVO_Infinity_log_T.txt matches every top-level file in temp whose
            // name starts with BRIRIVO_Infinity_log_T.
            string logfilePath1 = Path.GetDirectoryName(logfilePath) ?? string.Empty;
            string logfilePath2 = Path.GetFileNameWithoutExtension(logfilePath);

            return Directory.GetFiles(logfilePath1, logfilePath2 + "*", SearchOption.TopDirectoryOnly).ToList();
        }

        private string GetRunningInfinityProcessInfo(List<Process> processes)
        {
            var runningInfinityFileInfoBuilder = new System.Text.StringBuilder();

            // A header line with the count, then one line per process whose fields are separated
            // by semicolons.
            runningInfinityFileInfoBuilder.AppendLine($"Found running processes (by name='{"Infinity"}'): {processes.Count}");
            for (int i = 0; i < processes.Count; i++)
            {
                // Process properties can throw for an exited or inaccessible process; the
                // exception goes to the console, the entry stops at the property that failed, and
                // its line break is still appended.
                try
                {
                    var process = processes[i];

                    runningInfinityFileInfoBuilder.Append($"\t--> {i + 1}/{processes.Count};");
                    runningInfinityFileInfoBuilder.Append($"\tProcessName=" + process.ProcessName + ";");
                    runningInfinityFileInfoBuilder.Append($"\tId={process.Id};");
                    runningInfinityFileInfoBuilder.Append($"\tMachineName=" + process.MachineName + ";");
                    runningInfinityFileInfoBuilder.Append($"\tHasExited={process.HasExited};");
                    runningInfinityFileInfoBuilder.Append($"\tSessionId={process.SessionId};");
                    runningInfinityFileInfoBuilder.Append($"\tStartTime={process.StartTime:yyyy-MM-dd HH:mm:ss};");
                    runningInfinityFileInfoBuilder.Append($"\tMainWindowTitle=" + process.MainWindowTitle + ";");
                    runningInfinityFileInfoBuilder.Append($"\tMainModule.FileName=" + process?.MainModule?.FileName + ";");
                } catch(Exception ex)
                {
                    Console.WriteLine(ex);
                }

                runningInfinityFileInfoBuilder.AppendLine();
            }

            return runningInfinityFileInfoBuilder.ToString();
        }

        private bool IsInfinityProcessRunning()
        {
            List<Process> infinityProcesses = Process.GetProcessesByName("Infinity").ToList();

            // It is possible Alrinor Infinity has not exited fully after closing its window. Wait a bit to see if it exits shortly.
            for (int retryCount = 3; infinityProcesses.Count > 0 && retryCount > 0; infinityProcesses = Process.GetProcessesByName("Infinity").ToList(), retryCount--)
            {
                System.Threading.Thread.Sleep(1000);
            }

            if (infinityProcesses.Count > 0)
            {
                // Details of the processes still running are logged only on the true path, to
                // explain why the user is being prompted.
                Logger.Log( this.GetRunningInfinityProcessInfo(infinityProcesses) );
                return true;
            }

            return false;
        }

        private SystemErrorCode OnExecuteClmComplete(ExecutePackageCompleteEventArgs e, SystemErrorCode executionResult)
        {
            // Parse CLM XML log file
            ClmInstallationResult clmInstallationResult = null;
            // When the XML log is missing, unreadable or parses to null, the engine status passed
            // in is returned unchanged.
            if (File.Exists(this.clmXmlLogPath))
            {
                try
                {
                    clmInstallationResult = ClmXmlLogReader.Read(this.clmXmlLogPath);
                    if (clmInstallationResult != null)
                    {
                        executionResult = GetClmExecutionResult(clmInstallationResult, executionResult);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevel.Error, $"Couldn't parse CLM xml installation log file '{this.clmXmlLogPath}'. Exception: {ex}");
                }
            }
            else
            {
                Logger.Log(LogLevel.Error, "CLM xml installation log file '" + this.clmXmlLogPath + "' doesn't exists.");
            }

            // Null-conditional access makes the comparison false when the XML log could not be
            // read, so the blocking-process prompt needs both a PackagesInUse status and at least
            // one reported blocking process.
            if (SystemErrorCode.PackagesInUse.Equals((SystemErrorCode)e.Status) && clmInstallationResult?.BlockingProcesses.Count > 0)
            {
                var blockingProcessIds = clmInstallationResult.BlockingProcesses.Select(x => x.ProcessId);
                var affectedBlockingProcesses = new List<string>();

                foreach (int pid in blockingProcessIds)
                {
                    string processName = string.Empty;
                    try
                    {
                        // A process that cannot be looked up, for example one that has already
                        // exited, is still listed with its id and an empty name.
                        processName = Process.GetProcessById(pid).ProcessName;
                    }
                    catch (Exception x)
                    {
                        Logger.Log(LogLevel.Standard, $"Exeption thrown when trying to get process by id '{pid}'. Exception: {x}");
                    }

                    affectedBlockingProcesses.Add(string.Format(Strings.ClmInstallationFailedPackagesInUse_ListItem_ProcessWithPID, processName, pid));
                }

                string dialogErrorMessage = string.Format(Strings.ClmInstallationFailedPackagesInUse_DialogMessage, string.Join("\r\n", affectedBlockingProcesses));

                if (Display.Full == this.Bootstrapper.CommandDisplay)
                {
                    MessageBoxResult messageResult = this.interactionService.ShowMessageBox(dialogErrorMessage, Strings.ClmInstallationFailedPackagesInUse_DialogTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning, this.Bootstrapper.CommandDisplay);

                    if (messageResult == MessageBoxResult.OK)
                    {
                        // OK asks the engine to retry the package; the mapped result is still
                        // returned, but the caller sees Retry and stores nothing.
                        e.Result = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.Result.Retry;
                        return executionResult;
                    }
                }
                else
                {
                    // Without a Full display no retry is offered; the message is logged and the
                    // failure result is returned for storage in the history.
                    Logger.Log(LogLevel.Error, dialogErrorMessage);
                }
            }

            return executionResult;
        }
    }
}
