using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Caching;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Service.Contracts.Telematics;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Geospatial;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Windows.Shell.Properties;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab;
using Alrinor.Sprout.Windows.Components.Cogo.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Gnss.RibbonTabs;
using Alrinor.Sprout.Windows.Components.Imaging.RibbonTab;
#if OTHER_DOMAIN_VERSION // only the guarded ribbon code of the other generation names it
using Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs;
#endif
using Alrinor.Sprout.Windows.Components.Level.RibbonTab;
using Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;
using Alrinor.Sprout.Windows.Components.Scanning.RibbonTab;
#if OTHER_DOMAIN_VERSION // only the guarded ribbon code of the other generation names it
using Alrinor.Sprout.Windows.Components.Tools.RibbonTab;
#endif
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Shell.Instancing;
using Alrinor.Sprout.Windows.Shell.Views;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Utility.Events;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    public sealed partial class ShellViewModel : Conductor<Screen>.Collection.AllActive, IShell, IPartImportsSatisfiedNotification, IHandle<ProjectEventArgs>, IHandle<LicenseInformationChangedEventArgs>, IWeakEventListener<SessionClosingEventArgs>, IShellViewModel, IDragDropHandler
    {
        /// <summary>
        /// Saves the current project as a project template.
        /// </summary>
#if OTHER_DOMAIN_VERSION // another version's template save: StructuredFile, IProjectCatalog.Metadata, SaveFileLocationPicker.Header, KeyDictionary exist in no part; nothing calls it
        public void SaveAsProjectTemplate()
        {
            IProjectCatalog projectCatalog = ActiveCatalog;

            if (projectCatalog == null)
            {
                return;
            }

            string projectFile = null;

            // Stand-alone projects are identified by their persistence unit being a structured file
            if (projectCatalog.Storage is StructuredFile)
            {
                projectFile = ((StructuredFile)projectCatalog.Storage).FileName;
            }

            // A stand-alone project takes its file name, extension included; any other storage
            // falls back to the catalog's metadata name, which may be empty and then leaves the
            // picker without a default.
            string projectName = !string.IsNullOrEmpty(projectFile) ? Path.GetFileName(projectFile) : projectCatalog.Metadata.Name;
            string filterName = string.Format(CultureInfo.CurrentCulture, Resources.Backstage_SaveAsTemplate_Filter, Product.Name, Product.ProjectTemplateFileExtension);

            var saveFileLocationPicker = new SaveFileLocationPicker();
            saveFileLocationPicker.Header = Resources.Backstage_SaveAsTemplate_DialogHeader;
            saveFileLocationPicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(KeyDictionary.Backstage_FileSystemCustomizerTest);
            saveFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(filterName, new[] { string.Format("*{0}", Product.ProjectTemplateFileExtension) }));

            //Try to recover last selected file from the user profile
            var userCache = UserFileSystemCache.Default;
            var cacheEntryValue = userCache.Get(KeyDictionary.Key_Backstage_LastSelectedFolderForSaveAs) as string;
            // The remembered path is reused only while the file still exists; otherwise the dialog
            // would start on a path that is gone, so it falls back to the template folder.
            if (cacheEntryValue != null && File.Exists(cacheEntryValue))
            {
                saveFileLocationPicker.SelectedFile = cacheEntryValue;
            }
            else if (!string.IsNullOrWhiteSpace(projectName) && !string.IsNullOrEmpty(GetProjectTemplateFolder()))
            {
                // Example: a project file "Site.prj" with template extension ".tpl" gives
                // "Site.prj.tpl", because the full file name including its extension is kept.
                saveFileLocationPicker.SelectedFile = Path.Combine(GetProjectTemplateFolder(),
                    string.Format("{0}{1}", projectName, Product.ProjectTemplateFileExtension));
            }

            // ShowDialog returns a nullable bool, so a closed or cancelled dialog (null or false)
            // both end here without saving.
            if (saveFileLocationPicker.ShowDialog(Application.Current.MainWindow) != true)
            {
                return;
            }

            // The busy ticket is released by the using block even if saving throws.
            using (BusyManager.Instance.GetTicket(this, KeyDictionary.Backstage_FileSystemCustomizerTest))
            {
                // The path is remembered only when the save returns a result, so a failed save
                // does not replace the previous location.
                if (session.ProjectManager.SaveAsProjectTemplate(projectCatalog, saveFileLocationPicker.SelectedFile) != null)
                {
                    //Save last selected file to the user profile
                    userCache.Add(KeyDictionary.Key_Backstage_LastSelectedFolderForSaveAs, saveFileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
                }
            }
        }
#endif

        void IHandle<LicenseInformationChangedEventArgs>.Handle(LicenseInformationChangedEventArgs message)
        {
            // A licence change reruns the same method used at initialization, so licence-dependent
            // state stays in step.
            RefreshRibbonTabs();
        }

        void IHandle<ProjectEventArgs>.Handle(ProjectEventArgs message)
        {
            if (message is ProjectInstantiatedEventArgs ||
                message is ProjectRegisteredEventArgs)
            {
                // Only a value already evaluated needs attention; if nothing has read it yet, the
                // lazy delegate will run later against the current projects anyway.
                if (hasProjects.IsValueCreated == false)
                {
                    return;
                }

                // A false cached value is replaced by a fresh lazy using the registration
                // delegate, so the next read re-evaluates; a true value is kept as is.
                if (hasProjects.Value == false)
                {
                    hasProjects = new Lazy<bool>(HasProjectsCallback);
                }

                return;
            }

            if (message is ProjectDeletedEventArgs ||
                message is ProjectUnregisteredEventArgs)
            {
                // Deletion or unregistration always discards the cached value, whether or not it
                // was evaluated, because it may no longer hold once a project is gone.
                hasProjects = new Lazy<bool>(HasProjectsCallback);
                return;
            }

            if (message is ProjectPostActivatedEventArgs ||
                message is ProjectDeactivatedEventArgs)
            {
                // Activation and deactivation change which project is current, so bound views are
                // told to re-read it before the title is rebuilt from it.
                NotifyOfPropertyChange(nameof(this.HasActiveProject));
                DisplayName = WindowTitle;
                return;
            }

            if (message is ProjectUpdatedEventArgs)
            {
                // An update keeps the same project active, so only the window title is refreshed;
                // no project property change is raised.
                DisplayName = WindowTitle;
            }
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
        }

        void IShellViewModel.ShowNewProject()
        {
            ShellView view = GetView() as ShellView;
            if (view != null)
            {
                view.ShowNewProject();
            }
        }

        void IShellViewModel.ShowProjectManagement()
        {
            ShellView view = GetView() as ShellView;
            if (view != null)
            {
                view.ShowProjectManagment();
            }
        }

        void IShellViewModel.UpdateJumpList()
        {
            JumpListProvider.Instance.UpdateJumpList();
        }

        void IWeakEventListener<SessionClosingEventArgs>.Listen(
            object sender, SessionClosingEventArgs message)
        {
            // The field is copied to a local once so the null check and the unsubscribe act on the
            // same session.
            Session session = this.session;
            if (session != null)
            {
                session.EventAggregator.Unsubscribe(this);
            }
        }

        /// <summary>
        /// Called when an <see cref="T:Caliburn.Micro.IConductor" /> is activated.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // Subscribing on activation and unsubscribing on deactivation keeps this handler
            // paired with the window's active lifetime; both calls must stay balanced.
            eventAggregator.Subscribe(this);

            // A disposed session is not subscribed to, so reactivating after the session ends does
            // not attach to a dead aggregator; its unsubscribe happens when the session closes
            // instead.
            if (!session.IsDisposed)
            {
                session.EventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// Called when an <see cref="T:Caliburn.Micro.IConductor" /> is deactivated.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            eventAggregator.Unsubscribe(this);
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The three child screens are added before the licence-dependent state is computed,
            // and as an AllActive conductor they are activated together with the shell.
            Items.Add(DockingViewModel);
            Items.Add(Backstage);
            Items.Add(FooterViewModel);

            RefreshRibbonTabs();
        }

        /// <summary>
        /// Called when the <see cref="P:Caliburn.Micro.Screen.View" /> has been loaded.
        /// </summary>
        protected override async void OnViewLoaded(object view)
        {
            // The base view-loaded logic is deferred until the splash screen has ended. As an
            // async void override, an exception here is not observed by the caller.
#if OTHER_DOMAIN_VERSION // no part holds the splash screen this waits for
            await LN8zfgHx3().WaitForShellSplashScreenEnd();
#endif

            base.OnViewLoaded(view);
        }

        static string GetProjectTemplateFolder()
        {
            string templateFolder = Product.Folders.ProjectTemplatesDataPath;

            // Creating the folder when it is missing means callers always get an existing
            // directory; this is called twice in the save flow, so the check runs each time.
            if (!Directory.Exists(templateFolder))
            {
                Directory.CreateDirectory(templateFolder);
            }

            return templateFolder;
        }

#if OTHER_DOMAIN_VERSION // groups of the other ribbon generation, for the tab methods of ShellViewModel.ReloadDebugAndRibbonTabs (guarded there); the exported groups join their tabs through RibbonTabViewModel.Initialize
        /// <summary>
        /// Each call builds new group instances; the array order is the order in which groups
        /// appear on the tab.
        /// </summary>
        IEnumerable<RibbonGroupViewModel> CreateHomeTabGroups()
        {
            return new RibbonGroupViewModel[]
            {
                new RibbonTabHomeGroupDataViewModel(eventAggregator),
                new RibbonTabHomeGroupNewViewModel(),
                new RibbonTabHomeGroupLayersViewModel(eventAggregator),
                new RibbonTabHomeGroupBaseMapViewModel(eventAggregator),
                new RibbonTabImagingGroupImagesViewModel(),
                new RibbonTabHomeGroupCogoViewModel(),
                new RibbonTabHomeGroupCoordinatesViewModel()
            };
        }

        IEnumerable<RibbonGroupViewModel> CreateMeshingTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabSurfacesGroupSurfaceViewModel(),
                new RibbonTabSurfacesGroupVolumesViewModel(),
                new RibbonTabSurfacesGroupSettingsViewModel(),
};
        }

        IEnumerable<RibbonGroupViewModel> CreateAlignmentTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabAlignmentGroupViewModel(),
                new RibbonTabRoadGroupViewModel()
};
        }

        IEnumerable<RibbonGroupViewModel> CreateScanningTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabScanningGroupScanGroupsViewModel(eventAggregator),
                new RibbonTabScanningGroupEditViewModel(),
                new RibbonTabScanningGroupViewViewModel(eventAggregator),
                new RibbonTabAlrinorJetStreamGroupViewModel(eventAggregator)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateAdjustmentTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabAdjustmentsGroupAdjustmentViewModel(eventAggregator),
                new RibbonTabAdjustmentsGroupReportsViewModel(eventAggregator),
                new RibbonTabAdjustmentsGroupSettingsViewModel(),
                new RibbonTabAdjustmentsGroupToolsViewModel(eventAggregator)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateProcessingTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabProcessingGroupTPSViewModel(eventAggregator),
                new RibbonTabProcessingGroupGNSSViewModel(),
                new RibbonTabProcessingGroupLevelViewModel(eventAggregator)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateFeaturesTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabFeaturesGroupNewViewModel(),
                new RibbonTabFeaturesGroupEditViewModel(),
                new RibbonTabFeaturesGroupCadViewModel(eventAggregator),
                new RibbonTabFeaturesGroupToolsViewModel()
};
        }

        IEnumerable<RibbonGroupViewModel> CreateExternalServicesTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabExternalServicesGroupTelematicsViewModel(eventAggregator,
                    ServiceProvider.Current.GetExport<ITelematicsService>().Value),
                new RibbonTabAlrinorJetStreamGroupViewModel(eventAggregator)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateImagingTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabImagingGroupImageGroupsViewModel(),
                new RibbonTabImagingGroupViewViewModel(),
                new RibbonTabImagingGroupImagesViewModel(),
                new RibbonTabImagingGroupMvsProcessingViewModel(eventAggregator)
};
        }

#endif
        void DumpProject(object obj)
        {
            // The task is discarded, so the caller never waits for the dump and never sees its
            // exceptions.
#if OTHER_DOMAIN_VERSION // the dump action is in no version
            _ = Task.Factory.StartNew(QLJmscTdBZ);
#endif
        }

        void PublishEnterPressed(object arg)
        {
            // Publishing on the UI thread lets handlers touch UI elements no matter which thread
            // raised the key press.
            eventAggregator.PublishOnUIThread(new EnterPressedEventArgs());
        }

        void PublishEscPressed(object arg)
        {
            eventAggregator.PublishOnUIThread(new EscPressedEventArgs());
        }
    }
}
