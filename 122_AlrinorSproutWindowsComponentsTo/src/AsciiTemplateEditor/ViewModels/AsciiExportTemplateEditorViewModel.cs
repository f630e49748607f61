using Application = System.Windows.Application;
using LogManager = NLog.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Components.GridConfiguration;
using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Models;
using Alrinor.Sprout.Windows.Components.Tools.Properties;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Cache;
using Alrinor.Sprout.Workspace.Project;
using NLog;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels
{
  public sealed class AsciiExportTemplateEditorViewModel : AsciiTemplateEditorViewModelBase,
                                                           IAsciiExportCommandSetContainer
  {
    public const string DefaultFileExtension = ".txt";

    private static readonly Lazy<List<CheckStateItem<ColumnContentKind>>> ColumnContentKindItems
      = new Lazy<List<CheckStateItem<ColumnContentKind>>>(
        () =>
        Enum.GetValues(typeof (ColumnContentKind))
          .OfType<ColumnContentKind>()
          .Select(item => new CheckStateItem<ColumnContentKind>(item))
          .ToList());

    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// One command set per ColumnContentKind name, all unchecked at first. Keys are the enum names,
    /// which is why callers pass ToString() values.
    /// </summary>
    private readonly Lazy<Dictionary<string, AsciiExportCommandSet>> asciiExportCommandSetField =
      new Lazy<Dictionary<string, AsciiExportCommandSet>>(() => ColumnContentKindItems.Value.ToDictionary(columnContentKindItem => columnContentKindItem.Name,
                                                                                                          columnContentKindItem => new AsciiExportCommandSet
                                                                                                                                     {
                                                                                                                                       Key = columnContentKindItem.Name,
                                                                                                                                       IsChecked = false
                                                                                                                                     }));

    private readonly List<string> columnOrder;
    private readonly DataContext context;
    private readonly CoordinateOrder coordinateOrder;
    private readonly ActiveProjectSettingMediator<ProjectSettings> projectSettingsMediator;
    private readonly IList<AsciiExportTemplate> templates;
    private bool canExportFreeCodes;
    private bool canExportSpecialCode;
    private bool canSetUseExtraSpecialCodeStartOfLineIdentifier;
    private string codeExpression;
    private bool exportFreeCodes;
    private string fileExtension;
    private bool isCodeExpressionFlyoutOpen;
    private PointRoleSelectionKind pointRoleSelection;
    private IList<Item<int>> precisionItems;
    private List<string> proposedFileExtensions;
    private Item<int> selectedPrecisionItem;
    private Item<ColumnContentKind> selectedSortedByColumnContentKindItem;
    private IList<CheckStateItem<ColumnContentKind>> sortedByColumnContentKindItems;
    private string specialCodeFieldSeparator;
    private bool useExtraSpecialCodeStartOfLineIdentifier;
    private int timePrecision;

    public AsciiExportTemplateEditorViewModel(Alrinor.Sprout.Workspace.GlobalPerspective templatePerspective, DataContext context)
      : this(
        EditorMode.Create, null, templatePerspective, context)
    {
    }

    public AsciiExportTemplateEditorViewModel(EditorMode mode, IAsciiExportTemplate template,
                                              Alrinor.Sprout.Workspace.GlobalPerspective templatePerspective, DataContext context)
      : base(mode, template, templatePerspective)
    {
      // A data context is required; null throws.
      this.context = context ?? throw new ArgumentNullException(nameof(context));

      columnOrder = new List<string>();

      projectSettingsMediator = new ActiveProjectSettingMediator<ProjectSettings>(p => p.ProjectSettings);

      // Read once at construction; a later change to the project setting does not reorder this
      // editor.
      coordinateOrder = this.projectSettingsMediator.CurrentSettings.CoordinateSystemSettings.CoordinateOrder;

      // Snapshot of the cached templates at construction.
      templates = ((QueryCache)templatePerspective.QueryCache).AsciiExportTemplates.ToList();

      fileExtension = DefaultFileExtension;

      PointRolesCategories = new BindableCollection<CheckStateItem<PointRoleCategory>>();

      AcceptCodeFlyoutCommand = new DelegateCommand(OnAcceptCodeFlyout);
      CancelCodeFlyoutCommand = new DelegateCommand(OnCancelCodeFlyout);
      SelectColumnsCommand = new DelegateCommand(OnSelectColumns);

      var fileSeparator = new LineworksCodeNameBuilder();
      CodeExpressionFlyoutViewModel = new EditSpecialCodeExpressionFlyoutViewModel(fileSeparator);

      // Precision codes 0, 1 and 2 are stored in the template as TimePrecision.
      TimePrecisions = new List<TimePrecisionViewModel>
                         {
                           new TimePrecisionViewModel(Properties.Resources.AsciiExportSettings_TimePrecisions_DropSubseconds_DisplayName, 0),
                           new TimePrecisionViewModel(Properties.Resources.AsciiExportSettings_TimePrecisions_TruncateSubseconds_DisplayName, 1),
                           new TimePrecisionViewModel(Properties.Resources.AsciiExportSettings_TimePrecisions_RoundToNearestState_DisplayName, 2)
                         };
    }

    public ICommand AcceptCodeFlyoutCommand { get; }

    public Dictionary<string, AsciiExportCommandSet> AsciiExportCommandSet =>
      asciiExportCommandSetField.Value;

    public ICommand CancelCodeFlyoutCommand { get; }

    public bool CanExportFreeCodes
    {
      get => canExportFreeCodes;
      private set
      {
        if (canExportFreeCodes == value) return;
        canExportFreeCodes = value;
        NotifyOfPropertyChange(nameof(CanExportFreeCodes));
      }
    }

    public bool CanExportSpecialCode
    {
      get => canExportSpecialCode;
      set
      {
        if (Equals(canExportSpecialCode, value))
        {
          return;
        }

        canExportSpecialCode = value;
        NotifyOfPropertyChange(nameof(CanExportSpecialCode));
      }
    }

    public bool CanSetUseExtraSpecialCodeStartOfLineIdentifier
    {
      get => canSetUseExtraSpecialCodeStartOfLineIdentifier;
      set
      {
        if (Equals(canSetUseExtraSpecialCodeStartOfLineIdentifier, value))
        {
          return;
        }

        canSetUseExtraSpecialCodeStartOfLineIdentifier = value;
        NotifyOfPropertyChange(nameof(CanSetUseExtraSpecialCodeStartOfLineIdentifier));
      }
    }

    public override bool CanOk
    {
      get
      {
        // At least one checked column is required before the base rules for OK are even consulted.
        if (AsciiExportCommandSet.Any(i => i.Value.IsChecked))
        {
          return base.CanOk;
        }
        return false;
      }
    }

    public string CodeExpression
    {
      get => codeExpression;
      set
      {
        if (Equals(codeExpression, value))
        {
          return;
        }

        codeExpression = value;
        NotifyOfPropertyChange(nameof(CodeExpression));
        LoadPreview();
      }
    }

    public EditSpecialCodeExpressionFlyoutViewModel CodeExpressionFlyoutViewModel { get; }

    public bool ExportColumnHeader { get; set; }

    public bool ExportFreeCodes
    {
      get => exportFreeCodes;

      set
      {
        if (exportFreeCodes == value)
        {
          return;
        }

        exportFreeCodes = value;
        NotifyOfPropertyChange(nameof(ExportFreeCodes));
        LoadPreview();
      }
    }

    public string FileExtension
    {
      get => fileExtension;
      set
      {
        if (fileExtension == value)
        {
          return;
        }
        if (value == null)
        {
          return;
        }
        if (FileUtils.ContainsInvalidFileNameChars(value))
        {
          return;
        }

        // Adds a leading dot when missing, so "csv" becomes ".csv". Null, unchanged values, or
        // values with invalid file-name characters are ignored without notice.
        fileExtension = value.StartsWith(".") ? value : "." + value;
        NotifyOfPropertyChange(nameof(FileExtension));
      }
    }

    public bool IsCodeExpressionFlyoutOpen
    {
      get => isCodeExpressionFlyoutOpen;
      set
      {
        if (isCodeExpressionFlyoutOpen == value)
        {
          return;
        }

        isCodeExpressionFlyoutOpen = value;
        NotifyOfPropertyChange(nameof(IsCodeExpressionFlyoutOpen));
      }
    }

    public BindableCollection<CheckStateItem<PointRoleCategory>> PointRolesCategories { get; }

    public PointRoleSelectionKind PointRoleSelection
    {
      get => pointRoleSelection;
      set
      {
        // There is no equality check, so setting the same value again still resets the category
        // check boxes and refreshes them.
        pointRoleSelection = value;
        PointRoleSelectionViewModel.Value = value;
        OnPointRoleSelectionChanged();
        NotifyOfPropertyChange(nameof(PointRoleSelection));
      }
    }

    public EnumViewModel PointRoleSelectionViewModel { get; private set; }

    public IList<Item<int>> PrecisionItems
    {
      get
      {
        if (precisionItems == null)
        {
          precisionItems = new List<Item<int>>();
          // Six items, 0 to 5 decimals inclusive.
          for (var i = 0; i <= 5; i++)
          {
            precisionItems.Add(new Item<int>(i));
          }
        }

        return precisionItems;
      }
    }

    public IList<string> ProposedFileExtensions
    {
      get
      {
        return proposedFileExtensions ?? (proposedFileExtensions = new List<string>
                         {
                           ".txt",
                           ".tsv",
                           ".grt",
                           ".grp",
                           ".zess",
                           ".csv"
                         });
      }
    }

    public ICommand SelectColumnsCommand { get; }

    public Item<int> SelectedPrecision
    {
      get => selectedPrecisionItem;
      set
      {
        if (selectedPrecisionItem == value)
        {
          return;
        }

        selectedPrecisionItem = value;
        NotifyOfPropertyChange(nameof(SelectedPrecision));
        LoadPreview();
      }
    }

    public Item<ColumnContentKind> SelectedSortedByItem
    {
      get => selectedSortedByColumnContentKindItem;
      set
      {
        if (selectedSortedByColumnContentKindItem == value)
        {
          return;
        }

        selectedSortedByColumnContentKindItem = value;
        // Sorting by point id always turns free codes off. The CanExportFreeCodes update below
        // then enables them only for date/time sorting.
        if (selectedSortedByColumnContentKindItem.Value ==
            ColumnContentKind.PointId)
        {
          ExportFreeCodes = false;
        }

        // Sorting by feature code enables the special-code options and forces the selection to
        // main point roles. Any other sort disables both options.
        if (value.Value.Equals(ColumnContentKind.FeatureCode))
        {
          CanExportSpecialCode = true;
          CanSetUseExtraSpecialCodeStartOfLineIdentifier = true;
          PointRoleSelection = PointRoleSelectionKind.Main;
        }
        else
        {
          CanExportSpecialCode = false;
          CanSetUseExtraSpecialCodeStartOfLineIdentifier = false;
        }

        CanExportFreeCodes = value.Value == ColumnContentKind.DateTime;
        NotifyOfPropertyChange(nameof(SelectedSortedByItem));
        LoadPreview();
      }
    }

    public TimePrecisionViewModel SelectedTimePrecision
    {
      get
      {
        return TimePrecisions.FirstOrDefault(t => t.Precision == timePrecision) ?? TimePrecisions[4];
      }
      set
      {
        if (timePrecision == value.Precision)
        {
          return;
        }
        timePrecision = value.Precision;

        NotifyOfPropertyChange(nameof(SelectedTimePrecision));
        LoadPreview();
      }
    }

    public IList<CheckStateItem<ColumnContentKind>> SortedByItems
    {
      get
      {
        return sortedByColumnContentKindItems ?? (sortedByColumnContentKindItems = new List<CheckStateItem<ColumnContentKind>>
                          {
                            new CheckStateItem<ColumnContentKind>(
                              ColumnContentKind.PointId)
                              {
                                ToolTip = Properties.Resources.AsciiExportSettings_Header_SortBy_PointId_ToolTip
                              },
                            new CheckStateItem<ColumnContentKind>(
                              ColumnContentKind.DateTime)
                              {
                                ToolTip = Properties.Resources.AsciiExportSettings_Header_SortBy_DateTime_ToolTip
                              },
                            new CheckStateItem<ColumnContentKind>(
                              ColumnContentKind.FeatureCode)
                              {
                                ToolTip = Properties.Resources.AsciiExportSettings_Header_SortBy_Feature_ToolTip
                              }
                          });
      }
    }

    public string SpecialCodeFieldSeparator
    {
      get => specialCodeFieldSeparator;
      set
      {
        if (specialCodeFieldSeparator == value)
        {
          return;
        }

        specialCodeFieldSeparator = value;
        NotifyOfPropertyChange(nameof(SpecialCodeFieldSeparator));
        LoadPreview();
      }
    }

    public bool UseExtraSpecialCodeStartOfLineIdentifier
    {
      get => useExtraSpecialCodeStartOfLineIdentifier;
      set
      {
        if (useExtraSpecialCodeStartOfLineIdentifier == value)
        {
          return;
        }

        useExtraSpecialCodeStartOfLineIdentifier = value;
        NotifyOfPropertyChange(nameof(UseExtraSpecialCodeStartOfLineIdentifier));
        LoadPreview();
      }
    }

    public List<TimePrecisionViewModel> TimePrecisions { get; set; }

    private List<string> ColumnOrder
    {
      get
      {
        // The default order is filled in lazily on the first read while the list is empty.
        if (columnOrder == null || columnOrder.Count == 0)
        {
          InitializeDefaultColumnOrder();
        }

        return columnOrder;
      }
      set
      {
        // Clears first. Null or empty leaves the list empty, and the next read restores the
        // default order.
        columnOrder.Clear();
        if (value == null || value.Count == 0)
        {
          return;
        }

        columnOrder.AddRange(value);
      }
    }

    /// <summary>
    /// Only decimal degrees, degrees-minutes-seconds and gon are offered.
    /// </summary>
    public override bool FilterDMSKinds(object o)
    {
      var item = (DMSKind) o;
      switch (item)
      {
        case DMSKind.Degrees:
          return false;
        case DMSKind.DecimalDegrees:
          return true;
        case DMSKind.DegreesMinutes:
          return false;
        case DMSKind.DegreesMinutesSeconds:
          return true;
        case DMSKind.Gon:
          return true;
        default:
          return false;
      }
    }

    public override void Ok()
    {
      var template = CreateAsciiExportTemplate(TemplateName);

      if (template == null)
      {
        return;
      }

      // A template with no column order takes the current preview's column names, so the saved
      // file keeps the order the user saw.
      if (template.ColumnOrder.Count == 0)
      {
        var gridView = GridView;
        var source = gridView != null ? gridView.Table : null;

        if (source != null)
        {
          foreach (DataColumn column in source.Columns)
          {
            template.ColumnOrder.Add(column.ColumnName);
          }
        }
      }

      // Create and import both add a new template; no overwrite check is made here.
      if (Mode == EditorMode.Create || Mode == EditorMode.Import)
      {
        AsciiTemplateEditorModel.AddAsciiTemplate(TemplatePerspective, template, ClearAndClose);
        return;
      }

      if (Mode != EditorMode.Edit)
      {
        return;
      }

      // In edit mode with an unchanged name, an identical template closes without writing. A
      // changed one asks before overwriting.
      if (TemplateName == OrginalTemplate.Name)
      {
        if (DomainObject.AreEqual(OrginalTemplate, template))
        {
          ClearAndClose(OrginalTemplate);
          return;
        }

        var parentOfType = GetView() as UIElement;
        // Falls back to the main window when the view is not inside a window, so the warning
        // always has an owner.
        var window = (parentOfType != null ? parentOfType.ParentOfType<Window>() : null)
                     ?? Application.Current.MainWindow;
        if (TaskDialog.ShowWarning(
          window,
          Properties.Resources.TemplateEditor_ExistingTemplateWillBeOverriden_Title,
          Properties.Resources.TemplateEditor_ExistingTemplateWillBeOverriden_Text,
          string.Empty) ==
            TaskDialogResult.Ok)
        {
          AsciiTemplateEditorModel.UpdateAsciiTemplate(TemplatePerspective, OrginalTemplate,
                                                       template, ClearAndClose);
        }

        return;
      }

      // In edit mode a renamed template is made transient and added as a new one. The original
      // stays as it was.
      template.MakeTransient();
      AsciiTemplateEditorModel.AddAsciiTemplate(TemplatePerspective, template, ClearAndClose);
    }

    public void OnRadGridViewColumnReordered(GridViewColumnEventArgs gridViewColumnEventArgs)
    {
      // Grid columns are ordered by DisplayIndex, which reflects the drag the user just made.
      var view = new List<GridViewColumn>(((GridViewDataControl) gridViewColumnEventArgs.Column.DataControl).Columns);

      var gridViewVisibleColumns = view
        .OrderBy(o => o.DisplayIndex)
        .ToList().ConvertAll(x => x.UniqueName);

      UpdateColumnOrderBasedOnGridView(gridViewVisibleColumns);
      Refresh();
    }

    public void SetAsciiExportCommandSetCheckState(string columnKey, bool state)
    {
      AsciiExportCommandSet commandSet;
      if (this.AsciiExportCommandSet.TryGetValue(columnKey, out commandSet))
      {
        commandSet.IsChecked = state;
      }
    }

    public void ShowCodeExpressionFlyout()
    {
      if (CodeExpressionFlyoutViewModel != null)
      {
        // The flyout is seeded with the current expression each time it opens, so earlier
        // cancelled edits do not show.
        CodeExpressionFlyoutViewModel.Expression = CodeExpression;
        ((IActivate)CodeExpressionFlyoutViewModel).Activate();
      }

      IsCodeExpressionFlyoutOpen = true;
    }

    protected override void LoadPreview()
    {
      if (IgnorePreview)
      {
        return;
      }

      // The preview always uses a template built from the current settings, never the saved one.
      var exportTemplate = CreateAsciiExportTemplate(TemplateName);

      LoadPreview(exportTemplate);
    }

    protected override void OnAttributeInnerSeparatorChanged()
    {
      LoadPreview();
    }

    protected override void OnAttributeSeparatorChanged()
    {
      LoadPreview();
    }

    protected override void OnCoordinateSystemChanged()
    {
      base.OnCoordinateSystemChanged();

      var list = new List<ColumnContentKind>
      {
        ColumnContentKind.Easting,
        ColumnContentKind.Northing,
        ColumnContentKind.Lat,
        ColumnContentKind.Lon,
        ColumnContentKind.X,
        ColumnContentKind.Y,
        ColumnContentKind.Z,
        ColumnContentKind.WGS84_Latitude,
        ColumnContentKind.WGS84_Longitude,
        ColumnContentKind.WGS84_Height,
        ColumnContentKind.WGS84_X,
        ColumnContentKind.WGS84_Y,
        ColumnContentKind.WGS84_Z,
        ColumnContentKind.EastingStdDev,
        ColumnContentKind.NorthingStdDev,
        ColumnContentKind.LatStdDev,
        ColumnContentKind.LonStdDev,
        ColumnContentKind.XStdDev,
        ColumnContentKind.YStdDev,
        ColumnContentKind.ZStdDev,
        ColumnContentKind.WGS84_LatitudeStdDev,
        ColumnContentKind.WGS84_LongitudeStdDev,
        ColumnContentKind.WGS84_HeightStdDev,
        ColumnContentKind.WGS84_XStdDev,
        ColumnContentKind.WGS84_YStdDev,
        ColumnContentKind.WGS84_ZStdDev
      };

      var columnsToShow = new List<ColumnContentKind>();

      // A datum that is neither local nor WGS84, or an unhandled system kind, leaves columnsToShow
      // empty. Every listed coordinate column is then unchecked.
      if (SelectedCRSItem.GeodeticDatumKind == GeodeticDatumKind.Local)
      {
        switch (SelectedCRSItem.CoordinateSystemKind)
        {
          case CoordinateSystemKind.Geocentric:
            {
              columnsToShow.Add(ColumnContentKind.X);
              columnsToShow.Add(ColumnContentKind.Y);
              columnsToShow.Add(ColumnContentKind.Z);
              columnsToShow.Add(ColumnContentKind.XStdDev);
              columnsToShow.Add(ColumnContentKind.YStdDev);
              columnsToShow.Add(ColumnContentKind.ZStdDev);
              break;
            }
          case CoordinateSystemKind.Geographic:
            {
              columnsToShow.Add(ColumnContentKind.Lat);
              columnsToShow.Add(ColumnContentKind.Lon);
              columnsToShow.Add(ColumnContentKind.LatStdDev);
              columnsToShow.Add(ColumnContentKind.LonStdDev);
              break;
            }
          case CoordinateSystemKind.Grid:
            {
              columnsToShow.Add(ColumnContentKind.Easting);
              columnsToShow.Add(ColumnContentKind.Northing);
              columnsToShow.Add(ColumnContentKind.EastingStdDev);
              columnsToShow.Add(ColumnContentKind.NorthingStdDev);
              break;
            }
        }
      }
      else if (SelectedCRSItem.GeodeticDatumKind == GeodeticDatumKind.WGS84)
      {
        var coordinateSystemKind = SelectedCRSItem.CoordinateSystemKind;
        if (coordinateSystemKind == CoordinateSystemKind.Geocentric)
        {
          columnsToShow.Add(ColumnContentKind.WGS84_X);
          columnsToShow.Add(ColumnContentKind.WGS84_Y);
          columnsToShow.Add(ColumnContentKind.WGS84_Z);
          columnsToShow.Add(ColumnContentKind.WGS84_XStdDev);
          columnsToShow.Add(ColumnContentKind.WGS84_YStdDev);
          columnsToShow.Add(ColumnContentKind.WGS84_ZStdDev);
        }
        else if (coordinateSystemKind == CoordinateSystemKind.Geographic)
        {
          columnsToShow.Add(ColumnContentKind.WGS84_Latitude);
          columnsToShow.Add(ColumnContentKind.WGS84_Longitude);
          columnsToShow.Add(ColumnContentKind.WGS84_Height);
          columnsToShow.Add(ColumnContentKind.WGS84_LatitudeStdDev);
          columnsToShow.Add(ColumnContentKind.WGS84_LongitudeStdDev);
          columnsToShow.Add(ColumnContentKind.WGS84_HeightStdDev);
        }
      }

      foreach (var columnContentKind in columnsToShow)
      {
        // Columns for the selected datum and coordinate system are checked. The remaining
        // coordinate columns in the list are unchecked. Columns outside the list keep their state.
        SetAsciiExportCommandSetCheckState(columnContentKind.ToString(), true);
      }

      foreach (var columnContentKind in list.Where(k => !columnsToShow.Contains(k)))
      {
        SetAsciiExportCommandSetCheckState(columnContentKind.ToString(), false);
      }
    }

    protected override void OnDeactivate(bool close)
    {
      // Notification is turned off before clearing, so closing the dialog raises no collection
      // change for the role list.
      PointRolesCategories.IsNotifying = false;
      PointRolesCategories.Clear();
      base.OnDeactivate(close);
    }

    protected override void OnHeightKindChanged()
    {
      base.OnHeightKindChanged();

      // When both height kinds are in the order, their positions are swapped. The height column
      // the user placed therefore keeps its slot when the kind changes.
      var ellipsoidalIndex = columnOrder.IndexOf(ColumnContentKind.EllipsoidalHeight.ToString());
      var orthometricIndex = columnOrder.IndexOf(ColumnContentKind.OrthometricHeight.ToString());
      if (ellipsoidalIndex != -1 && orthometricIndex != -1)
      {
        columnOrder[orthometricIndex] = ColumnContentKind.EllipsoidalHeight.ToString();
        columnOrder[ellipsoidalIndex] = ColumnContentKind.OrthometricHeight.ToString();
      }

      // Exactly one height kind and its standard deviation stay checked, matching the selected
      // kind.
      SetAsciiExportCommandSetCheckState(ColumnContentKind.EllipsoidalHeight.ToString(),
                                         SelectedHeightKind == HeightKind.Ellipsoidal);
      SetAsciiExportCommandSetCheckState(ColumnContentKind.EllipsoidalHeightStdDev.ToString(),
                                         SelectedHeightKind == HeightKind.Ellipsoidal);
      SetAsciiExportCommandSetCheckState(ColumnContentKind.OrthometricHeight.ToString(),
                                         SelectedHeightKind == HeightKind.Orthometric);
      SetAsciiExportCommandSetCheckState(ColumnContentKind.OrthometricHeightStdDev.ToString(),
                                         SelectedHeightKind == HeightKind.Orthometric);
      LoadPreview();
    }

    protected override void OnLinearUnitChanged()
    {
      LoadPreview();
    }

    protected override void UpdateDisplayName()
    {
      // With no file loaded, the header shows an empty file name.
      var fileName = File?.Name ?? string.Empty;

      DisplayName = string.Format(Properties.Resources.DialogHeader_ExportAsciiTemplateEditor, TemplateName, fileName);
    }

    private static string
      PointRoleSelectionToolTipSelector(object arg)
    {
      // Anything that is not a PointRoleSelectionKind, or an unknown value, gets no tooltip.
      if (!(arg is PointRoleSelectionKind))
      {
        return null;
      }
      switch ((PointRoleSelectionKind) arg)
      {
        case PointRoleSelectionKind.All:
          return Properties.Resources
            .AsciiExportSettings_PointRoleSelectionKind_All_ToolTip;
        case PointRoleSelectionKind.Main:
          return Properties.Resources
            .AsciiExportSettings_PointRoleSelectionKind_Main_ToolTip;
        case PointRoleSelectionKind.Manual:
          return Properties.Resources
            .AsciiExportSettings_PointRoleSelectionKind_Manual_ToolTip;
        default:
          return null;
      }
    }

    private static PointRoleSelectionKind GetPointRoleSelection(
      IList<CheckStateItem<PointRoleCategory>> checkStateItems)
    {
      // An empty list counts as All, because All is true for no items.
      if (checkStateItems.All((CheckStateItem<PointRoleCategory> item) => item.IsChecked))
      {
        return PointRoleSelectionKind.All;
      }
      if (checkStateItems.All((CheckStateItem<PointRoleCategory> item) => !item.IsChecked))
      {
        return PointRoleSelectionKind.Main;
      }

      return PointRoleSelectionKind.Manual;
    }

    private void ClearAndClose(IAsciiTemplate result)
    {
      Result = result;
      this.CloseScreen(new bool?(true));
    }

    private AsciiExportTemplate CreateAsciiExportTemplate(string name)
    {
      var columns = new HashSet<string>();
      if (GridView != null && GridView.Count > 0)
      {
        foreach (DataColumn column in GridView.Table.Columns)
        {
          columns.Add(column.ColumnName);
        }
      }

      var originalTemplate = this.OrginalTemplate as AsciiExportTemplate;
      // Starts from a clone of the original template, so properties this editor never sets carry
      // over unchanged. With no original, defaults are used.
      var template = originalTemplate?.Clone<AsciiExportTemplate>() ?? new AsciiExportTemplate();
      template.Name = name;
      template.ExportHeader = this.ExportColumnHeader;
      // Free codes are written only while the sort order allows them, even if the flag was left
      // on.
      template.ExportFreeCodes = this.ExportFreeCodes && this.CanExportFreeCodes;
      template.GeodeticDatumKind = this.SelectedCRSItem.GeodeticDatumKind;
      template.CoordinateSystemKind = this.SelectedCRSItem.CoordinateSystemKind;
      template.HeightKind = this.SelectedHeightKind;
      template.LinearUnit = this.SelectedLinearUnit;
      template.Delimiter = this.ColumnDelimiter;
      template.SpecialCodeExpression = this.CodeExpression;
      template.SpecialCodeDelimiter = this.SpecialCodeFieldSeparator;
      template.UseExtraSpecialCodeStartOfLineIdentifier =
        this.UseExtraSpecialCodeStartOfLineIdentifier;
      // An empty attribute separator falls back to the column delimiter, so the written template
      // always has a separator.
      template.AttributeSeparator = string.IsNullOrEmpty(this.AttributeSeparator)
                                      ? this.ColumnDelimiter
                                      : this.AttributeSeparator;
      // Same fallback as above for the inner attribute separator.
      template.AttributeInnerSeparator = string.IsNullOrEmpty(this.AttributeInnerSeparator)
                                           ? this.ColumnDelimiter
                                           : this.AttributeInnerSeparator;
      template.LinearPrecision = this.SelectedPrecision.Value;
      // Latitude and longitude precision is fixed at 6 and does not follow the selected linear
      // precision.
      template.LatLongPrecision = 6;
      template.TimePrecision = this.timePrecision;
#if OTHER_DOMAIN_VERSION
      template.PointRoles = PointRoleCategoryExtensions.PointRoles(
        this.PointRolesCategories.Where(item => item.IsChecked)
          .Select(item => item.Value)).ToList();
#endif
      template.RowOrder = new List<string>
                            {
                              this.SelectedSortedByItem.Value
                                .ToString()
                            };
      // Reading ColumnOrder fills in the default order first if it is still empty.
      template.ColumnOrder = ColumnOrder;
      template.DmsKind = SelectedDMSKind;
      // Only DecimalDegrees maps to the Degree unit. Every other selected kind is stored with
      // DegreeMinuteSecond.
      template.LatLongUnit = SelectedDMSKind == DMSKind.DecimalDegrees
                               ? AngularUnit.Degree
                               : AngularUnit.DegreesMinutesSeconds;
      // Only checked columns are exported. While the preview has columns, a checked key is kept
      // only if the preview also has it. With an empty or missing preview, every checked key is
      // kept.
      template.AsciiItems = AsciiExportCommandSet.Values
        .Where(commandSet => commandSet.IsChecked)
        .Select(commandSet => commandSet.Key)
        .Where(item => columns.Count == 0 || columns.Contains(item))
        .ToList();
      template.DefaultFileExtension = fileExtension;
      template.ExportCultureName =
        (string)SelectedDecimalSeparator.Value;

      return template;
    }

    private void InitializeDefaultColumnOrder()
    {
      columnOrder.Add(ColumnContentKind.PointId.ToString());
      columnOrder.Add(ColumnContentKind.PointRoleAbbreviation.ToString());
      columnOrder.Add(ColumnContentKind.X.ToString());
      columnOrder.Add(ColumnContentKind.Y.ToString());
      columnOrder.Add(ColumnContentKind.Z.ToString());
      columnOrder.Add(ColumnContentKind.Lat.ToString());
      columnOrder.Add(ColumnContentKind.Lon.ToString());

      // The coordinate-order project setting decides whether easting or northing comes first. The
      // same rule is used for the differences and standard deviations below.
      if (coordinateOrder == CoordinateOrder.EastingNorthing)
      {
        columnOrder.Add(ColumnContentKind.Easting.ToString());
        columnOrder.Add(ColumnContentKind.Northing.ToString());
      }
      else
      {
        columnOrder.Add(ColumnContentKind.Northing.ToString());
        columnOrder.Add(ColumnContentKind.Easting.ToString());
      }

      columnOrder.Add(ColumnContentKind.WGS84_X.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_Y.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_Z.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_Latitude.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_Longitude.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_Height.ToString());
      columnOrder.Add(ColumnContentKind.EllipsoidalHeight.ToString());
      columnOrder.Add(ColumnContentKind.OrthometricHeight.ToString());
      columnOrder.Add(ColumnContentKind.Height.ToString());
      columnOrder.Add(ColumnContentKind.GeoidSeparation.ToString());

      if (coordinateOrder == CoordinateOrder.EastingNorthing)
      {
        columnOrder.Add(ColumnContentKind.EastWestDifferenceFromPrevious.ToString());
        columnOrder.Add(ColumnContentKind.NorthSouthDifferenceFromPrevious.ToString());
      }
      else
      {
        columnOrder.Add(ColumnContentKind.NorthSouthDifferenceFromPrevious.ToString());
        columnOrder.Add(ColumnContentKind.EastWestDifferenceFromPrevious.ToString());
      }

      columnOrder.Add(ColumnContentKind.DateTime.ToString());
      columnOrder.Add(ColumnContentKind.QualityCode.ToString());
      columnOrder.Add(ColumnContentKind.AttributeStore.ToString());
      columnOrder.Add(ColumnContentKind.Line.ToString());
      columnOrder.Add(ColumnContentKind.Antennaheight.ToString());
      columnOrder.Add(ColumnContentKind.ReflectorName.ToString());
      columnOrder.Add(ColumnContentKind.ReflectorHeightAboveMark.ToString());
      columnOrder.Add(ColumnContentKind.ReflectorHeightAboveGround.ToString());
      columnOrder.Add(ColumnContentKind.DeviceName.ToString());
      columnOrder.Add(ColumnContentKind.DeviceType.ToString());
      columnOrder.Add(ColumnContentKind.Rotation.ToString());
      columnOrder.Add(ColumnContentKind.SlopeDistance.ToString());
      columnOrder.Add(ColumnContentKind.HorizontalAngle.ToString());
      columnOrder.Add(ColumnContentKind.VerticalAngle.ToString());
      columnOrder.Add(ColumnContentKind.ControlPointName.ToString());
      columnOrder.Add(ColumnContentKind.ControlPointClass.ToString());
      columnOrder.Add(ColumnContentKind.QualityIndex.ToString());
      columnOrder.Add(ColumnContentKind.XStdDev.ToString());
      columnOrder.Add(ColumnContentKind.YStdDev.ToString());
      columnOrder.Add(ColumnContentKind.ZStdDev.ToString());

      if (coordinateOrder == CoordinateOrder.EastingNorthing)
      {
        columnOrder.Add(ColumnContentKind.EastingStdDev.ToString());
        columnOrder.Add(ColumnContentKind.NorthingStdDev.ToString());
      }
      else
      {
        columnOrder.Add(ColumnContentKind.NorthingStdDev.ToString());
        columnOrder.Add(ColumnContentKind.EastingStdDev.ToString());
      }

      columnOrder.Add(ColumnContentKind.LatStdDev.ToString());
      columnOrder.Add(ColumnContentKind.LonStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_XStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_YStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_ZStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_LatitudeStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_LongitudeStdDev.ToString());
      columnOrder.Add(ColumnContentKind.WGS84_HeightStdDev.ToString());
      columnOrder.Add(ColumnContentKind.EllipsoidalHeightStdDev.ToString());
      columnOrder.Add(ColumnContentKind.OrthometricHeightStdDev.ToString());
      columnOrder.Add(ColumnContentKind.Status.ToString());
      columnOrder.Add(ColumnContentKind.Verification.ToString());
      columnOrder.Add(ColumnContentKind.FileName.ToString());
      columnOrder.Add(ColumnContentKind.TotalStation.ToString());
      columnOrder.Add(ColumnContentKind.PrecisionIndicator.ToString());
      columnOrder.Add(ColumnContentKind.Height95Percent.ToString());
      columnOrder.Add(ColumnContentKind.LineIndex.ToString());
      columnOrder.Add(ColumnContentKind.PositionList.ToString());
    }

    private void LoadPreview(IAsciiExportTemplate exportTemplate)
    {
      var ticket = BusyManager.Instance.GetTicket(GetType(), Properties.Resources.LoadPreview);

      // The table is built off the UI thread, so typing in a setting does not block the dialog.
      Task.Factory
        .StartNew(
          () => ((AsciiExportTemplateEditorModel) AsciiExportTemplateEditorModel.Instance).GetDataTable(context, exportTemplate, 64))
        .ContinueWith(
          task =>
          {
            if (task.Exception != null)
            {
              Logger.Error(task.Exception);
              ticket.Dispose();
              return;
            }

            // The grid is bound on the UI thread, so the result is assigned there. The busy ticket
            // is released there too, after the view is set.
            Execute.BeginOnUIThread(() =>
            {
              var dataView = task.Result.DefaultView;
              if (exportTemplate.ColumnOrder.Count > 0)
              {
                // The preview table is rebuilt in template column order. Names the generated table
                // lacks are skipped, so ToTable never gets an unknown column.
                dataView = dataView.ToTable("dataView", false,
                                            (from item in exportTemplate.ColumnOrder
                                             where task.Result.Columns.Contains(item)
                                             select item).ToArray()).DefaultView;
              }

              GridView = dataView;
              ticket.Dispose();
            });
          });
    }

    private void OnAcceptCodeFlyout(object obj)
    {
      ((IDeactivate)CodeExpressionFlyoutViewModel).Deactivate(false);
      // The flyout's expression is copied into CodeExpression, and that setter also reloads the
      // preview.
      IsCodeExpressionFlyoutOpen = false;
      CodeExpression = CodeExpressionFlyoutViewModel.Expression;
    }

    private void OnCancelCodeFlyout(object obj)
    {
      ((IDeactivate)CodeExpressionFlyoutViewModel).Deactivate(false);
      IsCodeExpressionFlyoutOpen = false;
      // Cancel resets the flyout to the last accepted expression.
      CodeExpressionFlyoutViewModel.Expression = CodeExpression;
    }

    private void OnPointRoleCategoriesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Writes the field directly rather than the property. The setter would run
      // OnPointRoleSelectionChanged and overwrite the check states the user just changed.
      pointRoleSelection = GetPointRoleSelection(PointRolesCategories);
      NotifyOfPropertyChange(nameof(PointRoleSelection));
      LoadPreview();
    }

    private void OnPointRoleCategoryPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Same as above for a single category being toggled.
      pointRoleSelection = GetPointRoleSelection(PointRolesCategories);
      NotifyOfPropertyChange(nameof(PointRoleSelection));
      LoadPreview();
    }

    private void OnPointRoleSelectionChanged()
    {
      switch (pointRoleSelection)
      {
        case PointRoleSelectionKind.All:
          {
            foreach (var pointRoleCategoryItem in PointRolesCategories)
            {
              // Notification is switched off before each change, so checking many items does not
              // raise one change and one preview per item. It is switched back on below and
              // followed by a single Refresh.
              pointRoleCategoryItem.IsNotifying = false;
              pointRoleCategoryItem.IsChecked = true;
            }
            break;
          }
        case PointRoleSelectionKind.Main:
          {
            foreach (var pointRoleCategoryItem in PointRolesCategories)
            {
              pointRoleCategoryItem.IsNotifying = false;
              pointRoleCategoryItem.IsChecked = false;
            }
            break;
          }
        case PointRoleSelectionKind.Manual:
          {
            // Manual mode never starts with nothing checked. If no category is checked, Main is
            // checked.
            if (PointRolesCategories.Any(item => item.IsChecked)) break;
            var category =
              PointRolesCategories.FirstOrDefault(item => item.Value == PointRoleCategory.Main);
            if (category != null)
            {
              category.IsChecked = true;
            }

            break;
          }
        default:
          // Any selection value outside the three handled kinds throws.
          throw new ArgumentOutOfRangeException();
      }

      foreach (var pointRoleCategoryItem in PointRolesCategories)
      {
        pointRoleCategoryItem.IsNotifying = true;
      }

      PointRolesCategories.Refresh();
    }

    private void OnSelectColumns(object obj)
    {
      try
      {
        var dependencyObject = (DependencyObject) GetView();
        var window = dependencyObject.ParentOfType<Window>();
        // Single throws unless the view holds exactly one data grid. The catch below logs it, and
        // the preview is still refreshed.
        var data = ((UIElement) GetView()).ChildrenOfType<GridViewDataControl>().Single();

        var gridColumns = new List<GridColumn>();
        for (var i = 0; i < data.Columns.Count; i++)
        {
#if OTHER_DOMAIN_VERSION
          var gridViewColumn = data.ColumnFromDisplayIndex(i);
          gridColumns.Add(new GridColumn
          {
            Key = gridViewColumn.UniqueName,
            Header = (string) gridViewColumn.Header,
            Index = gridViewColumn.DisplayIndex,
            IsVisible = gridViewColumn.IsVisible
          });
#endif
        }

        var nullable = AdvancedGridConfiguration.Instance.ShowGridConfig(window, gridColumns, false);
        var radGridView = dependencyObject.ChildrenOfType<RadGridView>().FirstOrDefault();
        if (radGridView != null)
        {
          radGridView.Focus();
        }

        // The new order and visibility apply only when the dialog returns true. Focus is returned
        // to the grid whatever the result.
        if (nullable != true)
        {
          return;
        }

        // Snapshot taken before clearing; the loop below needs the old positions.
        var previousColumnOrder = columnOrder.ToArray();
        columnOrder.Clear();
        columnOrder.AddRange(gridColumns.OrderBy(g => g.Index).Select(g => g.Key).ToList());

        // Columns from the previous order that the dialog did not return are put back at their old
        // index, so hidden or unknown columns keep roughly their earlier position instead of being
        // dropped.
        for (var index = 0; index < previousColumnOrder.Length; index++)
        {
          var column = previousColumnOrder[index];
          if (!columnOrder.Contains(column))
          {
            columnOrder.Insert(index, column);
          }
        }

        // Column visibility chosen in the dialog becomes the export check state. Keys with no
        // command set are ignored.
        foreach (var gridColumn in gridColumns)
        {
          if (AsciiExportCommandSet.TryGetValue(gridColumn.Key, out var commandSet))
          {
            commandSet.IsChecked = gridColumn.IsVisible;
          }
        }
      }
      catch (Exception exc)
      {
        Log.Error(exc);
      }

      Refresh();
      LoadPreview();
    }

    private void TryLoadProjectUnitSettings()
    {
      IUnitSettings unitSettings = this.context.ProjectSettings.UnitSettings;
      SelectedLinearUnit = unitSettings.DistanceUnit;
      SelectedLatLongUnit = unitSettings.LatLongUnit;
    }

    /// <summary>
    /// Rebuilds the column order so that columns absent from the grid keep their slots, and the
    /// slots held by grid columns are refilled in the grid's display order. Example: order [A, B,
    /// C, D] with grid order [C, A] gives [C, B, A, D], because B and D stay put while A's slot
    /// takes C and C's slot takes A.
    /// </summary>
    private void UpdateColumnOrderBasedOnGridView(IList<string> gridViewVisibleColumns)
    {
      var j = 0;
      var list = new List<string>(columnOrder.Count);
      foreach (var item in columnOrder)
      {
        var findItem = item;
        if (gridViewVisibleColumns.Contains(item))
        {
          var gridViewColumn = gridViewVisibleColumns[j];
          if (gridViewColumn != item)
          {
            findItem = gridViewColumn;
          }

          j++;
        }
        list.Add(findItem);
      }
      ColumnOrder = list;
    }

    public sealed class TimePrecisionViewModel
    {
      public TimePrecisionViewModel(string displayName, int precision)
      {
        DisplayName = displayName;
        Precision = precision;
      }

      public string DisplayName { get; }

      public int Precision { get; }
    }
  }
}
