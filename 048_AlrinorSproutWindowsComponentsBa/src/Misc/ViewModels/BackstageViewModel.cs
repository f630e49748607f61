/*
 * Hosts the backstage screens as a Caliburn.Micro conductor that keeps one screen active at a
 * time. The constructor builds each child view model and shares one ProjectViewModelsProvider
 * between the project manager and the welcome page. It adds eight of them to Items and subscribes
 * the welcome and help pages to network-change notifications. The view drives selection. Setting
 * SelectedBackstageItem deactivates the screen behind the previous content control and activates
 * the screen behind the new one, reaching each screen through the content's DataContext.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Windows.Components.Backstage.About.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.HelpAndSupport.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.InfoAndSettings.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Preferences.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Services.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels;
using Alrinor.Sprout.Windows.Components.Backstage.Welcome.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Backstage.Misc.ViewModels
{
  public sealed class BackstageViewModel : Conductor<Screen>.Collection.OneActive
  {
    /// <summary>
    /// The container currently shown. When its Content's DataContext is a Screen, that Screen is
    /// the item this conductor keeps active.
    /// </summary>
    ContentControl selectedBackstageItem;
    AboutViewModel about;
    HelpAndSupportViewModel helpAndSupport;
    InfoAndSettingViewModel infoAndSettings;
    NewProjectViewModel newProject;
    readonly ProgramPreferencesViewModel programPreferences;
    ProjectManagerViewModel projectManager;
    readonly ProjectViewModelsProvider projectViewModelsProvider;
    ServicesViewModel services;
    ToolsMenuViewModel tools;
    WelcomeViewModel welcome;

    public BackstageViewModel(IEventAggregator eventAggregator, ISproutWindowManager windowManager, IShellViewModel shellViewModel)
    {
      if (eventAggregator == null) throw new ArgumentNullException("eventAggregator");
      if (windowManager == null) throw new ArgumentNullException("windowManager");

      // This must be created first, because ProjectManager and WelcomePage read it through
      // ProjectViewModelProvider and would otherwise receive null.
      this.projectViewModelsProvider = new ProjectViewModelsProvider(shellViewModel);
      this.Tools = new ToolsMenuViewModel();
      this.ProjectManager = new ProjectManagerViewModel(this.ProjectViewModelProvider);
      this.WelcomePage = new WelcomeViewModel(this.ProjectViewModelProvider);
      this.NewProject = new NewProjectViewModel();
      this.Services = new ServicesViewModel();
      this.InfoAndSettings = new InfoAndSettingViewModel();
      this.HelpAndSupport = new HelpAndSupportViewModel();
      this.About = new AboutViewModel(eventAggregator, windowManager);
      this.programPreferences = new ProgramPreferencesViewModel();

      // The insertion order here sets the order of the conductor's Items collection.
      this.Items.Add(this.WelcomePage);
      this.Items.Add(this.ProjectManager);
      this.Items.Add(this.NewProject);
      this.Items.Add(this.Tools);
      this.Items.Add(this.Services);
      this.Items.Add(this.HelpAndSupport);
      this.Items.Add(this.programPreferences);
      this.Items.Add(this.About);

      // Registers the welcome page for network-change notifications; the help page is registered
      // the same way on the next call.
      NetworkChangeListenerProvider.Instance.Subscribe(this.WelcomePage);

      Alrinor.Sprout.Windows.NetworkChangeListenerProvider.Instance.Subscribe(this.HelpAndSupport);
    }
    /// <summary>
    /// The private setters only store the field and raise no change notification. Each is assigned
    /// once, in the constructor.
    /// </summary>
    public AboutViewModel About
    {
      get { return this.about; }
      private set
      {
        this.about = value;
      }
    }

    public HelpAndSupportViewModel HelpAndSupport
    {
      get { return this.helpAndSupport; }
      private set
      {
        this.helpAndSupport = value;
      }
    }

    public InfoAndSettingViewModel InfoAndSettings
    {
      get { return this.infoAndSettings; }
      private set
      {
        this.infoAndSettings = value;
      }
    }
    public NewProjectViewModel NewProject
    {
      get { return this.newProject; }
      private set
      {
        this.newProject = value;
      }
    }

    /// <summary>
    /// This property has no setter because the field is readonly and is assigned directly in the
    /// constructor.
    /// </summary>
    public ProgramPreferencesViewModel ProgramPreferences
    {
      get { return this.programPreferences; }
    }

    public ProjectManagerViewModel ProjectManager
    {
      get { return this.projectManager; }
      private set
      {
        this.projectManager = value;
      }
    }

    public ProjectViewModelsProvider ProjectViewModelProvider
    {
      get { return this.projectViewModelsProvider; }
    }

    public ContentControl SelectedBackstageItem
    {
      get { return this.selectedBackstageItem; }
      set
      {
        // Selecting the same container again returns before any busy marking or activation, so the
        // current screen is not reactivated.
        if (this.selectedBackstageItem == value)
        {
          return;
        }

        BusyManager.Instance.MarkBusyUntilIdle(this.GetType(), "selectedBackstageItem");

        if (this.selectedBackstageItem != null)
        {
          var previousView = this.selectedBackstageItem.Content as FrameworkElement;
          if (previousView != null)
          {
            var previousActiveItem = previousView.DataContext as Screen;

            if (previousActiveItem != null)
            {
              // Passing false deactivates the screen without closing it, so the previous screen
              // stays in Items and can be activated again later.
              this.DeactivateItem(previousActiveItem, false);
            }
          }
        }
        // The new value is stored before the checks below. A null value or an empty container
        // still replaces the selection after the old screen has been deactivated.
        this.selectedBackstageItem = value;

        if (this.selectedBackstageItem == null)
        {
          return;
        }

        if (this.selectedBackstageItem.Content == null)
        {
          return;
        }

        // This is a hard cast, so Content that is not a FrameworkElement throws
        // InvalidCastException here. For example, selecting the About container activates
        // AboutViewModel when that is the view's DataContext; a DataContext that is not a Screen
        // leaves nothing activated.
        var viewModel = ((FrameworkElement)this.selectedBackstageItem.Content).DataContext as Screen;
        if (viewModel == null)
        {
          return;
        }

        this.ActivateItem(viewModel);
      }
    }

    public ServicesViewModel Services
    {
      get { return this.services; }
      private set
      {
        this.services = value;
      }
    }

    public ToolsMenuViewModel Tools
    {
      get { return this.tools; }
      private set
      {
        this.tools = value;
      }
    }

    public WelcomeViewModel WelcomePage
    {
      get { return this.welcome; }
      private set
      {
        this.welcome = value;
      }
    }
  }
}
