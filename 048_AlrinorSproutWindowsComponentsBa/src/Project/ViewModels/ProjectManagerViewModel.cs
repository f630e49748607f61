/*
 * Backs a project manager screen by wrapping the provider's bindable project collection in a
 * collection view that is built on first use, then filtered and sorted. Its commands hand the
 * shared SelectedProjects collection to the provider to load, pin, unpin, register, unregister or
 * delete projects. The view keeps a fixed live primary sort on file availability and a secondary
 * sort chosen through SelectedSorting and SortDescendant, and SetSorting rebuilds only that
 * secondary sort. OnSearch stores the filter text that OnViewFilter checks against several text
 * fields and the file name. While a load runs, IsEnabled is false, which CanLoadProject reads.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Input=System.Windows.Input;
using Res=Alrinor.Sprout.Windows.Components.Backstage.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.Backstage.Project.ViewModels;

/// <summary>
/// Represents the view model of the project manager view.
/// </summary>
public sealed class ProjectManagerViewModel : Caliburn.Micro.Screen
{
	/// <summary>
	/// Starts true and is cleared only for the duration of LoadProject.
	/// </summary>
	private bool isEnabled = true;
	private readonly ProjectViewModelsProvider projectViewModelProvider;
	/// <summary>
	/// A null or empty value makes OnViewFilter accept every item.
	/// </summary>
	private string filterText;
	/// <summary>
	/// Stays null until ProjectsView is first read, and SetSorting does nothing while it is null.
	/// </summary>
	private CollectionViewSource projectsView;
	private object selectedItem;
	/// <summary>
	/// Keyed by property name; each value pairs display text (Key) with the property path used for
	/// sorting (Value), and SelectedSorting accepts only these exact pairs.
	/// </summary>
	private readonly Dictionary<string, KeyValuePair<string, string>> sortings;
	private KeyValuePair<string, string> selectedSorting;
	/// <summary>
	/// Defaults to true, so the secondary sort starts out descending.
	/// </summary>
	private bool sortDescendant = true;
	private readonly Input.ICommand deleteCommand;
	private readonly Input.ICommand deleteToRecycleBin;
	private readonly Input.ICommand loadCommand;
	private readonly Input.ICommand pinCommand;
	private readonly Input.ICommand registerCommand;
	/// <summary>
	/// Never reassigned; every command and can-execute method passes this same collection to the
	/// provider.
	/// </summary>
	private readonly ObservableCollection<ProjectReferenceViewModel> selectedProjects = new();
	private readonly Input.ICommand unpinCommand;
	private readonly Input.ICommand unregisterCommand;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProjectManagerViewModel"/> class.
    /// </summary>
    /// <param name="projectViewModelProvider">The project view model provider.</param>
    public ProjectManagerViewModel(ProjectViewModelsProvider projectViewModelProvider)
    {
        if (projectViewModelProvider == null)
        {
            throw new ArgumentNullException(nameof(projectViewModelProvider));
        }

        this.projectViewModelProvider = projectViewModelProvider;
        this.sortings = new Dictionary<string, KeyValuePair<string, string>>()
        {
            { nameof(ProjectReferenceViewModel.ProjectName),
                new KeyValuePair<string, string>(
                    Res.ProjectManagerViewModel_SortByComboBox_ByName_Text,
                    nameof(ProjectReferenceViewModel.ProjectName)
                )
            },
            {
                nameof(ProjectReferenceViewModel.LastAccessedDateTime),
                new KeyValuePair<string, string>(
                    Res.ProjectManagerViewModel_SortByComboBox_ByLastAccess_Text,
                    nameof(ProjectReferenceViewModel.LastAccessedDateTime))
            },
            {
                nameof(ProjectReferenceViewModel.Created),
                new KeyValuePair<string, string>(
                    Res.ProjectManagerViewModel_SortByComboBox_ByCreated_Text,
                    nameof(ProjectReferenceViewModel.Created))
            }
        };
        // Takes the second value the dictionary enumerates, which for this insert-only dictionary
        // is the last-accessed entry; with sortDescendant true, the most recently accessed
        // projects come first.
        this.selectedSorting = this.sortings.Values.Skip(1).Take(1).First();

        // Register has no can-execute check, and both delete commands ignore their command
        // parameter.
        this.registerCommand = new DelegateCommand(OnRegisterCommand);
        this.unregisterCommand = new DelegateCommand(OnUnregisterCommand, CanUnregister);
        this.loadCommand = new DelegateCommand(OnLoadProjectCommand, CanExecuteLoadProject);
        this.pinCommand = new DelegateCommand(OnPinProjectCommand, CanPinProject);
        this.unpinCommand = new DelegateCommand(OnUnpinProjectCommand, CanUnpinProject);
        this.deleteCommand = new DelegateCommand(x => OnDelete(), CanDeleteProject);
        this.deleteToRecycleBin = new DelegateCommand(x => OnDeleteToRecycleBin(), CanDeleteToRecycleBin);
    }

    #region Properties

    /// <summary>
    /// Gets a value indicating whether a project can be loaded.
    /// </summary>
    /// <value><c>true</c> if a project can loaded, otherwise <c>false</c>.</value>
    public bool CanLoadProject => this.IsActive && this.IsEnabled && this.projectViewModelProvider.CanLoadProject(this.SelectedProjects);

    /// <summary>
    /// Gets the delete command.
    /// </summary>
    /// <value>The delete.</value>
    public Input.ICommand DeleteCommand => this.deleteCommand;

    public Input.ICommand DeleteToRecycleBinCommand => this.deleteToRecycleBin;

    /// <summary>
    /// Gets or sets a value indicating whether this instance is enabled.
    /// </summary>
    /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
    public bool IsEnabled
    {
        get => this.isEnabled;
        set
        {
            this.isEnabled = value;
            // Only CanLoadProject is announced, so bindings to that property re-evaluate when
            // loading starts and ends.
            this.NotifyOfPropertyChange(nameof(this.CanLoadProject));
        }
    }

    /// <summary>
    /// Gets a value indicating whether a project is selected.
    /// </summary>
    /// <value><c>true</c> if a project is selected, otherwise <c>false</c>.</value>
    public bool IsProjectSelected => this.SelectedProjects.Count > 0;

    /// <summary>
    /// Gets the load command.
    /// </summary>
    /// <value>The load.</value>
    public Input.ICommand LoadCommand => this.loadCommand;

    /// <summary>
    /// Gets the pin command.
    /// </summary>
    /// <value>The pin.</value>
    public Input.ICommand PinCommand => this.pinCommand;

    /// <summary>
    /// Gets the projects.
    /// </summary>
    /// <value>The projects.</value>
    public Caliburn.Micro.BindableCollection<ProjectReferenceViewModel> Projects => this.projectViewModelProvider.ProjectViewModels;

    /// <summary>
    /// Gets the projects view.
    /// </summary>
    /// <value>The projects view.</value>
    public ICollectionView ProjectsView
    {
        get
        {
            // The view is built once, on first read, from the provider's collection; later reads
            // return the same view.
            if (this.projectsView == null)
            {
                this.projectsView = new CollectionViewSource
                {
                    Source = this.Projects
                };
                // Descending on a bool puts true before false, so projects whose file is available
                // always sort ahead of the rest.
                this.projectsView.SortDescriptions.Add(
                    new SortDescription(nameof(ProjectReferenceViewModel.IsProjectFileAvailable), ListSortDirection.Descending));
                // Live sorting re-sorts an item when its IsProjectFileAvailable changes, without a
                // manual Refresh.
                this.projectsView.LiveSortingProperties.Add(nameof(ProjectReferenceViewModel.IsProjectFileAvailable));
                this.projectsView.IsLiveSortingRequested = true;

                ((INotifyCollectionChanged)this.projectsView.View).CollectionChanged += (s, e) =>
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new Action(() => {
                            // The selection update is queued on the dispatcher so it runs after
                            // the view finishes its change; on Add or Move, the first added or
                            // moved project becomes selected, and on Remove or Reset the current
                            // selection is left as it is.
                            if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add) {
                                this.SelectedItem = e.NewItems.OfType<ProjectReferenceViewModel>().FirstOrDefault();
                            } else if (e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Move) {
                                this.SelectedItem = e.NewItems.OfType<ProjectReferenceViewModel>().FirstOrDefault();
                            }

                            // Falls back to the first item the view currently shows; if the view
                            // is empty, SelectedItem stays null.
                            if (this.SelectedItem == null) {
                                this.SelectedItem = this.ProjectsView.OfType<ProjectReferenceViewModel>().FirstOrDefault();
                            }
                        }));

                // The filter handler must be attached before SetSorting, because the Refresh there
                // applies the filter.
                this.projectsView.Filter += this.OnViewFilter;

                // Runs after projectsView is assigned, so SetSorting sees a non-null view and adds
                // the secondary sort.
                this.SetSorting();
            }

            return this.projectsView.View;
        }
    }

    /// <summary>
    /// Gets the register command.
    /// </summary>
    /// <value>The register.</value>
    public Input.ICommand RegisterCommand => this.registerCommand;

    /// <summary>
    /// Gets or sets the selected item.
    /// </summary>
    /// <value>The selected item.</value>
    public object SelectedItem
    {
        get => this.selectedItem;
        set {
            this.selectedItem = value;
            // Raises a change notification even when the new value equals the old one.
            this.NotifyOfPropertyChange(nameof(this.SelectedItem));
        }
    }

    /// <summary>
    /// Gets the selected projects.
    /// </summary>
    /// <value>The selected projects.</value>
    public ObservableCollection<ProjectReferenceViewModel> SelectedProjects => this.selectedProjects;

    /// <summary>
    /// Gets or sets the selected sorting.
    /// </summary>
    /// <value>The selected sorting.</value>
    public KeyValuePair<string, string> SelectedSorting
    {
        get => this.selectedSorting;
        set
        {
            // Compares only the display text, ignoring case; choosing an entry whose text already
            // matches does nothing.
            if (string.Equals(value.Key, this.selectedSorting.Key, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            // ContainsValue compares whole pairs, so both the display text and the sort path must
            // match one of the three entries, or the value is ignored.
            if (!this.sortings.ContainsValue(value))
            {
                return;
            }

            this.selectedSorting = value;
            this.NotifyOfPropertyChange(nameof(SelectedSorting));

            // Re-sorts the view with the new property path, keeping the current direction.
            this.SetSorting();
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [sort descendant].
    /// </summary>
    /// <value><c>true</c> if [sort descendant]; otherwise, <c>false</c>.</value>
    public bool SortDescendant
    {
        get => this.sortDescendant;
        set
        {
            if (value.Equals(this.sortDescendant))
            {
                return;
            }

            this.sortDescendant = value;
            this.NotifyOfPropertyChange(nameof(SortDescendant));
            // Re-sorts with the current sort property in the new direction.
            this.SetSorting();
        }
    }

    /// <summary>
    /// Gets the sortings.
    /// </summary>
    /// <value>The sortings.</value>
    public IEnumerable<KeyValuePair<string, string>> Sortings => this.sortings.Values;

    /// <summary>
    /// Gets the unpin command.
    /// </summary>
    /// <value>The unpin.</value>
    public Input.ICommand UnpinCommand => this.unpinCommand;

    /// <summary>
    /// Gets the unregister command.
    /// </summary>
    /// <value>The unregister.</value>
    public Input.ICommand UnregisterCommand => this.unregisterCommand;

    #endregion

    #region Methods

    /// <summary>
    /// Loads the project.
    /// </summary>
    public async void LoadProject()
    {
        try
        {
            // Disabling first makes CanLoadProject false while the provider loads; the finally
            // block re-enables the screen even when the load throws.
            this.IsEnabled = false;
            await this.projectViewModelProvider.LoadProjectAsync(this.SelectedProjects);
        }
        finally
        {
            this.IsEnabled = true;
        }
    }

    public void OnSearch(string text)
    {
        this.filterText = text;
        // Refresh runs OnViewFilter again for every item; reading ProjectsView also builds the
        // view if it does not exist yet.
        this.ProjectsView.Refresh();
    }

    private void OnViewFilter(object sender, FilterEventArgs e)
    {
        // Items are accepted unless a check below rejects them, so non-project items always pass.
        e.Accepted = true;

        if (string.IsNullOrEmpty(this.filterText))
        {
            return;
        }

        if (e.Item is not ProjectReferenceViewModel model)
        {
            return;
        }

		// A null field yields null through ?., and null > -1 is false, so it never matches; for
		// example, filter "abc" matches ProjectName "XABCY" because IndexOf returns 1.
		if (model.ProjectName?.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1
        || model.SurveyorName?.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1
        || model.CustomerId?.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1
        || model.ProjectOwner?.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1
        || model.CustomerContactPerson?.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1)
        {
            return;
        }

        // As a last check, the bare file name is matched; for example, "C:\p\Bridge.prj" becomes
        // "Bridge", which filter "bri" accepts.
        var fileName = System.IO.Path.GetFileNameWithoutExtension(model.FileName);
        if (string.IsNullOrEmpty(fileName))
        {
            return;
        }

        e.Accepted = fileName.IndexOf(this.filterText, StringComparison.OrdinalIgnoreCase) > -1;
    }

    private void SetSorting()
    {
        if (this.projectsView == null)
        {
            return;
        }

        // Index 0 holds the fixed availability sort added when the view was built; only entries
        // after it are removed.
        while (this.projectsView.SortDescriptions.Count > 1)
        {
            this.projectsView.SortDescriptions.RemoveAt(1);
        }

        // For example, Value "ProjectName" with sortDescendant false sorts names ascending within
        // each availability group.
        this.projectsView.SortDescriptions.Add(new SortDescription(this.selectedSorting.Value, this.sortDescendant ? ListSortDirection.Descending : ListSortDirection.Ascending));

        // projectsView is already set here, so this returns the existing view instead of building
        // a new one.
        var view = this.ProjectsView;
        if (view == null)
        {
            return;
        }

        view.Refresh();
    }

    protected override void OnActivate()
    {
        // On first activation this read builds the view; on later ones it re-applies filter and
        // sort to items that may have changed.
        var view = this.ProjectsView;
        if (view != null)
        {
            view.Refresh();
        }

        // Called on every activation, after the view refresh.
        this.projectViewModelProvider.UpdateActiveProjectScreenshot(true);
    }

    #endregion

    #region CommandMethods

    private void OnLoadProjectCommand(object o)
    {
        // LoadProject is async void and is not awaited, so the command returns while the load is
        // still running.
        this.LoadProject();
    }

    private bool CanExecuteLoadProject(object o)
    {
        return this.CanLoadProject;
    }

    private void OnRegisterCommand(object o)
    {
        this.projectViewModelProvider.RegisterProjects();
    }

    private void OnUnregisterCommand(object o)
    {
        this.projectViewModelProvider.Unregister(this.SelectedProjects);
    }

    /// <summary>
    /// The provider decides from the selection whether unregistering is allowed.
    /// </summary>
    private bool CanUnregister(object o)
    {
        return this.projectViewModelProvider.CanUnregister(this.SelectedProjects);
    }

    private void OnDelete()
    {
        // Differs from OnDeleteToRecycleBin only in passing false instead of true.
        this.projectViewModelProvider.DeleteProjects(this.SelectedProjects, false);
    }

    private bool CanDeleteProject(object obj)
    {
        return this.projectViewModelProvider.CanDeleteProject(this.SelectedProjects);
    }

    private void OnDeleteToRecycleBin()
    {
        this.projectViewModelProvider.DeleteProjects(this.SelectedProjects, true);
    }

    /// <summary>
    /// Uses the same provider check as CanDeleteProject, so both delete commands are enabled
    /// together.
    /// </summary>
    private bool CanDeleteToRecycleBin(object obj)
    {
        return this.projectViewModelProvider.CanDeleteProject( this.SelectedProjects );
    }

    private void OnPinProjectCommand(object o)
    {
        this.projectViewModelProvider.PinProject(this.SelectedProjects);
    }

    private bool CanPinProject(object o)
    {
        // Pin and unpin each ask the provider separately.
        return this.projectViewModelProvider.CanPinProject(this.SelectedProjects);
    }

    private void OnUnpinProjectCommand(object o)
    {
        this.projectViewModelProvider.UnpinProject(this.SelectedProjects);
    }

    private bool CanUnpinProject(object o)
    {
        return this.projectViewModelProvider.CanUnpinProject(this.SelectedProjects);
    }

    #endregion
}
