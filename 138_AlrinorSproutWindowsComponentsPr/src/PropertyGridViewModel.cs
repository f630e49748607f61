namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows;
  using System.Windows.Controls;
  using Caliburn.Micro;
  using ComponentModel;
  using Contracts;
  using Controls;
  using Controls.Primitives;
  using Interactivity;
  using Model;
  using Model.Windows;
  using NLog;
  using Operations.Contracts;
  using Properties;
  using Telerik.Windows.Controls;
  using Workspace;
  using Workspace.Session;
  using DockPosition = Alrinor.Sprout.Windows.DockPosition;
  using IDockableProvider = Alrinor.Sprout.Windows.IDockableProvider;
  using LogManager = NLog.LogManager;

  public abstract partial class PropertyGridViewModel : Screen, IDockableProvider, IHandle<ModelChangedEventArgs>, IHandle<GlobalCatalogChangedEventArgs>, IHandle<EscPressedEventArgs>
  {
    #region Fields

    /// <summary>
    /// Upper bound on the number of property grid items.
    /// </summary>
    public const int MaxPropertyGridItems = 20;

    /// <summary>
    /// Template caches are static and concurrent, so they are shared across all panel instances.
    /// </summary>
    private static readonly ConcurrentDictionary<string, DataTemplate> GenericDataTemplate = new ConcurrentDictionary<string, DataTemplate>();
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    private static readonly object SyncRoot = new object();
    private static readonly ConcurrentDictionary<string, DataTemplate> TextBoxDataTemplate = new ConcurrentDictionary<string, DataTemplate>();
    private readonly Dictionary<int, CategoryButton> categoryButtons;
    private readonly Dictionary<string, CategoryFlyout> categoryFlyoutsByHeader;
    private readonly Dictionary<int, CategoryFlyout> categoryFlyoutsByIndex;
    private readonly List<DelegateCommand> createCommands;
    private readonly ResourceDictionary propertyResourceDictionary;
    private PropertyGridFlyout activeFlyout;
    private bool categoryButtonsRefreshRequired;
    private bool flyoutRefreshRequired;
    private bool isConvertObjectMode;
    private bool isCreateObjectMode;
    private GridLength labelColumnWidth;
    private RadPropertyGrid propertyGrid;
    private object selectedExtension;
    private PropertyGridItem selectedItem;
    private IObjectReference selectedReference;

    private readonly Session activeSession;
    private ISproutDomainViewModel currentRootViewModel;
    private ISproutDomainViewModel currentViewModel;
    private IDocumentContext documentContext;

    private readonly BindableCollection<EnhancedFlyout> flyouts;
    private bool isApplyButtonVisible;
    private bool isCancelButtonVisible;
    private readonly BindableCollection<PropertyGridItem> propertyGridItems;

    private IEntityPresenter activePresenter;
    private bool isCreating;

    private readonly List<IEntityPresenter> presenters;
    private readonly Dictionary<string, PropertyFlyout> propertyFlyouts;

    #endregion

    #region Constructors

    protected PropertyGridViewModel(IDocumentContext documentContext)
    {
      this.categoryButtons = new Dictionary<int, CategoryButton>();
      this.categoryFlyoutsByHeader = new Dictionary<string, CategoryFlyout>();
      this.categoryFlyoutsByIndex = new Dictionary<int, CategoryFlyout>();
      this.createCommands = new List<DelegateCommand>();
      var propertyResourceDictionary = new SharedResourceDictionary();
      propertyResourceDictionary.Source = new Uri("/Alrinor.Sprout.Windows.Components.PropertyViewer;component/Resources/ExtendedPropertyTemplates.xaml", UriKind.Relative);
      this.propertyResourceDictionary = propertyResourceDictionary;
      this.labelColumnWidth = new GridLength(125);
      this.flyouts = new BindableCollection<EnhancedFlyout>();
      this.propertyGridItems = new BindableCollection<PropertyGridItem>();
      this.presenters = new List<IEntityPresenter>();
      this.propertyFlyouts = new Dictionary<string, PropertyFlyout>();

      // The session is captured once, at construction, so the view model stays bound to the
      // session that was active at that moment.
      this.activeSession = SessionManager.Instance.ActiveSession;

      // A panel cannot exist without an active session. Construction fails before subscribing to
      // events, so no half-built instance is registered.
      if (ActiveSession == null)
      {
        throw new ActiveSessionRequiredException();
      }

      // The aggregator subscription is made after the session check, so handlers for model,
      // catalog and Esc events are only wired on a valid instance.
      IoC.Get<IEventAggregator>().Subscribe(this);
      this.DocumentContext = documentContext;
      this.IsApplyButtonVisible = false;
      this.IsCancelButtonVisible = false;
#if OTHER_DOMAIN_VERSION
      this.DisplayName = PropertyGridHandler.GraphicalNotVisible;
#endif
    }
    #endregion

    #region Properties

    public Session ActiveSession
    {
      get
      {
        return this.activeSession;
      }
    }

    public string ApplyButtonText
    {
      get
      {
        // Precedence is create mode, then convert mode, then the active presenter's text, then the
        // default Apply caption.
        if (this.IsCreateObjectMode)
        {
          return Resources.PropertyView_Button_CreateObject;
        }

        if (this.IsConvertObjectMode)
        {
          return Resources.PropertyView_Button_ConvertObject;
        }

        if (this.ActivePresenter != null)
        {
          return this.ActivePresenter.ApplyButtonText;
        }

        return Resources.PropertyView_Button_Apply;
      }
    }

    public bool CanApply
    {
      get
      {
        // Apply is disabled while the selected item has a Root, so only items without a Root can
        // be applied.
        if (this.selectedItem != null && this.selectedItem.Root != null)
        {
          return false;
        }

        return true;
      }
    }

    public string CancelButtonText
    {
      get
      {
        if (this.ActivePresenter != null)
        {
          return this.ActivePresenter.CancelButtonText;
        }

        return Resources.PropertyView_Button_Cancel;
      }
    }

    public ISproutDomainViewModel CurrentRootViewModel
    {
      get
      {
        return this.currentRootViewModel;
      }

      internal set
      {
        this.currentRootViewModel = value;
      }
    }

    public ISproutDomainViewModel CurrentViewModel
    {
      get
      {
        return this.currentViewModel;
      }

      set
      {
        this.currentViewModel = value;
      }
    }

    public IDocumentContext DocumentContext
    {
      get
      {
        return this.documentContext;
      }

      internal set
      {
        this.documentContext = value;
      }
    }

    public BindableCollection<EnhancedFlyout> Flyouts
    {
      get
      {
        return this.flyouts;
      }
    }

    public bool HasPropertyGridItems
    {
      get
      {
        if (this.PropertyGridItems.Count > 0)
        {
          return true;
        }

        return false;
      }
    }

    public DockPosition InitialPosition
    {
      get
      {
        return DockPosition.Right;
      }
    }

    public bool IsApplyButtonVisible
    {
      get
      {
        return this.isApplyButtonVisible;
      }

      private set
      {
        this.isApplyButtonVisible = value;
      }
    }

    public bool IsCancelButtonVisible
    {
      get
      {
        return this.isCancelButtonVisible;
      }

      private set
      {
        this.isCancelButtonVisible = value;
      }
    }

    public bool IsConvertObjectMode
    {
      get
      {
        return this.isConvertObjectMode;
      }

      // Both mode setters also notify ApplyButtonText, because its caption depends on these flags.
      protected set
      {
        this.isConvertObjectMode = value;
        this.NotifyOfPropertyChange(nameof(this.IsConvertObjectMode));
        this.NotifyOfPropertyChange(() => this.ApplyButtonText);
      }
    }

    public bool IsCreateObjectMode
    {
      get
      {
        return this.isCreateObjectMode;
      }

      protected set
      {
        this.isCreateObjectMode = value;
        this.NotifyOfPropertyChange(nameof(this.IsCreateObjectMode));
        this.NotifyOfPropertyChange(() => this.ApplyButtonText);
      }
    }

    public RadPropertyGrid PropertyGrid
    {
      get
      {
        return this.propertyGrid;
      }

      set
      {
        this.propertyGrid = value;
        this.NotifyOfPropertyChange(nameof(this.PropertyGrid));
      }
    }

    public BindableCollection<PropertyGridItem> PropertyGridItems
    {
      get
      {
        return this.propertyGridItems;
      }
    }

    public PropertyGridItem SelectedItem
    {
      get
      {
        return this.selectedItem;
      }

      set
      {
        // Re-assigning the current item is a no-op, so the panel is not rebuilt and the item is
        // not cleared.
        if (this.selectedItem == value)
        {
          return;
        }

        if (this.selectedItem != null)
        {
          // The outgoing item is cleared before it is replaced. It is never cleared when the same
          // item is assigned again, which the check above rules out.
          this.selectedItem.Clear();
        }

        this.selectedItem = value;

        // The reference is captured here, and RefreshCurrentProperties later compares against it,
        // so it must follow every change of SelectedItem, including a change to null.
        this.selectedReference = SelectedItem?.ERef;
        this.selectedExtension = null;

        if (this.selectedReference != null)
        {
          var selectionManager = this.SelectionManager;

          SelectedItem item = null;
          if (selectionManager != null)
          {
            item = selectionManager.SelectedItems.FirstOrDefault();
          }

          // The extension is kept only when the first selected item refers to the same object. If
          // the selection manager is absent, the selection is empty or a different object is
          // first, the extension stays null.
          if (item != null && this.selectedReference.Equals(item.ObjectReference))
          {
            this.selectedExtension = item.SelectionExtension;
          }
        }

        // Building the grid, leaving create mode and renaming the panel all run through
        // UpdatePropertyPanel. Assigning any item, including null, therefore ends create mode.
        this.UpdatePropertyPanel(delegate
        {
          UserControl userControl = new UserControl();
#if OTHER_DOMAIN_VERSION
          SetupPropertyGrid(userControl);
#endif
          this.IsCreateObjectMode = false;
          // The panel title is derived from the runtime type name with every "Screen" replaced by
          // a space. For example, "FooScreen" becomes "Foo ".
          this.DisplayName = $"{this.GetType().Name.Replace(nameof(Caliburn.Micro.Screen), " ")}";
        });
      }

    }

    #endregion

    #region Properties

    internal IEntityPresenter ActivePresenter
    {
      get
      {
        return this.activePresenter;
      }

      private set
      {
        this.activePresenter = value;
      }
    }

    internal bool IsCreating
    {
      get
      {
        return this.isCreating;
      }

      set
      {
        this.isCreating = value;
      }
    }

    internal List<IEntityPresenter> Presenters
    {
      get
      {
        return this.presenters;
      }
    }

    internal Dictionary<string, PropertyFlyout> PropertyFlyouts
    {
      get
      {
        return this.propertyFlyouts;
      }
    }

    protected abstract ISelectionManager SelectionManager { get; }

    protected abstract ResourceDictionary UnitAwareControlsDictionary { get; }

    protected IPerspective ActivePerspective
    {
      get
      {
        if (this.DocumentContext == null)
        {
          return null;
        }

        return this.DocumentContext.Perspective;
      }
    }
    #endregion

    protected abstract void EnsurePropertyGridVisible();

    public void Apply()
    {
      this.Apply(false, true);
    }

    public void Apply(bool ignoreValidation, bool ensurePropertyGridVisible = true)
    {
      if (PropertyGrid == null)
      {
        return;
      }

      // The change and completion callbacks passed to the presenter intentionally do nothing here.
      void Changed(IOperation change)
      {
      }

      void Done(IOperation operation)
      {
      }

      // Apply does nothing without a grid or a current view model. The presenter call below also
      // expects ActivePresenter to be set whenever CurrentViewModel is.
      if (this.CurrentViewModel == null)
      {
        return;
      }

      if (ensurePropertyGridVisible)
      {
        this.EnsurePropertyGridVisible();
      }

      this.ActivePresenter.Apply(ignoreValidation, Changed, Done);
    }

    public void Cancel()
    {
      // Both modes are reset together so that ApplyButtonText falls back to the presenter or the
      // default text.
      if (this.IsCreateObjectMode || this.IsConvertObjectMode)
      {
        this.IsCreateObjectMode = false;
        this.IsConvertObjectMode = false;
      }

      // A presenter can veto cancel through CanCancel. When no presenter is active, cancel always
      // reloads the selection.
      if (this.ActivePresenter == null || this.ActivePresenter.CanCancel)
      {
        if (this.SelectionManager != null)
        {
          // Cancel discards edits by rebuilding from the selection manager's current selection.
          // Without a selection manager, the grid is simply emptied.
          this.UpdateEntities(this.SelectionManager.SelectedItems);
        }
        else
        {
          this.SelectedItem = null;
        }
      }

      // Raised unconditionally, because leaving create or convert mode above, or reloading
      // entities, can change the button caption.
      this.NotifyOfPropertyChange(() => this.ApplyButtonText);
    }

    public void RefreshCurrentProperties()
    {
      // The reference is captured before dispatching. The deferred work then reloads properties
      // only if the same object is still selected when it runs. A selection change in between
      // turns it into a no-op.
      var reference = this.selectedReference;
      if (reference == null)
      {
        return;
      }

      // Loading runs later through InvokeService instead of inline, so the caller is not blocked
      // and the current selection is read at execution time.
      Execute.BeginOnUIThread(() =>
      {
        if (this.SelectedItem != null && reference.Equals(this.SelectedItem.ERef))
        {
#if OTHER_DOMAIN_VERSION
          PropertyGridHandler.LoadCompleteProperties(this.SelectedItem.Root, this.SelectedItem.Item as PropertyGroupDescription);
#endif
        }
      });
    }
  }
}
