/*
 * Exposes ribbon state for the image viewer: three window-arrangement flags, whether an image
 * group is active and whether a project is active. The arrangement flags hold no state of their
 * own; each reads and writes the shared ImageGroupViewerViewModel.Instance. After a setter changes
 * that arrangement, it refreshes every binding so the sibling flags re-read it. Refreshes and
 * notifications also come from three outside sources: user settings changes, project activation
 * events from the active session, and the coordinator's group-change event.
 */
using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Imaging.Tools;
using Alrinor.Sprout.Windows.Components.Imaging.Properties;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Imaging.RibbonTab
{
	public sealed class RibbonTabImagingGroupViewViewModel : RibbonGroupViewModel, IWeakEventListener<ProjectPostActivatedEventArgs>, IWeakEventListener, IWeakEventListener<ProjectDeactivatedEventArgs>, IWeakEventListener<ISettingsChangedEventArgs<UserSettings>>
	{
		private readonly IImageObservationCoordinator imageCoordinator;

		private readonly ISettingGovernor<UserSettings> settingsGovernor;

		private bool isProjectActive;

		/// <summary>
		/// Takes the exported coordinator and the user settings governor, and listens to the active group, the
		/// user settings changes and the project activations of the active session.
		/// </summary>
		public RibbonTabImagingGroupViewViewModel()
		{
			// The coordinator handler and the settings subscription are attached here and never
			// detached in this class, so the instance keeps listening for as long as those sources
			// raise events.
			this.imageCoordinator = global::Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IImageObservationCoordinator>().Value;
			this.imageCoordinator.ImageGroupChanged += this.OnImageGroupChanged;
			this.settingsGovernor = SettingGovernor.Get<UserSettings>();
			this.settingsGovernor.EventAggregator.Subscribe(this);
			// When no session is active at construction time, no project events arrive and
			// IsProjectActive stays false.
			SessionManager.Instance.ActiveSession?.ProjectManager.EventAggregator.Subscribe(this);
		}

		/// <summary>
		/// All three flags compare the same arrangement value, so at most one is true. For example,
		/// Quarter gives IsFourStationView true and the other two false.
		/// </summary>
		public bool IsFourStationView
		{
			get
			{
				return ImageGroupViewerViewModel.Instance.WindowArrangement == ImageGroupViewerWindowArrangement.Quarter;
			}
			set
			{
				if (value != (ImageGroupViewerViewModel.Instance.WindowArrangement == ImageGroupViewerWindowArrangement.Quarter))
				{
					ImageGroupViewerViewModel.Instance.WindowArrangement = ImageGroupViewerWindowArrangement.Quarter;
					// Refresh raises change notification for every property, so the two other
					// arrangement flags drop to false in the UI.
					this.Refresh();
				}
			}
		}

		public bool IsImageGroupActive
		{
			get
			{
				// This value is computed, not stored; OnImageGroupChanged is what tells bindings
				// to read it again.
				return this.imageCoordinator.ActiveImageGroup != null;
			}
		}

		public bool IsProjectActive
		{
			get
			{
				return this.isProjectActive;
			}
			set
			{
				// The equality check skips redundant notifications when an activation or
				// deactivation event repeats the current state.
				if (!object.Equals(this.isProjectActive, value))
				{
					this.isProjectActive = value;
					this.NotifyOfPropertyChange("IsProjectActive");
				}
			}
		}

		public bool IsSingleStationView
		{
			get
			{
				return ((ImageGroupViewerViewModel)ImageGroupViewerViewModel.Instance).WindowArrangement == ImageGroupViewerWindowArrangement.SingleWindow;
			}
			set
			{
				if (value != (ImageGroupViewerViewModel.Instance.WindowArrangement == ImageGroupViewerWindowArrangement.SingleWindow))
				{
					ImageGroupViewerViewModel.Instance.WindowArrangement = ImageGroupViewerWindowArrangement.SingleWindow;
					this.Refresh();
				}
			}
		}

		public bool IsTwoStationView
		{
			get
			{
				return ImageGroupViewerViewModel.Instance.WindowArrangement == ImageGroupViewerWindowArrangement.SplitVertically;
			}
			set
			{
				if (value != (ImageGroupViewerViewModel.Instance.WindowArrangement == ImageGroupViewerWindowArrangement.SplitVertically))
				{
					ImageGroupViewerViewModel.Instance.WindowArrangement = ImageGroupViewerWindowArrangement.SplitVertically;
					this.Refresh();
				}
			}
		}

		void global::Alrinor.Sprout.Utility.Events.IWeakEventListener<global::Alrinor.Sprout.Dom.Persistence.Settings.ISettingsChangedEventArgs<global::Alrinor.Sprout.Dom.Persistence.Settings.UserSettings>>.Listen(object sender, ISettingsChangedEventArgs<UserSettings> message)
		{
			// Changes to other user settings are ignored; only a modified arrangement entry
			// triggers a full refresh.
			if (message.ModifiedProperties.Contains("ImageGroupViewerWindowArrangement"))
			{
				base.Refresh();
			}
		}

		void global::Alrinor.Sprout.Utility.Events.IWeakEventListener<global::Alrinor.Sprout.Workspace.Project.ProjectDeactivatedEventArgs>.Listen(object sender, ProjectDeactivatedEventArgs message)
		{
			this.IsProjectActive = false;
		}

		void global::Alrinor.Sprout.Utility.Events.IWeakEventListener<global::Alrinor.Sprout.Workspace.Project.ProjectPostActivatedEventArgs>.Listen(object sender, ProjectPostActivatedEventArgs message)
		{
			this.IsProjectActive = true;
		}

		/// <summary>
		/// The sender and arguments are unused; the handler only prompts bindings to re-evaluate
		/// IsImageGroupActive against the coordinator.
		/// </summary>
		private void OnImageGroupChanged(object s, EventArgs a)
		{
			this.NotifyOfPropertyChange("IsImageGroupActive");
		}
	}
}
