/*
 * A dialog screen that lets the user check inventories and pick a target location, which is either
 * a local folder or a namespace inside a storage used by a non-local inventory. The constructor
 * captures the active session, wraps each inventory in a view model and builds the namespace tree.
 * Each tree node computes its children only on demand, through a PopulateChildren delegate.
 * Storage browsers opened while building the tree are owned by this screen and released on refresh
 * or Dispose. CanConfirm is re-announced whenever an inventory raises PropertyChanged or the
 * selected namespace changes.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Alrinor.Sprout.Windows.Shell.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  public sealed class LocationBrowserViewModel : Screen, IDisposable
  {
    private readonly Session session;
    /// <summary>
    /// One browser per distinct remote storage, opened in RefreshNamespaceList and captured by that
    /// storage's child-node delegates; ReleaseBrowsers disposes and clears them.
    /// </summary>
    private readonly List<IStorageBrowser> browsers;
    private bool disposed;
    private NamespaceViewModel selectedNamespace;
    private System.Collections.Generic.ICollection<InventoryViewModel> inventories;
    private System.Collections.Generic.ICollection<NamespaceViewModel> namespaces;
    private string projectName;

    public LocationBrowserViewModel()
    {
      // Construction fails with ActiveSessionRequiredException when no session is active, so every
      // later member can rely on this field being set.
      this.session = SessionManager.Instance.ActiveSession;
      if (this.session == null)
        throw new ActiveSessionRequiredException();
      this.browsers = new List<IStorageBrowser>();
      this.Namespaces = (System.Collections.Generic.ICollection<NamespaceViewModel>) new List<NamespaceViewModel>();
      this.Inventories = (System.Collections.Generic.ICollection<InventoryViewModel>) this.session.ProjectManager.Inventories.Select<Inventory, InventoryViewModel>((Func<Inventory, InventoryViewModel>) (i => new InventoryViewModel(i))).ToList<InventoryViewModel>();
      // The first inventory starts checked, so only a selectable namespace is still needed for
      // CanConfirm to turn true; with no inventories nothing is checked and CanConfirm stays
      // false.
      if (this.Inventories.FirstOrDefault<InventoryViewModel>() != null)
        this.Inventories.FirstOrDefault<InventoryViewModel>().IsChecked = true;
      // These handlers are removed in OnDeactivate when the screen closes.
      foreach (InventoryViewModel inventoryViewModel in (System.Collections.Generic.IEnumerable<InventoryViewModel>) this.Inventories)
        inventoryViewModel.PropertyChanged += new PropertyChangedEventHandler(this.OnInventoryPropertyChanged);
      this.RefreshNamespaceList();
    }

    /// <summary>
    /// True only when at least one inventory is checked and a namespace marked IsSelectable is
    /// selected; with no selection it is false.
    /// </summary>
    public bool CanConfirm
    {
      get
      {
        if (!this.Inventories.Any<InventoryViewModel>((Func<InventoryViewModel, bool>) (i => i.IsChecked)))
          return false;
        if (this.selectedNamespace != null)
          return this.selectedNamespace.IsSelectable;
        return false;
      }
    }

    public System.Collections.Generic.ICollection<InventoryViewModel> Inventories
    {
      get => this.inventories;
      private set => this.inventories = value;
    }

    public System.Collections.Generic.ICollection<NamespaceViewModel> Namespaces
    {
      get => this.namespaces;
      private set => this.namespaces = value;
    }

    public string ProjectName
    {
      get => this.projectName;
      set => this.projectName = value;
    }

    public NamespaceViewModel SelectedNamespace
    {
      get => this.selectedNamespace;
      set
      {
        this.selectedNamespace = value;
        // CanConfirm depends on the selection, so bound controls must re-read it after each
        // change.
        this.NotifyOfPropertyChange("CanConfirm");
      }
    }

    public void Cancel() => this.CloseScreen(new bool?(false));

    public void Confirm() => this.CloseScreen(new bool?(true));

    /// <summary>
    /// Repeated calls do nothing after the first; afterwards RefreshNamespaceList throws
    /// ObjectDisposedException.
    /// </summary>
    public void Dispose()
    {
      if (this.disposed)
        return;
      this.ReleaseBrowsers();
      this.disposed = true;
    }

    /// <summary>
    /// Rebuilds the roots from scratch: one non-selectable local root listing the logical drives,
    /// then one non-selectable root per distinct storage of the non-local inventories.
    /// </summary>
    public void RefreshNamespaceList()
    {
      this.ThrowIfDisposed();
      NamespaceViewModel namespaceViewModel1 = new NamespaceViewModel();
      namespaceViewModel1.Name = Resources.DisplayNameLocal;
      namespaceViewModel1.IsSelectable = false;
      // Drives are listed only when the local root is expanded, and each drive lists its
      // directories only when it is expanded in turn.
      namespaceViewModel1.PopulateChildren = (Func<List<NamespaceViewModel>>) (() => ((IEnumerable<string>) Directory.GetLogicalDrives()).Select<string, NamespaceViewModel>((Func<string, NamespaceViewModel>) (drive => new NamespaceViewModel()
      {
        Name = drive,
        Path = drive,
        PopulateChildren = (Func<List<NamespaceViewModel>>) (() => this.GetDirectoryNamespaces(drive))
      })).ToList<NamespaceViewModel>());
      NamespaceViewModel namespaceViewModel2 = namespaceViewModel1;
      this.Namespaces.Clear();
      this.Namespaces.Add(namespaceViewModel2);
      IPersistenceProvider persistenceProvider = ServiceProvider.Current.GetExport<IPersistenceProvider>().Value;
      // Distinct uses the references' default equality, so inventories that share one storage
      // reference produce a single root and a single browser.
      IEnumerable<IStorageReference> storageReferences = this.session.ProjectManager.Inventories.Where<Inventory>((Func<Inventory, bool>) (i => !i.IsLocal)).Select<Inventory, IStorageReference>((Func<Inventory, IStorageReference>) (i => (IStorageReference) i.Definition.Storage)).Distinct<IStorageReference>();
      // Old browsers are disposed before new ones are opened, so repeated refreshes do not pile up
      // open browsers.
      this.ReleaseBrowsers();
      string userName = SessionManager.Instance.ActiveSession.Definition.UserName;
      using (System.Collections.Generic.IEnumerator<IStorageReference> enumerator = storageReferences.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          IStorageReference storageReference = enumerator.Current;
          // The browser is kept in the list for later disposal and is also captured by the child
          // delegates, which use it on expansion.
          IStorageBrowser browser = persistenceProvider.GetBrowser(storageReference.ConnectionString);
          this.browsers.Add(browser);
          System.Collections.Generic.ICollection<NamespaceViewModel> namespaceViewModelList = this.Namespaces;
          NamespaceViewModel namespaceViewModel3 = new NamespaceViewModel();
          namespaceViewModel3.Name = storageReference.ConnectionString;
          namespaceViewModel3.Storage = (IStorageReference) storageReference;
          namespaceViewModel3.IsSelectable = false;
          // Every storage root has exactly two fixed children: one whose namespace is built from
          // the user name and one built from null, each listing its sub-namespaces lazily.
          namespaceViewModel3.PopulateChildren = (Func<List<NamespaceViewModel>>) (() => new List<NamespaceViewModel>()
          {
            new NamespaceViewModel()
            {
              Storage = storageReference,
              Name = Resources.DisplayNameNetwork,
              Path = InventoryDefinition.GetNamespace(userName),
              PopulateChildren = (Func<List<NamespaceViewModel>>) (() => this.GetChildNamespaces(InventoryDefinition.GetFullInventoryNamespace(userName), browser, storageReference))
            },
            new NamespaceViewModel()
            {
              Storage = storageReference,
              Name = Resources.DisplayNameLocal,
              Path = InventoryDefinition.GetNamespace((string) null),
              PopulateChildren = (Func<List<NamespaceViewModel>>) (() => this.GetChildNamespaces(InventoryDefinition.GetFullInventoryNamespace((string) null), browser, storageReference))
            }
          });
          NamespaceViewModel namespaceViewModel4 = namespaceViewModel3;
          namespaceViewModelList.Add(namespaceViewModel4);
        }
      }
    }

    /// <summary>
    /// Handlers are detached only when the screen actually closes; a plain deactivation keeps them
    /// attached.
    /// </summary>
    protected override void OnDeactivate(bool close)
    {
      base.OnDeactivate(close);
      if (close)
      {
        foreach (InventoryViewModel inventoryViewModel in (System.Collections.Generic.IEnumerable<InventoryViewModel>) this.Inventories)
          inventoryViewModel.PropertyChanged -= new PropertyChangedEventHandler(this.OnInventoryPropertyChanged);
      }
    }

    private void ReleaseBrowsers()
    {
      if (this.browsers.Count <= 0)
        return;
      // Disposes every browser before emptying the list, so nothing stays tracked after a release.
      this.browsers.ForEach((Action<IStorageBrowser>) (b => b.Dispose()));
      this.browsers.Clear();
    }

    /// <summary>
    /// Asks the browser for the names under parentNamespace; each child's Path is the parent
    /// combined with its name, and its own children are fetched recursively from that combined path
    /// only when requested.
    /// </summary>
    private List<NamespaceViewModel> GetChildNamespaces(
      string parentNamespace,
      IStorageBrowser browser,
      IStorageReference storage)
    {
      return browser.GetChildNamespaces(parentNamespace).Select<string, NamespaceViewModel>((Func<string, NamespaceViewModel>) (n => new NamespaceViewModel()
      {
        Name = n,
        Storage = storage,
        Path = browser.CombineNamespaces(parentNamespace, n),
        PopulateChildren = (Func<List<NamespaceViewModel>>) (() => this.GetChildNamespaces(browser.CombineNamespaces(parentNamespace, n), browser, storage))
      })).ToList<NamespaceViewModel>();
    }

    private void OnInventoryPropertyChanged(object sender, PropertyChangedEventArgs e) => this.NotifyOfPropertyChange("CanConfirm");

    private void ThrowIfDisposed()
    {
      if (this.disposed)
        throw new ObjectDisposedException(this.GetType().FullName);
    }

    /// <summary>
    /// Name is the last path segment, e.g. a directory "C:\Data\Reports" is shown as "Reports" with
    /// that full path.
    /// </summary>
    private NamespaceViewModel CreateDirectoryNamespace(string directory) => new NamespaceViewModel()
    {
      Name = Path.GetFileName(directory),
      Path = directory,
      PopulateChildren = (Func<List<NamespaceViewModel>>) (() => this.GetDirectoryNamespaces(directory))
    };

    /// <summary>
    /// A directory that cannot be read, through denied access or an I/O error, shows no children
    /// instead of failing the tree expansion.
    /// </summary>
    private List<NamespaceViewModel> GetDirectoryNamespaces(string directory)
    {
      try
      {
        return ((IEnumerable<string>) Directory.GetDirectories(directory)).Select<string, NamespaceViewModel>(new Func<string, NamespaceViewModel>(this.CreateDirectoryNamespace)).ToList<NamespaceViewModel>();
      }
      catch (UnauthorizedAccessException)
      {
        return new List<NamespaceViewModel>(0);
      }
      catch (IOException)
      {
        return new List<NamespaceViewModel>(0);
      }
    }
  }
}
