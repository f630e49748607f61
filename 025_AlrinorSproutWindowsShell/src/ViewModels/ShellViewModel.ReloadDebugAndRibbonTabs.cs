using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Windows.Components.Backstage.About.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Welcome.ViewModels;
using Alrinor.Sprout.Windows.Components.Scanning.RibbonTab;
using Alrinor.Sprout.Telemetry;
using Alrinor.Sprout.Windows.Components.Meshing.RibbonTab;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Operations.Mvs;
using System.ComponentModel.Composition;
#if OTHER_DOMAIN_VERSION // only the guarded ribbon code of the other generation names it
using Alrinor.Sprout.Windows.Components.Infrastructure.RibbonTabs;
#endif
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Model;
using NLog;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Imaging.RibbonTab;
using Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab;
using Alrinor.Sprout.Windows.Components.RibbonTabs;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  /// <summary>
  /// ViewModel for the shell.
  /// </summary>
  /// <threadsafety static="true" instance="false"/>
  public sealed partial class ShellViewModel : 
    Conductor<Screen>.Collection.AllActive, 
    IShell,
    IPartImportsSatisfiedNotification,
    IHandle<ProjectEventArgs>, 
    IHandle<Licensing.LicenseInformationChangedEventArgs>, 
    IWeakEventListener<SessionClosingEventArgs>, 
    Windows.Components.Contracts.IShellViewModel,
    IDragDropHandler
  {
    #region Private Methods

    /// <summary>
    /// Reloads the current project.
    /// </summary>
    /// <param name="obj">The object.</param>
#if OTHER_DOMAIN_VERSION // another version's reload: L10N, ProjectPerspective.Reload/OnModelChanged, ModelChangedEventArgs.IsObjectDeleted/IsRefListHasChanged/ModelChange exist in no part; nothing registers it (its command key is guarded in ShellViewModel.cs)
    private void Reload(object obj)
      {
        if (!HasActiveProject)
        {
          return;
        }

        // The busy ticket is released in the outer finally, so the busy indicator clears on
        // success, on failure, and when the change notification throws.
        var ticket = BusyManager.Instance.GetTicket(GetType(), L10N.Text.BusyReload);
        try
        {
          ProjectPerspective currentProject = ActiveProject;

          try
          {
            // Batch queries are switched off only for the reload. The finally block restores them
            // even when Reload throws, so the cache never stays in that mode.
            currentProject.QueryCache.IgnoreBatchQuery = true;
            currentProject.Reload();
          }
          finally
          {
            currentProject.QueryCache.IgnoreBatchQuery = false;
          }

          // After the reload, listeners get a model-specific change flagged as both a deletion and
          // a reference-list change, so views rebuild from the reloaded model instead of patching
          // their old state.
          ModelChangedEventArgs evtArgs = new ModelChangedEventArgs();
          evtArgs.IsObjectDeleted = true;
          evtArgs.IsRefListHasChanged = true;
          evtArgs.ModelChange = ModelChangingSource.ModelSpecific;
          currentProject.OnModelChanged(evtArgs);
        }
        finally
        {
          if (ticket != null) ticket.Dispose();
        }
      }
#endif


      /// <summary>
      /// Sets the state of my back stage view.
      /// </summary>
      /// <param name="state">the new state to use for the back stage view.</param>
      private void SetBackStageViewState(object state)
      {
          // The command parameter arrives as object; anything that is not a boxed bool, including
          // null, leaves the backstage state unchanged.
          if (!(state is bool))
          {
              return;
          }

          this.IsBackstageOpen = (bool)state;
      }

    /// <summary>
    /// Extract files from dataobject
    /// </summary>
    /// <param name="theDraggedObject">data/files to be extracted from dataobject</param>
    /// <param name="theFilenameList">list of filenames extracted</param>
    /// <returns></returns>
#if OTHER_DOMAIN_VERSION // another version's drag data: Globals, FileGroupDescriptorDataItem.DataFormat/Contents, L10N exist in no part; nothing calls it
    private bool CollectInternalFiles(object theDraggedObject, out List<string> theFilenameList)
    {
      bool retMe = false;
      theFilenameList = new List<string>();

      // A plain list of paths is returned as is, with nothing copied, and counts as success even
      // when it is empty.
      var filesProvided = theDraggedObject as IEnumerable<string>;
      if (filesProvided != null)
        {
            theFilenameList = filesProvided.ToList();
            return true;
        }

      var data = theDraggedObject as IEnumerable<FileGroupDescriptorDataItem>;
      if (data != null)
      {
        // Dropped virtual files are written under a fixed subfolder of the user's temp path;
        // CreateDirectory runs only when the folder is missing, so repeated drops reuse it.
        var theFileDirectory = Path.Combine(Path.GetTempPath(), Globals.ILikeForHaveSomeNiceFolderNamesNotOnlyGuids);
        if (!Directory.Exists(theFileDirectory)) Directory.CreateDirectory(theFileDirectory);

        try
        {
          foreach (FileGroupDescriptorDataItem item in data.Where(fw => fw.DataFormat == DataFormats.FileDrop))
          {
            // Path.GetFileName keeps only the last segment of the descriptor's name, so every file
            // lands directly in the temp folder. Two dropped items with the same name map to one
            // path, and FileMode.Create makes the later one overwrite the earlier.
            var theFile = Path.Combine(theFileDirectory, Path.GetFileName(item.FileName));
            // Disposing ms also disposes the MemoryStream owned by the dropped item, so Contents
            // cannot be read again after this loop.
            using (var fs = new FileStream(theFile, FileMode.Create))
            using (var ms = item.Contents as MemoryStream)
            {
              ms.CopyTo(fs);
              theFilenameList.Add(theFile);
            }
          }
        }
        catch (Exception ex)
        {
          // Any failure ends the whole copy and returns false. theFilenameList still holds the
          // files copied before the failure, and those files stay on disk.
          logger.Error(ex, L10N.Text.CreateAndCopyDraggedFOR, theFileDirectory);
          return false;
        }

        retMe = true;
      }

      // False when the object is neither a path list nor a descriptor list. A descriptor list with
      // no FileDrop entries still returns true with an empty list.
      return retMe;
    }
#endif

    static ShellViewModel() { logger = NLog.LogManager.GetCurrentClassLogger(); }

    private bool CanReload() { return session.ProjectManager.HasProjects; }

    private bool CanReloadUi() { return session.ProjectManager.HasProjects; }

    private bool CanSaveDebug() { return session.ProjectManager.HasProjects; }

    [System.Diagnostics.DebuggerHidden]
    private void InvokeSetBackStageViewState(object obj)
    {
        SetBackStageViewState(obj);
    }

#if OTHER_DOMAIN_VERSION // another version's debug save: L10N, ProjectViewModelProvider, IDomProviderEx, ProjectPerspective.DomProvider/Metadata exist in no part; nothing calls it
    private void SaveDebug()
    {
        try
        {
            using (BusyTicket ticket = BusyManager.Instance.GetTicket(GetType(), L10N.Text.BusySaveProject))
            {
                // The CanSaveDebug guard checks only that some project exists, so this second
                // check for an active project is what prevents GetActiveProject from being reached
                // without one.
                if (this.ProjectViewModelProvider.HasActiveProject)
                {
                    var project = ActiveProject;

                    var dumpTo = ((IDomProviderEx)project.DomProvider).DumpMetadataToString();

                    // The file name carries the project name and the current local time as a
                    // compact timestamp, so two dumps of one project never share a name unless
                    // they are taken within the same second. Characters from the project name that
                    // are invalid in paths make WriteAllText throw, and that error is only logged.
                    string debugSaveFile = Product.Folders.UserDataPath + @"\DEBUG_SaveData_" +
                                                     project.Metadata.Name + '_' + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
                    System.IO.File.WriteAllText(debugSaveFile, dumpTo);
                }
            }
        }
        catch (Exception err)
        {
            logger.Error(err, "SaveDebug");
        }
    }
#endif

#if OTHER_DOMAIN_VERSION // the other ribbon generation's tabs built one by one: AddRibbonTab and CreateRibbonGroup* exist in no version; the shell composes the exported tabs (ShellViewModel.Ribbon.cs)
    private Task HomeRibbon()
    {
      // Each tab's index fixes its position in the ribbon, Home through External Services numbered
      // 0 to 8. A new tab needs its own index, and renumbering moves the existing tabs.
      const int tabIndex = 0;
      return AddRibbonTab<RibbonTabHomeViewModel>(CreateRibbonGroupHome, tabIndex, true, RibbonTabHomeViewModel.RequiredFeatures);
    }

    private Task ProcessingRibbon()
    {
      const int tabIndex = 1;
      // Processing and Adjustment are the only tabs registered with false for this flag; all
      // others pass true.
      return AddRibbonTab<RibbonTabProcessingViewModel>(CreateRibbonGroupProcessing, tabIndex, false, RibbonTabProcessingViewModel.RequiredFeatures);
    }

    private Task SurfacesRibbon()
    {
      const int tabIndex = 2;
      return AddRibbonTab<RibbonTabSurfacesViewModel>(CreateRibbonGroupSurfaces, tabIndex, true, RibbonTabSurfacesViewModel.RequiredFeatures);
    }

    private Task ScanningRibbon()
    {
      const int tabIndex = 3;
      return AddRibbonTab<RibbonTabScanningViewModel>(CreateRibbonGroupScanning, tabIndex, true, RibbonTabScanningViewModel.RequiredFeatures);
    }

    private Task ImagingRibbon()
    {
      const int tabIndex = 4;
      return AddRibbonTab<RibbonTabImagingViewModel>(CreateRibbonGroupImaging, tabIndex, true, RibbonTabImagingViewModel.RequiredFeatures);
    }

    private Task InfrastructureRibbon()
    {
      const int tabIndex = 5;
      return AddRibbonTab<RibbonTabInfrastructureViewModel>(CreateRibbonGroupInfrastructure, tabIndex, true, RibbonTabInfrastructureViewModel.RequiredFeatures);
    }

    private Task AdjustmentRibbon()
    {
      const int tabIndex = 6;
      return AddRibbonTab<RibbonTabAdjustmentsViewModel>(CreateRibbonGroupAdjustment, tabIndex, false, RibbonTabAdjustmentsViewModel.RequiredFeatures);
    }

    private Task FeaturesRibbon()
    {
      const int tabIndex = 7;
      return AddRibbonTab<RibbonTabFeaturesViewModel>(CreateRibbonGroupFeatures, tabIndex, true, RibbonTabFeaturesViewModel.RequiredFeatures);
    }

    private Task ExternalServicesRibbon()
    {
      const int tabIndex = 8;
      return AddRibbonTab<RibbonTabExternalServicesViewModel>(CreateRibbonGroupExternalServices, tabIndex, true, RibbonTabExternalServicesViewModel.RequiredFeatures);
    }
#endif
    #endregion //Private Methods
  }
}
