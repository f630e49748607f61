using System;
using System.Windows;

using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components
{
  /// <summary>
  /// Manages setting the selection source to the active IPerspective
  /// </summary>
  [Obsolete("Please use the EventAggregator instead.")]
  public sealed class ActiveProjectSelectionManager :
    IWeakEventListener<Workspace.Session.SessionActivatedEventArgs>,
    IWeakEventListener<Workspace.Project.ProjectActivatedEventArgs>,
    IWeakEventListener<Workspace.Project.ProjectDeactivatingEventArgs>
  {
    #region Private Static Fields

    /// <summary>
    /// Holds reference to <see cref="EmptySelectionManager"/> singleton.
    /// </summary>
    private static readonly EmptySelectionManager EmptySelectionManagerInstanceField =
      new EmptySelectionManager();

    /// <summary>
    /// Holds reference to <see cref="ActiveProjectSelectionManager"/> singleton.
    /// </summary>
    private static readonly Lazy<ActiveProjectSelectionManager> InstanceField =
      new Lazy<ActiveProjectSelectionManager>(() => new ActiveProjectSelectionManager());

    #endregion Private Static Fields

    #region Private Instance Fields

    /// <summary>
    /// Holds current <see cref="ISelectionManager"/> for current active project.
    /// </summary>
    private ISelectionManager selectionManger;

    /// <summary>
    /// Holds event handler for
    /// <see cref="InstanceSelectionChanged"/> event.
    /// </summary>
    private EventHandler<SelectionChangedEventArgs> instanceSelectionChangedEventHandler;

    #endregion Private Instance Fields

    #region Constructor

    /// <summary>
    ///   Prevents a default instance of the <see cref="ActiveProjectSelectionManager"/> class from being created.
    /// </summary>
    private ActiveProjectSelectionManager()
    {
      // Starts on the shared empty manager so Instance is never null before a project has been
      // activated.
      this.selectionManger = EmptySelectionManagerInstanceField;
      // A no-op handler means OnSelectionChanged can invoke the field without a null check, even
      // with no subscribers.
      this.instanceSelectionChangedEventHandler = (s, a) => { };
      // Only hooks into a session that is already active; later sessions are picked up through the
      // SessionActivated listener.
      this.Subscribe();
    }

    #endregion Constructor

    #region Public EventHandlers

    /// <summary>
    /// Notifies subscribers when the selection of the active perspective changed.
    /// </summary>
    public static event EventHandler<SelectionChangedEventArgs> SelectionChanged
    {
      add
      {
        // Touching Value creates the singleton on first subscription, which also subscribes it to
        // the active session.
        InstanceField.Value.InstanceSelectionChanged += value;
      }

      remove
      {
        InstanceField.Value.InstanceSelectionChanged -= value;
      }
    }

    /// <summary>
    ///   Notifies subscribers when the selection of the active project changed.
    /// </summary>
    private event EventHandler<SelectionChangedEventArgs> InstanceSelectionChanged
    {
      add
      {
        // Lock-free add: retries until no other thread has replaced the delegate between the read
        // and the swap.
        EventHandler<SelectionChangedEventArgs> handler =
          this.instanceSelectionChangedEventHandler;

        EventHandler<SelectionChangedEventArgs> comparand = null;

        do
        {
          // Combining delegates makes a new instance, so the swap only succeeds if the field still
          // holds the one that was combined.
          comparand = handler;
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<SelectionChangedEventArgs>>(
            ref this.instanceSelectionChangedEventHandler, comparand + value, comparand);
        }
        while (handler != comparand);
      }

      remove
      {
        // Same compare-and-swap loop as add; removing a handler that was never added leaves the
        // delegate as it was.
        EventHandler<SelectionChangedEventArgs> handler =
          this.instanceSelectionChangedEventHandler;

        EventHandler<SelectionChangedEventArgs> comparand = null;

        do
        {
          comparand = handler;
          handler = System.Threading.Interlocked.CompareExchange<EventHandler<SelectionChangedEventArgs>>(
            ref this.instanceSelectionChangedEventHandler, comparand - value, comparand);
        }
        while (handler != comparand);
      }
    }

    #endregion Public EventHandlers

    #region Public Static Properties

    /// <summary>
    /// Gets instance of <see cref="ISelectionManager"/> which always points
    /// to the active project.
    /// </summary>
    public static ISelectionManager Instance => InstanceField.Value.selectionManger;

    #endregion Public Static Properties

    #region Private Static Methods

    /// <summary>
    /// Called when [selection changed].
    /// </summary>
    private static void OnSelectionChanged(object sender, object e)
    {
      // The cast assumes the project selection manager raises SelectionChangedEventArgs; any other
      // argument type throws InvalidCastException here.
      InstanceField.Value.instanceSelectionChangedEventHandler(
        sender, (SelectionChangedEventArgs)e);
    }

    #endregion Private Static Methods

    #region Private Instance Methods

    /// <summary>
    /// Subscribes to session and its components to receive notification.
    /// </summary>
    private void Subscribe()
    {
      var activeSession = Workspace.Session.SessionManager.Instance.ActiveSession;

      if (activeSession != null)
      {
        // Registers this instance for the session, project-activated and project-deactivating
        // messages through the project manager's aggregator.
        activeSession.ProjectManager.EventAggregator.Subscribe(this);
      }
    }

    #endregion Private Instance Methods

    #region Private Interfaces

    #region IWeakEventListener<SessionActivatedEventArgs> Members

    void IWeakEventListener<Workspace.Session.SessionActivatedEventArgs>.Listen(
      object sender, Workspace.Session.SessionActivatedEventArgs message)
    {
      // A null message throws rather than resubscribing silently.
      if (message != null)
      {
        // Each activated session gets a fresh subscription, so a session activated after
        // construction still reports project changes.
        this.Subscribe();
      }
      else
      {
        throw new ArgumentNullException(nameof(message));
      }
    }

    #endregion IWeakEventListener<SessionActivatedEventArgs> Members

    #region IWeakEventListener<ProjectActivatedEventArgs> Members

    void IWeakEventListener<Workspace.Project.ProjectActivatedEventArgs>.Listen(
      object sender, Workspace.Project.ProjectActivatedEventArgs message)
    {
      // message is not null-checked here; a null message or project fails inside this lookup.
      var context = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value
        .GetProjectDocumentContext(message.Project);

      // From here on, Instance returns the new project's manager.
      this.selectionManger = context.SelectionManager;

      // The previous manager is not unhooked here; the deactivating message is expected to arrive
      // first and do that.
      this.selectionManger.SelectionChanged += OnSelectionChanged;
    }

    #endregion IWeakEventListener<ProjectActivatedEventArgs> Members

    #region IWeakEventListener<ProjectDeactivatingEventArgs> Members

    void IWeakEventListener<Workspace.Project.ProjectDeactivatingEventArgs>.Listen(
      object sender, Workspace.Project.ProjectDeactivatingEventArgs message)
    {
      // The empty manager is skipped because it was never given OnSelectionChanged.
      if (this.selectionManger != null &&
        this.selectionManger != EmptySelectionManagerInstanceField)
      {
        this.selectionManger.SelectionChanged -= OnSelectionChanged;
      }

      // Falls back to the empty manager so callers of Instance never see a stale project's
      // selection once it is closed.
      this.selectionManger = EmptySelectionManagerInstanceField;
    }

    #endregion IWeakEventListener<ProjectDeactivatingEventArgs> Members

    #endregion Private Interfaces

    #region Nested Types

    /// <summary>
    /// Is an empty instance of <see cref="ISelectionManager"/>.
    /// </summary>
    private sealed class EmptySelectionManager :
      ISelectionManager
    {
      #region Private Readonly fields

      /// <summary>
      /// Holds collection of entities that are currently selected
      /// </summary>
      private readonly System.Collections.Generic.IList<Model.IEntity> selectedEntities =
        new System.Collections.Generic.List<Model.IEntity>();

      /// <summary>
      /// Holds a collection of spatial positions that are currently selected
      /// </summary>
      private readonly System.Collections.Generic.IList<Contracts.SelectedItem> selectedItems =
        new System.Collections.Generic.List<Contracts.SelectedItem>();

      /// <summary>
      /// Holds a collection of object references that are currently selected
      /// </summary>
      private readonly System.Collections.Generic.IList<Model.IObjectReference>
        selectedObjectReferences = new System.Collections.Generic.List<Model.IObjectReference>();

      /// <summary>
      /// Holds reference component that performed selection.
      /// </summary>
      private readonly System.WeakReference selectionSource = new System.WeakReference(null);

      #endregion Private Readonly fields

      #region Public Events

      /// <summary>
      /// Occurs before the selection changes.
      /// </summary>
      public event EventHandler<SelectionChangedEventArgs> BeginSelectionChanged = (s, a) => { };

      /// <summary>
      /// Occurs when the selection has changed.
      /// </summary>
      public event EventHandler<SelectionChangedEventArgs> SelectionChanged = (s, a) => { };

      #endregion Public Events

      #region Public Properties

      /// <summary>
      /// Gets a list of <see cref="Model.IEntity"/>
      /// </summary>
      public System.Collections.Generic.IList<Model.IEntity> SelectedEntities => this.selectedEntities;

      /// <summary>
      /// Gets a list of selected <see cref="Contracts.SelectedItem"/>
      /// </summary>
      public System.Collections.Generic.IList<Contracts.SelectedItem> SelectedItems => this.selectedItems;

      /// <summary>
      /// Gets a list of <see cref="Model.IObjectReference"/>
      /// </summary>
      public System.Collections.Generic.IList<Model.IObjectReference> SelectedObjectReferences =>
        this.selectedObjectReferences;

      /// <summary>
      /// Gets reference component that performed a selection.
      /// </summary>
      public System.WeakReference SelectionSource => this.selectionSource;

      #endregion Public Properties

      #region Public Methods and Operators

      /// <summary>
      /// Appends and Removes current selection.
      /// <param name="source">Is the caller of this method</param>
      /// <param name="selectionToAppend">Selection to append.</param>
      /// <param name="selectionToRemove">Selection to remove</param>
      /// </summary>
      public void AppendAndRemoveSelection(
        object source,
        System.Collections.Generic.IEnumerable<Contracts.SelectedItem> selectionToAppend,
        System.Collections.Generic.IEnumerable<Contracts.SelectedItem> selectionToRemove)
      {
      }

      /// <summary>
      /// Clears selection
      /// </summary>
      public void ClearSelection()
      {
      }

      /// <summary>
      /// Return true if the type is in the current seletion
      /// </summary>
      /// <typeparam name="T">Type which should be checked</typeparam>
      /// <returns>True if selected</returns>
      public bool IsTypeSelected<T>()
      {
        // The empty selection never holds anything, so no type is ever selected.
        return false;
      }

      /// <summary>
      /// Removes entities from selection.
      /// </summary>
      /// <param name="entities">Entities to remove.</param>
      public void RemoveFromSelection(System.Collections.Generic.IEnumerable<Model.IEntity> entities)
      {
      }

      /// <summary>
      /// Removes object references from selection.
      /// </summary>
      /// <param name="references">Entities to remove.</param>
      public void RemoveFromSelection(System.Collections.Generic.IEnumerable<Model.IObjectReference> references)
      {
      }

      /// <summary>
      /// Removes selections
      /// </summary>
      /// <param name="selection">Selection to remove</param>
      public void RemoveSelection(System.Collections.Generic.IEnumerable<Contracts.SelectedItem> selection)
      {
      }

      /// <summary>
      /// Submits selection
      /// </summary>
      /// <param name="source">Is the caller of this method</param>
      /// <param name="selection">Selection to submit</param>
      public void Select(object source, Contracts.SelectedItem selection)
      {
      }

      /// <summary>
      /// Extends current selection of perspective to data.
      /// <param name="source">Is the caller of this method</param>
      /// <param name="selection">Selection to append</param>
      /// </summary>
      public void Select(
        object source, System.Collections.Generic.IEnumerable<Contracts.SelectedItem> selection)
      {
      }

      /// <summary>
      /// Clears selection if source matches selection source.
      /// </summary>
      /// <param name="source">Selection source.</param>
      /// <returns>True, if succeeded.</returns>
      public bool TryClearSelectionSource(object source)
      {
        // There is no selection source to match, so nothing is ever cleared.
        return false;
      }

      #endregion Public Methods and Operators

      #region Properties

      /// <summary>
      /// Gets a value indicating whether this instance is empty.
      /// </summary>
      public bool IsEmpty => true;

      /// <summary>
      /// Gets a value indicating whether this instance is multi selection.
      /// </summary>
      public bool IsMultiSelection => false;

      /// <summary>
      /// Gets a value indicating whether this instance is single selection.
      /// </summary>
      /// <value>
      /// <c>true</c> if this instance is single selection; otherwise, <c>false</c>.
      /// </value>
      public bool IsSingleSelection => false;

      #endregion Properties
    }

    #endregion Nested Types
  }
}
