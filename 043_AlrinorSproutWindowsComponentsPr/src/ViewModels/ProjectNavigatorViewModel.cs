/*
 * Hosts the navigator's library, source and archive trees as child screens that are all active
 * together, and ties them to the current session's project. Construction needs an active session
 * and subscribes to its project manager event aggregator. Project events arriving there set
 * IsActiveProject and reset the search text. OnSearch builds one filter and applies it to all
 * three trees, and Dispose unsubscribes only once.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Archive;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Library;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Properties;
using Alrinor.Sprout.Windows.Components.ProjectNavigator.Source;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using NLog;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    [SproutExport(typeof(IDockableProvider))]
    public sealed class ProjectNavigatorViewModel : Conductor<Screen>.Collection.AllActive,
        IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener<ProjectDeactivatedEventArgs> , IDockableProvider
    {
        #region Fields

        private readonly Session activeSession;
        private readonly ArchiveDataViewModel archiveViewModel;
        private readonly IEventAggregator eventAggregator;
        private readonly LibraryDataViewModel libraryViewModel;
        private readonly SourceDataViewModel sourceViewModel;

        private bool isActiveProject;
        private bool isDisposed;
        private string searchText;

        #endregion

        #region Constructors

        public ProjectNavigatorViewModel()
        {
            this.archiveViewModel = new ArchiveDataViewModel();
            this.libraryViewModel = new LibraryDataViewModel();
            this.sourceViewModel = new SourceDataViewModel();

            //
            // Get the current session
            //
            this.activeSession = SessionManager.Instance.ActiveSession;
            // Without an active session there is no project manager to subscribe to, so
            // construction fails rather than producing a navigator that never hears project
            // events.
            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            // Runs after activeSession is assigned, because the subscription goes through that
            // session's project manager.
            SubscribeAllEvents();

            this.eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;

            // The order of these calls sets the order of the children in Items: library, then
            // source, then archive.
            this.Items.Add(this.Library);
            this.Items.Add(this.Source);
            this.Items.Add(this.Archive);

            this.DisplayName = Properties.Resources.Navigator;
            this.DisplayImageKey = @"Icons/navigator.png";
        }

        #endregion

        #region Properties

        public ArchiveDataViewModel Archive => this.archiveViewModel;

        public DockPosition InitialPosition => DockPosition.Bottom;

        public bool IsActiveProject
        {
            get => this.isActiveProject;
            internal set
            {
                // Only an actual change raises a property notification; setting the same value
                // again is a no-op.
                if (value.Equals(this.isActiveProject))
                {
                    return;
                }

                this.isActiveProject = value;
                this.NotifyOfPropertyChange(() => this.IsActiveProject);
            }
        }

        public LibraryDataViewModel Library => this.libraryViewModel;

        public string SearchText
        {
            get => this.searchText;
            set
            {
                // Unlike IsActiveProject, this notifies on every assignment, even when the text is
                // unchanged.
                this.searchText = value;
                this.NotifyOfPropertyChange(() => this.SearchText);
            }
        }

        public SourceDataViewModel Source => this.sourceViewModel;

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            // Repeated calls return here, so unsubscribing happens at most once.
            if (this.isDisposed)
            {
                return;
            }

            this.eventAggregator.Unsubscribe(this);

            UnsubscribeAllEvents();

            this.isDisposed = true;
        }

        #endregion

        #region Implementations

        public void OnSearch(SearchTextBox searchTextBox)
        {
            if (searchTextBox == null)
            {
                throw new ArgumentNullException(nameof(searchTextBox));
            }

            var searchTextLocal = searchTextBox.Text;

            // An empty or whitespace-only search removes filtering from all three trees rather
            // than filtering by blank text.
            if (string.IsNullOrWhiteSpace(searchTextLocal))
            {
                this.libraryViewModel.Filter = null;
                this.archiveViewModel.Filter = null;
                this.sourceViewModel.Filter = null;
                return;
            }

            // A row passes only if it is a NodeViewModel whose value has a name and either it or
            // any descendant has a FilterName containing the text, ignoring case. For "lib", a
            // child named "MyLibrary" gives IndexOf 2, so its parent stays visible too. A null
            // FilterName yields -1 and never matches.
            Predicate<object> filter =
                o => ((o as NodeViewModel) != null)
                    && ((NodeViewModel) o).ValueViewModel != null
                    && ((NodeViewModel) o).ValueViewModel.Name != null
                    && (((NodeViewModel)o).SelfAndDescendants().Any(n => (n?.ValueViewModel?.FilterName?.IndexOf(searchTextLocal, StringComparison.OrdinalIgnoreCase) ?? -1) > -1));

            this.libraryViewModel.Filter = filter;
            this.archiveViewModel.Filter = filter;
            this.sourceViewModel.Filter = filter;
        }
        #endregion

        void IWeakEventListener<ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs args)
        {
            // Clearing SearchText here does not touch the tree filters, which change only in
            // OnSearch.
            this.IsActiveProject = false;
            this.SearchText = string.Empty;
        }

        void IWeakEventListener<ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs args)
        {
            // A post-activation event without a project leaves the navigator marked inactive.
            this.IsActiveProject = args.Project != null;
        }
        #region Helpers

        private void SubscribeAllEvents()
        {
            if (this.activeSession == null)
            {
                throw new ActiveSessionRequiredException();
            }

            this.activeSession.ProjectManager.EventAggregator.Subscribe(this);
        }

        private void UnsubscribeAllEvents()
        {
            // Unlike SubscribeAllEvents, a missing session is tolerated here, so Dispose cannot
            // throw for that reason.
            if (this.activeSession == null)
            {
                return;
            }

            this.activeSession.ProjectManager.EventAggregator.Unsubscribe(this);
        }

        #endregion
    }
}
