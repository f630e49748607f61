/*
 * Lets the user preview one clip shape (plane, slice or box) over the point cloud in a dockable
 * pane and then add it to the active project's clip constraint settings. The constructor wires
 * everything: a project command, pane state changes and event aggregator messages. Picking a
 * method through SelectedMethod or the command runs AddNewClip, which replaces Clips with one new
 * shape and redraws it through ClipPlaneManager. Create commits the created shapes and hides the
 * pane. Cancel, Esc and pane hiding discard them. Project activation and deactivation set and
 * clear Context, which gates CanCreate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;

namespace Alrinor.Sprout.Windows.Components.Scanning.Clipping
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
	/// <summary>Clip Point Cloud Window View Model</summary>
	public sealed class ClipPointCloudWindowViewModel : Screen, IDockableProvider,
		IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>,
		IHandle<EscPressedEventArgs>
	{
		#region Fields

		/// <summary>
		/// Resolved once in the constructor and used on each project activation to look up the
		/// document context.
		/// </summary>
		private readonly IDocumentContextManager documentContextManager;
		/// <summary>
		/// Plain field with no change notification; AddNewClip points it at the newly added shape.
		/// </summary>
		private ClipConstraintViewModel activeClip;
		private readonly BindableCollection<ClipConstraintViewModel> clips = new BindableCollection<ClipConstraintViewModel>();
		private readonly EnumViewModel methods;
		/// <summary>
		/// Set from the activated project and reset to null when the project deactivates.
		/// </summary>
		private IDocumentContext context;
		private List<IViewModeHandler> viewModeHandlers;

		#endregion

		#region Constructors

		public ClipPointCloudWindowViewModel()
		{
			viewModeHandlers = new List<IViewModeHandler>();

			methods =
				new EnumViewModel(
					typeof(PointCloudClippingMethod),
					PointCloudClippingMethod.Plane,
					v => true,
					v => null,
					PointCloudClippingMethodToolTipSelector);

			// The session check runs before any registration or subscription, so a failed
			// construction leaves no handlers attached.
			var sessionManager = SessionManager.Instance;
			var activeSession = sessionManager.ActiveSession;
			if (activeSession == null)
			{
				throw new ActiveSessionRequiredException();
			}

			// The command handler receives its argument as an object; ClipPointCloud ignores
			// anything that is not a ClipPointCloudParameters.
			ProjectCommandEnforcer.CreateAndRegister("4571091", ClipPointCloud);

			DockPaneManagerProvider.Instance.PaneStateChanged += OnPaneStateChanged;
			DisplayName = Resources.ClipPointCloud_Tool;
			DisplayImageKey = "6114";
			viewModeHandlers.Add(new ClipViewModeHandler(this));
			documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;

			var eventAggregator = ServiceProvider.Current.GetExport<IEventAggregator>().Value;
			// Subscribing delivers the three message types this class implements IHandle for.
			eventAggregator.Subscribe(this);
		}

		#endregion

		#region Public Properties

		/// <summary>Gets or sets the ActiveClip.</summary>
		public ClipConstraintViewModel ActiveClip
		{
			get { return activeClip; }
			set { activeClip = value; }
		}

		/// <summary>Gets a value indicating whether to switch back CanCancel.</summary>
		public bool CanCancel
		{
			get { return true; }
		}

		/// <summary>Gets a value indicating whether CanCreate.</summary>
		public bool CanCreate
		{
			// Create dereferences Context, so this guard keeps it from running before a project is
			// activated.
			get { return Context != null; }
		}

		/// <summary>Gets the clip shapes.</summary>
		public BindableCollection<ClipConstraintViewModel> Clips
		{
			get { return clips; }
		}

		/// <summary>Gets the enabled clip shapes.</summary>
		public IEnumerable<ClipConstraintViewModel> EnabledClips
		{
			// Uses the same IsCreated filter that Create applies when it picks shapes to commit.
			get { return Clips.Where(c => c.IsCreated); }
		}

		/// <summary>The initial position of this pane.</summary>
		public DockPosition InitialPosition
		{
			get { return DockPosition.Right; }
		}

		/// <summary>Gets the Clipping Methods.</summary>
		public EnumViewModel Methods
		{
			get { return methods; }
		}

		/// <summary>Gets or sets the SelectedMethod.</summary>
		public EnumValue SelectedMethod
		{
			get { return (EnumValue)methods.SelectedItem; }
			set
			{
				// AddNewClip assigns SelectedMethod back to the same value, so this early return
				// ends that round trip instead of recursing.
				if (methods.SelectedItem == value)
				{
					return;
				}
				methods.SelectedItem = value;
				// If the value differs, this rebuilds Clips. For example, choosing Box clears any
				// plane preview and adds one box shape.
				AddNewClip((PointCloudClippingMethod)value.Value);
				NotifyOfPropertyChange(nameof(Methods));
			}
		}

		internal ClipPlaneManager ClipPlaneManager
		{
			get
			{
				// Resolved on every access and cast with as, so a different manager type yields
				// null.
				var projectDocumentProvider = ServiceProvider.Current.GetExport<IProjectDocumentProvider>().Value;
				return projectDocumentProvider == null ? null : projectDocumentProvider.ClipPlaneManager as ClipPlaneManager;
			}
		}

		internal IDocumentContext Context
		{
			get { return context; }
			private set { context = value; }
		}

		#endregion

		#region Public methods

		/// <summary>Cancel Creation.</summary>
		public void Cancel()
		{
			// With no shapes, Cancel only resets the view mode.
			if (Clips.Any())
			{
				Clips.Clear();

				ClipPlaneManager.ActivePreviewPlanes = null;
				// Selecting None goes through the setter. When None is not already selected, this
				// runs AddNewClip(None), which clears the shapes and switches to Clip mode.
				SelectedMethod = methods.Values.FirstOrDefault(v => (PointCloudClippingMethod)v.Value == PointCloudClippingMethod.None);

				RefreshClips();
			}

			// Runs last so it overrides the Clip mode that the reset above may have set.
			ProjectGraphicalViewModeManager.Instance.SetDefaultMode();
		}

		/// <summary>Creates the clip constraints.</summary>
		public void Create()
		{
			// The query is lazy. It is enumerated by AddRange, so it must run before Clips.Clear
			// or nothing would be committed.
			var shapes = Clips.Where(c => c.IsCreated).Select(c => c.ClipConstraintAdapter.ToClipConstraint());

			var writableSettings = Context.ClipConstraintSettings.GetWritableSettings();
			writableSettings.ClipConstraints.AddRange(shapes);
			// Works on a writable copy and writes it back with Update instead of changing the
			// settings in place.
			Context.ClipConstraintSettings.Update(writableSettings);

			Clips.Clear();

			ClipPlaneManager.ActivePreviewPlanes = null;

			RefreshClips();

			// Hiding the pane may raise the pane state change. Cancel then finds Clips empty and
			// only resets the view mode.
			Execute.BeginOnUIThread(() => { DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ClipPointCloudPaneKey, false, true); });
		}

		/// <summary>
		/// Refreshes the clip drawings from the clip shapes.
		/// </summary>
		public void RefreshClips()
		{
			// Null entries are skipped before the drawings are rebuilt. The preview shapes are
			// then cleared.
			ClipPlaneManager.UpdateClips(Clips.WhereNotNull());
			ClipPlaneManager.ClearPreviewShapes();
		}

		/// <summary>
		/// Does the same discard as Cancel but does not call SetDefaultMode.
		/// </summary>
		void IHandle<EscPressedEventArgs>.Handle(EscPressedEventArgs message)
		{
			if (!Clips.Any())
			{
				return;
			}

			Clips.Clear();

			ClipPlaneManager.ActivePreviewPlanes = null;
			SelectedMethod = methods.Values.FirstOrDefault(v => (PointCloudClippingMethod)v.Value == PointCloudClippingMethod.None);

			RefreshClips();
		}

		void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
		{
			// Clearing Context first makes CanCreate false before the pane closes.
			Context = null;
			Execute.BeginOnUIThread(() => DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ClipPointCloudPaneKey, false, true));
			NotifyOfPropertyChange(nameof(CanCreate));
		}

		void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
		{
			Context = documentContextManager.GetProjectDocumentContext(message.Project);
			NotifyOfPropertyChange(nameof(CanCreate));
		}

		private static string PointCloudClippingMethodToolTipSelector(object arg)
		{
			// Anything that is not the enum, including null, gets no tool tip.
			if (!(arg is PointCloudClippingMethod))
			{
				return null;
			}

			switch ((PointCloudClippingMethod)arg)
			{
				// Return empty string so it shows blank tool tip.  No Tool tip appears if we return null
				case PointCloudClippingMethod.None:
					return string.Empty;
				case PointCloudClippingMethod.Plane:
					return Resources.PointCloudClippingMethod_Plane_ToolTip;
				case PointCloudClippingMethod.Slice:
					return Resources.PointCloudClippingMethod_Slice_ToolTip;
				case PointCloudClippingMethod.Box:
					return Resources.PointCloudClippingMethod_Box_ToolTip;
				default:
					return null;
			}
		}

		private void AddNewClip(PointCloudClippingMethod method)
		{
			// Clip mode is set even for None, so callers that leave it must reset the view mode
			// themselves.
			ProjectGraphicalViewModeManager.Instance.ActiveMode = GraphicalViewMode.Clip;
			Clips.Clear();
			ClipPlaneManager.ActivePreviewPlanes = null;

			// Any method other than None, Plane or Slice falls through to a box.
			if (method != PointCloudClippingMethod.None)
			{
				if (method == PointCloudClippingMethod.Plane)
				{
					Clips.Add(new ClipPlaneConstraintViewModel(this));
				}
				else if (method == PointCloudClippingMethod.Slice)
				{
					Clips.Add(new ClipSliceConstraintViewModel(this));
				}
				else
				{
					Clips.Add(new ClipBoxConstraintViewModel(this));
				}
				ActiveClip = Clips.Last();
			}

			// Keeps the selection in step when the call comes from the command rather than the
			// setter.
			SelectedMethod = Methods.Values.FirstOrDefault(m => (PointCloudClippingMethod)m.Value == method);
			RefreshClips();
		}

		private void ClipPointCloud(object obj)
		{
			var parameters = obj as ClipPointCloudParameters;
			if (parameters == null)
			{
				return;
			}
			// The pane is shown before the shape is built, so the new clip appears in a visible
			// pane.
			DockPaneManagerProvider.Instance.SetPaneVisibility(DockPaneKeys.ClipPointCloudPaneKey, true, true);
			AddNewClip(parameters.ClippingMethod);
		}

		private void OnPaneStateChanged(object sender, EventArgs e)
		{
			var args = e as PaneStateChangedEventArgs;
			if (args == null)
			{
				return;
			}

			if (!string.Equals(args.PaneKey, DockPaneKeys.ClipPointCloudPaneKey))
			{
				return;
			}

			// Closing this pane discards any unsaved shapes.
			if (!args.IsVisible)
			{
				Cancel();
			}
		}

		private void OnRemoveClip(object sender, ExecutedRoutedEventArgs e)
		{
			// The shape to remove arrives as the routed command parameter. Other parameter types
			// are ignored and the event stays unhandled.
			var shape = e.Parameter as ClipConstraintViewModel;
			if (shape == null)
			{
				return;
			}

			Clips.Remove(shape);
			// Clearing ActiveClip here avoids leaving it on a shape that is no longer in Clips.
			if (ActiveClip == shape)
			{
				ActiveClip = null;
			}
			RefreshClips();
			e.Handled = true;
		}
		#endregion
	}
}
