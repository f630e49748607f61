/*
 * Owns every page view model and decides which page is shown. Shown pages sit on a stack whose top
 * is CurrentViewModel. Going forward pushes a page and Back pops one. The first page is chosen
 * from the bundle's InstallationState in UpdateViewModel, which also runs on every later state
 * change. Next asks the current page's ExecuteNext first. It then routes by page, by
 * RequestedAction and by the configured install action type: to the next page, or into
 * Bundle.Plan. Cancel is offered only while the bundle is applying and is passed on through
 * Bundle.Cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Alrinor.Setup.Infinity.Mba.Models;
using Alrinor.Setup.Infinity.Mba.Services;
using Alrinor.Setup.Infinity.Mba.Tools;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Alrinor.Setup.Infinity.Mba.ViewModel
{
    class RootViewModel : ViewModelBase
    {
        private readonly IConfigurationService configurationService;
        /// <summary>
        /// Forward navigation only ever pushes, and only NavigateBackCommand pops, so the stack
        /// holds the whole route taken.
        /// </summary>
        private readonly Stack<ViewModelBase> viewModelStack;
        private ICommand cancelCommand;
        private ICommand closeCommand;
        private ICommand navigateBackCommand;
        private ICommand navigateNextCommand;

        public RootViewModel(InfinityBundle bundle, IConfigurationService configurationService) : base(bundle)
        {
            Logger.LogMethod();
            this.configurationService = configurationService ?? throw new ArgumentNullException(nameof(configurationService));

            // The stack must exist before any page is created, because UpdateViewModel at the end
            // of the constructor pushes the first page.
            viewModelStack = new Stack<ViewModelBase>();

            WelcomeViewModel = new WelcomeViewModel(this);
            LicenseViewModel = new LicenseViewModel(this);
            DestinationFolderViewModel = new DestinationFolderViewModel(this, SimpleIoc.Default.Get<IInteractionService>(), configurationService);
            SummaryViewModel = new SummaryViewModel(this, configurationService);
            ProgressViewModel = new ProgressViewModel(this);
            CompleteViewModel = new CompleteViewModel(this, SimpleIoc.Default.Get<IInteractionService>());
            UninstallViewModel = new UninstallViewModel(this);
            UpgradeViewModel = new UpgradeViewModel(this, configurationService);
            CleanupConfirmationViewModel = new CleanupConfirmationViewModel(this);

            // Binding is set only when a main window exists. The CurrentViewModel setter later
            // shows that window on the first push.
            if (Application.Current?.MainWindow != null)
            {
                Application.Current.MainWindow.DataContext = this;
            }

            // Subscribing before UpdateViewModel means the current state picks the first page now
            // and each later InstallationState change is handled as it comes.
            Bundle.PropertyChanged += BundlePropertyChanged;
            UpdateViewModel();
        }

        public ICommand CancelCommand
        {
            get
            {
                if (cancelCommand == null)
                {
                    // Created lazily and reused. It can execute only while InstallationState is
                    // Applying.
                    cancelCommand = new RelayCommand(param =>
                                                     {
                                                         // Same object that ProgressViewModel's handlers lock
                                                         // with lock(this). Progress callbacks wait while the
                                                         // Yes/No box is open, and the next one reads the
                                                         // answer from Bundle.Cancelled.
                                                         lock (ProgressViewModel)
                                                         {
                                                             Cancelled = MessageBoxResult.Yes == MessageBox.Show(Application.Current.MainWindow, UI.Resources.Strings.CancelMessage,
                                                                                                                 UI.Resources.Strings.Infinity_Installation, MessageBoxButton.YesNo, MessageBoxImage.Hand);
                                                         }
                                                     }, param => Bundle.InstallationState == InstallationState.Applying);
                }

                return cancelCommand;
            }
        }

        public bool CancelEnabled
        {
            // Mirrors the command's CanExecute, so it is true only during Applying.
            get { return CancelCommand.CanExecute(this); }
        }

        public bool Cancelled
        {
            get { return Bundle.Cancelled; }

            // The value is written through to Bundle.Cancelled, which the progress callbacks read.
            // The getter reads it back from the bundle.
            set { SetProperty(value, nameof(Cancelled), newValue  => { Bundle.Cancelled = newValue; }); }
        }

        public CleanupConfirmationViewModel CleanupConfirmationViewModel { get; private set; }

        public ICommand CloseCommand
        {
            get { return closeCommand ?? (closeCommand = new RelayCommand(param => { Application.Current.MainWindow.Close(); })); }
        }

        public CompleteViewModel CompleteViewModel { get; private set; }

        public ViewModelBase CurrentViewModel
        {
            get
            {
                // Null until the first page is pushed.
                if (viewModelStack.Count <= 0)
                {
                    return null;
                }

                return viewModelStack.Peek();
            }

            set
            {
                // Assigning the page that is already on top is a no-op, so the stack never holds
                // the same page twice in a row. This is why the Applying transition after the
                // Summary page's Next does not push ProgressViewModel again.
                if (value != CurrentViewModel)
                {
                    var firstViewModel = CurrentViewModel == null;

                    // The page is activated before PropertyChanged is raised, so bindings see an
                    // already activated page.
                    viewModelStack.Push(value);
                    value.Activate();

                    OnPropertyChanged(nameof(CurrentViewModel));

                    // The window is shown and the splash closed only on the very first page.
                    if (firstViewModel)
                    {
                        Application.Current.MainWindow.Show();

                        Bundle.CloseSplashScreen();
                    }
                }
            }
        }

        public DestinationFolderViewModel DestinationFolderViewModel { get; private set; }

        public LicenseViewModel LicenseViewModel { get; private set; }

        public ICommand NavigateBackCommand
        {
            get
            {
                if (navigateBackCommand == null)
                {
                    // Can execute only with more than one page on the stack, so the first page is
                    // never popped.
                    navigateBackCommand = new RelayCommand(param =>
                                                           {
                                                               viewModelStack.Pop();
                                                               OnPropertyChanged(nameof(CurrentViewModel));
                                                           }, param => viewModelStack.Count > 1);
                }

                return navigateBackCommand;
            }
        }

        public ICommand NavigateNextCommand
        {
            get
            {
                if (navigateNextCommand == null)
                {
                    navigateNextCommand = new RelayCommand(param =>
                                                           {
                                                               // The page can veto navigation. The Summary page
                                                               // uses its ExecuteNext to start planning before the
                                                               // route continues.
                                                               if (!CurrentViewModel.ExecuteNext())
                                                               {
                                                                   return;
                                                               }

                                                               // Welcome and Upgrade both lead to the license page.
                                                               if (CurrentViewModel == WelcomeViewModel || CurrentViewModel == UpgradeViewModel)
                                                               {
                                                                   CurrentViewModel = LicenseViewModel;
                                                               }
                                                               else if (CurrentViewModel == UninstallViewModel)
                                                               {
                                                                   // The action is set before planning or confirming,
                                                                   // so the final Uninstall branch handles Next from
                                                                   // the cleanup confirmation page.
                                                                   Bundle.RequestedAction = LaunchAction.Uninstall;

                                                                   // Bundle.ShouldCleanUserData sends the user through
                                                                   // an extra confirmation page; otherwise planning
                                                                   // starts at once.
                                                                   if (Bundle.ShouldCleanUserData)
                                                                   {
                                                                       CurrentViewModel = CleanupConfirmationViewModel;
                                                                   }
                                                                   else
                                                                   {
                                                                       Bundle.Plan();
                                                                   }
                                                               }
                                                               else if (CurrentViewModel == LicenseViewModel && configurationService.InstallerActionType == InstallerActionType.Upgrade)
                                                               {
                                                                   // An upgrade skips the destination and summary pages
                                                                   // and plans a Repair straight after the license
                                                                   // page.
                                                                   Bundle.RequestedAction = LaunchAction.Repair;
                                                                   Bundle.Plan();
                                                               }
                                                               else if (Bundle.RequestedAction == LaunchAction.Install || Bundle.RequestedAction == LaunchAction.Repair)
                                                               {
                                                                   // Install and Repair walk License, Destination,
                                                                   // Summary, Progress, Complete in order.
                                                                   UpdateInstallSequence(CurrentViewModel);
                                                               }
                                                               else if (Bundle.RequestedAction == LaunchAction.Uninstall)
                                                               {
                                                                   Bundle.Plan();
                                                               }
                                                           }, param => CurrentViewModel?.CanExecuteNext() ?? false);
                }

                return navigateNextCommand;
            }
        }

        public ProgressViewModel ProgressViewModel { get; private set; }

        public SummaryViewModel SummaryViewModel { get; private set; }

        public UninstallViewModel UninstallViewModel { get; private set; }

        public UpgradeViewModel UpgradeViewModel { get; private set; }

        public WelcomeViewModel WelcomeViewModel { get; private set; }

        private void BundlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logger.LogMethod();
            // Only InstallationState changes re-run page selection; other bundle properties are
            // ignored.
            if (e.PropertyName == nameof(Bundle.InstallationState))
            {
                UpdateViewModel();
            }
        }

        /// <summary>
        /// Pages that are not in the chain leave CurrentViewModel unchanged.
        /// </summary>
        private void UpdateInstallSequence(ViewModelBase currentViewModel)
        {
            if (currentViewModel == LicenseViewModel)
            {
                CurrentViewModel = DestinationFolderViewModel;
            }
            else if (currentViewModel == DestinationFolderViewModel)
            {
                CurrentViewModel = SummaryViewModel;
            }
            else if (currentViewModel == SummaryViewModel)
            {
                CurrentViewModel = ProgressViewModel;
            }
            else if (currentViewModel == ProgressViewModel)
            {
                CurrentViewModel = CompleteViewModel;
            }
        }

        private void UpdateViewModel()
        {
            Logger.Log("UpdateViewModel, InstallationState=" + Bundle.InstallationState);

            switch (Bundle.InstallationState)
            {
                case InstallationState.Initialized:
                    // The first page is chosen only once. A later return to Initialized keeps the
                    // user's current page.
                    if (CurrentViewModel == null)
                    {
                        // The upgrade page takes precedence. Otherwise a resume type of Arp opens
                        // the uninstall page and every other resume type opens the welcome page.
                        if (configurationService.InstallerActionType == InstallerActionType.Upgrade)
                        {
                            CurrentViewModel = UpgradeViewModel;
                        }
                        else if (Bundle.CommandResume != ResumeType.Arp)
                        {
                            CurrentViewModel = WelcomeViewModel;
                        }
                        else
                        {
                            CurrentViewModel = UninstallViewModel;
                        }
                    }

                    // Runs on every Initialized transition, even when the page was not changed.
                    Bundle.CloseSplashScreen();
                    break;
                case InstallationState.Applying:
                    // Jumps to progress from whatever page is current, pushing it on the stack.
                    CurrentViewModel = ProgressViewModel;
                    break;
                case InstallationState.Finished:
                    // With a requested restart, the complete page appears only when ErrorCode is
                    // non-zero. On success the current page stays. Without a requested restart,
                    // the complete page is always shown.
                    if (configurationService.RestartAfterInstallation)
                    {
                        if (Bundle.ErrorCode != 0)
                        {
                            CurrentViewModel = CompleteViewModel;
                        }
                    }
                    else
                    {
                        CurrentViewModel = CompleteViewModel;
                    }

                    break;
            }
        }
    }
}
