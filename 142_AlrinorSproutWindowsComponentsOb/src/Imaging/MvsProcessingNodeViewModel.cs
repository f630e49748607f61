using System;
using System.Windows;
using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Tools.TaskManager;
using Alrinor.Sprout.Windows.Components.Tools.TaskManager.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

using NLog;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Imaging
{
	/// <summary>
	/// MVS processing node data object.
	/// </summary>
	/// <typeparam name="T">Type of value</typeparam>
	internal class MvsProcessingNodeViewModel<T> : NodeViewModel<T>, IContainsDetail, IActivate, IDeactivate, INotifyTreeMerged
		where T : class, IBaseViewModel
	{
		private BindableCollection<NodeViewModel> nestedChildrenView;
		private bool isActive;
		private readonly TaskManagerViewModel<JobViewModel> taskManagerViewModel;
		private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();

		/// <inheritdoc />
		public MvsProcessingNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys) : base(id, valueViewModel, dataTemplateKeys)
		{
			// We want a task manager that does not poll and only updates for tasks issued by this node.
			// So the MVS target can only observe tasks which it issued itself.
			taskManagerViewModel = new TaskManagerViewModel<JobViewModel>
			{
				IsPollingEnabled = false,
				SelfIssuedJobsOnly = true
			};
		}

		/// <summary>
		/// Occurs after activation.
		/// </summary>
		public event EventHandler<ActivationEventArgs> Activated;

		/// <summary>
		/// Occurs before deactivation.
		/// </summary>
		public event EventHandler<DeactivationEventArgs> AttemptingDeactivation;

		/// <summary>
		/// Occurs after deactivation.
		/// </summary>
		public event EventHandler<DeactivationEventArgs> Deactivated;

		/// <summary>
		/// Gets a value indicating whether this <see cref="MvsProcessingNodeViewModel{T}" /> is active.
		/// </summary>
		public bool IsActive
		{
			get => isActive;
		    private set => isActive = value;
		}

		/// <summary>
		/// Gets or sets the nested children view.
		/// </summary>
		/// <value>The nested children view.</value>
		public BindableCollection<NodeViewModel> NestedChildrenView
		{
			get => nestedChildrenView;
		    set
		    {
		        if (nestedChildrenView == value)
		        {
		            return;
		        }

		        nestedChildrenView = value;
		        NotifyOfPropertyChange(() => NestedChildrenView);
		    }
		}

		/// <summary>
		/// Gets or sets the height of the row.
		/// </summary>
		/// <value>The height of the row.</value>
		public GridLength RowHeight
		{
			get
			{
				double height = ViewSettingsCache.RowHeight;
				// With the detail panel hidden the row collapses to zero, whatever height is
				// stored.
				if (ShowDetail == false)
				{
					return new GridLength(0);
				}

				// A stored height of 100 stands for "fill the remaining space", so it maps to a
				// star row rather than 100 pixels.
				if (MathPrecision.AlmostEqual(height, 100))
				{
					return new GridLength(1, GridUnitType.Star);
				}

				return new GridLength(height, GridUnitType.Pixel);
			}

			set
			{
				// A star length is stored as 100, the "fill the remaining space" marker; other
				// lengths store their numeric value.
				double height = value.IsStar ? 100 : value.Value;
				if (MathPrecision.AlmostEqual(ViewSettingsCache.RowHeight, height))
				{
					return;
				}

				ViewSettingsCache.RowHeight = height;
				this.NotifyOfPropertyChange(() => RowHeight);
			}
		}

		/// <inheritdoc />
		public bool ShowDetail
		{
			get => this.ViewSettingsCache.ShowDetail;
			set
			{
				if (this.ViewSettingsCache.ShowDetail == value)
				{
					return;
				}

				// The cache is written before the task manager is started, so the RowHeight
				// notification below already sees the new ShowDetail.
				this.ViewSettingsCache.ShowDetail = value;
				if (value == true)
				{
					var taskManagerViewModelLocal = this.TaskManagerViewModel;
					if (taskManagerViewModelLocal != null)
					{
						((IActivate)taskManagerViewModelLocal).Activate();
					}

					// Fire-and-forget load; faults are only logged, so the setter returns before
					// the data arrives.
					TaskManagerViewModel.LoadDataAsync().ContinueWithErrorLogging();
				}
				else
				{
					var taskManagerViewModelLocal = this.TaskManagerViewModel;
					if (taskManagerViewModelLocal != null)
					{
						((IDeactivate)taskManagerViewModelLocal).Deactivate(true);
					}
				}

				this.NotifyOfPropertyChange(() => ShowDetail);
				// RowHeight depends on ShowDetail, so the view must re-read it after every toggle.
				this.NotifyOfPropertyChange(() => RowHeight);
			}
		}

		/// <inheritdoc />
		public bool ShowPreview
		{
			get => this.ViewSettingsCache.ShowPreview;
			set
			{
				if (this.ViewSettingsCache.ShowPreview == value)
				{
					return;
				}

				this.ViewSettingsCache.ShowPreview = value;
				this.NotifyOfPropertyChange(() => ShowPreview);
			}
		}

		/// <inheritdoc />
		public TaskManagerViewModel<JobViewModel> TaskManagerViewModel { get => taskManagerViewModel; }

		/// <inheritdoc />
		public bool TogglePreviewWithoutMultipleDataTemplates { get => false; }

		/// <inheritdoc />
		public ViewSettingsCache ViewSettingsCache { get => MvsProcessingViewSettingsCache.Instance; }

		/// <summary>
		/// Called when the object is activated.
		/// </summary>
		public async void Activate()
		{
			this.IsActive = true;
			// The task manager runs only while the detail panel is visible; a hidden panel leaves
			// it stopped until ShowDetail turns true.
			if (this.ShowDetail)
			{
				if (this.TaskManagerViewModel != null)
				{
					((IActivate)this.TaskManagerViewModel).Activate();
					// Activated is raised only after the first load completes; a failed load is
					// logged and activation still completes.
					try
					{
						await this.TaskManagerViewModel.LoadDataAsync();
					}
					catch (Exception ex)
					{
						Logger.Error(ex, "Loading task manager data failed.");
					}
				}
			}

			var eventHandler = this.Activated;
			if (eventHandler != null)
			{
				eventHandler(this, new ActivationEventArgs());
			}
		}

		/// <summary>
		/// Called when the object is being deactivated.
		/// </summary>
		/// <param name="close">Inidicates whether this instance will be closed.</param>
		public void Deactivate(bool close)
		{
			// The task manager is always stopped with close set to true, whatever close value this
			// node receives.
			this.IsActive = false;

			var eventHandler = this.AttemptingDeactivation;
			if (eventHandler != null)
			{
				eventHandler(this, new DeactivationEventArgs());
			}

			var taskManagerViewModelLocal = this.TaskManagerViewModel;
			if (taskManagerViewModelLocal != null)
			{
				((IDeactivate)taskManagerViewModelLocal).Deactivate(true);
			}

			eventHandler = this.Deactivated;
			if (eventHandler == null)
			{
			    return;
			}

			eventHandler(this, new DeactivationEventArgs());
		}

		/// <inheritdoc />
		public void OnTreeMerged(NodeViewModel nodeViewModel)
		{
			// Keeps the nested children of the merged node; the cast throws if the node is not of
			// the same generic type.
			this.NestedChildrenView = ((MvsProcessingNodeViewModel<T>) nodeViewModel).NestedChildrenView;
		}
	}
}
