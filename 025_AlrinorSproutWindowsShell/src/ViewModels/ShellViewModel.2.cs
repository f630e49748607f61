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
using Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs;
using Alrinor.Sprout.Windows.Components.Level.RibbonTab;
using Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;
using Alrinor.Sprout.Windows.Components.Scanning.RibbonTab;
using Alrinor.Sprout.Windows.Components.Tools.RibbonTab;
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
        public void SaveAsProjectTemplate()
        {
            IProjectCatalog projectCatalog = DRPm89MM8O();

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
                if (nZemBoLsdS.ProjectManager.SaveAsProjectTemplate(projectCatalog, saveFileLocationPicker.SelectedFile) != null)
                {
                    //Save last selected file to the user profile
                    userCache.Add(KeyDictionary.Key_Backstage_LastSelectedFolderForSaveAs, saveFileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
                }
            }
        }

        void IHandle<LicenseInformationChangedEventArgs>.Handle(LicenseInformationChangedEventArgs message)
        {
            // A licence change reruns the same method used at initialization, so licence-dependent
            // state stays in step.
            NTXmEgVUul();
        }

        void IHandle<ProjectEventArgs>.Handle(ProjectEventArgs message)
        {
            if (message is ProjectInstantiatedEventArgs ||
                message is ProjectRegisteredEventArgs)
            {
                // Only a value already evaluated needs attention; if nothing has read it yet, the
                // lazy delegate will run later against the current projects anyway.
                if (krTmeRLH8p.IsValueCreated == false)
                {
                    return;
                }

                // A false cached value is replaced by a fresh lazy using the registration
                // delegate, so the next read re-evaluates; a true value is kept as is.
                if (krTmeRLH8p.Value == false)
                {
                    krTmeRLH8p = new Lazy<bool>(Sg6mMXU9ZR);
                }

                return;
            }

            if (message is ProjectDeletedEventArgs ||
                message is ProjectUnregisteredEventArgs)
            {
                // Deletion or unregistration always discards the cached value, whether or not it
                // was evaluated, because it may no longer hold once a project is gone.
                krTmeRLH8p = new Lazy<bool>(DRImT1JA7i);
                return;
            }

            if (message is ProjectPostActivatedEventArgs ||
                message is ProjectDeactivatedEventArgs)
            {
                // Activation and deactivation change which project is current, so bound views are
                // told to re-read it before the title is rebuilt from it.
                NotifyOfPropertyChange(KeyDictionary.ShellProjectPropertyName);
                DisplayName = LAXmiXIRCZ();
                return;
            }

            if (message is ProjectUpdatedEventArgs)
            {
                // An update keeps the same project active, so only the window title is refreshed;
                // no project property change is raised.
                DisplayName = LAXmiXIRCZ();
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
            JumpListProvider.Instance.Update();
        }

        void IWeakEventListener<SessionClosingEventArgs>.Listen(
            object sender, SessionClosingEventArgs message)
        {
            // The field is copied to a local once so the null check and the unsubscribe act on the
            // same session.
            Session session = nZemBoLsdS;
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
            lQrmYIJ0E1.Subscribe(this);

            // A disposed session is not subscribed to, so reactivating after the session ends does
            // not attach to a dead aggregator; its unsubscribe happens when the session closes
            // instead.
            if (!nZemBoLsdS.IsDisposed)
            {
                nZemBoLsdS.EventAggregator.Subscribe(this);
            }
        }

        /// <summary>
        /// Called when an <see cref="T:Caliburn.Micro.IConductor" /> is deactivated.
        /// </summary>
        protected override void OnDeactivate(bool close)
        {
            base.OnDeactivate(close);

            lQrmYIJ0E1.Unsubscribe(this);
        }

        /// <summary>
        /// Called when initializing.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The three child screens are added before the licence-dependent state is computed,
            // and as an AllActive conductor they are activated together with the shell.
            Items.Add(VYNm0ha361);
            Items.Add(Backstage);
            Items.Add(FooterViewModel);

            NTXmEgVUul();
        }

        /// <summary>
        /// Called when the <see cref="P:Caliburn.Micro.Screen.View" /> has been loaded.
        /// </summary>
        protected override async void OnViewLoaded(object view)
        {
            // The base view-loaded logic is deferred until the splash screen has ended. As an
            // async void override, an exception here is not observed by the caller.
            await LN8zfgHx3().WaitForShellSplashScreenEnd();

            base.OnViewLoaded(view);
        }

        static string GetProjectTemplateFolder()
        {
            string templateFolder = Path.Combine(Product.ApplicationDataFolder, KeyDictionary.ProjectTemplatesFolderName);

            // Creating the folder when it is missing means callers always get an existing
            // directory; this is called twice in the save flow, so the check runs each time.
            if (!Directory.Exists(templateFolder))
            {
                Directory.CreateDirectory(templateFolder);
            }

            return templateFolder;
        }

        /// <summary>
        /// Each call builds new group instances; the array order is the order in which groups
        /// appear on the tab.
        /// </summary>
        IEnumerable<RibbonGroupViewModel> CreateHomeTabGroups()
        {
            return new RibbonGroupViewModel[]
            {
                new RibbonTabHomeGroupDataViewModel(lQrmYIJ0E1),
                new RibbonTabHomeGroupNewViewModel(),
                new RibbonTabHomeGroupLayersViewModel(lQrmYIJ0E1),
                new RibbonTabHomeGroupBaseMapViewModel(lQrmYIJ0E1),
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
                new RibbonTabScanningGroupScanGroupsViewModel(lQrmYIJ0E1),
                new RibbonTabScanningGroupEditViewModel(),
                new RibbonTabScanningGroupViewViewModel(lQrmYIJ0E1),
                new RibbonTabAlrinorJetStreamGroupViewModel(lQrmYIJ0E1)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateAdjustmentTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabAdjustmentsGroupAdjustmentViewModel(lQrmYIJ0E1),
                new RibbonTabAdjustmentsGroupReportsViewModel(lQrmYIJ0E1),
                new RibbonTabAdjustmentsGroupSettingsViewModel(),
                new RibbonTabAdjustmentsGroupToolsViewModel(lQrmYIJ0E1)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateProcessingTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabProcessingGroupTPSViewModel(lQrmYIJ0E1),
                new RibbonTabProcessingGroupGNSSViewModel(),
                new RibbonTabProcessingGroupLevelViewModel(lQrmYIJ0E1)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateFeaturesTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabFeaturesGroupNewViewModel(),
                new RibbonTabFeaturesGroupEditViewModel(),
                new RibbonTabFeaturesGroupCadViewModel(lQrmYIJ0E1),
                new RibbonTabFeaturesGroupToolsViewModel()
};
        }

        IEnumerable<RibbonGroupViewModel> CreateExternalServicesTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabExternalServicesGroupTelematicsViewModel(lQrmYIJ0E1,
                    ServiceProvider.Current.GetExport<ITelematicsService>().Value),
                new RibbonTabAlrinorJetStreamGroupViewModel(lQrmYIJ0E1)
};
        }

        IEnumerable<RibbonGroupViewModel> CreateImagingTabGroups()
        {
            return new RibbonGroupViewModel[]
{
                new RibbonTabImagingGroupImageGroupsViewModel(),
                new RibbonTabImagingGroupViewViewModel(),
                new RibbonTabImagingGroupImagesViewModel(),
                new RibbonTabImagingGroupMvsProcessingViewModel(lQrmYIJ0E1)
};
        }

        void DumpProject(object obj)
        {
            // The task is discarded, so the caller never waits for the dump and never sees its
            // exceptions.
            _ = Task.Factory.StartNew(QLJmscTdBZ);
        }

        void PublishEnterPressed(object arg)
        {
            // Publishing on the UI thread lets handlers touch UI elements no matter which thread
            // raised the key press.
            lQrmYIJ0E1.PublishOnUIThread(new EnterPressedEventArgs());
        }

        void PublishEscPressed(object arg)
        {
            lQrmYIJ0E1.PublishOnUIThread(new EscPressedEventArgs());
        }
    }
}
