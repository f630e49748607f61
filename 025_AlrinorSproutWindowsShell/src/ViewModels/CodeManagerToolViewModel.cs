/*
 * Lists the code tables of a persistence catalog in a tool panel and lets the user create, import,
 * delete and edit them. New, Import and Delete each get an operation from the catalog and pass it
 * to _undoRedo. Its callback rebuilds the shared list, and Import and Delete also save the catalog
 * inside _suppress. Editing opens a modal dialog built from a model, toolbox and view model;
 * accepting saves and applies the catalog, anything else cancels it. The current selection decides
 * whether that dialog opens in create-new or edit mode.
 */
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Workspace;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Tools.Specification;
using Alrinor.Sprout.Windows.UserControls;
using NLog;
using Telerik.Windows.Controls;
using Alrinor.Sprout.Windows.Components.Tools.CodeManager;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Persistence;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
  sealed internal class CodeManagerToolViewModel : ToolsItem
  {
    public CodeManagerToolViewModel()
    {
      // A project change only raises a change notification for CodeTables so bindings re-read it;
      // the list itself is not rebuilt here.
      Digest.Project.Changed += (o, arg) => NotifyOfPropertyChange(() => CodeTables);
      // The catalog is resolved on first use, falling back to a fresh PersistenceCatalog when
      // there is no Digest.
      _persistenceCatalogLazy = new Lazy<IPersistenceCatalog>(() => Digest != null ? Digest.PersistenceCatalog : new PersistenceCatalog()); 
      _codeTablesLazy = new Lazy<BindableCollection<CodeTableInfoViewModel>>(GetProjectCodeTables);
      _codeTablesSelection = new BindableCollection<CodeTableInfoViewModel>();
      // Every selection change recomputes IsCreateNew, which OpenCodeTableManager reads.
      SelectedCodeTables.CollectionChanged += OnSelectedCodeTablesChanged;
      _logger.Info("CodeManagerToolViewModel created.");
    }

    public bool CanCancel
    {
      get { return true; }
    }

    public bool CanDelete
    {
      get { return true; }
    }

    public bool CanImport
    {
      get { return true; }
    }

    public bool CanNew
    {
      get { return true; }
    }

    public IEnumerable<CodeTableInfoViewModel> CodeTables
    {
      get
      {
        return _codeTablesLazy.Value;
      }
    }

    public override string ImageKey
    {
      get { return "CodeTablesUser"; }
    }

    public override string Name
    {
      get { return "Code Manager"; }
    }

    public BindableCollection<CodeTableInfoViewModel> SelectedCodeTables
    {
      get { return _codeTablesSelection; }
    }

    private IPersistenceCatalog Catalog
    {
      get { return _persistenceCatalogLazy.Value; }
    }

    private bool IsCreateNew
    {
      get { return _createNew; }
      set { _createNew = value; }
    }

    private bool HasDigest
    {
      get { return Digest != null; }
    }

    private CodeTableInfoViewModel SelectedCodeTable
    {
      get { return _selectedCodeTable; }
      // The setter moves the Changed subscription from the old table to the new one, so edits to
      // only the current table reach OnCodeTableChanged.
      set
      {
        if (_selectedCodeTable != null)
          _selectedCodeTable.CodeTable.Changed -= OnCodeTableChanged;

        _selectedCodeTable = value;

        if (_selectedCodeTable != null)
          _selectedCodeTable.CodeTable.Changed += OnCodeTableChanged;
      }
    }

    public void Delete()
    {
      // An empty selection creates no operation and logs nothing.
      if (SelectedCodeTables.Count.Equals(0))
        return;

      // This query is deferred and is enumerated again by the log line below.
      IEnumerable<ICodeTable> tables = SelectedCodeTables.Select(p => p.CodeTable);

      IOperation op = Catalog.Remove(tables);

// ReSharper disable ConvertToLambdaExpression
      _undoRedo.Transmit(op, () => { 
        // Inside the undo/redo callback, the list is rebuilt first and the save then runs inside
        // _suppress with the same operation.
        RefreshProjectCodeTables();
        _suppress.Transmit(op, () => Catalog.Save()); 
      });
// ReSharper restore ConvertToLambdaExpression
      _logger.Info("Delete codetables " + String.Join(", ", tables.Select(t => t.Guid).ToArray()));
    }

    public void Import()
    {
      var dialog = new System.Windows.Forms.OpenFileDialog();
      dialog.CheckFileExists = true;
      dialog.CheckPathExists = true;
      dialog.Multiselect = true;
      dialog.DefaultExt = ".con";

      // Cancelling the dialog returns before any operation is created.
      if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
        return;

      // All chosen files go into a single import operation.
      IOperation op = Catalog.Import(dialog.FileNames);

// ReSharper disable ConvertToLambdaExpression
      _undoRedo.Transmit(op, () => { 
        RefreshProjectCodeTables();
        _suppress.Transmit(op, () => Catalog.Save()); 
      });
// ReSharper restore ConvertToLambdaExpression
      _logger.Info("Import codetables from:" + String.Join(", ", dialog.FileNames));
    }

    public void New()
    {
      CodeTable newCodeTable = new CodeTable();
      IOperation op = Catalog.Add(newCodeTable);
      _undoRedo.Transmit(op, 
        operation => { 
          RefreshProjectCodeTables();
          // After the rebuild, the selection is replaced with the view model of the newly added
          // table only.
          var ctvm = CodeTables.SingleOrDefault(p => p.CodeTable.Equals(newCodeTable));
          _codeTablesSelection.Clear();
          _codeTablesSelection.Add(ctvm);
        }
      );
      _logger.Info("Add codetable " + newCodeTable.Guid);
    }

    public void OpenCodeTableManager(object o)
    {
      ICodeTable selectedCodeTable = o as ICodeTable;

      // A null argument or one that is not an ICodeTable is ignored.
      if (selectedCodeTable == null)
        return;

      // CreateNew is chosen when no selected table is predefined, which includes an empty
      // selection; for example, two selected tables with one predefined give Edit.
      CodeManagerModel model = new CodeManagerModel(Digest.PersistenceCatalog, selectedCodeTable, IsCreateNew ? CodeManagerMode.CreateNew : CodeManagerMode.Edit );
      CodeManagerToolbox toolbox = new CodeManagerToolbox(model);
      CodeManagerView codeManagerView = new CodeManagerView();
      CodeManagerViewModel codeManagerViewModel = new CodeManagerViewModel(toolbox, false);
      codeManagerView.ViewModel = codeManagerViewModel;
      codeManagerView.Owner = System.Windows.Application.Current.MainWindow;

      bool? result = codeManagerView.ShowDialog();
      // ShowDialog returns bool?, so only true saves; false or null cancels the catalog's pending
      // changes.
      if (result == true)
      {
        Catalog.Save();
        OnRefreshCodeTable();
      }
      else
      {
        OnCancelCodeTable();
      }

      _logger.Info(model.CodeTable.Guid + " showInDialog=" + result.GetValueOrDefault());
    }

    private CodeTableInfoViewModel TransformToViewModel(Alrinor.Sprout.Dom.Coding.CodeTable ct, BindableCollection<CodeTableInfoViewModel> res)
    {
      CodeTableInfoViewModel ctvm = new CodeTableInfoViewModel(ct);
      ct.IsAvailable(IsCodeTableUsed);

      if (!res.Contains(ctvm))
        res.Add(ctvm);

      return ctvm;

    }

    private void OnActivationChanged(object sender, EventArgs e)
    {
      RefreshItem();
    }

    private void OnCodeTableChanged(object sender, EventArgs e)
    {
      // Metadata is updated before Apply so the applied operation includes it; undoing or redoing
      // it refreshes the current item.
      Catalog.UpdateMetaData(SelectedCodeTable.CodeTable);

      IOperation op = Catalog.Apply();
      Digest.Operations.Transmit(op);
      _undoRedo.Transmit(op, onUndone: OnCtUnDone, onRedone: OnCtRedone);
    }

    private void OnRefreshCodeTable()
    {
      IOperation op = Catalog.Apply();
      Digest.Operations.Transmit(op);
    }

    private void OnCancelCodeTable()
    {
      // The cancel operation goes to _suppress and _undoRedo but, unlike Apply, not to
      // Digest.Operations.
      IOperation op = Catalog.Cancel();
      _suppress.Transmit(op);
      _undoRedo.Transmit(op);
    }

    private void OnCodeTableDataLoaded(object sender, EventArgs e)
    {
      if (SelectedCodeTable == null)
        return;

      if (_codeTablesSelection.Contains(SelectedCodeTable))
      {
        RefreshItem();
        NotifyOfPropertyChange(() => CodeTables);
      }
    }

    private void OnCtUnDone(IOperation op)
    {
      RefreshItem();
    }

    private void OnCtRedone(IOperation op)
    {
      RefreshItem();
    }

    private void OnSelectedCodeTablesChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // True when no selected table is predefined; selecting one predefined table among any others
      // sets it to false.
      IsCreateNew = SelectedCodeTables.Select(p => p.IsPredefined).Contains(true) == false;
    }

    private BindableCollection<CodeTableInfoViewModel> GetProjectCodeTables()
    {
      var res = new BindableCollection<CodeTableInfoViewModel>();
      // With a digest, tables are loaded for the current project; otherwise the parameterless
      // overload is used.
      var codeTables = HasDigest ? Catalog.LoadNodes<ICodeTable>(Digest.Project, false) : Catalog.LoadNodes<ICodeTable>();
      return new BindableCollection<CodeTableInfoViewModel>(codeTables.Select(ct => TransformToViewModel(ct, res))); 
    }

    private ISet<string> GetUsedCodeTableGuids()
    {
      IDigest digest = Digest;

      if (digest != null && digest.Project != null)
      {
        // A result that is not an ISet<string> yields an empty set, and a copy is returned in
        // either case.
        ISet<string> codeTableReferencings = digest.Project.GetAvailalibity(IsCodeTableUsed) as ISet<string>;

        if (codeTableReferencings != null)
          return new HashSet<string>(codeTableReferencings);
      }
      return new HashSet<string>();

    }

    private void RefreshItem()
    {
      if (SelectedCodeTable == null)
        return;

      // A throwaway model, toolbox and view model in Edit mode are built only to run its refresh;
      // none of them is kept.
      var model = new CodeManagerModel(Catalog, SelectedCodeTable.CodeTable, CodeManagerMode.Edit);
      var toolbox = new CodeManagerToolbox(model);
      var viewModel = new CodeManagerViewModel(toolbox, false);
      viewModel.OnRefreshCodeTable();
    }

    private void RefreshProjectCodeTables()
    {
      // Clearing and refilling the same instance keeps the collection that bindings hold. On first
      // use, reading Value builds the list, which is then cleared and loaded again.
      var codeTables = _codeTablesLazy.Value;
      codeTables.Clear();
      codeTables.AddRange(GetProjectCodeTables());
      NotifyOfPropertyChange(() => CodeTables);
    }

    void OnMetadataChanged(IOperation operation, ICodeTable codeTable)
    {
      RefreshItem();
    }    

    #region Constants
    /// <summary>
    /// One static logger is shared by all instances of this class.
    /// </summary>
    private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    #endregion Constants

    #region Fields
    private readonly Lazy<IPersistenceCatalog> _persistenceCatalogLazy;
    private readonly Lazy<BindableCollection<CodeTableInfoViewModel>> _codeTablesLazy;
    private readonly BindableCollection<CodeTableInfoViewModel> _codeTablesSelection;
    private bool _createNew;
    private CodeTableInfoViewModel _selectedCodeTable;

    #endregion Fields
  }
}
