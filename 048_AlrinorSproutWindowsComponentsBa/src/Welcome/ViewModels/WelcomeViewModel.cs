/*
 * Presents a shared collection of project references as two views: pinned projects, and up to ten
 * unpinned recent ones per page, each sorted newest-accessed first. A command opens the clicked
 * project through the provider and disables itself while the load runs. On activation both views
 * refresh, the provider updates the active project screenshot, and the news feed is requested. The
 * feed is fetched until a non-null result is stored, and a network-change notification retries it
 * only while the screen is active.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Service.Contracts.AssetsProxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using System.Windows.Input;
using Telerik.Windows.Data;
using IEventAggregator = Caliburn.Micro.IEventAggregator;
using ProjectViewModel = Alrinor.Sprout.Windows.Components.ViewModels.ProjectReferenceViewModel;

namespace Alrinor.Sprout.Windows.Components.Backstage.Welcome.ViewModels
{
    public sealed class WelcomeViewModel : Screen, Alrinor.Sprout.Utility.Events.IWeakEventListener<NetworkChangedEventArgs>
    {
        private readonly Service.Contracts.AssetsProxy.IAssetsProxyService assetService;
        private readonly ProjectViewModelsProvider projectViewModelProvider;
        private bool isEnabled = true;
        private bool isLoadingNewsData;
        private bool newsDataHasError;
        private bool newsDataPresent;
        private IEnumerable<NewsItem> newsItems;
        private ICollectionView pinnedProjectsView;
        private CollectionViewSource pinnedProjectsViewSource;
        private ICollectionView recentProjectsView;
        private QueryableCollectionView recentProjectsViewSource;
        private readonly ICommand itemClickCommand;
        public WelcomeViewModel(ProjectViewModelsProvider projectViewModelProvider)
        {
			this.projectViewModelProvider = projectViewModelProvider ?? throw new ArgumentNullException(nameof(projectViewModelProvider));
            // The asset service is resolved once from the global service provider here rather than
            // passed in.
            assetService = ServiceProvider.Current.GetExport<Service.Contracts.AssetsProxy.IAssetsProxyService>().Value;

			// The clicked item arrives as the command parameter for both execute and can-execute.
			this.itemClickCommand = new DelegateCommand((item) => this.LoadProject(item), (item) => this.CanLoadProject(item));
		}

		public bool IsEnabled
		{
			get
			{
				return this.isEnabled;
			}

			// Set to false for the duration of a project load, which makes CanLoadProject refuse
			// further loads.
			private set
			{
				this.isEnabled = value;
				this.NotifyOfPropertyChange(nameof(this.IsEnabled));
			}
		}

		public ICommand ItemClickCommand
		{
			get
			{
				return this.itemClickCommand;
			}
		}

		public bool NewsDataHasError
		{
			get
			{
				return this.newsDataHasError;
			}

			private set
			{
				this.newsDataHasError = value;
				this.NotifyOfPropertyChange(nameof(this.NewsDataHasError));
			}
		}

		public bool NewsDataPresent
		{
			get
			{
				return this.newsDataPresent;
			}

			private set
			{
				this.newsDataPresent = value;
				this.NotifyOfPropertyChange(nameof(this.NewsDataPresent));
			}
		}

		public IEnumerable<NewsItem> NewsItems
		{
			get
			{
				return this.newsItems;
			}

			private set
			{
				this.newsItems = value;
				this.NotifyOfPropertyChange(nameof(this.NewsItems));
			}
		}

		public ICollectionView PinnedProjectsView
		{
			get
			{
			    if (this.pinnedProjectsView == null)
			    {
			        // Live filtering on IsPinned asks the view to re-run the filter when an item's
			        // IsPinned changes, so items can move out of the pinned view without a
			        // rebuild.
			        this.pinnedProjectsViewSource = new CollectionViewSource { Source = this.Projects, IsLiveFilteringRequested = true };
			        this.pinnedProjectsViewSource.LiveFilteringProperties.Add(nameof(ProjectViewModel.IsPinned));
			        this.pinnedProjectsViewSource.Filter += (s, e) =>
			        {
			            // The cast holds because Projects only holds ProjectReferenceViewModel
			            // items.
			            e.Accepted = ((ProjectReferenceViewModel)e.Item).IsPinned;
			        };
			        // The view is built on first read and cached, so every later read returns the
			        // same instance.
			        this.pinnedProjectsView = this.pinnedProjectsViewSource.View;
			        this.pinnedProjectsView.SortDescriptions.Add(new SortDescription(nameof(ProjectViewModel.LastAccessedDateTime), ListSortDirection.Descending));
			    }

			    return this.pinnedProjectsView;
			}
		}

		public BindableCollection<ProjectReferenceViewModel> Projects
		{
			get
			{
				return this.projectViewModelProvider.ProjectViewModels;
			}
		}

		public ICollectionView RecentProjectsView
		{
			get
			{
			    if (this.recentProjectsView == null)
			    {
			        this.recentProjectsViewSource = new QueryableCollectionView(this.Projects);
			        // This filter is the complement of the pinned view's filter, so each project
			        // appears in exactly one of the two views.
			        this.recentProjectsViewSource.FilterDescriptors.Add(new FilterDescriptor(nameof(ProjectViewModel.IsPinned), FilterOperator.IsNotEqualTo, true));
			        // Only one page of ten shows at a time; with 14 unpinned projects, the ten
			        // most recently accessed form the first page.
			        this.recentProjectsViewSource.PageSize = 10;
			        // The sort added next still applies, because this field refers to the same
			        // object.
			        this.recentProjectsView = this.recentProjectsViewSource;
			        this.recentProjectsViewSource.SortDescriptors.Add(new SortDescriptor
			        {
			            Member = nameof(ProjectViewModel.LastAccessedDateTime),
			            SortDirection = ListSortDirection.Descending
			        });
			    }

			    return this.recentProjectsView;
			}
		}

		/// <summary>
		/// Refuses non-project items, an inactive screen or a load already in progress, then defers
		/// to the provider with a single-item list.
		/// </summary>
		public bool CanLoadProject(object item)
		{
			ProjectReferenceViewModel projectReference = item as ProjectReferenceViewModel;
			if (projectReference == null)
			{
				return false;
			}

			if (!this.IsActive)
			{
				return false;
			}

			if (!this.IsEnabled)
			{
				return false;
			}

			return this.projectViewModelProvider.CanLoadProject(new List<ProjectReferenceViewModel> { projectReference });
		}

		public async void LoadProject(object item)
		{
			ProjectReferenceViewModel projectReference = item as ProjectReferenceViewModel;
			if (projectReference == null)
			{
				return;
			}

			try
			{
				this.IsEnabled = false;
				await this.projectViewModelProvider.LoadProjectAsync(new List<ProjectReferenceViewModel> { projectReference });
			}
			finally
			{
				// Runs even when the load throws, so the command is never left disabled.
				this.IsEnabled = true;
			}
		}

		void Alrinor.Sprout.Utility.Events.IWeakEventListener<NetworkChangedEventArgs>.Listen(object sender, NetworkChangedEventArgs message)
		{
			// We only need to load the feed when the tool is active (is being shown)
			// Otherwise the news are loaded when the tool is activated
			if (this.IsActive)
			{
				this.LoadNewsFeed();
			}
		}

		protected override void OnActivate()
		{
			// The getters build the views on first read; Refresh re-applies filter and sort so
			// changes to pin state or access times since the last activation show.
			if (this.PinnedProjectsView != null)
			{
				this.PinnedProjectsView.Refresh();
			}

			if (this.RecentProjectsView != null)
			{
				this.RecentProjectsView.Refresh();
			}

			this.projectViewModelProvider.UpdateActiveProjectScreenshot(true);
			this.LoadNewsFeed();
		}

		private async void LoadNewsFeed()
		{
			// Activation and a network notification can both call this, and the flag keeps their
			// requests from overlapping.
			if (this.isLoadingNewsData)
			{
				return;
			}

			// A stored non-null result ends fetching; a null result leaves later calls free to
			// retry.
			if (this.NewsItems != null)
			{
				return;
			}

			try
			{
				this.isLoadingNewsData = true;
				var response = await this.assetService.GetNewsItems();
				this.NewsItems = response.Result;
				// Errors count as present. For example, no errors with zero items gives false,
				// while an error response with null Result gives true here and true for
				// NewsDataHasError.
				this.NewsDataPresent = response.HasErrors || (response.Result != null && response.Result.Count > 0);
				this.NewsDataHasError = response.HasErrors;
			}
			finally
			{
				// Cleared even if the request throws, so a later activation or network event can
				// fetch again.
				this.isLoadingNewsData = false;
			}
		}
	}
}
