/*
 * Backs a grid's column-configuration dialog. It wraps each GridColumnSetting in a
 * GridColumnSettingViewModel, lets the user show, hide and reorder columns, and commits the
 * wrappers when the user applies. Activation builds the wrapper list and subscribes to selection
 * changes, and deactivation unsubscribes. Selection changes, show/hide/move actions and wrapper
 * property changes all lead to SetEnabled, which recomputes the Can* flags that Caliburn.Micro
 * pairs with the same-named action methods. A visibility edit on one selected column is copied to
 * the other selected columns, and ResetAll writes defaults into the underlying settings and then
 * rebuilds the wrappers.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Windows.Components.Properties;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Components.GridConfiguration;

using System.Collections.Generic;

internal class ConfigViewModel : Screen
{
    private readonly ISet<string> columnsWithAutomaticVisibility;
    private readonly IDictionary<string, int> defaultColumnPositions;
    private readonly ISet<string> defaultHiddenColumns;
    private readonly string firstRowDataType;
    /// <summary>
    /// Holds a deferred OrderBy query, so each enumeration sorts again by the current Position
    /// values; after ResetAll changes positions, rebuilding the wrappers picks up the new order.
    /// </summary>
    private readonly IEnumerable<GridColumnSetting> gridColumnSettings;
    private readonly string gridConfigKey;
    private readonly string parentNodeType;
    private bool canApplyAndClose;
    private bool canHide;
    private bool canMoveDown;
    private bool canMoveUp;
    private bool canResetAll;
    private bool canShow;
    private GridColumnSettingViewModel currentSetting;
    /// <summary>
    /// When true, AllowClose lets the dialog be applied even with every column hidden.
    /// </summary>
    private bool enableZeroColumns;
    private BindableCollection<GridColumnSettingViewModel> gridColumnSettingsViewModels = new();
    private BindableCollection<GridColumnSettingViewModel> selectedGridColumnSettings = new();
    private bool showWidthColumn = true;

    public ConfigViewModel(IEnumerable<GridColumnSetting> gridColumnSettings, string gridConfigKey, string firstRowDataType,
        string parentNodeType, ISet<string> defaultHiddenColumns, IDictionary<string, int> defaultColumnPositions,
        ISet<string> columnsWithAutomaticVisibility)
    {
        this.gridConfigKey = gridConfigKey;
        this.firstRowDataType = firstRowDataType;
        this.defaultHiddenColumns = defaultHiddenColumns;
        this.defaultColumnPositions = defaultColumnPositions;
        this.columnsWithAutomaticVisibility = columnsWithAutomaticVisibility;
        this.gridColumnSettings = gridColumnSettings.OrderBy(s => s.Position);
        this.parentNodeType = parentNodeType;
        DisplayName = Properties.Resources.GridConfigViewMode_DialogHeader_SelectColumns;
    }

    /// <summary>
    /// This overload leaves firstRowDataType, parentNodeType and columnsWithAutomaticVisibility
    /// null; the null-conditional checks on columnsWithAutomaticVisibility then treat every column
    /// as not using automatic visibility.
    /// </summary>
    public ConfigViewModel(IEnumerable<GridColumnSetting> gridColumnSettings, string gridConfigKey, ISet<string> defaultHiddenColumns,
        IDictionary<string, int> defaultColumnPositions)
    {
        this.gridConfigKey = gridConfigKey;
        this.defaultHiddenColumns = defaultHiddenColumns;
        this.defaultColumnPositions = defaultColumnPositions;
        this.gridColumnSettings = gridColumnSettings.OrderBy(s => s.Position);
        DisplayName = Properties.Resources.GridConfigViewMode_DialogHeader_SelectColumns;
    }

    public bool AllowZeroColumns
    {
        get => enableZeroColumns;
        set => enableZeroColumns = value;
    }

    /// <summary>
    /// Caliburn.Micro uses this flag to enable the ApplyAndClose action, and the change
    /// notification is raised only when the value actually differs.
    /// </summary>
    public bool CanApplyAndClose
    {
        get => canApplyAndClose;
        set
        {
            if (canApplyAndClose == value)
            {
                return;
            }

            canApplyAndClose = value;
            NotifyOfPropertyChange(nameof(CanApplyAndClose));
        }
    }

    public bool CanHide
    {
        get => canHide;
        set
        {
            if (value == canHide)
            {
                return;
            }

            canHide = value;
            NotifyOfPropertyChange(nameof(CanHide));
        }
    }

    public bool CanMoveDown
    {
        get => canMoveDown;
        set
        {
            if (value == canMoveDown)
            {
                return;
            }

            canMoveDown = value;
            NotifyOfPropertyChange(nameof(CanMoveDown));
        }
    }

    public bool CanMoveUp
    {
        get => canMoveUp;
        set
        {
            if (value == canMoveUp)
            {
                return;
            }

            canMoveUp = value;
            NotifyOfPropertyChange(nameof(CanMoveUp));
        }
    }

    public bool CanResetAll
    {
        get => canResetAll;
        set
        {
            if (value == canResetAll)
            {
                return;
            }

            canResetAll = value;
            NotifyOfPropertyChange(nameof(CanResetAll));
        }
    }

    public bool CanShow
    {
        get => canShow;
        set
        {
            if (value == canShow)
            {
                return;
            }

            canShow = value;
            NotifyOfPropertyChange(nameof(CanShow));
        }
    }

    public GridColumnSettingViewModel CurrentSetting
    {
        get => currentSetting;
        // Changing the current row recomputes every enable flag, because hide, show and move
        // depend on it.
        set
        {
            if (currentSetting == value)
            {
                return;
            }

            currentSetting = value;
            NotifyOfPropertyChange(nameof(CurrentSetting));
            SetEnabled();
        }
    }

    public BindableCollection<GridColumnSettingViewModel> GridColumnSettings => gridColumnSettingsViewModels;
    public BindableCollection<GridColumnSettingViewModel> SelectedGridColumnSettings => selectedGridColumnSettings;
    public bool ShowDebugButton => false;

    public bool ShowWidthColumn
    {
        get => showWidthColumn;
        set => showWidthColumn = value;
    }

    public void ApplyAndClose()
    {
        // The guard is checked again here because the method can also be invoked directly, not
        // only through the bound button.
        if (!CanApplyAndClose)
        {
            return;
        }

        // Every wrapper's Commit runs before the screen closes with a true result, while Close
        // passes false and commits nothing.
        foreach (var setting in GridColumnSettings)
        {
            setting.Commit();
        }

        this.CloseScreen(true);
    }

    public void Close()
    {
        this.CloseScreen(false);
    }

    public void CopyDebugInformation()
    {
        var stringBuilder = new StringBuilder();
        stringBuilder.Append("FirstRowDataType: ");
        stringBuilder.AppendLine(firstRowDataType);
        stringBuilder.Append("ConfigKey: ");
        stringBuilder.AppendLine(gridConfigKey);
        stringBuilder.Append("ParentNodeType: ");
        stringBuilder.AppendLine(parentNodeType);
        System.Windows.Clipboard.SetText(stringBuilder.ToString());
    }

    public void Hide()
    {
        // The action applies to all selected rows; a null current setting is treated as nothing
        // being selected.
        if (currentSetting != null)
        {
            SelectedGridColumnSettings.ForEach(s => s.Visible = false);
        }

        SetEnabled();
    }

    public void MoveDown()
    {
        // Takes the row with the smallest position above the current one, e.g. positions 0,1,2
        // with current at 1 picks 2. It requires a non-null current setting that is not already
        // last, which CanMoveDown ensures, because First throws on an empty sequence.
        var settingOneDown = GridColumnSettings
            .Where(s => s.Position > currentSetting.Position)
            .OrderBy(s => s.Position)
            .First();
        Switch(currentSetting, settingOneDown);
        SetEnabled();
    }

    public void MoveUp()
    {
        // Mirror of MoveDown: takes the nearest lower position and requires that the current
        // setting is not first.
        var settingOneUp = GridColumnSettings
            .Where(s => s.Position < currentSetting.Position)
            .OrderByDescending(s => s.Position)
            .First();
        Switch(currentSetting, settingOneUp);
        SetEnabled();
    }

    public void ResetAll()
    {
        // Writes straight to the underlying settings rather than through the wrappers. A column
        // missing from defaultColumnPositions keeps its position, and a column is visible unless
        // its key is in defaultHiddenColumns.
        foreach (var gridColumnSetting in gridColumnSettings)
        {
            gridColumnSetting.Width = null;
            if (defaultColumnPositions.TryGetValue(gridColumnSetting.ColumnKey, out var position))
            {
                gridColumnSetting.Position = position;
            }

            gridColumnSetting.UseAutomaticVisibility = columnsWithAutomaticVisibility?.Contains(gridColumnSetting.ColumnKey) ?? false;
            gridColumnSetting.Visible = !defaultHiddenColumns.Contains(gridColumnSetting.ColumnKey);
        }

        // The wrappers are rebuilt so they reflect the reset values, and Refresh then raises
        // change notifications for all properties.
        InitializeGridColumnSettingViewModels();
        Refresh();
    }

    public void Show()
    {
        if (currentSetting != null)
        {
            SelectedGridColumnSettings.ForEach(s => s.Visible = true);
        }

        SetEnabled();
    }

    protected override void OnActivate()
    {
        base.OnActivate();
        // The wrappers are built on every activation, so they always start from the current state
        // of the underlying settings.
        InitializeGridColumnSettingViewModels();
        SelectedGridColumnSettings.CollectionChanged += OnSelectedGridColumnSettingsChanged;
    }

    protected override void OnDeactivate(bool close)
    {
        // Handlers are detached here so the wrappers stop calling back into this screen after it
        // deactivates.
        foreach (var setting in GridColumnSettings)
        {
            setting.PropertyChanged -= OnSettingPropertyChanged;
        }

        SelectedGridColumnSettings.CollectionChanged -= OnSelectedGridColumnSettingsChanged;
        base.OnDeactivate(close);
    }

    private bool AllowClose()
    {
        //If zero column are allowed:
        if (AllowZeroColumns)
        {
            return true;
        }

        // A column counts as shown unless its Visible is exactly false, so at least one such
        // column is needed before applying.
        return GridColumnSettings.Any(c => c.Visible != false);
    }

    private void InitializeGridColumnSettingViewModels()
    {
        using (var appender = new BindableCollectionAppender<GridColumnSettingViewModel>(GridColumnSettings))
        {
            appender.Clear();
            foreach (var gridColumnSetting in gridColumnSettings)
            {
                // The wrapper's automatic-visibility flag comes from the optional set; a null set
                // gives false.
                var gridColumnSettingViewModel = new GridColumnSettingViewModel(gridColumnSetting,
                    columnsWithAutomaticVisibility?.Contains(gridColumnSetting.ColumnKey) ?? false);
                gridColumnSettingViewModel.PropertyChanged += OnSettingPropertyChanged;
                appender.Add(gridColumnSettingViewModel);
            }
        }
    }

    private void OnSelectedGridColumnSettingsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        SetEnabled();
    }

    /// <summary>
    /// Looks for changes in settings properties and copies such values to all other selected settings.
    /// "All other" means all other settings that are not the one which has been changed.
    /// (The setting which has been changed will be copied automatically to all other selected settings by Telerik.
    /// </summary>
    private void OnSettingPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        var gridColumnSettingViewModel = sender as GridColumnSettingViewModel;
        if (gridColumnSettingViewModel == null)
        {
            return;
        }

        // Changes to any property other than Visible only refresh the enable flags.
        if (!string.Equals(e.PropertyName, nameof(gridColumnSettingViewModel.Visible)))
        {
            SetEnabled();
            return;
        }

        SelectedGridColumnSettings.ForEach(
            s =>
            {
                // The row that raised the change is skipped, since it already holds the new value.
                if (ReferenceEquals(s, gridColumnSettingViewModel))
                {
                    return;
                }

                s.Visible = gridColumnSettingViewModel.Visible;
            });
        SetEnabled();
    }

    private void SetEnabled()
    {
        // With zero or one selected row, the flags follow currentSetting. A Visible value that is
        // neither true nor false enables both Hide and Show.
        if (SelectedGridColumnSettings.Count <= 1)
        {
            var maxPos = GridColumnSettings.Max(s => s.Position);
            var minPos = GridColumnSettings.Min(s => s.Position);

            CanHide = currentSetting != null && currentSetting.Visible != false;
            CanShow = currentSetting != null && currentSetting.Visible != true;
            // The lifted comparison yields false when currentSetting is null, and moving also
            // requires exactly one selected row. For example, positions 0 to 4 with the current
            // row at 0 disable MoveUp only.
            CanMoveUp = currentSetting?.Position > minPos && SelectedGridColumnSettings.Count == 1;
            CanMoveDown = currentSetting?.Position < maxPos && SelectedGridColumnSettings.Count == 1;
        }
        else
        {
            // With several rows selected, Hide is enabled if any of them is not hidden and Show if
            // any is not shown, while moving is disabled.
            CanHide = SelectedGridColumnSettings.Any(s => s.Visible != false);
            CanShow = SelectedGridColumnSettings.Any(s => s.Visible != true);
            CanMoveUp = false;
            CanMoveDown = false;
        }

        CanResetAll = true;
        // Applying depends only on whether enough columns remain visible.
        CanApplyAndClose = AllowClose();
    }

    private void Switch(GridColumnSettingViewModel itemA, GridColumnSettingViewModel itemB)
    {
        // Both indexes are read before either slot is assigned, because after the first assignment
        // IndexOf(itemB) would find itemB at indexOfA.
        var indexOfA = GridColumnSettings.IndexOf(itemA);
        var indexOfB = GridColumnSettings.IndexOf(itemB);

        // The Position values and the list slots are both swapped, so the displayed order and the
        // stored positions stay in step. For example, A at index 1 with position 1 and B at index
        // 2 with position 2 become B at index 1 with position 1 and A at index 2 with position 2.
        var position = itemA.Position;
        itemA.Position = itemB.Position;
        itemB.Position = position;

        GridColumnSettings[indexOfA] = itemB;
        GridColumnSettings[indexOfB] = itemA;
    }
}
