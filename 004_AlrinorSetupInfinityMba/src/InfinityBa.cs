/*
 * Runs an installer's user-facing side on top of the WiX bootstrapper engine. When the engine
 * calls Run, it creates the shared services and registers them in the container, rejects any
 * action other than install or uninstall, and builds the bundle model from those services. It then
 * either shows a WPF wizard or runs a windowless message loop, and finally hands the bundle's
 * result to the engine as the exit code. Each engine callback override logs its arguments before
 * calling the base, which raises the matching event. The explicit interface events route
 * subscriptions made through IInfinityBootstrapper straight onto those same base events.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.Tools;
using Alrinor.Setup.Infinity.Mba.UI;
using Alrinor.Setup.Infinity.Mba.ViewModel;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using StartupEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.StartupEventArgs;

namespace Alrinor.Setup.Infinity.Mba
{
    internal class InfinityBa : BootstrapperApplication, IInfinityBootstrapper
    {
        /// <summary>
        /// Caption for the message boxes shown by CheckArguments and by the catch block in Run.
        /// </summary>
        const string MsgCaption = "Alrinor Infinity Setup";

        /// <summary>
        /// The three service fields stay null until InitializeIoC runs inside Run; the container
        /// registrations return whatever these fields hold at the time of each Get.
        /// </summary>
        private IConfigurationService configurationService;
        private IInteractionService interactionService;
        private IEngine engineWrapper;

        /// <summary>
        /// These three properties give the engine command's action, display mode and resume type to
        /// code that only holds IInfinityBootstrapper.
        /// </summary>
        public LaunchAction CommandAction => Command.Action;
        public Display CommandDisplay => Command.Display;
        public ResumeType CommandResume => Command.Resume;

        /// <summary>
        /// Opens the target through the shell with the "open" verb, so the system's associated
        /// handler decides what starts. The main window shows a wait cursor while Process.Start
        /// runs, and the finally block restores it even when the start throws; the exception still
        /// reaches the caller.
        /// </summary>
        public static void LaunchUrl(string uri)
        {
            Cursor oldCursor = null;
            // With no main window (for example, in the windowless path of Run) the cursor is left
            // alone and oldCursor stays null.
            if(Application.Current.MainWindow != null)
            { 
                oldCursor = Application.Current.MainWindow.Cursor;
                Application.Current.MainWindow.Cursor = Cursors.Wait;
            }

            try
            {
                var startInfo = new ProcessStartInfo { FileName = uri, UseShellExecute = true, Verb = "open" };
                var process = new Process { StartInfo = startInfo };
                process.Start();
            }
            finally
            {
                // The main window is checked again rather than relying on oldCursor, because
                // oldCursor is also null when no window existed at the start.
                if(Application.Current.MainWindow != null)
                    Application.Current.MainWindow.Cursor = oldCursor;
            }
        }

        /// <summary>
        /// Returns the engine's raw argument array, the same source that InitializeIoC hands to
        /// CommandLineParser.
        /// </summary>
        public string[] CommandGetCommandLineArgs()
        {
            return Command.GetCommandLineArgs();
        }

        /// <summary>
        /// All overrides from here to OnUnregisterComplete follow one pattern: Logger.LogMethod
        /// records the callback and its arguments, then the base call raises the public event.
        /// Dropping the base call would hide that engine callback from every subscriber attached
        /// through the interface events below.
        /// </summary>
        protected override void OnApplyBegin(ApplyBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnApplyBegin(args);
        }

        protected override void OnApplyComplete(ApplyCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnApplyComplete(args);
        }

        protected override void OnCacheAcquireBegin(CacheAcquireBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheAcquireBegin(args);
        }

        protected override void OnCacheAcquireComplete(CacheAcquireCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheAcquireComplete(args);
        }

        protected override void OnCacheBegin(CacheBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheBegin(args);
        }

        protected override void OnCacheComplete(CacheCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheComplete(args);
        }

        protected override void OnCachePackageBegin(CachePackageBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCachePackageBegin(args);
        }

        protected override void OnCachePackageComplete(CachePackageCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCachePackageComplete(args);
        }

        protected override void OnCacheVerifyBegin(CacheVerifyBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheVerifyBegin(args);
        }

        protected override void OnCacheVerifyComplete(CacheVerifyCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnCacheVerifyComplete(args);
        }

        protected override void OnDetectBegin(DetectBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectBegin(args);
        }

        protected override void OnDetectComplete(DetectCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectComplete(args);
        }

        protected override void OnDetectMsiFeature(DetectMsiFeatureEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectMsiFeature(args);
        }

        protected override void OnDetectPackageBegin(DetectPackageBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectPackageBegin(args);
        }

        protected override void OnDetectPackageComplete(DetectPackageCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectPackageComplete(args);
        }

        protected override void OnDetectPriorBundle(DetectPriorBundleEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectPriorBundle(args);
        }

        protected override void OnDetectRelatedBundle(DetectRelatedBundleEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectRelatedBundle(args);
        }

        protected override void OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectRelatedMsiPackage(args);
        }

        protected override void OnDetectTargetMsiPackage(DetectTargetMsiPackageEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnDetectTargetMsiPackage(args);
        }

        protected override void OnElevate(ElevateEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnElevate(args);
        }

        /// <summary>
        /// Any result a subscriber writes into args during the base call is what the engine sees
        /// once this method returns, so logging must stay before the base call to record the
        /// incoming state.
        /// </summary>
        protected override void OnError(ErrorEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnError(args);
        }

        protected override void OnExecuteBegin(ExecuteBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecuteBegin(args);
        }

        protected override void OnExecuteComplete(ExecuteCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecuteComplete(args);
        }

        /// <summary>
        /// Logged before subscribers run, so the log shows the engine's report of files in use even
        /// if a handler later changes the outcome.
        /// </summary>
        protected override void OnExecuteFilesInUse(ExecuteFilesInUseEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecuteFilesInUse(args);
        }

        protected override void OnExecuteMsiMessage(ExecuteMsiMessageEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecuteMsiMessage(args);
        }

        protected override void OnExecutePackageBegin(ExecutePackageBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecutePackageBegin(args);
        }

        protected override void OnExecutePackageComplete(ExecutePackageCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecutePackageComplete(args);
        }

        protected override void OnExecutePatchTarget(ExecutePatchTargetEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnExecutePatchTarget(args);
        }

        protected override void OnPlanBegin(PlanBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanBegin(args);
        }

        protected override void OnPlanComplete(PlanCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanComplete(args);
        }

        protected override void OnPlanMsiFeature(PlanMsiFeatureEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanMsiFeature(args);
        }

        protected override void OnPlanPackageBegin(PlanPackageBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanPackageBegin(args);
        }

        protected override void OnPlanPackageComplete(PlanPackageCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanPackageComplete(args);
        }

        protected override void OnPlanRelatedBundle(PlanRelatedBundleEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanRelatedBundle(args);
        }

        protected override void OnPlanTargetMsiPackage(PlanTargetMsiPackageEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnPlanTargetMsiPackage(args);
        }

        protected override void OnRegisterBegin(RegisterBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnRegisterBegin(args);
        }

        protected override void OnRegisterComplete(RegisterCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnRegisterComplete(args);
        }

        /// <summary>
        /// Source resolution passes through unchanged; a subscriber's choice on args goes back to
        /// the engine after base returns.
        /// </summary>
        protected override void OnResolveSource(ResolveSourceEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnResolveSource(args);
        }

        protected override void OnRestartRequired(RestartRequiredEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnRestartRequired(args);
        }

        /// <summary>
        /// Last logged callback of the engine session; subscribers attached through
        /// IInfinityBootstrapper.Shutdown run inside the base call.
        /// </summary>
        protected override void OnShutdown(ShutdownEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnShutdown(args);
        }

        protected override void OnStartup(StartupEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnStartup(args);
        }

        protected override void OnSystemShutdown(SystemShutdownEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnSystemShutdown(args);
        }

        protected override void OnUnregisterBegin(UnregisterBeginEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnUnregisterBegin(args);
        }

        protected override void OnUnregisterComplete(UnregisterCompleteEventArgs args)
        {
            Logger.LogMethod(args);
            base.OnUnregisterComplete(args);
        }

        /// <summary>
        /// exitCode starts at 1. It keeps that value when CheckArguments fails and returns early,
        /// and when any exception is caught. Only a normal pass through the message loop replaces
        /// it with bundle.Result. The finally block reports the code to the engine in every case.
        /// </summary>
        protected override void Run()
        {
            var exitCode = 1;
            try
            {
                // Logger
                Logger.AddLogWriter(new WixEngineLogWriter(Engine));
                Logger.Log(LogLevel.Verbose, "Running the WiX BA.");

                // Must run before any SimpleIoc.Default.Get call below and in CreateMainWndow,
                // because those calls return the fields this method fills.
                InitializeIoC();

                // An unsupported action leaves through this return; the finally block still calls
                // Engine.Quit with exit code 1.
                if(!CheckArguments())
                    return;

                // The WPF Application is created before the window and the bundle, so
                // Application.Current is already set when CreateMainWndow assigns MainWindow and
                // when LaunchUrl later reads it.
                var app = new Application();

                // Because the registrations return the fields, the bundle gets the same engine
                // wrapper, interaction and configuration instances that this class holds, plus
                // this object as the bootstrapper.
                var bundle = new InfinityBundle(
                    SimpleIoc.Default.Get<IInfinityBootstrapper>(), 
                    SimpleIoc.Default.Get<IEngine>(), 
                    SimpleIoc.Default.Get<IInteractionService>(), 
                    SimpleIoc.Default.Get<IConfigurationService>());

                // Only Full and Passive display modes build a window; every other Display value
                // takes the windowless branch.
                if(Command.Display == Display.Full || Command.Display == Display.Passive)
                {
                    Logger.Log(LogLevel.Verbose, "Creating a UI.");

                    CreateMainWndow(bundle);
                    // With OnLastWindowClose, app.Run returns once the root window, the only
                    // window this class creates, is closed.
                    app.ShutdownMode = ShutdownMode.OnLastWindowClose;
                    app.Run();
                }
                else
                {
                    // With OnExplicitShutdown, app.Run keeps dispatching until something calls
                    // Shutdown on the application. This class never does that itself, so the loop
                    // ends only when other code stops it.
                    app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
                    app.Run();
                }

                // Read only after the message loop has ended, so the bundle's final result is what
                // the engine receives.
                exitCode = bundle.Result;
            }
            catch(Exception ex)
            {
                // The full exception text is logged and also shown in a message box. The box
                // appears even in silent or embedded display modes, and exitCode stays 1.
                Logger.Log(LogLevel.Error, ex.ToString());
                MessageBox.Show(ex.ToString(), MsgCaption);
            }
            finally
            {
                // Runs on every path out of the try block, including the early return.
                Engine.Quit(exitCode);
            }
        }

        /// <summary>
        /// Builds in code a DataTemplate whose DataType is the view model type and whose visual
        /// tree creates the page type. The template is added to the window's resources under its
        /// implicit DataTemplateKey. Any instance of that view model placed as content inside the
        /// window is then rendered with the page, without an explicit template selection.
        /// ResourceDictionary.Add throws on a duplicate key, so each view model type can be
        /// registered only once per window.
        /// </summary>
        private void AddViewModelDataTemplate(Window window, Type viewModelType, Type viewType)
        {
            var t = new DataTemplate(viewModelType);
            t.VisualTree = new FrameworkElementFactory(viewType);
            // DataTemplateKey is derived from the DataType set by the constructor above; the null
            // check skips registration if no key was produced.
            if(t.DataTemplateKey != null)
                window.Resources.Add(t.DataTemplateKey, t);
        }

        /// <summary>
        /// The switch lets only Install and Uninstall through. Any other action (Repair, Modify,
        /// Layout and so on) shows an error box and returns false, which makes Run end with exit
        /// code 1. The check happens before the display mode is examined, so the box appears in
        /// every display mode.
        /// </summary>
        private bool CheckArguments()
        {
            switch(Command.Action)
            {
                case LaunchAction.Install:
                case LaunchAction.Uninstall:
                    return true;
            }

            MessageBox.Show($"The specified action ({Command.Action}) is not supported", MsgCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
            return false;
        }

        /// <summary>
        /// Builds the root window and maps nine view model types to their pages, makes the window
        /// the application's main window, then constructs the root view model from the bundle and
        /// the registered configuration service. The window is not shown here, and Run calls
        /// app.Run() with no window argument, which does not show one either.
        /// </summary>
        private void CreateMainWndow(InfinityBundle bundle)
        {
            RootWindow rootWindow = new RootWindow();
            // Every page the wizard can display must have its pair registered here; a view model
            // without a template would be rendered by WPF's default content presentation instead
            // of a page.
            AddViewModelDataTemplate(rootWindow, typeof (WelcomeViewModel), typeof (WelcomePage));
            AddViewModelDataTemplate(rootWindow, typeof (LicenseViewModel), typeof (LicensePage));
            AddViewModelDataTemplate(rootWindow, typeof (DestinationFolderViewModel), typeof (DestinationFolderPage));
            AddViewModelDataTemplate(rootWindow, typeof (SummaryViewModel), typeof (SummaryPage));
            AddViewModelDataTemplate(rootWindow, typeof (ProgressViewModel), typeof (ProgressPage));
            AddViewModelDataTemplate(rootWindow, typeof (CompleteViewModel), typeof (CompletePage));
            AddViewModelDataTemplate(rootWindow, typeof (UninstallViewModel), typeof (UninstallPage));
            AddViewModelDataTemplate(rootWindow, typeof (UpgradeViewModel), typeof (UpgradePage));
            AddViewModelDataTemplate(rootWindow, typeof (CleanupConfirmationViewModel), typeof (CleanupConfirmationPage));
            // Assigned before RootViewModel is constructed, so Application.Current.MainWindow
            // already refers to this window while that constructor runs.
            Application.Current.MainWindow = rootWindow;

            var m = new RootViewModel(bundle, SimpleIoc.Default.Get<IConfigurationService>());
        }

        /// <summary>
        /// Construction order follows the dependencies: the engine wrapper first; then the
        /// configuration service, built from the wrapper and a parser over the engine's
        /// command-line arguments; then the interaction service, which needs the configuration.
        /// Each registration is a factory lambda returning a field or this object, so every Get
        /// yields the same instance as long as the field is not reassigned.
        /// </summary>
        private void InitializeIoC()
        {
            Logger.Log(LogLevel.Verbose, "Initializing IoC ");

            engineWrapper = new EngineWrapper(Engine);
            configurationService = new ConfigurationService(engineWrapper, new CommandLineParser(Command.GetCommandLineArgs()));
            interactionService = new InteractionService(configurationService);

            // Registers this bootstrapper itself, letting container consumers subscribe to the
            // engine events through the interface without holding the concrete class.
            SimpleIoc.Default.Register<IInfinityBootstrapper>(() => this);
            SimpleIoc.Default.Register<IInteractionService>(() => interactionService);
            SimpleIoc.Default.Register<IEngine>(() => engineWrapper);
            SimpleIoc.Default.Register<IConfigurationService>(() => configurationService);
        }

        /// <summary>
        /// Each explicit interface event passes add and remove straight to the base class event of
        /// the same name. A handler subscribed through IInfinityBootstrapper is therefore invoked
        /// when the matching base OnX method runs, after the logging override above, where one
        /// exists.
        /// </summary>
        event EventHandler<ApplyBeginEventArgs> IInfinityBootstrapper.ApplyBegin
        {
            add { ApplyBegin += value; }
            remove { ApplyBegin -= value; }
        }

        event EventHandler<ApplyCompleteEventArgs> IInfinityBootstrapper.ApplyComplete
        {
            add { ApplyComplete += value; }
            remove { ApplyComplete -= value; }
        }

        /// <summary>
        /// ApplyPhaseCount has no logging override in this class, so its handlers run without a
        /// Logger.LogMethod line.
        /// </summary>
        event EventHandler<ApplyPhaseCountArgs> IInfinityBootstrapper.ApplyPhaseCount
        {
            add { ApplyPhaseCount += value; }
            remove { ApplyPhaseCount -= value; }
        }

        event EventHandler<CacheAcquireBeginEventArgs> IInfinityBootstrapper.CacheAcquireBegin
        {
            add { CacheAcquireBegin += value; }
            remove { CacheAcquireBegin -= value; }
        }

        event EventHandler<CacheAcquireCompleteEventArgs> IInfinityBootstrapper.CacheAcquireComplete
        {
            add { CacheAcquireComplete += value; }
            remove { CacheAcquireComplete -= value; }
        }

        /// <summary>
        /// Progress-style events such as this one, ExecuteProgress and Progress are forwarded
        /// without a logging override, so frequent progress callbacks add nothing to the log.
        /// </summary>
        event EventHandler<CacheAcquireProgressEventArgs> IInfinityBootstrapper.CacheAcquireProgress
        {
            add { CacheAcquireProgress += value; }
            remove { CacheAcquireProgress -= value; }
        }

        event EventHandler<CacheBeginEventArgs> IInfinityBootstrapper.CacheBegin
        {
            add { CacheBegin += value; }
            remove { CacheBegin -= value; }
        }

        event EventHandler<CacheCompleteEventArgs> IInfinityBootstrapper.CacheComplete
        {
            add { CacheComplete += value; }
            remove { CacheComplete -= value; }
        }

        event EventHandler<CachePackageBeginEventArgs> IInfinityBootstrapper.CachePackageBegin
        {
            add { CachePackageBegin += value; }
            remove { CachePackageBegin -= value; }
        }

        event EventHandler<CachePackageCompleteEventArgs> IInfinityBootstrapper.CachePackageComplete
        {
            add { CachePackageComplete += value; }
            remove { CachePackageComplete -= value; }
        }

        event EventHandler<CacheVerifyBeginEventArgs> IInfinityBootstrapper.CacheVerifyBegin
        {
            add { CacheVerifyBegin += value; }
            remove { CacheVerifyBegin -= value; }
        }

        event EventHandler<CacheVerifyCompleteEventArgs> IInfinityBootstrapper.CacheVerifyComplete
        {
            add { CacheVerifyComplete += value; }
            remove { CacheVerifyComplete -= value; }
        }

        event EventHandler<DetectBeginEventArgs> IInfinityBootstrapper.DetectBegin
        {
            add { DetectBegin += value; }
            remove { DetectBegin -= value; }
        }

        /// <summary>
        /// Compatible-package, forward-compatible-bundle and update detection events are forwarded
        /// only; none of them has a logging override above.
        /// </summary>
        event EventHandler<DetectCompatiblePackageEventArgs> IInfinityBootstrapper.DetectCompatiblePackage
        {
            add { DetectCompatiblePackage += value; }
            remove { DetectCompatiblePackage -= value; }
        }

        event EventHandler<DetectCompleteEventArgs> IInfinityBootstrapper.DetectComplete
        {
            add { DetectComplete += value; }
            remove { DetectComplete -= value; }
        }

        event EventHandler<DetectForwardCompatibleBundleEventArgs> IInfinityBootstrapper.DetectForwardCompatibleBundle
        {
            add { DetectForwardCompatibleBundle += value; }
            remove { DetectForwardCompatibleBundle -= value; }
        }

        event EventHandler<DetectMsiFeatureEventArgs> IInfinityBootstrapper.DetectMsiFeature
        {
            add { DetectMsiFeature += value; }
            remove { DetectMsiFeature -= value; }
        }

        event EventHandler<DetectPackageBeginEventArgs> IInfinityBootstrapper.DetectPackageBegin
        {
            add { DetectPackageBegin += value; }
            remove { DetectPackageBegin -= value; }
        }

        event EventHandler<DetectPackageCompleteEventArgs> IInfinityBootstrapper.DetectPackageComplete
        {
            add { DetectPackageComplete += value; }
            remove { DetectPackageComplete -= value; }
        }

        event EventHandler<DetectPriorBundleEventArgs> IInfinityBootstrapper.DetectPriorBundle
        {
            add { DetectPriorBundle += value; }
            remove { DetectPriorBundle -= value; }
        }

        event EventHandler<DetectRelatedBundleEventArgs> IInfinityBootstrapper.DetectRelatedBundle
        {
            add { DetectRelatedBundle += value; }
            remove { DetectRelatedBundle -= value; }
        }

        event EventHandler<DetectRelatedMsiPackageEventArgs> IInfinityBootstrapper.DetectRelatedMsiPackage
        {
            add { DetectRelatedMsiPackage += value; }
            remove { DetectRelatedMsiPackage -= value; }
        }

        event EventHandler<DetectTargetMsiPackageEventArgs> IInfinityBootstrapper.DetectTargetMsiPackage
        {
            add { DetectTargetMsiPackage += value; }
            remove { DetectTargetMsiPackage -= value; }
        }

        event EventHandler<DetectUpdateEventArgs> IInfinityBootstrapper.DetectUpdate
        {
            add { DetectUpdate += value; }
            remove { DetectUpdate -= value; }
        }

        event EventHandler<DetectUpdateBeginEventArgs> IInfinityBootstrapper.DetectUpdateBegin
        {
            add { DetectUpdateBegin += value; }
            remove { DetectUpdateBegin -= value; }
        }

        event EventHandler<DetectUpdateCompleteEventArgs> IInfinityBootstrapper.DetectUpdateComplete
        {
            add { DetectUpdateComplete += value; }
            remove { DetectUpdateComplete -= value; }
        }

        event EventHandler<ElevateEventArgs> IInfinityBootstrapper.Elevate
        {
            add { Elevate += value; }
            remove { Elevate -= value; }
        }

        event EventHandler<ErrorEventArgs> IInfinityBootstrapper.Error
        {
            add { Error += value; }
            remove { Error -= value; }
        }

        event EventHandler<ExecuteBeginEventArgs> IInfinityBootstrapper.ExecuteBegin
        {
            add { ExecuteBegin += value; }
            remove { ExecuteBegin -= value; }
        }

        event EventHandler<ExecuteCompleteEventArgs> IInfinityBootstrapper.ExecuteComplete
        {
            add { ExecuteComplete += value; }
            remove { ExecuteComplete -= value; }
        }

        event EventHandler<ExecuteFilesInUseEventArgs> IInfinityBootstrapper.ExecuteFilesInUse
        {
            add { ExecuteFilesInUse += value; }
            remove { ExecuteFilesInUse -= value; }
        }

        event EventHandler<ExecuteMsiMessageEventArgs> IInfinityBootstrapper.ExecuteMsiMessage
        {
            add { ExecuteMsiMessage += value; }
            remove { ExecuteMsiMessage -= value; }
        }

        event EventHandler<ExecutePackageBeginEventArgs> IInfinityBootstrapper.ExecutePackageBegin
        {
            add { ExecutePackageBegin += value; }
            remove { ExecutePackageBegin -= value; }
        }

        event EventHandler<ExecutePackageCompleteEventArgs> IInfinityBootstrapper.ExecutePackageComplete
        {
            add { ExecutePackageComplete += value; }
            remove { ExecutePackageComplete -= value; }
        }

        event EventHandler<ExecutePatchTargetEventArgs> IInfinityBootstrapper.ExecutePatchTarget
        {
            add { ExecutePatchTarget += value; }
            remove { ExecutePatchTarget -= value; }
        }

        event EventHandler<ExecuteProgressEventArgs> IInfinityBootstrapper.ExecuteProgress
        {
            add { ExecuteProgress += value; }
            remove { ExecuteProgress -= value; }
        }

        /// <summary>
        /// The approved-exe launch events are likewise forwarded without a logging override.
        /// </summary>
        event EventHandler<LaunchApprovedExeBeginArgs> IInfinityBootstrapper.LaunchApprovedExeBegin
        {
            add { LaunchApprovedExeBegin += value; }
            remove { LaunchApprovedExeBegin -= value; }
        }

        event EventHandler<LaunchApprovedExeCompleteArgs> IInfinityBootstrapper.LaunchApprovedExeComplete
        {
            add { LaunchApprovedExeComplete += value; }
            remove { LaunchApprovedExeComplete -= value; }
        }

        event EventHandler<PlanBeginEventArgs> IInfinityBootstrapper.PlanBegin
        {
            add { PlanBegin += value; }
            remove { PlanBegin -= value; }
        }

        event EventHandler<PlanCompatiblePackageEventArgs> IInfinityBootstrapper.PlanCompatiblePackage
        {
            add { PlanCompatiblePackage += value; }
            remove { PlanCompatiblePackage -= value; }
        }

        event EventHandler<PlanCompleteEventArgs> IInfinityBootstrapper.PlanComplete
        {
            add { PlanComplete += value; }
            remove { PlanComplete -= value; }
        }

        event EventHandler<PlanMsiFeatureEventArgs> IInfinityBootstrapper.PlanMsiFeature
        {
            add { PlanMsiFeature += value; }
            remove { PlanMsiFeature -= value; }
        }

        event EventHandler<PlanPackageBeginEventArgs> IInfinityBootstrapper.PlanPackageBegin
        {
            add { PlanPackageBegin += value; }
            remove { PlanPackageBegin -= value; }
        }

        event EventHandler<PlanPackageCompleteEventArgs> IInfinityBootstrapper.PlanPackageComplete
        {
            add { PlanPackageComplete += value; }
            remove { PlanPackageComplete -= value; }
        }

        event EventHandler<PlanRelatedBundleEventArgs> IInfinityBootstrapper.PlanRelatedBundle
        {
            add { PlanRelatedBundle += value; }
            remove { PlanRelatedBundle -= value; }
        }

        event EventHandler<PlanTargetMsiPackageEventArgs> IInfinityBootstrapper.PlanTargetMsiPackage
        {
            add { PlanTargetMsiPackage += value; }
            remove { PlanTargetMsiPackage -= value; }
        }

        /// <summary>
        /// Overall progress reaches interface subscribers directly through the base event; nothing
        /// here logs it.
        /// </summary>
        event EventHandler<ProgressEventArgs> IInfinityBootstrapper.Progress
        {
            add { Progress += value; }
            remove { Progress -= value; }
        }

        event EventHandler<RegisterBeginEventArgs> IInfinityBootstrapper.RegisterBegin
        {
            add { RegisterBegin += value; }
            remove { RegisterBegin -= value; }
        }

        event EventHandler<RegisterCompleteEventArgs> IInfinityBootstrapper.RegisterComplete
        {
            add { RegisterComplete += value; }
            remove { RegisterComplete -= value; }
        }

        event EventHandler<ResolveSourceEventArgs> IInfinityBootstrapper.ResolveSource
        {
            add { ResolveSource += value; }
            remove { ResolveSource -= value; }
        }

        event EventHandler<RestartRequiredEventArgs> IInfinityBootstrapper.RestartRequired
        {
            add { RestartRequired += value; }
            remove { RestartRequired -= value; }
        }

        /// <summary>
        /// Subscribers added here are invoked from the base OnShutdown call, after OnShutdown above
        /// has logged the arguments.
        /// </summary>
        event EventHandler<ShutdownEventArgs> IInfinityBootstrapper.Shutdown
        {
            add { Shutdown += value; }
            remove { Shutdown -= value; }
        }

        /// <summary>
        /// The Startup alias at the top of the file makes this the WiX StartupEventArgs rather than
        /// the WPF class of the same name, which System.Windows also brings in.
        /// </summary>
        event EventHandler<StartupEventArgs> IInfinityBootstrapper.Startup
        {
            add { Startup += value; }
            remove { Startup -= value; }
        }

        event EventHandler<SystemShutdownEventArgs> IInfinityBootstrapper.SystemShutdown
        {
            add { SystemShutdown += value; }
            remove { SystemShutdown -= value; }
        }

        event EventHandler<UnregisterBeginEventArgs> IInfinityBootstrapper.UnregisterBegin
        {
            add { UnregisterBegin += value; }
            remove { UnregisterBegin -= value; }
        }

        /// <summary>
        /// Last forwarded event; like the others, removing a handler through the interface detaches
        /// it from the base event directly.
        /// </summary>
        event EventHandler<UnregisterCompleteEventArgs> IInfinityBootstrapper.UnregisterComplete
        {
            add { UnregisterComplete += value; }
            remove { UnregisterComplete -= value; }
        }
    }
}
