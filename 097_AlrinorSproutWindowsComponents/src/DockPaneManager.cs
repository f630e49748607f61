/*
 * Tracks RadDocking controls, RadPanes and per-pane conductors under string keys, and ties the
 * show, hide and close state of each pane to the Caliburn.Micro lifecycle of the view model it
 * hosts. A RadDocking is registered first; panes are then registered directly or built by
 * ShowToolWindow, which locates a view for a view model, wraps it in a RadPane, binds it and
 * attaches a RadPaneConductor. Panes registered as needing initialization stay hidden and report a
 * null visibility until InitPendingPanes settles their state from the recorded and persisted
 * visibility. Every visibility change is reported through PaneStateChanged, and the dictionaries
 * and sets are shared mutable state, so the public calls are meant for one UI thread.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Styles;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Docking;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components
{
	public class DockPaneManager : Alrinor.Sprout.ComponentModel.Contracts.IDockPaneManager
	{
		/// <summary>
		/// Two-way bridge between one RadPane and its view model: pane activation and deactivation
		/// drive IActivate and IDeactivate, a closing view model hides the pane, and an unloaded
		/// pane asks IGuardClose before it stays closed. The boolean flags below stop each
		/// direction from feeding back into the other.
		/// </summary>
		private sealed class RadPaneConductor : IDisposable
		{
			private RadPane radPane;

			private object viewModel;

			private object viewModelAsActivate;

			private object viewModelAsDeactivate;

			/// <summary>
			/// When true and the view model is IDeactivate, unloading a hidden pane deactivates the
			/// view model with close set.
			/// </summary>
			private readonly bool passDeactivate;

			/// <summary>
			/// Set while the view model's own close is hiding the pane, so the pane's Deactivated
			/// handler does not deactivate the view model a second time.
			/// </summary>
			private bool deactivateFromViewModel;

			/// <summary>
			/// Set while the pane is deactivating the view model, so the resulting view model
			/// Deactivated event does not hide the pane again.
			/// </summary>
			private bool deactivatingFromView;

			/// <summary>
			/// Marks a hide started by this conductor, so the next Unloaded skips the IGuardClose
			/// query once and then resets the flag.
			/// </summary>
			private bool actuallyClosing;

			public RadPaneConductor(object viewModel, RadPane radPane, bool passDeactivate)
			{
				this.passDeactivate = passDeactivate;
				this.radPane = radPane;
				this.viewModel = viewModel;
			}

			/// <summary>
			/// Detaches every handler Initialize or OnDeactivated may have attached, then drops
			/// both references; the conductor cannot be used after this.
			/// </summary>
			public void Dispose()
			{
				radPane.Activated -= OnActivated;
				radPane.Deactivated -= OnDeactivated;
				((FrameworkElement)radPane).Unloaded -= OnUnloaded;
				((FrameworkElement)radPane).Unloaded -= OnRadPaneUnloaded;
				IDeactivate deactivate = viewModel as IDeactivate;
				if (deactivate != null)
				{
					deactivate.Deactivated -= OnDeactivated;
				}
				viewModel = null;
				radPane = null;
			}

			/// <summary>
			/// Safe to call again: each handler is removed before it is added, so repeated calls
			/// from OnActivated never stack subscriptions.
			/// </summary>
			public void Initialize()
			{
				// OneWayToSource pushes the pane's selection into an IsSelected property resolved
				// through the pane's DataContext, never the other way.
				if (viewModel is ISelectable)
				{
					((FrameworkElement)radPane).SetBinding((DependencyProperty)RadTabItem.IsSelectedProperty, (BindingBase)new Binding("IsSelected")
					{
						Mode = BindingMode.OneWayToSource
					});
				}
				viewModelAsActivate = viewModel as IActivate;
				viewModelAsDeactivate = viewModel as IDeactivate;
				if (passDeactivate && viewModelAsDeactivate != null)
				{
					((FrameworkElement)radPane).Unloaded -= OnRadPaneUnloaded;
					((FrameworkElement)radPane).Unloaded += OnRadPaneUnloaded;
				}
				// Activating the view model here closes the reactivation loop started in
				// OnDeactivated, which subscribes OnActivated and relies on this removal.
				object obj = viewModelAsActivate;
				if (obj != null && !((IActivate)obj).IsActive)
				{
					((IActivate)obj).Activate();
					radPane.Activated -= OnActivated;
				}
				if (viewModelAsDeactivate != null)
				{
					radPane.Deactivated -= OnDeactivated;
					radPane.Deactivated += OnDeactivated;
					((IDeactivate)viewModelAsDeactivate).Deactivated -= OnDeactivated;
					((IDeactivate)viewModelAsDeactivate).Deactivated += OnDeactivated;
				}
				if (viewModel is IGuardClose)
				{
					((FrameworkElement)radPane).Unloaded -= OnUnloaded;
					((FrameworkElement)radPane).Unloaded += OnUnloaded;
				}
				// Panes whose content nests its own RadDocking get an active inner pane restored,
				// the mirror of OnDeactivated clearing it; non-element content skips this step.
				if (!(((ContentControl)radPane).Content is FrameworkElement dockingHost))
				{
					return;
				}
				IEnumerable<RadDocking> enumerable = dockingHost.ChildrenOfType<RadDocking>();
				if (enumerable == null)
				{
					return;
				}
				foreach (RadDocking item in enumerable)
				{
					// Only dockings with no active pane are touched; the last selected pane wins,
					// so with panes A and B both selected, B becomes active.
					if (item.ActivePane == null)
					{
						item.ActivePane = item.Panes.LastOrDefault((RadPane x) => ((RadTabItem)x).IsSelected);
						if (item.ActivePane != null)
						{
							item.ActivePane.IsActive = true;
						}
					}
				}
			}

			/// <summary>
			/// Deactivates with close only when the pane is hidden; an unload while the pane is
			/// still visible leaves the view model open.
			/// </summary>
			private void DeactiveViewModel()
			{
				if (radPane.IsHidden)
				{
					(viewModelAsDeactivate as IDeactivate)?.Deactivate(close: true);
				}
			}

			private void OnActivated(object sender, EventArgs e)
			{
				Initialize();
			}

			/// <summary>
			/// Handles the pane losing focus or closing. It clears inner active panes, and unless
			/// the view model itself started the close, deactivates it and waits for the next pane
			/// activation to run Initialize again.
			/// </summary>
			private void OnDeactivated(object sender, EventArgs e)
			{
				radPane.Deactivated -= OnDeactivated;
				FrameworkElement frameworkElement = ((ContentControl)radPane).Content as FrameworkElement;
				if (frameworkElement != null)
				{
					IEnumerable<RadDocking> enumerable = frameworkElement.ChildrenOfType<RadDocking>();
					if (enumerable != null)
					{
						foreach (RadDocking item in enumerable)
						{
							if (item.ActivePane != null)
							{
								((RadPane)item.ActivePane).IsActive = false;
							}
						}
					}
				}
				if (deactivateFromViewModel)
				{
					return;
				}
				// Close is passed as true only when the pane no longer has a logical parent, that
				// is, it has been removed from its group rather than just losing focus.
				IDeactivate value = (IDeactivate)viewModel;
				deactivatingFromView = true;
				value.Deactivate(((FrameworkElement)radPane).Parent == null);
				deactivatingFromView = false;
				radPane.Activated += OnActivated;
			}

			/// <summary>
			/// Handles the view model closing itself: the subscription is dropped once, and the
			/// pane is hidden unless the pane started this deactivation.
			/// </summary>
			private void OnDeactivated(object sender, DeactivationEventArgs e)
			{
				if (e.WasClosed)
				{
					IDeactivate deactivate = viewModel as IDeactivate;
					if (deactivate != null)
					{
						deactivate.Deactivated -= OnDeactivated;
					}
					if (!deactivatingFromView)
					{
						// Hiding is posted to the UI thread; both flags are raised around the
						// IsHidden change so the pane's Deactivated and Unloaded handlers treat it
						// as already decided.
						Execute.OnUIThreadAsync(delegate
						{
							deactivateFromViewModel = true;
							actuallyClosing = true;
							radPane.IsHidden = true;
							actuallyClosing = false;
							deactivateFromViewModel = false;
						});
					}
				}
			}

			/// <summary>
			/// Lets an IGuardClose view model veto a user close after the pane has already
			/// unloaded.
			/// </summary>
			private void OnUnloaded(object sender, RoutedEventArgs e)
			{
				if (actuallyClosing)
				{
					actuallyClosing = false;
					return;
				}
				if (!(viewModel is IGuardClose guardClose))
				{
					return;
				}
				// If CanClose calls back before returning, shouldEnd is already true, runningAsync
				// stays false and nothing further happens. Only a later callback with canClose
				// true hides the pane, raising actuallyClosing so the Unloaded it causes is
				// ignored.
				bool runningAsync = false;
				bool shouldEnd = false;
				guardClose.CanClose(delegate (bool canClose)
				{
					Execute.OnUIThread(delegate
					{
						if (runningAsync && canClose)
						{
							actuallyClosing = true;
							if (radPane != null)
							{
								radPane.IsHidden = true;
							}
						}

						shouldEnd = true;
					});
				});
				if (!shouldEnd)
				{
					runningAsync = true;
				}
			}

			private void OnRadPaneUnloaded(object sender, RoutedEventArgs e)
			{
				DeactiveViewModel();
			}
		}

		/// <summary>
		/// Keyed by docking id; RegisterDocking fills it and both ShowToolWindow overloads read it.
		/// </summary>
		private readonly Dictionary<string, RadDocking> dockings;

		/// <summary>
		/// At most one conductor per pane key; LoadContentAndBind and RegisterPane overwrite the
		/// entry.
		/// </summary>
		private readonly Dictionary<string, RadPaneConductor> paneConductors;

		private readonly Dictionary<string, RadPane> panes;

		/// <summary>
		/// Maps a pane key to a command id that InitPendingPanes runs before applying its own
		/// visibility.
		/// </summary>
		private static readonly Dictionary<string, string> PanesToInitCommandIdMapping;

		/// <summary>
		/// Visibility each pane asked for at registration, before RegisterPane hid it pending
		/// initialization.
		/// </summary>
		private readonly Dictionary<string, bool> initializingPanesRequestedVisibility;

		/// <summary>
		/// Panes whose initialization is done; SilentHidePanes moves them back to pending.
		/// </summary>
		private readonly HashSet<string> initializedPanes;

		/// <summary>
		/// Pending panes; while a key is here, IsVisible reports null for it.
		/// </summary>
		private readonly HashSet<string> panesToInititialize;

		/// <summary>
		/// True only inside the first loop of InitPendingPanes, so commands run there cannot change
		/// pane flags through SetPaneVisibility.
		/// </summary>
		private bool isInitializingPanes;

		public event EventHandler<PaneStateChangedEventArgs> PaneStateChanged;

		internal DockPaneManager()
		{
			dockings = new Dictionary<string, RadDocking>();
			paneConductors = new Dictionary<string, RadPaneConductor>();
			panes = new Dictionary<string, RadPane>();
			initializingPanesRequestedVisibility = new Dictionary<string, bool>();
			initializedPanes = new HashSet<string>();
			panesToInititialize = new HashSet<string>();
			// An empty subscriber lets SetActivePane and SetPaneVisibility invoke the event
			// without a null check.
			PaneStateChanged += delegate
			{
			};
		}

		/// <summary>
		/// Settles every pending pane from its recorded and persisted visibility, then raises
		/// PaneStateChanged for all initialized panes still registered, including those settled by
		/// earlier calls.
		/// </summary>
		public void InitPendingPanes(Func<string, bool?> getLastPaneVisiblityState)
		{
			isInitializingPanes = true;
			// Iterates a copy because settled keys are removed from the set inside the loop.
			foreach (string item in panesToInititialize.ToList())
			{
				if (!panes.TryGetValue(item, out RadPane value))
				{
					continue;
				}
				bool value2;
				// A persisted true makes the pane eligible; a persisted false keeps the flag
				// unchanged and overrides the value. Example: recorded true, persisted false gives
				// flag true and value false, so the pane ends hidden; nothing recorded and
				// persisted false gives flag false, so it stays pending.
				bool flag = initializingPanesRequestedVisibility.TryGetValue(item, out value2);
				if (getLastPaneVisiblityState != null)
				{
					bool? flag2 = getLastPaneVisiblityState(item);
					flag |= (flag2.HasValue ? flag2.GetValueOrDefault() : flag);
					value2 = (flag2 ?? value2);
				}
				// Panes with no known requested visibility stay pending for a later call.
				if (!flag)
				{
					continue;
				}
				bool isHidden = value.IsHidden;
				// The command runs with isInitializingPanes set, so any SetPaneVisibility it makes
				// leaves the pane flags alone.
				if (PanesToInitCommandIdMapping.TryGetValue(item, out var value3))
				{
					CommandProvider.Instance.ExecuteCommand(value3, false);
				}
				// Visibility is applied only when the command did not change IsHidden itself.
				if (value.IsHidden == isHidden)
				{
					// A closable pane with no content is hidden and left pending, so a later
					// ShowToolWindow can finish it.
					if (value.CanUserClose && ((ContentControl)value).Content == null)
					{
						value.IsHidden = true;
						continue;
					}
					value.IsHidden = !value2;
				}
				initializedPanes.Add(item);
				panesToInititialize.Remove(item);
			}
			isInitializingPanes = false;
			foreach (string initializedPane in initializedPanes)
			{
				if (panes.TryGetValue(initializedPane, out var value4))
				{
					OnPaneStateChanged(value4, initializedPane);
				}
			}
		}

		/// <summary>
		/// Returns null for pending or unknown panes, otherwise whether the pane is shown.
		/// </summary>
		public bool? IsVisible(string paneKey)
		{
			EnsureAccess();
			if (panesToInititialize.Contains(paneKey))
			{
				return null;
			}
			panes.TryGetValue(paneKey, out RadPane value);
			if (value == null)
			{
				return null;
			}
			return !value.IsHidden;
		}

		public void RegisterDocking(object obj, string dockingId)
		{
			EnsureAccess();
			// Ignores non-RadDocking objects, empty ids and re-registering the same instance; a
			// different docking under the same id replaces the old one and gets a new items
			// factory.
			if (obj is RadDocking radDocking && !string.IsNullOrEmpty(dockingId) && (!dockings.TryGetValue(dockingId, out var registered) || registered != radDocking))
			{
				dockings[dockingId] = radDocking;
				radDocking.GeneratedItemsFactory = new SproutDockingGeneratedItemsFactory();
			}
		}

		/// <summary>
		/// Adds or replaces the pane under paneId and raises its current state. With
		/// createConductor, the pane content must be a ContentControl whose view model is found
		/// through View.GetModel or its DataContext, or InvalidOperationException is thrown.
		/// </summary>
		public void RegisterPane(object pane, string paneId, bool createConductor, bool needsInitialization = false)
		{
			EnsureAccess();
			RadPane value = pane as RadPane;
			if (value == null || string.IsNullOrEmpty(paneId))
			{
				return;
			}
			value.Unloaded += RadPaneUnloaded;
			panes.AddOrUpdate(paneId, value);
			if (needsInitialization)
			{
				panesToInititialize.Add(paneId);
				// The pane counts as wanted when visible or not user-closable, and only closable
				// panes are hidden until InitPendingPanes runs; a non-closable pane gets IsHidden
				// false.
				initializingPanesRequestedVisibility[paneId] = !value.IsHidden || !value.CanUserClose;
				value.IsHidden = value.CanUserClose;
			}
			else
			{
				panesToInititialize.Remove(paneId);
			}
			OnPaneStateChanged(pane, paneId);
			if (!createConductor)
			{
				return;
			}
			ContentControl obj = value.Content as ContentControl;
			if (obj == null)
			{
				throw new InvalidOperationException();
			}
			// View.GetModel is tried first; the DataContext is the fallback.
			object obj2 = View.GetModel(obj) ?? ((FrameworkElement)obj).DataContext;
			if (obj2 == null)
			{
				throw new InvalidOperationException();
			}
			RadPaneConductor value2 = new RadPaneConductor(obj2, value, passDeactivate: true);
			value2.Initialize();
			paneConductors[paneId] = value2;
		}

		/// <summary>
		/// Succeeds only when the docking and pane are both registered and the pane belongs to that
		/// docking; the pane is then unhidden, selected and made active.
		/// </summary>
		public bool SetActivePane(string dockingId, string paneKey)
		{
			EnsureAccess();
			if (!dockings.TryGetValue(dockingId, out var value))
			{
				return false;
			}
			if (!panes.TryGetValue(paneKey, out RadPane value2))
			{
				return false;
			}
			if (!value.Panes.Contains(value2))
			{
				return false;
			}
			value2.IsHidden = false;
			value2.IsSelected = true;
			value.ActivePane = value2;
			// Unlike OnPaneStateChanged, the sender here is the manager, not the pane.
			PaneStateChanged(this, new PaneStateChangedEventArgs(paneKey, true));
			return true;
		}

		/// <summary>
		/// Shows or hides a registered pane and, with activateScreen, activates or closes the first
		/// view model found among the pane's descendant ContentControls. Unknown keys are ignored
		/// without an event.
		/// </summary>
		public void SetPaneVisibility(string paneKey, bool isVisible, bool activateScreen = true)
		{
			EnsureAccess();
			if (!panes.TryGetValue(paneKey, out RadPane value))
			{
				return;
			}
			if (!isInitializingPanes)
			{
				value.IsHidden = !isVisible;
				value.IsActive = isVisible;
				value.IsSelected = isVisible;
			}
			if (activateScreen)
			{
				// An IActivate data context is preferred; if none exists, the first IDeactivate
				// data context is used for hiding.
				ContentControl frameworkElement = ((IEnumerable<ContentControl>)((DependencyObject)value).ChildrenOfType<ContentControl>()).FirstOrDefault((ContentControl c) => ((FrameworkElement)c).DataContext is IActivate);
				IActivate activate = (IActivate)frameworkElement?.DataContext;
				IDeactivate deactivate;
				if (activate != null)
				{
					deactivate = activate as IDeactivate;
				}
				else
				{
					ContentControl obj2 = ((IEnumerable<ContentControl>)((DependencyObject)value).ChildrenOfType<ContentControl>()).FirstOrDefault((ContentControl c) => ((FrameworkElement)c).DataContext is IDeactivate);
					deactivate = (IDeactivate)((obj2 != null) ? ((FrameworkElement)obj2).DataContext : null);
				}
				// Showing activates only an inactive view model; hiding closes it unless it is an
				// IActivate that is already inactive.
				if (isVisible)
				{
					if (activate != null && !activate.IsActive)
					{
						activate.Activate();
					}
				}
				else if (deactivate != null && (activate == null || activate.IsActive))
				{
					deactivate.Deactivate(true);
				}
			}
			// Raised even while initializing, when the pane flags themselves were not changed.
			PaneStateChanged(this, new PaneStateChangedEventArgs(paneKey, isVisible));
		}

		/// <summary>
		/// Changes only IsHidden: no view model lifecycle calls and no PaneStateChanged.
		/// </summary>
		public void SetSilentPaneVisibility(string paneKey, bool isVisible)
		{
			EnsureAccess();
			if (panes.TryGetValue(paneKey, out RadPane value))
			{
				value.IsHidden = !isVisible;
			}
		}

		/// <summary>
		/// Has three paths: an initialized pane is rebound to the new view model and shown if
		/// hidden; an unknown key gets a new pane in the document host or a new floating group; a
		/// pending pane is moved on screen if needed and rebound. Invalid arguments or an
		/// unregistered docking return silently.
		/// </summary>
		public void ShowToolWindow(object viewModel, string dockingKey, string paneKey, bool passDeactivate, bool isInDocumentHost = true, bool showHeaderIcon = true, IDictionary<string, object> settings = null)
		{
			EnsureAccess();
			if (viewModel == null || string.IsNullOrEmpty(dockingKey) || string.IsNullOrEmpty(paneKey) || !dockings.ContainsKey(dockingKey))
			{
				return;
			}
			RadDocking radDocking = dockings[dockingKey];
			if (radDocking == null)
			{
				return;
			}
			panes.TryGetValue(paneKey, out RadPane value);
			// A non-null result means the pane exists and is not pending.
			bool? flag = IsVisible(paneKey);
			if (flag.HasValue && value != null)
			{
				if (paneConductors.TryGetValue(paneKey, out var value2))
				{
					value2.Dispose();
				}
				LoadContentAndBind(value, viewModel, paneKey, passDeactivate, showHeaderIcon, settings);
				if (!flag.Value)
				{
					SetPaneVisibility(paneKey, isVisible: true);
				}
				return;
			}
			// Serialization tags derived from paneKey name the pane, group and container, and
			// RadPaneUnloaded reads the pane tag back as its key.
			if (value == null)
			{
				bool flag2 = false;
				RadSplitContainer radSplitContainer;
				if (isInDocumentHost)
				{
					radSplitContainer = radDocking.DocumentHost as RadSplitContainer;
					if (radSplitContainer == null)
					{
						radSplitContainer = new RadSplitContainer();
						radDocking.DocumentHost = radSplitContainer;
					}
				}
				else
				{
					// A floating container starts as a 1000 by 600 window centered by
					// GetStartupLocation and is added to the docking only after its pane is in
					// place.
					radSplitContainer = new RadSplitContainer();
					RadDocking.SetSerializationTag(radSplitContainer, paneKey + "ContainerGroup");
					RadDocking.SetFloatingLocation(radSplitContainer, GetStartupLocation(1000.0, 600.0));
					RadDocking.SetFloatingSize(radSplitContainer, new Size(1000.0, 600.0));
					radSplitContainer.InitialPosition = DockState.FloatingDockable;
					flag2 = true;
				}
				RadPaneGroup radPaneGroup = radSplitContainer.Items.OfType<RadPaneGroup>().FirstOrDefault();
				if (radPaneGroup == null)
				{
					radPaneGroup = new RadPaneGroup();
					RadDocking.SetSerializationTag(radPaneGroup, paneKey + "PaneGroup");
					((ItemsControl)radSplitContainer).Items.Add(radPaneGroup);
				}
				value = GetRadPane(viewModel, paneKey, passDeactivate, showHeaderIcon, settings);
				if (string.IsNullOrEmpty(AutomationProperties.GetAutomationId((DependencyObject)value)))
				{
					AutomationProperties.SetAutomationId((DependencyObject)value, "RadPane_" + paneKey);
				}
				RadDocking.SetSerializationTag(value, paneKey);
				((ItemsControl)radPaneGroup).Items.Add(value);
				if (flag2)
				{
					((ItemsControl)radDocking).Items.Add(radSplitContainer);
				}
			}
			else
			{
				// The old conductor is disposed before LoadContentAndBind creates its replacement,
				// so the previous view model is no longer driven by pane events.
				EnsureVisibleFloatingLocation(value, radDocking);
				if (paneConductors.TryGetValue(paneKey, out var value3))
				{
					value3.Dispose();
				}
				LoadContentAndBind(value, viewModel, paneKey, passDeactivate, showHeaderIcon, settings);
			}
			// A pending pane is marked initialized here instead of through InitPendingPanes; any
			// other pane is registered without a conductor, since LoadContentAndBind already made
			// one.
			if (panesToInititialize.Contains(paneKey))
			{
				initializedPanes.Add(paneKey);
				panesToInititialize.Remove(paneKey);
			}
			else
			{
				RegisterPane(value, paneKey, createConductor: false);
			}
			SetPaneVisibility(paneKey, isVisible: true);
		}

		/// <summary>
		/// Adds an unregistered pane for the view model: it is not stored in panes, its conductor
		/// is stored under dockingKey and never passes deactivation on unload.
		/// </summary>
		public void ShowToolWindow(object viewModel, string dockingKey, bool isInDocumentHost = true, bool showHeaderIcon = true, IDictionary<string, object> settings = null)
		{
			EnsureAccess();
			if (viewModel == null || string.IsNullOrEmpty(dockingKey) || !dockings.ContainsKey(dockingKey))
			{
				return;
			}
			RadDocking radDocking = dockings[dockingKey];
			if (radDocking != null)
			{
				RadSplitContainer radSplitContainer;
				if (isInDocumentHost)
				{
					radSplitContainer = radDocking.DocumentHost as RadSplitContainer;
					if (radSplitContainer == null)
					{
						radSplitContainer = new RadSplitContainer();
						radDocking.DocumentHost = radSplitContainer;
					}
				}
				else
				{
					// Unlike the keyed overload, the container is added to the docking before it
					// holds a group, and gets no floating size or location.
					radSplitContainer = new RadSplitContainer();
					((ItemsControl)radDocking).Items.Add(radSplitContainer);
				}
				RadPaneGroup radPaneGroup = radSplitContainer.Items.OfType<RadPaneGroup>().FirstOrDefault();
				if (radPaneGroup == null)
				{
					radPaneGroup = new RadPaneGroup();
					((ItemsControl)radSplitContainer).Items.Add(radPaneGroup);
				}
				RadPane radPane = GetRadPane(viewModel, dockingKey, passDeactivate: false, showHeaderIcon, settings);
				((ItemsControl)radPaneGroup).Items.Add(radPane);
			}
		}

		/// <summary>
		/// Hides every pane without events and moves initialized keys back to pending, so IsVisible
		/// returns null until the next InitPendingPanes.
		/// </summary>
		public void SilentHidePanes()
		{
			EnsureAccess();
			RadPane[] array2 = panes.Values.ToArray();
			for (int j = 0; j < array2.Length; j++)
			{
				RadPane radPane = array2[j];
				radPane.IsActive = false;
				radPane.IsHidden = true;
			}
			string[] array = initializedPanes.ToArray();
			foreach (string item in array)
			{
				panesToInititialize.Add(item);
			}
			initializedPanes.Clear();
		}

		/// <summary>
		/// Drops the pane, its Unloaded handler and its conductor; the key stays in
		/// initializedPanes, where InitPendingPanes skips it because it is no longer in panes.
		/// </summary>
		public void UnregisterPane(string paneId)
		{
			EnsureAccess();
			if (panes.TryGetValue(paneId, out RadPane value))
			{
				panes.Remove(paneId);
				value.Unloaded -= RadPaneUnloaded;
			}
			panesToInititialize.Remove(paneId);
			if (paneConductors.TryGetValue(paneId, out var value2))
			{
				paneConductors.Remove(paneId);
				value2.Dispose();
			}
		}

		/// <summary>
		/// Each setting names a public property of the target; unknown names are skipped, and a
		/// value of the wrong type makes SetValue throw.
		/// </summary>
		private static void ApplySettings(object target, IEnumerable<KeyValuePair<string, object>> settings)
		{
			if (settings == null)
			{
				return;
			}
			Type type = target.GetType();
			foreach (KeyValuePair<string, object> setting in settings)
			{
				type.GetProperty(setting.Key)?.SetValue(target, setting.Value, null);
			}
		}

		/// <summary>
		/// Uses the view as is when it is already a RadPane; otherwise wraps it and marks the
		/// wrapper as generated through View.IsGeneratedProperty.
		/// </summary>
		private static RadPane EnsureRadPane(object view)
		{
			RadPane radPane = view as RadPane;
			if (radPane != null)
			{
				return radPane;
			}
			radPane = new RadPane
			{
				Content = view
			};
			((DependencyObject)radPane).SetValue(View.IsGeneratedProperty, true);
			return radPane;
		}

		/// <summary>
		/// Recenters a floating pane whose stored location lies outside the virtual screen, for
		/// example at X -5000 when the screen starts at 0. Docked panes, positions inside the
		/// bounds and containers not hosted in a ToolWindow are left alone.
		/// </summary>
		private static void EnsureVisibleFloatingLocation(object radPane, object docking)
		{
			RadPaneGroup paneGroup = ((RadPane)radPane).PaneGroup;
			RadSplitContainer radSplitContainer = paneGroup?.ParentContainer;
			if (radSplitContainer == null)
			{
				return;
			}
			if (radSplitContainer.InitialPosition != DockState.FloatingDockable && radSplitContainer.InitialPosition != DockState.FloatingOnly)
			{
				return;
			}
			Point floatingLocation = RadDocking.GetFloatingLocation(radSplitContainer);
			// The bounds are strict, so a location exactly on the left or top edge also counts as
			// off screen.
			if (floatingLocation.X > SystemParameters.VirtualScreenLeft && floatingLocation.X < SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth && floatingLocation.Y > SystemParameters.VirtualScreenTop && floatingLocation.Y < SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight)
			{
				return;
			}
			ToolWindow toolWindow = ((FrameworkElement)radSplitContainer).Parent as ToolWindow;
			if (toolWindow == null)
			{
				return;
			}
			((ItemsControl)docking).Items.Remove(radSplitContainer);
			// The container is removed and detached from its window before being re-added with a
			// centered 1000 by 600 placement.
			toolWindow.Content = null;
			RadDocking.SetFloatingLocation(radSplitContainer, GetStartupLocation(1000.0, 600.0));
			RadDocking.SetFloatingSize(radSplitContainer, new Size(1000.0, 600.0));
			((ItemsControl)docking).Items.Add(radSplitContainer);
		}

		/// <summary>
		/// Centers a width by height box inside the main window, or the work area when there is
		/// none, with the bounds scaled by the TransformFromDevice factor.
		/// </summary>
		private static Point GetStartupLocation(double width, double height)
		{
			Rect rect;
			double num;
			if (System.Windows.Application.Current.MainWindow == null)
			{
				num = 1.0;
				rect = SystemParameters.WorkArea;
			}
			else
			{
				// Without a presentation source the scale falls back to 1.
				double? num2 = PresentationSource.FromVisual(System.Windows.Application.Current.MainWindow)?.CompositionTarget?.TransformFromDevice.M11;
				num = (num2.HasValue ? num2.GetValueOrDefault() : 1.0);
				Window mainWindow = System.Windows.Application.Current.MainWindow;
				rect = new Rect(mainWindow.Left, mainWindow.Top, mainWindow.ActualWidth, mainWindow.ActualHeight);
			}
			// Example at scale 1 with a work area of 0, 0, 1920 by 1040 and a 1000 by 600 box: X
			// is (1920 - 1000) / 2 = 460 and Y is (1040 - 600) / 2 = 220.
			int num3 = (int)System.Math.Floor(rect.Width * num);
			int num4 = (int)System.Math.Floor(rect.Height * num);
			return new Point((double)(num3 - width * num) / 2.0 + rect.Left * num, (double)(num4 - height * num) / 2.0 + rect.Top * num);
		}

		/// <summary>
		/// The serialization tag doubles as the pane key, so panes not tagged with their key report
		/// under a different key.
		/// </summary>
		private void RadPaneUnloaded(object sender, RoutedEventArgs e)
		{
			OnPaneStateChanged(sender, (string)RadDocking.GetSerializationTag((RadPane)sender));
		}

		private void EnsureAccess()
		{
			if (!Dispatcher.CurrentDispatcher.CheckAccess())
			{
				throw new InvalidOperationException("This operation must be executed on the UI thread.");
			}
		}

		/// <summary>
		/// Wraps a located view in a RadPane, then loads fresh content and a conductor through
		/// LoadContentAndBind.
		/// </summary>
		private RadPane GetRadPane(object viewModel, string paneKey, bool passDeactivate, bool showHeaderIcon, IDictionary<string, object> settings = null)
		{
			RadPane result = EnsureRadPane(ViewLocator.LocateForModel(viewModel, null, null));
			this.LoadContentAndBind(result, viewModel, paneKey, passDeactivate, showHeaderIcon, settings);
			return result;
		}

		/// <summary>
		/// Replaces the pane's content and style, closes the view model previously bound to a
		/// visible pane, binds the new one and stores a new conductor under paneKey. Disposing any
		/// earlier conductor is left to the caller.
		/// </summary>
		private void LoadContentAndBind(RadPane radPane, object viewModel, string paneKey, bool passDeactivate, bool showHeaderIcon, IDictionary<string, object> settings = null)
		{
			((ContentControl)radPane).Content = ViewLocator.LocateForModel(viewModel, null, null);
			if (settings != null)
			{
				ApplySettings(radPane, settings);
			}
			// The style is applied only when the style provider knows the name; otherwise the
			// current style stays.
			string text = (showHeaderIcon ? "WindowHeaderStyleWithIcon" : "WindowHeaderStyleWithoutIcon");
			if (ServiceProvider.Current.GetExport<IStyleProvider>().Value.TryGetStyle(text, out var style))
			{
				((FrameworkElement)radPane).Style = style;
			}
			// Only a locally set DataContext counts, so an inherited context is never closed here.
			if (!radPane.IsHidden && ((DependencyObject)radPane).ReadLocalValue(FrameworkElement.DataContextProperty) != DependencyProperty.UnsetValue)
			{
				(((FrameworkElement)radPane).DataContext as IDeactivate)?.Deactivate(close: true);
			}
			ViewModelBinder.Bind(viewModel, (DependencyObject)radPane, null);
			RadPaneConductor radPaneConductor = new RadPaneConductor(viewModel, radPane, passDeactivate);
			radPaneConductor.Initialize();
			paneConductors[paneKey] = radPaneConductor;
		}

		/// <summary>
		/// Ignores senders that are not RadPanes; the reported visibility is the inverse of
		/// IsHidden.
		/// </summary>
		private void OnPaneStateChanged(object sender, string paneKey)
		{
			if (sender is RadPane { IsHidden: var isHidden })
			{
				PaneStateChanged?.Invoke(sender, new PaneStateChangedEventArgs(paneKey, !isHidden));
			}
		}
	}
}
