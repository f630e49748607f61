/*
 * Registers this assembly's tool commands and service exports, and implements the handlers that
 * open or toggle the tool windows and dialogs. Initialize binds each command key to a static
 * execute handler and, for most keys, a can-execute predicate. Handlers share one pattern: a
 * license check, then a document context taken from the command parameter or from the project,
 * then a window or docked pane. Shared services are fetched lazily through Lazy fields. The
 * regional-data path also keeps a static view model, repository and connection flag that persist
 * across invocations.
 */
namespace Alrinor.Sprout.Windows.Components.Tools
{
    #region Using Directives

    using Caliburn.Micro;
    using Alrinor.Sprout.Branding;
    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Contracts;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Licensing;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Cache;
    using Alrinor.Sprout.Service.Contracts.AutodeskBim360;
    using Alrinor.Sprout.Service.Contracts.Configuration;
    using Alrinor.Sprout.Service.Contracts.Telematics;
    using Alrinor.Sprout.Service.Localization.Contracts;
    using Alrinor.Sprout.Service.Clients.Localization;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Dom.CoordinateSystems;
    using Alrinor.Sprout.Dom.Imaging;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Telemetry;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.Gnss;
    using Alrinor.Sprout.Windows.Components.Tools.BimManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.CoordinateConversion.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager;
    using Alrinor.Sprout.Windows.Components.Tools.GNSSManager;
    using Alrinor.Sprout.Windows.Components.Tools.ImageManager;
    using Alrinor.Sprout.Windows.Components.Tools.LayerManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.Procore.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.RegionalData.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.Telematics.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.WalkthroughCreator.ViewModels;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Alrinor.Sprout.Workspace;
    using Alrinor.Sprout.Workspace.Project;
    using NLog;
    using System;
    using System.Configuration;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
    using ISproutWindowManager = Alrinor.Sprout.ComponentModel.Contracts.ISproutWindowManager;
    using DialogStyle = Alrinor.Sprout.ComponentModel.DialogStyle;

    #endregion

    /// <summary>
    /// Assembly class.
    /// </summary>
    public abstract class Assembly
    {
        /// <summary>
        /// Resolved on first access rather than at type initialization, so the lookup runs only
        /// when a handler first needs it; Lazy&lt;T&gt; in its default mode also ensures concurrent
        /// first calls create a single value.
        /// </summary>
        private static readonly Lazy<IDocumentContextManager> DocumentContextManager = new Lazy<IDocumentContextManager>(() => ServiceProvider.Current.GetExport<IDocumentContextManager>().Value);

        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        private static readonly Lazy<IProjectDocumentProvider> ProjectDocumentProvider = new Lazy<IProjectDocumentProvider>(() => ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value);

        private static readonly Lazy<IWindowPersistence> WindowPersistenceField = new Lazy<IWindowPersistence>(() => ServiceProvider.Current.GetExport<IWindowPersistence>().Value);

        /// <summary>
        /// A single view model instance is reused for every authorization window, so any state it
        /// holds carries over between openings.
        /// </summary>
        private static readonly Lazy<ProcoreAuthorizeApplicationViewModel> ProcoreAuthorizeApplicationViewModel = new Lazy<ProcoreAuthorizeApplicationViewModel>(() => new ProcoreAuthorizeApplicationViewModel());

        /// <summary>
        /// Created on the first ShowRegionalData call and kept for the process lifetime, so later
        /// calls reopen or reselect the same window state.
        /// </summary>
        private static RegionalDataWindowViewModel regionalDataWindowViewModel;

        /// <summary>
        /// Set together with regionalDataWindowViewModel on first use; the version check in
        /// ShowRegionalData depends on it being assigned by then.
        /// </summary>
        private static ILocalizationDataRepository localizationService;

        /// <summary>
        /// Used as a 0/1 flag through Interlocked.CompareExchange so only one ShowRegionalData
        /// invocation can run its connect-and-check sequence at a time.
        /// </summary>
        private static int isLocalizationToolConnecting = default;

        /// <summary>
        /// Calls TryCheckOut on every read instead of caching, so each can-execute or execute check
        /// reflects the license state at that moment.
        /// </summary>
        internal static bool IsLicenseAvailable => LicenseManager.Instance.TryCheckOut(Product.Features.Base);

        internal static IWindowPersistence WindowPersistence => WindowPersistenceField.Value;

        /// <summary>
        /// Initializes the assembly.
        /// </summary>
        public static void Initialize()
        {
            // Commands are registered first, then the remote file provider, then the three
            // obstruction exporters, all under the same IGNSSObstructionExport contract.
            RegisterCommands();
            RegisterExports();

            ServiceProvider.Current.RegisterExport<IGNSSObstructionExport>(new GNSSObstructionDataExport());
            ServiceProvider.Current.RegisterExport<IGNSSObstructionExport>(new GNSSObstructionAsciiDataExport());
            ServiceProvider.Current.RegisterExport<IGNSSObstructionExport>(new GNSSObstructionTxtDataExport());
        }

        /// <summary>
        /// Uninitializes the assembly.
        /// </summary>
        public static void Uninitialize()
        {
        }

        private static void AutodeskBim360AuthorizeApplication()
        {
            try
            {
                var serviceSettingsGovernor = SettingGovernor.Get<ServiceSettings>();

                // The callback receives the new OAuth2 settings; it takes a writable copy from the
                // governor, stores them under the document-management entry and commits them
                // through Update, so the settings change only when authorization completes.
                ServiceProvider.Current.GetExport<IAutodeskBim360Client>().Value.Authorize(oauth2Settings =>
                {
                    var settings = serviceSettingsGovernor.GetWritableSettings();

                    settings.AutodeskBim360DocumentManagement = oauth2Settings;
                    serviceSettingsGovernor.Update(settings);
                });
            }
            catch (HttpListenerException ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Enables the copy only when all of these hold: base license, ImageParameters, a source
        /// context (explicit or project), a global imaging context, a resolvable image that can be
        /// georeferenced, and no identical image already in the global catalog.
        /// </summary>
        private static bool CanCopyImageToGlobalCatalog(object obj)
        {
            var parameters = obj as ImageParameters;

            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
            {
                return false;
            }

            if (parameters is null)
            {
                return false;
            }

            // An explicit context in the parameters takes priority; the project context is the
            // fallback.
            var documentContext = parameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();

            if (documentContext is null)
            {
                return false;
            }

            var globalImagingDocumentContext = (IDocumentContext)DocumentContextManager.Value.GetGlobalImagingDocumentContext();

            if (globalImagingDocumentContext is null)
            {
                return false;
            }

            var image = parameters.Image.GetObject(documentContext.Resolver);

            if (image is null)
            {
                return false;
            }

            if (!image.CanGeoreference())
            {
                return false;
            }

            // Null entries in the cache are skipped; one IsIdentical match is enough to disable
            // the command, so an image already copied cannot be copied again.
            return !globalImagingDocumentContext.QueryCache.Images.Any(i => i is not null && i.IsIdentical(image));
        }

        private static bool CanImportGNSSAlmanac(object obj)
        {
            // Uses the same rules as the manager commands, so almanac import is enabled exactly
            // when a manager could be shown.
            return CanShowManager(obj);
        }

        private static bool CanShowCoordinateConversion(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return false;
            }

            if (obj is CoordinateConversionParameters coordinateConversionParameters)
            {
                return coordinateConversionParameters.DocumentContext != null;
            }

            return false;
        }

        /// <summary>
        /// An explicit document context in the parameters enables the command even when the project
        /// is not ready; otherwise both a ready project and a project context are required.
        /// </summary>
        private static bool CanShowManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return false;
            }

            if (obj is BaseCommandParameters commandParameters && commandParameters.DocumentContext is not null)
            {
                return true;
            }

            if (!ProjectCommandEnforcer.IsProjectReady())
            {
                return false;
            }

            return DocumentContextManager.Value.GetProjectDocumentContext() is not null;
        }

        private static bool CanShowWalkthroughCreator(object arg)
        {
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Base))
            {
                return false;
            }

            if (arg is not GenericCommandParameters parameter)
            {
                return false;
            }

            return parameter.DocumentContext is not null;
        }

        private static void CenterToReferenceStation(object obj)
        {
            // The event aggregator is resolved before the parameter is checked, so the service
            // lookup happens on every call.
            var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            if (eventAggregator is null)
            {
                return;
            }

            if (obj is not GNSSReferenceStationParameters gnssReferenceStationParameters)
            {
                return;
            }

            if (gnssReferenceStationParameters.GNSSReferenceStation is null)
            {
                return;
            }

            // The parameters object itself is the message, so subscribers to
            // GNSSReferenceStationParameters on the aggregator receive it, reference station
            // included.
            eventAggregator.Publish(gnssReferenceStationParameters);
        }

        /// <summary>
        /// Repeats the guards of CanCopyImageToGlobalCatalog except the georeference and duplicate
        /// checks, then copies the single resolved image from the source perspective to the global
        /// imaging perspective.
        /// </summary>
        private static void CopyImageToGlobalCatalog(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
            {
                return;
            }

            if (obj is not ImageParameters parameters)
            {
                return;
            }

            var documentContext = parameters.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();

            if (documentContext is null)
            {
                return;
            }

            var image = parameters.Image.GetObject(documentContext.Resolver);

            if (image is null)
            {
                return;
            }

            ImageManager.ImageManager.Copy(new[] { image }, documentContext.Perspective, DocumentContextManager.Value.GetGlobalImagingDocumentContext().Perspective, null);
        }

        private static void ImportGNSSAlmanac(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            // The wait cursor is set before the context checks, so it shows even on calls that
            // return early.
            WaitCursor.ShowWaitUntilIdle();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            if (documentContext.Perspective == null)
            {
                return;
            }

            // A perspective that has already been disposed is skipped rather than passed to the
            // import.
            if (documentContext.Perspective.IsDisposed)
            {
                return;
            }

            GNSSDataManager.ImportGNSSAlmanac(documentContext.Perspective);
        }

        private static void ProcoreAuthorizeApplication()
        {
            try
            {
                // Opens a 700 by 300 window that cannot be resized; any exception during display
                // is logged and shown as an error dialog instead of propagating.
                ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(ProcoreAuthorizeApplicationViewModel.Value, new Dictionary<string, object>
                {
                    { "Width", 700 },
                    { "Height", 300 },
                    { "CanResize", false }
                });
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
                TaskDialog.ShowError(ex.Message);
            }
        }

        private static void RegisterCommands()
        {
            // Commands in this method are registered through DelegateCommand,
            // ProjectCommandEnforcer, or ProjectCommandEnforcer wrapped in
            // SelectionCommandEnforcer.RefreshOnSelectionChanged; keys with no predicate get only
            // an execute handler.
            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.GNSSManager, ShowGNSSManager, CanShowManager);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.GNSSReferenceStationCenterTo, CenterToReferenceStation);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.CoordinateSystemManager, ShowCoordinateSystemManager, CanShowManager);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.RegionalData, ShowRegionalData);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.TelematicsShowMainView, ToogleTelematicsMainView);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.TelematicsShowCredentialsView, ShowTelematicsCredentialsView);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.LayerManager, ToggleLayerManager, CanShowManager);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.BimManager, ToggleBimManager, CanShowManager);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.CodeManager, ShowCodeManager, CanShowManager);

            // Besides execute and can-execute, two further delegates are given: one receives a
            // cancellation token and calls PrepareCanExecute on the global imaging context with a
            // query over its images, the other asks IsCanExecutePrepared whether the Images
            // collection has been created, the collection the synchronous predicate reads.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.CopyImageToGlobalCatalog,
                CopyImageToGlobalCatalog,
                CanCopyImageToGlobalCatalog,
                (command, cancellationToken) => AsyncCommandParametersHelper.PrepareCanExecute(DocumentContextManager.Value.GetGlobalImagingDocumentContext(), cancellationToken, new Func<IQueryCache, bool>[] { queryCache => queryCache.Images.Any() }),
                command => AsyncCommandParametersHelper.IsCanExecutePrepared(DocumentContextManager.Value.GetGlobalImagingDocumentContext(), new Func<IQueryCache, bool>[] { queryCache => queryCache.Images.IsCreated })));

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.CopyCscsModelsToGlobalCatalog,
                command =>
                {
                    // The direct cast throws if the parameter is some other type; a null parameter
                    // passes through, and each argument sent to CopyCscsModels is then null.
                    var parameter = (CopyCoordinateComponentsParameter<CscsModel>)command;
                    CoordinateSystemDataManager.CopyCscsModels(parameter?.Data, parameter?.SourcePerspective, parameter?.TargetPerspective, null);
                },
                command => command is CopyCoordinateComponentsParameter<CscsModel> parameter && parameter.Data.Any(cscs => CoordinateSystemDataManager.CanCopy(cscs, parameter.TargetPerspective)),
                (command, cancellationToken) => AsyncCommandParametersHelper.PrepareCanExecute((command as CopyCoordinateComponentsParameter<CscsModel>)?.TargetPerspective, cancellationToken, new Func<IQueryCache, bool>[] { queryCache => queryCache.CscsModels.Any() }),
                command => AsyncCommandParametersHelper.IsCanExecutePrepared((command as CopyCoordinateComponentsParameter<CscsModel>)?.TargetPerspective, new Func<IQueryCache, bool>[] { queryCache => queryCache.CscsModels.IsCreated })));

            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ApplicationCommandKeys.CopyGeoidModelsToGlobalCatalog,
                command =>
                {
                    // Mirrors the CSCS model registration above with GeoidModel data and the
                    // GeoidModels cache collection.
                    var parameter = (CopyCoordinateComponentsParameter<GeoidModel>)command;
                    CoordinateSystemDataManager.CopyGeoidModels(parameter?.Data, parameter?.SourcePerspective, parameter?.TargetPerspective, null);
                },
                command => command is CopyCoordinateComponentsParameter<GeoidModel> parameter && parameter.Data.Any(geoid => CoordinateSystemDataManager.CanCopy(geoid, parameter.TargetPerspective)),
                (command, cancellationToken) => AsyncCommandParametersHelper.PrepareCanExecute((command as CopyCoordinateComponentsParameter<GeoidModel>)?.TargetPerspective, cancellationToken, new Func<IQueryCache, bool>[] { queryCache => queryCache.GeoidModels.Any() }),
                command => AsyncCommandParametersHelper.IsCanExecutePrepared((command as CopyCoordinateComponentsParameter<GeoidModel>)?.TargetPerspective, new Func<IQueryCache, bool>[] { queryCache => queryCache.GeoidModels.IsCreated })));

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.ImportGNSSAlmanac, ImportGNSSAlmanac, CanImportGNSSAlmanac);

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ToogleTaskManagerView, ToogleTaskManagerView);

            // This is the only command here gated on the photogrammetry feature instead of the
            // base feature.
            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ShowTaskManager, ShowTaskManager, command => LicenseMonitor.Instance.TryCheckOut(Product.Features.Photogrammetry));

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ShowAuditLog, ShowAuditLogView);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.AutodeskBim360AuthorizeApplication, command => AutodeskBim360AuthorizeApplication());

            // Wrapped in RefreshOnSelectionChanged like the copy commands, because the predicate
            // depends on the parameter's document context.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.CoordinateConversion, ShowCoordinateConversion, CanShowCoordinateConversion));

            ProjectCommandEnforcer.CreateAndRegister(ApplicationCommandKeys.ShowWalkthroughCreator, ShowWalkthroughCreator, CanShowWalkthroughCreator);

            DelegateCommand.CreateAndRegister(ApplicationCommandKeys.ProcoreAuthorizeApplication, command => ProcoreAuthorizeApplication());
        }

        private static void RegisterExports()
        {
            ServiceProvider.Current.RegisterExport<IGNSSRemoteFilesProvider>(new SmartNetGNSSRemoteFileProvider());
        }

        /// <summary>
        /// Toggles an existing pane; only when the pane state is unknown (null) does it need a
        /// document context and create a new audit log view model. No license check is made here.
        /// </summary>
        private static void ShowAuditLogView(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.AuditLog);

            if (visible.HasValue)
            {
                // Flips visibility: a visible pane is hidden and a hidden one shown, so repeated
                // invocations alternate.
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.AuditLog, !visible.Value, true);
                return;
            }

            // The context itself is discarded; this call only prevents opening the pane when
            // neither an explicit nor a project context exists.
            if (!TryGetDocumentContext(obj, out _))
            {
                return;
            }

            var auditLogView = new AuditLog.ViewModels.AuditLogViewModel();

            DockPaneManagerProvider.Instance.ShowToolWindow(auditLogView, Pt.Tools, Pm.AuditLog, false);
        }

        private static void ShowCodeManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            CodeManager.CodeManagerComponent.ShowProjectCodeManager(documentContext);
        }

        private static void ShowCoordinateConversion(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            // Each check matches CanShowCoordinateConversion, so a call that bypasses the
            // predicate still does nothing without a license, parameters and a context.
            var parameters = obj as CoordinateConversionParameters;

            if (parameters is null)
            {
                return;
            }

            if (parameters.DocumentContext is null)
            {
                return;
            }

            ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(new CoordinateConversionWindowViewModel(parameters));
        }

        private static void ShowCoordinateSystemManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            var commandParameters = obj as BaseCommandParameters;

            // Without an explicit context, a coordinate-system-manager context is derived from the
            // perspective of the project context.
            var documentContext = commandParameters?.DocumentContext ?? DocumentContextManager.Value.GetCoordinateSystemManagerDocumentContext(DocumentContextManager.Value.GetProjectDocumentContext().Perspective);

            if (documentContext == null)
            {
                return;
            }

            // The manager context bundles the document context with the shared event aggregator
            // and dock pane manager, so the window can publish events and work with docked panes.
            ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(
                new CoordinateSystemManagerViewModel(
                       new CoordinateSystemManagerContext(
                            documentContext, ServiceProvider.Current.GetExport<IEventAggregator>().Value, DockPaneManagerProvider.Instance)));
        }

        private static void ShowGNSSManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            var parameters = obj as BaseCommandParameters;

            var documentContext = parameters?.DocumentContext;

            // A missing context or one whose perspective is a ProjectPerspective is replaced by
            // the predefined context for that perspective; for example, a project context passed
            // in becomes the predefined context of the same perspective, and a non-project context
            // is used as is.
            if (documentContext is null || documentContext.Perspective is ProjectPerspective)
            {
                documentContext = DocumentContextManager.Value.GetPredefinedDocumentContext(
                    documentContext?.Perspective ?? DocumentContextManager.Value.GetProjectDocumentContext().Perspective);
            }

            if (documentContext is null)
            {
                return;
            }

            // The original parameters are passed along as well, not just the resolved context.
            ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(new GNSSManagerViewModel(documentContext, parameters));
        }

        /// <summary>
        /// Runs as async void from the command: it creates the repository and window once, applies
        /// any requested selection, and when the window is not yet active, checks the service
        /// version before showing it.
        /// </summary>
        private static async void ShowRegionalData(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            // Sets the flag from 0 to 1 atomically; if it was already 1 another invocation is
            // still connecting and this one returns.
            if (Interlocked.CompareExchange(ref isLocalizationToolConnecting, 1, 0) != 0)
            {
                return;
            }

            if (regionalDataWindowViewModel is null)
            {
                // Finds the endpoint whose service name equals the name of the
                // ILocalizationDataRepository interface; SingleOrDefault gives null when none
                // matches and throws when more than one does.
                var serviceEndpoint = ServicesConfiguration.Instance.ServiceEndpoints.OfType<ServiceEndpointConfiguration>().SingleOrDefault(ep => string.Equals(ep.ServiceName, nameof(ILocalizationDataRepository)));

                var serviceEndpointAddress = serviceEndpoint?.EndpointAddress;

                var httpClient = new HttpClient();

                localizationService = new LocalizationRepository(new Uri(serviceEndpointAddress), httpClient, LocalizationRepository.Role.User);

                regionalDataWindowViewModel = new RegionalDataWindowViewModel(DocumentContextManager.Value, localizationService);
            }

            // Applied before the active check so that an already open window moves to the
            // requested bundle item.
            if (obj is RegionalDataItemContext regionalDataItemContext)
            {
                regionalDataWindowViewModel.SelectedItem(regionalDataItemContext.BundleId, regionalDataItemContext.DataItem);
            }

            // An open window needs no new version check, so the flag is cleared and the call ends
            // here.
            if (regionalDataWindowViewModel.IsActive)
            {
                isLocalizationToolConnecting = 0;
                return;
            }

            bool? isVersionSupported;

            try
            {
                var version = ConfigurationManager.AppSettings["RegionalDataVersion"];

                // The app setting overrides the version sent to the service; when it is missing or
                // empty, the exact product version is used.
                if (string.IsNullOrEmpty(version))
                {
                    version = Product.ExactVersion;
                }

                // The result is tri-state: true or false from the service, and null when the call
                // throws, which is mapped to the connection-failed message below.
                isVersionSupported = await localizationService.IsVersionSupportedAsync(version, CancellationToken.None);
            }
            catch (Exception ex)
            {
                isVersionSupported = null;
                Logger.Error(ex, "Checking the regional data version failed.");
            }

            if (isVersionSupported == true)
            {
                TelemetryClient.Instance.TrackFeature("RegionalData", "Show", new Dictionary<string, string> { { "Source", "Tools" } }, null);

                ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(regionalDataWindowViewModel, DialogStyle.Default, null, false);
            }
            else if (isVersionSupported == false)
            {
                TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Resources.RegionalData_UpdateRequired));
            }
            else
            {
                TaskDialog.ShowInfo(string.Format(CultureInfo.CurrentCulture, Resources.RegionalData_ConnectionFailed));
            }

            // Cleared after every outcome of the check, allowing the next invocation to connect
            // again.
            isLocalizationToolConnecting = 0;
        }

        private static void ShowTaskManager(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.TaskManager);

            // Only a pane known to be hidden is just shown; when it is visible or its state is
            // unknown, a context is checked and a new task manager view model is shown.
            if (visible == false)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.TaskManager, true, true);
                return;
            }

            if (!TryGetDocumentContext(obj, out _))
            {
                return;
            }

            var taskManagerViewModel = new TaskManagerViewModel<JobViewModel>();

            DockPaneManagerProvider.Instance.ShowToolWindow(taskManagerViewModel, Pt.Tools, Pm.TaskManager, false);
        }

        private static void ShowTelematicsCredentialsView(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            // A non-project perspective gives a null projectId, which is passed to the credentials
            // view model unchanged.
            var projectPerspective = documentContext.Perspective as ProjectPerspective;

            var projectId = projectPerspective?.Catalog.ProjectReference.Id();

            var telematicsService = ServiceProvider.Current.GetExport<ITelematicsService>().Value;

            // Shown modally, unlike the other windows opened here.
            ServiceProvider.Current.GetExport<ISproutWindowManager>().Value.ShowRadWindow(
                new TelematicsCredentialsViewModel(telematicsService, projectId, SettingGovernor.Get<ServiceSettings>()), DialogStyle.Modal);
        }

        private static void ShowWalkthroughCreator(object obj)
        {
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Base))
            {
                return;
            }

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            // The license and context are checked before the pane state, so toggling an existing
            // pane still requires a context.
            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.WalkthroughCreator);

            if (visible.HasValue)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.WalkthroughCreator, !visible.Value, true);
                return;
            }

            DockPaneManagerProvider.Instance.ShowToolWindow(new WalkthroughCreatorViewModel(documentContext, ProjectDocumentProvider.Value), Pt.Tools, Pm.WalkthroughCreator, false);
        }

        private static void ToggleBimManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            // Only a project document context is accepted; explicit contexts of other kinds leave
            // the command without effect.
            if (documentContext is not ProjectDocumentContext)
            {
                return;
            }

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.BimManager);

            if (visible.HasValue)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.BimManager, !visible.Value, true);
                return;
            }

            DockPaneManagerProvider.Instance.ShowToolWindow(new BimManagerViewModel(documentContext), Pt.Tools, Pm.BimManager, false);
        }

        private static void ToggleLayerManager(object obj)
        {
            if (!IsLicenseAvailable)
            {
                return;
            }

            WaitCursor.ShowWaitUntilIdle();

            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            // As in ToggleBimManager, only a project document context is accepted before the pane
            // is toggled or created.
            if (documentContext is not ProjectDocumentContext)
            {
                return;
            }

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.LayerManager);

            if (visible.HasValue)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.LayerManager, !visible.Value, true);
                return;
            }

            DockPaneManagerProvider.Instance.ShowToolWindow(new LayerManagerViewModel(documentContext), Pt.Tools, Pm.LayerManager, false);
        }

        /// <summary>
        /// Unlike ShowTaskManager, a visible pane is hidden here, so this command alternates
        /// visibility.
        /// </summary>
        private static void ToogleTaskManagerView(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.TaskManager);

            if (visible.HasValue)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.TaskManager, !visible.Value, true);
                return;
            }

            if (!TryGetDocumentContext(obj, out _))
            {
                return;
            }

            var taskManagerViewModel = new TaskManagerViewModel<JobViewModel>();

            DockPaneManagerProvider.Instance.ShowToolWindow(taskManagerViewModel, Pt.Tools, Pm.TaskManager, false);
        }

        private static void ToogleTelematicsMainView(object obj)
        {
            WaitCursor.ShowWaitUntilIdle();

            var visible = DockPaneManagerProvider.Instance.IsVisible(Pm.Telematics);

            if (visible.HasValue)
            {
                DockPaneManagerProvider.Instance.SetPaneVisibility(Pm.Telematics, !visible.Value, true);
                return;
            }

            // The context is needed only to create a new view model; toggling an existing pane
            // works without one.
            if (!TryGetDocumentContext(obj, out var documentContext))
            {
                return;
            }

            var telematicsService = ServiceProvider.Current.GetExport<ITelematicsService>().Value;

            DockPaneManagerProvider.Instance.ShowToolWindow(new TelematicsMainViewModel(documentContext, telematicsService), Pt.Tools, Pm.Telematics, false);
        }

        /// <summary>
        /// Returns false only when the parameters carry no context and no project context exists; a
        /// non-parameter object falls back to the project context.
        /// </summary>
        private static bool TryGetDocumentContext(object obj, out IDocumentContext documentContext)
        {
            var commandParameters = obj as BaseCommandParameters;

            documentContext = commandParameters?.DocumentContext ?? DocumentContextManager.Value.GetProjectDocumentContext();

            return documentContext != null;
        }
    }
}
