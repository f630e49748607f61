using ServiceProvider = Alrinor.Sprout.Core.Modularity.ServiceProvider;
using LogManager = NLog.LogManager;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Remoting;
using Alrinor.Sprout.Remoting.Jobs;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace.Project;
using NLog;

namespace Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels
{
	/// <summary>
	/// Provides a view model for the <see cref="Views.TaskManagerView" />.
	/// </summary>
	/// <typeparam name="T">Concrete type which is derived from <see cref="JobViewModel" />.</typeparam>
	public sealed class TaskManagerViewModel<T> : Screen, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs> where T : JobViewModel
	{
		/// <summary>
		/// Static fields of a generic class exist once per closed type, so the cache below is
		/// shared by every task manager with the same T, but not across different T.
		/// </summary>
		private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// Cache containing job view models.
		/// </summary>
		private static readonly ConcurrentDictionary<Guid, T> JobViewModelCache = new ConcurrentDictionary<Guid, T>();

		/// <summary>
		/// Timer used to refresh list box automatically.
		/// </summary>
		private readonly Timer pollingTimer;

		/// <summary>
		/// Guards Jobs. Timer, observer and UI-thread callbacks all read or modify it, so every
		/// enumeration or change of Jobs is done while holding this lock.
		/// </summary>
		private readonly object syncObject = new object();

		private bool isPollingEnabled;
		private bool isServiceAvailable = true;

		/// <summary>
		/// Command that clears the selection of the list box.
		/// </summary>
		private readonly ICommand clearSelectionCommand;

		/// <summary>
		/// Gets a collection of items that should be shown via context menu.
		/// </summary>
		private readonly List<NodeViewModel<ContextMenuItemViewModel>> contextMenuItems = new List<NodeViewModel<ContextMenuItemViewModel>>();

		/// <summary>
		/// Command that removes the selected jobs.
		/// </summary>
		private readonly ICommand deleteCommand;

		/// <summary>
		/// The document context associated with this task manager.
		/// </summary>
		private IDocumentContext documentContext;

		/// <summary>
		/// Command that executes an <see cref="JobAction" />.
		/// </summary>
		private readonly ICommand executeActionCommand;

		/// <summary>
		/// Collection that contains jobs.
		/// </summary>
		private readonly BindableCollection<T> jobs = new BindableCollection<T>();

		/// <summary>
		/// Command that refreshes the list box.
		/// </summary>
		private readonly ICommand refreshCommand;

		/// <summary>
		/// Collection of jobs currently selected.
		/// </summary>
		private readonly BindableCollection<T> selectedJobs = new BindableCollection<T>();

		/// <summary>
		/// Flag which determines if the task manager should show self issued jobs only.
		/// </summary>
		private bool selfIssuedJobsOnly;

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskManagerViewModel{T}" /> class.
		/// </summary>
		public TaskManagerViewModel()
		{
			this.DisplayName = Properties.Resources.TaskManager_DisplayName;
			this.DisplayImageKey = "TaskManager";
			// TryGetProjectDocumentContext may leave this null when no project is open.
			// Handle(ProjectPostActivatedEventArgs) sets it later.
			IDocumentContext documentContext;
			ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.TryGetProjectDocumentContext(out documentContext);
			this.DocumentContext = documentContext;
			ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);

			this.executeActionCommand = new DelegateCommand(this.OnExecuteAction, this.CanExecuteAction);
			this.clearSelectionCommand = new DelegateCommand(this.ClearSelection);
			this.deleteCommand = new DelegateCommand(this.OnDelete, this.CanDelete);
			this.refreshCommand = new DelegateCommand(this.OnRefresh);

			// 60000 ms gives one automatic refresh per minute. The timer stays stopped until
			// OnActivate starts it.
			this.pollingTimer = new Timer(60000);
			this.pollingTimer.Elapsed += this.OnPollingTimerElapsed;
			// This only records the intent to poll. OnActivate reads it together with
			// pollingTimer.Enabled to decide whether an initial load is needed.
			this.isPollingEnabled = true;
		}

		/// <summary>
		/// Gets the command that clears the selection of the list box.
		/// </summary>
		public ICommand ClearSelectionCommand => this.clearSelectionCommand;

		/// <summary>
		/// Gets a collection of items that should be shown via context menu.
		/// </summary>
		public List<NodeViewModel<ContextMenuItemViewModel>> ContextMenuItems => this.contextMenuItems;

		/// <summary>
		/// Gets the command that removes the selected jobs.
		/// </summary>
		public ICommand DeleteCommand => this.deleteCommand;

		/// <summary>
		/// Gets the document context associated with this task manager.
		/// </summary>
		public IDocumentContext DocumentContext
		{
			get { return this.documentContext; }
			private set { this.documentContext = value; }
		}

		/// <summary>
		/// Gets the command that executes an <see cref="JobAction" />.
		/// </summary>
		public ICommand ExecuteActionCommand => this.executeActionCommand;

		/// <summary>
		/// Gets or sets value indicating whether the polling timer is enabled or not.
		/// </summary>
		public bool IsPollingEnabled
		{
			get
			{
				return this.isPollingEnabled;
			}
			set
			{
				if (value == this.isPollingEnabled)
				{
					return;
				}

				this.isPollingEnabled = value;
				this.pollingTimer.Enabled = value;
				// Stopping and then starting again resets the interval, so re-enabling polling
				// waits a full minute before the next refresh.
				this.pollingTimer.Stop();
				if (value)
				{
					this.pollingTimer.Start();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the service is available or not.
		/// </summary>
		public bool IsServiceAvailable
		{
			get { return this.isServiceAvailable; }
			set
			{
				if (value == this.isServiceAvailable)
				{
					return;
				}

				this.isServiceAvailable = value;
				// The tab title carries the disconnected state, so the user sees it without the
				// list being visible.
				this.DisplayName = this.isServiceAvailable ? Properties.Resources.TaskManager_DisplayName : $"{Properties.Resources.TaskManager_DisplayName} {Properties.Resources.TaskManager_Disconnected}";
				if (!this.isServiceAvailable)
				{
					// Job view models are bound to the view, so they are notified on the UI
					// thread. This setter can also run on timer or observer threads.
					Execute.DeferOnUIThread(() =>
                                                {
                                                    lock (this.syncObject)
                                                    {
                                                        this.Jobs.ForEach(j => j.OnServiceUnavailable());
                                                    }
                                                });
				}

				// Raised after the display name and the deferred notification are set up, so
				// bindings see a consistent state.
				this.NotifyOfPropertyChange("IsServiceAvailable");
			}
		}

		/// <summary>
		/// Gets a collection that contains jobs to display.
		/// </summary>
		public BindableCollection<T> Jobs => this.jobs;

		/// <summary>
		/// Gets the command that refreshes the list box.
		/// </summary>
		public ICommand RefreshCommand => this.refreshCommand;

		/// <summary>
		/// Gets a collection of jobs currently selected.
		/// </summary>
		public BindableCollection<T> SelectedJobs => this.selectedJobs;

		/// <summary>
		/// Gets or sets a value indicating whether the task manager should show self issued jobs only.
		/// </summary>
		public bool SelfIssuedJobsOnly
		{
			get
			{
				return this.selfIssuedJobsOnly;
			}
			set
			{
				if (value == this.selfIssuedJobsOnly)
				{
					return;
				}

				this.selfIssuedJobsOnly = value;
			}
		}

		/// <summary>
		/// Handles the project activation event.
		/// </summary>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		public void Handle(ProjectPostActivatedEventArgs eventArgs)
		{
			this.DocumentContext = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value.GetProjectDocumentContext(eventArgs.Project);
		}

		/// <summary>
		/// Handles the project deactivation event.
		/// </summary>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		public void Handle(ProjectDeactivatingEventArgs eventArgs)
		{
			// The cache is shared and static, so it must be emptied when the project goes away.
			// Otherwise view models for the old project's jobs would be reused.
			JobViewModelCache.Clear();
			this.DocumentContext = null;
		}

		/// <summary>
		/// Loads the data asynchronously.
		/// </summary>
		public async Task LoadDataAsync()
		{
			var observer = PendingJobResultObserver.Instance;
			var jobClient = observer.GetJobClient();
			// The query runs on the thread pool so the UI thread is not blocked. Null jobs, jobs
			// without status, and cancelled jobs are skipped. The select is lazy, so
			// GetOrCreateJobViewModel only runs at ToList below.
			var enumerable = from job in (await Task.Run(() => this.SelfIssuedJobsOnly ? observer.GetPendingJobs() : jobClient.GetJobs(null))) where job?.Status != null && job.Status.State != JobState.Canceled select this.GetOrCreateJobViewModel(job);
			// This is materialized outside the lock, so the cache lookups and creation do not hold
			// syncObject.
			var newJobs = enumerable.ToList();

			lock (this.syncObject)
			{
				var jobsToDelete = this.Jobs.ToList();
				using (var a = new BindableCollectionAppender<T>(this.Jobs))
				{
					foreach (var job in jobsToDelete)
					{
						a.Remove(job);
					}

					foreach (var job in newJobs)
					{
						a.Add(job);
					}
				}

				// Every job that is still listed is told the service answered, which undoes any
				// earlier OnServiceUnavailable.
#if OTHER_DOMAIN_VERSION
				this.Jobs.ForEach(t => t.OnServiceAvailable());
#endif
			}

			// Reaching this line means QueryJobs succeeded, so the service counts as reachable
			// again.
			this.IsServiceAvailable = true;
			// The menu is built only once per activation. OnDeactivate clears it, so without this
			// check each load would append duplicate entries.
			if (this.ContextMenuItems.Any())
			{
				return;
			}

			this.CreateContextMenuItems();
		}

		/// <summary>
		/// Handles on activation logic.
		/// </summary>
		protected override async void OnActivate()
		{
			base.OnActivate();

			// This is evaluated before the timer is restarted below. It is true on first
			// activation or after a close stopped the timer, and only then is an immediate load
			// triggered.
			var isRefreshRequired = this.isPollingEnabled && !this.pollingTimer.Enabled;

			// Removing a handler that was never attached has no effect. Unregistering first
			// therefore guarantees that repeated activations attach each handler only once.
			this.UnregisterEvents();
			this.RegisterEvents();

			this.pollingTimer.Stop();
			if (this.isPollingEnabled)
			{
				this.pollingTimer.Start();
			}

			if (isRefreshRequired)
			{
				try
				{
					await this.LoadDataAsync();
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}

			if (this.ContextMenuItems.Any())
			{
				return;
			}

			this.CreateContextMenuItems();
		}

		/// <summary>
		/// Called when deactivating.
		/// </summary>
		/// <param name="close">
		/// Inidicates whether this instance will be closed.
		/// </param>
		protected override void OnDeactivate(bool close)
		{
			base.OnDeactivate(close);
			// The menu is rebuilt on the next activation or load, so it is cleared on every
			// deactivation and not only on close.
			this.ContextMenuItems.Clear();

			if (close)
			{
				this.pollingTimer.Stop();
				this.UnregisterEvents();
			}
		}

		/// <summary>
		/// Gets the cached <see cref="JobViewModel" />.
		/// </summary>
		/// <param name="job">The job.</param>
		/// <returns>
		/// Returns the <see cref="JobViewModel" />.
		/// </returns>
		private T GetOrCreateJobViewModel(IJob job)
		{
			// Under concurrent calls GetOrAdd may run the factory more than once, but only one
			// instance is stored and returned for each job id.
			return JobViewModelCache.GetOrAdd(job.Id, a => JobViewModel.Create<T>(job));
		}

		/// <summary>
		/// Determines whether the job(s) can be deleted or not.
		/// </summary>
		/// <param name="obj">not used.</param>
		private bool CanDelete(object obj)
		{
			return this.SelectedJobs.Any();
		}

		/// <summary>
		/// Determines whether the required action can be executed or not.
		/// </summary>
		/// <param name="arg">
		/// The action to execute.
		/// </param>
		/// <returns>Returns true if the action can be executed otherwise false.</returns>
		private bool CanExecuteAction(object arg)
		{
			// A null parameter disables the action. Any non-null value must be a JobAction, or the
			// cast below throws.
			if (arg == null)
			{
				return false;
			}

			var action = (JobAction)arg;
			return this.SelectedJobs.Any(job => job.CanExecuteAction(action));
		}

		/// <summary>
		/// Clears the selection of the list box.
		/// </summary>
		/// <param name="obj">Not used.</param>
		private void ClearSelection(object obj)
		{
			this.SelectedJobs.Clear();
		}

		/// <summary>
		/// Create the context menu items.
		/// </summary>
		private void CreateContextMenuItems()
		{
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.TaskManager_Suspend, "Icons/pause.ico", "Pause", this.ExecuteActionCommand, JobAction.Suspend)));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.TaskManager_Resume, "Icons/play.ico", "Play", this.ExecuteActionCommand, JobAction.Resume)));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.TaskManager_Delete, "Halstrup-Walcher/Icons/delete.ico", "DeleteJob", this.DeleteCommand)));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.TaskManager_Refresh, "Icons/refresh.ico", "Refresh", this.RefreshCommand)));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(ContextMenuItemViewModel.Separator));
			ContextMenuItems.Add(new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel(Properties.Resources.TaskManager_OpenContainingFolder, "Icons/folder_open.ico", "OpenContainingFolder", a => ApplicationCommand.Create("SystemOpenUrls", false), a => this.CreateJobAssetParameters())));
		}

		/// <summary>
		/// Deletes the selected jobs.
		/// </summary>
		private async Task DeleteDataAsync()
		{
			// Ids are copied before the reload, because LoadDataAsync changes Jobs and may change
			// the selection.
			var selectedJobIds = new HashSet<Guid>(from job in this.SelectedJobs select job.JobId);
			// Deletions are sent one by one, synchronously, on the calling thread. A failure here
			// stops the loop and skips the reload.
			selectedJobIds.ForEach(jobId => PendingJobResultObserver.Instance.GetJobClient().DeleteJob(jobId));

			await this.LoadDataAsync();

			lock (this.syncObject)
			{
				// This removal runs after the reload, so deleted jobs that the service still
				// returns are taken out of the list as well.
				this.Jobs.RemoveWhere(job => selectedJobIds.Contains(job.JobId));
			}
		}

		/// <summary>
		/// Executes the given action on the selected jobs.
		/// </summary>
		/// <param name="arg">
		/// The action to execute.
		/// </param>
		private async Task ExecuteAction(object arg)
		{
			var action = (JobAction)arg;
			var observer = PendingJobResultObserver.Instance;
			var jobClient = observer.GetJobClient();
			var jobs = (from j in this.SelectedJobs where j.CanExecuteAction(action) select j).ToList();
			// Only selected jobs that accept the action are sent. Each call runs on the thread
			// pool, and a failure for one job is logged without stopping the rest.
			foreach (var job in jobs)
			{
				try
				{
					await Task.Run(() => job.ExecuteAction(action));
				}
				catch (Exception e)
				{
					Logger.Error(e);
				}
			}

			// The list is reloaded once after all actions are sent, so states shown in the list
			// reflect the service.
			await this.LoadDataAsync();
		}

		/// <summary>
		/// Handles the job created event.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private void OnJobCreated(object sender, JobCreatedEventArgs eventArgs)
		{
			// In self-issued mode, created events are ignored, and new jobs appear only through
			// polling or a refresh.
			if (this.SelfIssuedJobsOnly)
			{
				return;
			}

			lock (this.syncObject)
			{
				// Cheap early exit under the lock, so a known job does not cost a service round
				// trip.
				if (this.Jobs.Any(job => job.JobId == eventArgs.JobId))
				{
					return;
				}
			}

			try
			{
				this.IsServiceAvailable = true;
				// This call runs synchronously on the thread that raised the event. A
				// ServiceUnavailableException from it marks the service as unreachable.
				var j = PendingJobResultObserver.Instance.GetJobClient().GetJob(eventArgs.JobId);
				if (j == null)
				{
					return;
				}

				Execute.DeferOnUIThread(() =>
                                        {
                                            lock (this.syncObject)
                                            {
                                                // The job is checked again on the UI thread, because
                                                // a load may have added it between GetJob and this
                                                // callback.
                                                if (this.Jobs.Any(job => job.JobId == eventArgs.JobId))
                                                {
                                                    return;
                                                }

                                                this.Jobs.Add(this.GetOrCreateJobViewModel(j));
                                            }
                                        });
			}
			catch (ServiceUnavailableException)
			{
				this.IsServiceAvailable = false;
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Handles the job deleted event.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private void OnJobDeleted(object sender, JobDeletedEventArgs eventArgs)
		{
			Execute.DeferOnUIThread(() =>
                                    {
                                        lock (this.syncObject)
                                        {
                                            // The cache entry is dropped too, so a later query
                                            // creates a fresh view model if the id reappears.
                                            this.TryToRemoveJobViewModel(eventArgs.JobId);
                                            this.Jobs.RemoveWhere(job => job.JobId == eventArgs.JobId);
                                        }
                                    });
		}

		/// <summary>
		/// Handles the job enqueued event.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private async void OnJobEnqueued(object sender, EventArgs eventArgs)
		{
			try
			{
				await this.LoadDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Handles the job status changed event.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private void OnJobStatusChanged(object sender, JobStatusChangedEventArgs eventArgs)
		{
			Dictionary<Guid, T> jobDictionary;

			lock (this.syncObject)
			{
				// A snapshot is taken under the lock, so the loop below can run without holding it
				// while Jobs changes on other threads.
				jobDictionary = this.Jobs.ToDictionary(job => job.JobId);
			}

			foreach (var j in eventArgs.Status)
			{
				T job;
				// Status updates for jobs not currently listed are ignored.
				if (!jobDictionary.TryGetValue(j.Key, out job))
				{
					continue;
				}

				// foreach declares j and job per iteration, so each deferred callback updates its
				// own job.
				Execute.DeferOnUIThread(() => { job.UpdateStatus(); });
			}
		}

		/// <summary>
		/// Handles the mvs host settings changed event.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="mvsHostSettings">
		/// Object containing mvs host settings.
		/// </param>
		private async void OnMvsHostSettingsChanged(object sender, MvsHostSettings mvsHostSettings)
		{
			try
			{
				await this.LoadDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Raised when a pending job has been processed.
		/// </summary>
		/// <param name="sender">
		/// Object which raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private async void OnPendingJobDequeued(object sender, PendingJobResultObserver.PendingJobDequeuedEventArgs eventArgs)
		{
			Execute.DeferOnUIThread(() =>
                                    {
                                        lock (this.syncObject)
                                        {
                                            // The dequeued job is removed first. The following
                                            // load lists it again only if the service still
                                            // returns it.
                                            this.Jobs.RemoveWhere(job => eventArgs.JobId == job.JobId);
                                        }
                                    });

			try
			{
				await this.LoadDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Handles the polling timer elapsed event. This refreshes the jobs.
		/// </summary>
		/// <param name="sender">
		/// Object that raised the event.
		/// </param>
		/// <param name="eventArgs">
		/// Object containing event related data.
		/// </param>
		private async void OnPollingTimerElapsed(object sender, ElapsedEventArgs eventArgs)
		{
			// A tick already queued when the timer was disabled is discarded.
			if (!this.pollingTimer.Enabled)
			{
				return;
			}

			try
			{
				// The timer is stopped during the load so that a load slower than the interval
				// does not overlap the next tick. The finally block restarts it even after an
				// error.
				this.pollingTimer.Stop();
				await this.LoadDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
			finally
			{
				this.pollingTimer.Start();
			}
		}

		/// <summary>
		/// Creates the jobs asset parameters for context menu.
		/// </summary>
		/// <returns>Returns the <see cref="T:JobAssetsParameters" />.</returns>
		private object CreateJobAssetParameters()
		{
			var job = this.SelectedJobs.FirstOrDefault();
			// Without a document context, or without a selection, no parameter is produced for
			// opening the folder. Only the first selected job is used.
			if (this.DocumentContext == null)
			{
				return null;
			}

			return job == null ? null : new JobAssetsParameters(this.DocumentContext, job.AssetId, job.JobId);
		}

		/// <summary>
		/// Registers events.
		/// </summary>
		private void RegisterEvents()
		{
			PendingJobResultObserver.Instance.JobStatusChanged += this.OnJobStatusChanged;
			PendingJobResultObserver.Instance.JobEnqueued += this.OnJobEnqueued;
			PendingJobResultObserver.Instance.JobCreated += this.OnJobCreated;
			PendingJobResultObserver.Instance.JobDeleted += this.OnJobDeleted;

			PendingJobResultObserver.Instance.PendingJobDequeued += this.OnPendingJobDequeued;
			PendingJobResultObserver.Instance.MvsHostSettingsChanged += this.OnMvsHostSettingsChanged;
		}

		/// <summary>
		/// Tries to remove the job view model from the cache if it exists and has been removed from the result observer's records.
		/// </summary>
		/// <param name="jobId">
		/// The job id.
		/// </param>
		private void TryToRemoveJobViewModel(Guid jobId)
		{
			T jobViewModel;
			// The removed value is discarded. A missing id is not an error.
			JobViewModelCache.TryRemove(jobId, out jobViewModel);
		}

		/// <summary>
		/// Un-registers events.
		/// </summary>
		private void UnregisterEvents()
		{
			PendingJobResultObserver.Instance.JobStatusChanged -= this.OnJobStatusChanged;
			PendingJobResultObserver.Instance.JobEnqueued -= this.OnJobEnqueued;
			PendingJobResultObserver.Instance.JobCreated -= this.OnJobCreated;
			PendingJobResultObserver.Instance.JobDeleted -= this.OnJobDeleted;

			PendingJobResultObserver.Instance.PendingJobDequeued -= this.OnPendingJobDequeued;
			PendingJobResultObserver.Instance.MvsHostSettingsChanged -= this.OnMvsHostSettingsChanged;
		}

		/// <summary>
		/// Update the view-model representing the job.
		/// </summary>
		/// <param name="job">
		/// The job.
		/// </param>
		private void UpdateJobViewModel(IJob job)
		{
			// The cache always gets a new instance. The list swaps it in only if the job is
			// already displayed.
			JobViewModelCache.AddOrUpdate(job.Id, JobViewModel.Create<T>(job));
			Execute.DeferOnUIThread(() =>
                                    {
                                        T jobViewModel;
                                        JobViewModelCache.TryGetValue(job.Id, out jobViewModel);
                                        if (jobViewModel == null)
                                        {
                                            return;
                                        }

                                        lock (this.syncObject)
                                        {
                                            // A job that is not listed yet is left to the next
                                            // load to add. It is not inserted here.
                                            var jobToDelete = this.Jobs.FirstOrDefault(x => x.JobId == job.Id);
                                            if (jobToDelete == null)
                                            {
                                                return;
                                            }

                                            using (var sink = new BindableCollectionAppender<T>(this.Jobs))
                                            {
                                                sink.Remove(jobToDelete);
                                                sink.Add(jobViewModel);
                                            }
                                        }
                                    });
		}

		/// <summary>
		/// Executes the action given by the command parameter.
		/// </summary>
		/// <param name="obj">
		/// The action to execute.
		/// </param>
		private async void OnExecuteAction(object obj)
		{
			try
			{
				await this.ExecuteAction(obj);
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Deletes the selected jobs.
		/// </summary>
		/// <param name="obj">Not used.</param>
		private async void OnDelete(object obj)
		{
			try
			{
				await this.DeleteDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}

		/// <summary>
		/// Refreshes the list box.
		/// </summary>
		/// <param name="obj">Not used.</param>
		private async void OnRefresh(object obj)
		{
			try
			{
				await this.LoadDataAsync();
			}
			catch (Exception e)
			{
				Logger.Error(e);
			}
		}
	}
}
