using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels
{
    public sealed partial class NewProjectViewModel : Conductor<Screen>.Collection.AllActive, IHandle<GlobalCatalogChangedEventArgs>
    {
        public ProjectTemplateViewModel SelectedProjectTemplate
        {
            get => this.selectedProjectTemplate;
            set
            {
                if (value == this.selectedProjectTemplate)
                {
                    return;
                }

                this.selectedProjectTemplate = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedProjectTemplate));
                if (this.selectedProjectTemplate == null)
                {
                    this.ReadLastProjectSettings(force:true);
                    return;
                }

                this.UpdateProjectSettings((ProjectSettings)this.selectedProjectTemplate.ProjectSettings, this.selectedProjectTemplate.ProjectMetadata);
                this.UpdateTransformationSet(this.selectedProjectTemplate?.Name);
                this.UpdateCodeTable(this.selectedProjectTemplate?.CodeTable?.Name);
            }
        }

        public UnitViewModel<SlopeUnit> SelectedSlopeUnit
        {
            get => this.selectedSlopeUnit;
            set
            {
                if (Equals(this.selectedSlopeUnit, value))
                {
                    return;
                }

                this.selectedSlopeUnit = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedSlopeUnit));
            }
        }

        public UnitViewModel<TemperatureUnit> SelectedTemperatureUnit
        {
            get => this.selectedTemperatureUnit;
            set
            {
                if (Equals(value, this.selectedTemperatureUnit))
                {
                    return;
                }

                this.selectedTemperatureUnit = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedTemperatureUnit));
            }
        }

        public UnitViewModel<VolumeUnit> SelectedVolumeUnit
        {
            get => this.selectedVolumeUnit;
            set
            {
                if (Equals(value, this.selectedVolumeUnit))
                {
                    return;
                }

                this.selectedVolumeUnit = value;
                this.NotifyOfPropertyChange(nameof(this.SelectedVolumeUnit));
            }
        }
        public bool ShowLocalCartesian
        {
            get => this.showLocalCartesian;
            set
            {
                if (Equals(this.showLocalCartesian, value))
                {
                    return;
                }

                this.showLocalCartesian = value;
                this.NotifyOfPropertyChange(nameof(this.ShowLocalCartesian));
            }
        }

        public bool ShowLocalGeodetic
        {
            get => this.showLocalGeodetic;
            set
            {
                if (Equals(this.showLocalGeodetic, value))
                {
                    return;
                }

                this.showLocalGeodetic = value;
                this.NotifyOfPropertyChange(nameof(this.ShowLocalGeodetic));
            }
        }

        public bool ShowWGS84Cartesian
        {
            get => this.showWGS84Cartesian;
            set
            {
                if (Equals(this.showWGS84Cartesian, value))
                {
                    return;
                }

                this.showWGS84Cartesian = value;
                this.NotifyOfPropertyChange(nameof(this.ShowWGS84Cartesian));
            }
        }

        public bool ShowWGS84Geodetic
        {
            get => this.showWGS84Geodetic;
            set
            {
                if (value == this.showWGS84Geodetic)
                {
                    return;
                }

                this.showWGS84Geodetic = value;
                this.NotifyOfPropertyChange(nameof(this.ShowWGS84Geodetic));
            }
        }

        public IList<UnitViewModel<SlopeUnit>> SlopeUnits => this.slopeUnits ?? (this.slopeUnits = UnitViewModel.SlopeUnits);

        public IList<UnitViewModel<TemperatureUnit>> TemperatureUnits => this.temperatureUnits ?? (this.temperatureUnits = UnitViewModel.TemperatureUnits);

        public bool UseFileSystemLocation
        {
            get => this.useFileSystemLocation;
            set
            {
                if (value.Equals(this.useFileSystemLocation))
                {
                    return;
                }

                this.useFileSystemLocation = value;
                this.NotifyOfPropertyChange(nameof(this.UseFileSystemLocation));
            }
        }

        public bool UsePublicServerLocation
        {
            get => this.usePublicServerLocation;
            set => this.usePublicServerLocation = value;
        }

        public IList<UnitViewModel<VolumeUnit>> VolumeUnits => this.volumeUnits ?? (this.volumeUnits = UnitViewModel.VolumeUnits);
        private string NewProjectDirectoryFullName => this.ProjectDetails.IsCreateFolderStructureActive
            ? this.ProjectDetails.FileSystemLocation + this.ProjectDetails.ProjectName.Trim().InvalidFilePathCharsReplace('_')
            : this.ProjectDetails.FileSystemLocation;
        private string NewProjectFileFullName
        {
            get
            {
                if (this.ProjectDetails?.ProjectName == null)
                {
                    return string.Empty;
                }

                var stringBuilder = new StringBuilder();

                if (this.ProjectDetails.IsCreateFolderStructureActive)
                {
                    stringBuilder.Append(this.ProjectDetails.ProjectName.Trim().InvalidFilePathCharsReplace('_'));

                    // A subdirectory with the same name as the project file is inserted
                    stringBuilder.Append(Path.DirectorySeparatorChar);
                }

                stringBuilder.Append(this.ProjectDetails.ProjectName.Trim().InvalidFilePathCharsReplace('_'));

                stringBuilder.Append(".cmdb");

                return this.ProjectDetails.FileSystemLocation + stringBuilder;
            }
        }

        #region  public methods

        public void BrowseFolder()
        {
            var uriString = Directory.Exists(this.ProjectDetails.FileSystemLocation)
                                ? this.ProjectDetails.FileSystemLocation
                                : null;

            var folderPicker = new FolderPicker
            {
                SelectedPath = uriString,
#if OTHER_DOMAIN_VERSION
                IsCreateNewVisible = true,
#endif
                AllowUncPaths = false
            };

            var nullable = folderPicker.ShowDialog(Application.Current.MainWindow);
            if (!(nullable.GetValueOrDefault() == true & nullable.HasValue))
            {
                return;
            }

            if (string.Equals(this.ProjectDetails.FileSystemLocation, folderPicker.SelectedPath))
            {
                return;
            }
            
            this.ProjectDetails.FileSystemLocation = folderPicker.SelectedPath;
        }

        public void BrowseProjectTemplatesFolder()
        {
            var uriString = Directory.Exists(this.ProjectTemplatesLocation)
                                ? this.ProjectTemplatesLocation
                                : null;

            var folderPicker = new FolderPicker
            {
                SelectedPath = uriString
            };
#if OTHER_DOMAIN_VERSION
            folderPicker.IsCreateNewVisible = true;
#endif
            folderPicker.AllowUncPaths = false;

            var nullable = folderPicker.ShowDialog(Application.Current.MainWindow);
            if (!(nullable.GetValueOrDefault() == true & nullable.HasValue))
            {
                return;
            }

            if (string.Equals(this.ProjectTemplatesLocation, folderPicker.SelectedPath))
            {
                return;
            }

            this.ProjectTemplatesLocation = folderPicker.SelectedPath;
            Task.Factory.StartNew(this.RefreshProjectTemplates).ContinueWithErrorLogging();
        }

        public async void CreateNewProject()
        {
            var progressMessage = string.Empty;
            ProjectInformation projectInformation = null;

            try
            {
#if OTHER_DOMAIN_VERSION
                switch (this.ProjectDetails.FileSystemLocation.Trim())
                {
                    case ProjectLocationExtensions.LocalDatabaseLocation:
                        progressMessage = Resources.Strings.LOCALIZED_LOCAL_DATABASE_CREATION_MESSAGE_FORMAT.FormatWith(
                            this.ProjectDetails.ProjectName.Trim());
                        break;

                    default:
                        progressMessage = Resources.Strings.LOCALIZED_NEW_PROJECT_CREATION_MESSAGE_FORMAT.FormatWith(
                            this.ProjectDetails.ProjectName.Trim());
                        break;
                }
#endif

                this.tokenSource = new CancellationTokenSource();

                await this.BlockingProgress(
                    new Func<IProgress<ProgressInformation>, CancellationToken, Task>(
                        async (progress, cancellationToken) =>
                        {
                            // Set the UI blocker to not mute the current and following progress information
#if OTHER_DOMAIN_VERSION
                            this.CurrentBlockingProgress.DisplayProgressBarOnlyAfterIdleSeconds = 0;
                            try
                            {
                                // Set the begin values for for the progress bar
                                this.CurrentBlockingProgress.ProgressMethodInformation.PropertyChangingEventArgs =
                                    null;
                                this.CurrentBlockingProgress.Message = LocalizedStrings.CreatingNewProjectMessage;
                                this.CurrentBlockingProgress.ProgressBarMaximum = 0;
                            }
                            catch (NotSupportedException)
                            {
                            }
#endif

                            projectInformation = this.ProjectDetails.Clone();
#if OTHER_DOMAIN_VERSION
                            projectInformation.ServerLocation = $"https://{this.SelectedServerLocation.Dns}/{this.SelectedServerLocation.ApiRelativeUri}";
#endif
#if OTHER_DOMAIN_VERSION
                            if (this.projectLocations.Count(
                                    p => p.ProjectName.Trim().Equals(projectInformation.ProjectName.Trim())) > 0)
                            {
                                projectInformation.ProjectName =
                                    $"{projectInformation.ProjectName}{this.projectLocations.Count(p => p.ProjectName.Trim().StartsWith(projectInformation.ProjectName.Trim()))}";
                            }
#endif

#if OTHER_DOMAIN_VERSION
                            progress.SendProgress(false, -1, -1, progressMessage);
#endif
                            // Run the project creation method in a background thread to unblock the UI
                            await Task.Run(
                                () => this.CreateNewProjectProvider(
                                        progress,
                                        projectInformation,
                                       this.ProjectSettings,
                                        this.ProjectMetadata,
                                        cancellationToken))
                                .ConfigureAwait(false);
                        }),
                    null,
                    this.tokenSource.Token,
                    null).ConfigureAwait(false);

#if OTHER_DOMAIN_VERSION
                this.ShowStatusMessage(LocalizedStrings.ReadyMessage);
                this.CurrentBlockingProgress.ProgressBarMaximum = 100;
                this.CurrentBlockingProgress.Value = 100;
#endif
                await this.Dispatcher.InvokeAsync(this.RefreshProjectTemplates, DispatcherPriority.Background).Task.ConfigureAwait(false);
            }
            catch (AggregateException exception)
            {
                var exceptionMessages = string.Empty;
                exception.Handle(
                    ex =>
                        {
                            if (ex is OperationCanceledException)
                            {
                                // Dismiss the splash screen
#if OTHER_DOMAIN_VERSION
                                this.CurrentBlockingProgress.ProgressBarMaximum = 100;
                                this.CurrentBlockingProgress.Value = 100;
#endif
                                exceptionMessages = ex.Message;
                                return true;
                            }

#if OTHER_DOMAIN_VERSION
                            if (!(ex is ContractValidationException) && !(ex is InvalidOperationException))
#else
                            if (!(ex is InvalidOperationException))
#endif
                            {
                                return false;
                            }

                            if (ex.InnerException != null)
                            {
                                exceptionMessages = exceptionMessages.Trim().Length == 0
                                                        ? $"{ex.InnerException.Message}{Environment.NewLine}"
                                                        : $"{exceptionMessages}{ex.InnerException.Message}{Environment.NewLine}";
                            }

                            exceptionMessages = exceptionMessages.Trim().Length > 0
                                                    ? $"{exceptionMessages}{ex.Message}{Environment.NewLine}"
                                                    : $"{ex.Message}{Environment.NewLine}";

                            // Throw exceptions in debug mode
                            #if DEBUG
                            throw exception;
                            #else
                            return true;
                            #endif
                        });

                if (!exceptionMessages.Trim().Equals(LocalizedStrings.ProjectCreationCanceledMessage))
                {
                    // Log the original exception
                    Logger.Error(exception, exceptionMessages.Trim());

                    if (!string.IsNullOrEmpty(exceptionMessages.Trim()))
                    {
#if OTHER_DOMAIN_VERSION
                        await this.Dispatcher.InvokeAsync(
                                () =>
                                    {
                                        // Set the UI blocker to not mute the current and following progress information
                                        this.CurrentBlockingProgress.DisplayProgressBarOnlyAfterIdleSeconds = 0;
                                        try
                                        {
                                            // Set the begin values for for the progress bar
                                            this.CurrentBlockingProgress.ProgressMethodInformation
                                                .PropertyChangingEventArgs = null;
                                            this.CurrentBlockingProgress.Message = string.Empty;
                                            this.CurrentBlockingProgress.ProgressBarMaximum = 100;
                                        }
                                        catch (NotSupportedException)
                                        {
                                        }
                                    }, DispatcherPriority.Background).Task.ConfigureAwait(false);
#endif

                        // Dismiss the splash screen
#if OTHER_DOMAIN_VERSION
                        this.CurrentBlockingProgress.Value = 100;
                        var messageWindow = MessageBoxAlert.ShowRadWindow(
                            exceptionMessages.Trim(),
                            LocalizedStrings.CreatingNewProjectErrorMessage,
                            MessageBoxAlertButtons.OK) as MessageBoxAlert;
                        messageWindow?.Close();
#endif
                    }
                }
            }
            catch (InvalidOperationException exception)
            {
                // Log the original exception
                Logger.Error(exception, exception.Message);

                // Set the UI blocker to not mute the current and following progress information
#if OTHER_DOMAIN_VERSION
                this.CurrentBlockingProgress.DisplayProgressBarOnlyAfterIdleSeconds = 0;
                try
                {
                    // Set the begin values for for the progress bar
                    this.CurrentBlockingProgress.ProgressMethodInformation.PropertyChangingEventArgs = null;
                    this.CurrentBlockingProgress.Message = string.Empty;
                    this.CurrentBlockingProgress.ProgressBarMaximum = 100;
                }
                catch (NotSupportedException)
                {
                }
#endif

                // Dismiss the splash screen
#if OTHER_DOMAIN_VERSION
                this.CurrentBlockingProgress.Value = 100;
                var messageWindow = MessageBoxAlert.ShowRadWindow(
                    exception.Message.Trim(),
                    LocalizedStrings.CreatingNewProjectErrorMessage,
                    MessageBoxAlertButtons.OK) as MessageBoxAlert;
                messageWindow?.Close();
#endif
            }
            catch (Exception exception)
            {
                // Log the original exception
                Logger.Error(exception, exception.Message);

                // Set the UI blocker to not mute the current and following progress information
#if OTHER_DOMAIN_VERSION
                this.CurrentBlockingProgress.DisplayProgressBarOnlyAfterIdleSeconds = 0;
                try
                {
                    // Set the begin values for for the progress bar
                    this.CurrentBlockingProgress.ProgressMethodInformation.PropertyChangingEventArgs = null;
                    this.CurrentBlockingProgress.Message = string.Empty;
                    this.CurrentBlockingProgress.ProgressBarMaximum = 100;
                }
                catch (NotSupportedException)
                {
                }
#endif

                // Dismiss the splash screen
#if OTHER_DOMAIN_VERSION
                this.CurrentBlockingProgress.Value = 100;
                var messageWindow = MessageBoxAlert.ShowRadWindow(
                    exception.Message.Trim(),
                    LocalizedStrings.CreatingNewProjectErrorMessage,
                    MessageBoxAlertButtons.OK) as MessageBoxAlert;
                messageWindow?.Close();
#endif
            }
        }


        public void CreateNewServerLocation()
        {
            var windowManager = Caliburn.Micro.IoC.Get<ISproutWindowManager>()
                                ?? throw new InvalidOperationException("The window manager is not available.");
            var createNewServerLocationViewModel = new CreateNewServerLocationViewModel();
#if OTHER_DOMAIN_VERSION
            var createRadWindowResult =
                windowManager.ShowRadWindow(createNewServerLocationViewModel, DialogStyle.Movable, null, true);
            if (!(createRadWindowResult.GetValueOrDefault() == true & createRadWindowResult.HasValue))
            {
                return;
            }

            Execute.OnUIThread(() => this.ProjectLocations.Add(new ServerLocation(createNewServerLocationViewModel.ServerLocation.Dns, createNewServerLocationViewModel.ServerLocation.ApiRelativeUri, createNewServerLocationViewModel.ServerLocation.Name)));
#endif
        }

        #endregion

        #region EventHandlers
        void IHandle<GlobalCatalogChangedEventArgs>.Handle(GlobalCatalogChangedEventArgs message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

#if OTHER_DOMAIN_VERSION
            if (message.DomName.Equals("PersistenceGui"))
            {
                this.ProjectDetails.IsFileSystemLocationVisible = message.ContributionsFound;                
            }
#endif

#if OTHER_DOMAIN_VERSION
            if (message.DomName.Equals("ImportExportCoordinateSystems"))
            {
                this.UpdateCoordinateSystems(message);
            }
#endif
        }

        /// <summary>
        ///     Called when the view model is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();
            this.ProjectDetails.ValidationContext.DisableValidation();
            if (string.IsNullOrEmpty(this.ProjectDetails.FileSystemLocation))
            {
                this.ProjectDetails.FileSystemLocation = GetDefaultProjectLocation();
            }
            else
            {
#if OTHER_DOMAIN_VERSION
                this.ProjectDetails.IsFileSystemLocationVisible = true;
#endif
            }

            var activationTask = Task.Factory.StartNew(this.RunActivationTask);
#if OTHER_DOMAIN_VERSION
            activationTask.ContinueWith(this.OnActivationTaskContinued);
#endif
            activationTask.ContinueWithErrorLogging();
#if OTHER_DOMAIN_VERSION
            activationTask.ContinueWith(this.OnActivationTaskCompleted);
#endif
        }

        /// <summary>
        ///     Called when deactivating the viewmodel.
        /// </summary>
        /// <param name="close">Indicates if the viewmodel will be closed</param>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);
            foreach (var projectTemplate in this.ProjectTemplates)
            {
                projectTemplate.Dispose();
            }

            this.ProjectTemplates.Clear();
            this.ProjectDetails.ValidationContext.DisableValidation();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            this.RemoveServerLocationCommand = new DelegateCommand(new Action<object>(this.RemoveServerLocation));
            this.selectedAngularUnit = this.AngularUnits[3];
            this.selectedLinearUnit = this.DistanceUnits[3];
            this.CoordinateDisplay = new EnumViewModel(typeof(CoordinateDisplay), default(CoordinateDisplay));
            this.CoordinateDisplay.PropertyChanged += this.OnCoordinateDisplayChanged;
            this.ProjectDetails.PropertyChanged += this.ProjectInformationPropertyChanged;
            Task.Factory.StartNew(this.RefreshProjectLocations).ContinueWithErrorLogging();
            this.coordinatSystemsLoaded.Reset();
            Task.Factory.StartNew(this.LoadCoordinateSystems).ContinueWithErrorLogging();
        }
        #endregion

    }
}
