namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels
{
    using Application = System.Windows.Application;
    using EventHandler = System.EventHandler;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Data;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Persistence;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows;
    using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.Models;
    using Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor.ViewModels;
    using Alrinor.Sprout.Windows.Components.Tools.Properties;
    using Alrinor.Sprout.Workspace;
    using System.Windows;
    using System.Windows.Controls;
    using Alrinor.Sprout.Windows.UserControls.TaskDialog;
    using Telerik.Windows.Controls;

    public sealed partial class AsciiImportTemplateEditorViewModel : AsciiTemplateEditorViewModelBase, IColumnDefinitionProvider
    {
        /// <summary>
        ///     Default import culture that is used for reading ASCII files.
        /// </summary>
        /// <remarks>
        ///     For the time being, '.' is interpreted as a separator for groups of digits (which is a huge issue) and ',' as a separator for the integer and fractional part of a decimal number.
        ///     Thus, ',' must be used for all common Western culture number formats and thus, a separate culture info instance is introduced that suffices the current import requirements.
        /// </remarks>
        internal static readonly CultureInfo DefaultImportCulture = new CultureInfo("de");

        /// <summary>
        /// Each inner list groups content kinds that fill the same role across coordinate systems:
        /// first axis, second axis, and height or precision. RemoveNotAvailableColumnSelection uses
        /// them to translate a selection when the offered items change.
        /// </summary>
        private static readonly Lazy<List<List<ColumnContentKind>>> ColumnContentPairs = new Lazy<List<List<ColumnContentKind>>>(CreateColumnContentPairs);

        private readonly object lockObject = new object();

        private readonly BindableCollection<ColumnDefinitionItem> columnDefinitionItems = new BindableCollection<ColumnDefinitionItem>();

        private readonly Dictionary<int, ColumnContentKind> columnSelections = new Dictionary<int, ColumnContentKind>();

        private readonly DataContext context;

        private readonly Dictionary<string, int> fieldWidths = new Dictionary<string, int>();

        private readonly AsciiImportTemplateEditorModel importTemplateEditorModel = AsciiImportTemplateEditorModel.Instance;

        private readonly Lazy<List<AsciiImportTemplate>> templates;

        private string canOkError;

        private PointRole selectedPointRole;

        private DataRowView selectedRow;

        private int startRowIndex;

        private bool treatAsOne;

        public AsciiImportTemplateEditorViewModel(string fullFileName, GlobalPerspective templatePerspective, DataContext context)
            : this(EditorMode.Create, null, fullFileName, templatePerspective, context)
        {
        }

        public AsciiImportTemplateEditorViewModel(EditorMode mode, IAsciiImportTemplate template, string fullFileName, GlobalPerspective templatePerspective, DataContext context)
            : base(mode, template, templatePerspective)
        {
            this.context = context ?? throw new ArgumentNullException(nameof(context));
            this.templates = new Lazy<List<AsciiImportTemplate>>(() => templatePerspective.QueryCache.AsciiImportTemplates.ToList());
            this.File = string.IsNullOrEmpty(fullFileName) ? null : new FileInfo(fullFileName);
        }

        /// <summary>
        ///     Occurs when column selections have been removed or replaced.
        /// </summary>
        public event EventHandler ColumnSelectionRemoved;

        public override bool CanOk
        {
            get
            {
                // CanOk is evaluated on every binding refresh. As a side effect, it writes the
                // validation message into CanOkError, and clears it to null when validation
                // passes.
                var usedContentKinds = this.columnSelections.Values.ToHashSet();

                var validationResult = AsciiImportTemplateEditorModel.Instance.ValidateAsciiItems(usedContentKinds, this.CRS, out var errorMessage);

                this.CanOkError = validationResult ? null : errorMessage;

                return validationResult && base.CanOk;
            }
        }

        public override string CanOkError
        {
            // The editor's own validation message takes precedence. The base message shows only
            // while this one is null or empty.
            get => string.IsNullOrEmpty(this.canOkError) ? base.CanOkError : this.canOkError;
            set
            {
                if (this.canOkError == value)
                {
                    return;
                }

                this.canOkError = value;

                this.NotifyOfPropertyChange(() => this.CanOkError);
            }
        }

        public BindableCollection<ColumnDefinitionItem> ColumnDefinitionItems
        {
            get
            {
                // When the list is empty, the first entry of the model dictionary is added so the
                // column combo boxes always have at least one item to show.
                if (this.columnDefinitionItems.Any())
                {
                    return this.columnDefinitionItems;
                }

                this.columnDefinitionItems.Add(this.importTemplateEditorModel.ColumnDefinitionItemDictionary.Values.First());

                return this.columnDefinitionItems;
            }
        }

        public EnumViewModel PointRoles { get; } = new EnumViewModel(typeof(PointRole), PointRole.Unknown);

        public PointRole SelectedPointRole
        {
            get => this.selectedPointRole;
            set
            {
                if (this.selectedPointRole == value)
                {
                    return;
                }

                this.selectedPointRole = value;

                this.NotifyOfPropertyChange(() => this.SelectedPointRole);
            }
        }

        public DataRowView SelectedRow
        {
            get => this.selectedRow;
            set
            {
                this.selectedRow = value;

                this.NotifyOfPropertyChange(() => this.SelectedRow);

                if (value == null)
                {
                    return;
                }

                // The "Index" cell of a preview row holds the 1-based row number that StartRow
                // expects.
                if (!int.TryParse(value.Row["Index"].ToString(), out var indexValue))
                {
                    return;
                }
                else
                {
                    this.StartRow = indexValue;
                }
            }
        }

        public int StartRow
        {
            // startRowIndex is zero-based, while StartRow is 1-based for the user and the stored
            // template. Setting StartRow to 1 stores 0.
            get => this.startRowIndex + 1;
            set
            {
                if (this.startRowIndex + 1 == value)
                {
                    return;
                }

                this.startRowIndex = value - 1;

                this.NotifyOfPropertyChange(() => this.StartRow);

                // Setting StartRow reselects the grid row, which sets StartRow again with the same
                // value. The equality check ends that loop.
                this.UpdateSelectedRow();
            }
        }

        public bool TreatAsOne
        {
            get => this.treatAsOne;
            set
            {
                if (this.treatAsOne == value)
                {
                    return;
                }

                this.treatAsOne = value;

                this.NotifyOfPropertyChange(() => this.TreatAsOne);

                this.ReloadColumnDefinitionItems();

                this.LoadPreview();
            }
        }

        private IEnumerable<IAsciiTemplate> Templates => this.templates.Value;

        public override bool FilterDMSKinds(object o)
        {
            var dmsKind = (DMSKind) o;

            switch (dmsKind)
            {
                case DMSKind.Degrees:
                case DMSKind.DegreesMinutes:
                case DMSKind.DegreesMinutesSeconds:

                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Filters the available point roles in the Combo box
        /// </summary>
        /// <param name="o">the point role to check</param>
        /// <returns>whether the point role is offered</returns>
        public bool FilterPointRoles(object o)
        {
            var pointRole = (PointRole) o;
            if (pointRole == PointRole.RefPoint)
            {
                return true;
            }

            return pointRole == PointRole.Geometric;
        }

        public ColumnDefinitionItem GetDefinitionItem(int index)
        {
            if (this.columnSelections.TryGetValue(index, out var value))
            {
                // A stored selection whose kind is no longer offered is dropped here, and the
                // column falls back to the empty entry.
                var selectedEntry = this.columnDefinitionItems.FirstOrDefault(c => c.Value == value);
                if (selectedEntry != null)
                {
                    return selectedEntry;
                }

                this.columnSelections.Remove(index);
            }

            // return empty field column definition if possible
            return this.columnDefinitionItems.SingleOrDefault(d => d.Value == ColumnContentKind.None);
        }

        public override void Initialize()
        {
            base.Initialize();

            // IgnorePreview and IsInitializing suppress preview loads and item reloads while the
            // many setters below fire their change handlers. FinishInitialize then reloads once.
            this.StartInitialize();

            this.Initialize(this.Templates);
            this.fieldWidths.Clear();
            this.columnSelections.Clear();
            this.columnDefinitionItems.Clear();

            this.ResetPreview();

            switch (this.Mode)
            {
                case EditorMode.Create:
                    // A new template gets the default name, numbered so that it does not clash
                    // with existing template names.
                    this.TemplateName = NumberedNameBuilder.GetThisOrNextName(Resources.AsciiImportViewModel_CreateNewTemplateName_New_Template, this.TemplateNames);

                    this.TryLoadProjectUnitSettings();

                    this.StartRow = 1;

                    this.ColumnDelimiter = ",";

                    this.AttributeSeparator = ";";
                    this.AttributeInnerSeparator = "=";

                    this.TreatAsOne = false;

                    break;

                default:
                    var asciiTemplate = this.OrginalTemplate as AsciiImportTemplate;

                    if (asciiTemplate == null)
                    {
                        break;
                    }

                    this.TemplateName = asciiTemplate.Name;

                    this.StartRow = asciiTemplate.StartRow;

                    this.ColumnDelimiter = asciiTemplate.Delimiter;

                    this.AttributeInnerSeparator = asciiTemplate.AttributeInnerSeparator;
                    this.AttributeSeparator = asciiTemplate.AttributeSeparator;

                    foreach (var item in asciiTemplate.AsciiItems)
                    {
                        // Stored kinds that no longer parse as a ColumnContentKind are skipped
                        // rather than failing the load.
                        if (!Enum.TryParse(item.Value, out ColumnContentKind columnContentKind))
                        {
                            continue;
                        }

                        this.columnSelections[item.Key] = columnContentKind;
                    }

                    // The backing field is set directly, so the TreatAsOne setter does not reload
                    // items or the preview in the middle of initialization.
                    this.treatAsOne = asciiTemplate.IgnoreEmptyColumns;

                    // First throws if no CRS item matches the stored coordinate system and datum.
                    this.SelectedCRSItem = this.CRSItems.First(
                            i => i.CoordinateSystemKind.Equals(asciiTemplate.CoordinateSystemKind)
                                 && i.GeodeticDatumKind.Equals(asciiTemplate.GeodeticDatumKind));

                    this.SelectedHeightKind = asciiTemplate.HeightKind;

                    this.SelectedLatLongUnit = asciiTemplate.LatLongUnit;

                    this.SelectedLinearUnit = asciiTemplate.LinearUnit;

                    this.SelectedPointRole = asciiTemplate.PointRole;

                    this.SelectedDMSKind = asciiTemplate.DmsKind;

                    this.SelectedDecimalSeparator = this.DecimalSeparators.FirstOrDefault(d => d.Value == asciiTemplate.ImportCultureName);

                    break;
            }

            this.FinishInitialize();

            this.UpdateDefinitionItemsIsEnabled();
        }

        public override void Ok()
        {
            var asciiImportTemplate = this.CreateAsciiTemplate(this.TemplateName);

            // Import all (or updates self for the mode edit) without save into database
            switch (this.Mode)
            {
                case EditorMode.Create:
                case EditorMode.Import:
                    AsciiTemplateEditorModel.AddAsciiTemplate(
                            this.TemplatePerspective,
                            asciiImportTemplate,
                            this.ClearAndClose);
                    break;

                case EditorMode.Edit:
                    if (this.OrginalTemplate.Name != this.TemplateName)
                    {
                        // called if name was changed in edit mode
                        asciiImportTemplate.MakeTransient();

                        AsciiTemplateEditorModel.AddAsciiTemplate(
                                this.TemplatePerspective,
                                asciiImportTemplate,
                                this.ClearAndClose);
                    }
                    else if (DomainObject.AreEqual(this.OrginalTemplate, asciiImportTemplate))
                    {
                        this.ClearAndClose(this.OrginalTemplate);
                    }
                    else
                    {
                        // The warning is owned by the window that hosts this view, or by the main
                        // window if the view is not attached.
                        var owner = (this.GetView() as UIElement)?.ParentOfType<Window>() ?? Application.Current.MainWindow;

                        if (TaskDialog.ShowWarning(
                                    owner,
                                    Resources.TemplateEditor_ExistingTemplateWillBeOverriden_Title,
                                    Resources.TemplateEditor_ExistingTemplateWillBeOverriden_Text,
                                    string.Empty) == TaskDialogResult.Ok)
                        {
                            AsciiTemplateEditorModel.UpdateAsciiTemplate(
                                    this.TemplatePerspective,
                                    this.OrginalTemplate,
                                    asciiImportTemplate,
                                    this.ClearAndClose);
                        }
                    }

                    break;
            }
        }

        public void SetDefinitionItem(int index, ColumnDefinitionItem columnDefinitionItem)
        {
            // Choosing the empty kind removes the mapping, so columnSelections never holds None.
            if (columnDefinitionItem?.Value == ColumnContentKind.None)
            {
                this.columnSelections.Remove(index);
            }
            else
            {
                // A null item gets past the None check and throws here.
                this.columnSelections[index] = columnDefinitionItem.Value;
            }

            this.UpdateDefinitionItemsIsEnabled();

            this.Refresh();
        }

        /// <summary>
        /// These kinds may be assigned to several columns. Every other kind can map to one column
        /// only, and its item is disabled once used.
        /// </summary>
        internal static bool AllowMultipleUse(ColumnContentKind kind)
        {
            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (kind)
            {
                case ColumnContentKind.None:
                case ColumnContentKind.Code:
                case ColumnContentKind.Attribute:
                case ColumnContentKind.Remark:
                    return true;
            }

            return false;
        }

        internal DataView GetDataView(bool isPreview = false)
        {
            IAsciiReader asciiReader = null;

            DataView dataView;

            try
            {
                asciiReader = this.GetAsciiReader(this.File);

                // The reader is disposed even if reading throws, and the exception still
                // propagates to the caller.
                dataView = this.importTemplateEditorModel.ReadAsciiFile(asciiReader, isPreview);
            }
            finally
            {
                asciiReader?.Dispose();
            }

            return dataView;
        }

        protected override void LoadPreview()
        {
            if (this.IgnorePreview)
            {
                return;
            }

            var ticket = BusyManager.Instance
                .GetTicket(this.GetType(), nameof(AsciiImportTemplateEditorViewModel), Resources.LoadingText_ReadingFile);

            // ResetPreview and file reading run off the UI thread. The continuation reads
            // task.Result, which rethrows a read failure. In that case the busy ticket is still
            // disposed and the error reaches the error logging.
            Task.Factory.StartNew(() =>
            {
                this.ResetPreview();

                return this.GetDataView(true);
            }).ContinueWith(task =>
            {
                try
                {
                    // GridView must be set before the row and selection updates, because both read it:
                    // the start row is clamped to its row count and the column limit comes from its
                    // columns.
                    this.GridView = task.Result;

                    this.UpdateSelectedRow();

                    lock (this.lockObject)
                    {
                        this.RemoveNotAvailableColumnSelection();

                        this.UpdateDefinitionItemsIsEnabled();
                    }
                }
                finally
                {
                    ticket.Dispose();
                }
            }).ContinueWithErrorLogging();
        }

        protected override void OnColumnDelimiterChanged()
        {
            this.ReloadColumnDefinitionItems();

            this.LoadPreview();
        }

        protected override void OnColumnSeparationKindChanged()
        {
            this.fieldWidths.Clear();

            this.LoadPreview();
        }

        protected override void OnCoordinateSystemChanged()
        {
            this.ReloadColumnDefinitionItems();

            base.OnCoordinateSystemChanged();
        }

        protected override void OnDecimalSeperatorChanged()
        {
            this.ReloadColumnDefinitionItems();

            base.OnDecimalSeperatorChanged();
        }

        protected override void OnHeightKindChanged()
        {
            this.ReloadColumnDefinitionItems();

            base.OnHeightKindChanged();
        }

        protected override void UpdateDisplayName()
        {
            var fileName = this.File?.Name ?? string.Empty;

            this.DisplayName = string.Format(Resources.DialogHeader_ImportAsciiTemplateEditor, this.TemplateName, fileName);
        }

        private static List<List<ColumnContentKind>> CreateColumnContentPairs()
        {
            return new List<List<ColumnContentKind>>
            {
                new List<ColumnContentKind> { ColumnContentKind.PointCrs, ColumnContentKind.PointUtmZone, ColumnContentKind.PointLatitude, ColumnContentKind.PointX, ColumnContentKind.PointEasting },
                new List<ColumnContentKind> { ColumnContentKind.PointCrsDef, ColumnContentKind.PointLocalUtmZone, ColumnContentKind.PointLongitude, ColumnContentKind.PointY, ColumnContentKind.PointNorthing },
                new List<ColumnContentKind> { ColumnContentKind.PointHorPrecision, ColumnContentKind.PointVerPrecision, ColumnContentKind.PointHeight, ColumnContentKind.PointZ, ColumnContentKind.PointGridScale }
            };
        }

        private void ClearAndClose(IAsciiTemplate result)
        {
            this.columnDefinitionItems.Clear();
            this.columnSelections.Clear();

            this.Result = result;

            this.CloseScreen(true);
        }

        private IAsciiTemplate CreateAsciiTemplate(string name)
        {
            var fieldWidths = new List<int>();

            if (this.ColumnSeparationKind == ColumnSeparationKind.UserDefined)
            {
                // Widths are ordered by their string key, so "10" sorts before "2". Keys must keep
                // a form whose ordinal order matches column order. The trailing -1 marks the last
                // field as running to the end of the line.
                fieldWidths = this.fieldWidths.OrderBy(x => x.Key).Select(x => x.Value).ToList();

                fieldWidths.Add(-1);
            }

            // create import template
            var orginalTemplate = (this.OrginalTemplate as AsciiImportTemplate)?.Clone() ?? new AsciiImportTemplate();

            orginalTemplate.Name = name;

            orginalTemplate.GeodeticDatumKind = this.SelectedCRSItem.GeodeticDatumKind;
            orginalTemplate.CoordinateSystemKind = this.SelectedCRSItem.CoordinateSystemKind;

            orginalTemplate.HeightKind = this.SelectedHeightKind;

            orginalTemplate.LinearUnit = this.SelectedLinearUnit;

            orginalTemplate.LatLongUnit = this.SelectedLatLongUnit;

            orginalTemplate.Delimiter = this.ColumnDelimiter;

            orginalTemplate.PointRole = this.SelectedPointRole;

            orginalTemplate.AttributeSeparator = this.AttributeSeparator;
            orginalTemplate.AttributeInnerSeparator = this.AttributeInnerSeparator;

            orginalTemplate.DmsKind = this.SelectedDMSKind;
            orginalTemplate.FieldWidths = fieldWidths;
            orginalTemplate.ImportCultureName = this.SelectedDecimalSeparator.Value;

            // caution: item keys represent the indices of the columns and must not be 1-based
            if (orginalTemplate.AsciiItems != null)
            {
                orginalTemplate.AsciiItems.Clear();
            }
            else
            {
                orginalTemplate.AsciiItems = new Dictionary<int, string>();
            }

            foreach (var item in this.columnSelections)
            {
                orginalTemplate.AsciiItems[item.Key] = item.Value.ToString();
            }

            orginalTemplate.StartRow = this.StartRow;

            orginalTemplate.IgnoreEmptyColumns = this.TreatAsOne;

            return orginalTemplate;
        }

        private void FinishInitialize()
        {
            this.IgnorePreview = false;

            this.IsInitializing = false;

            // Falls back to the first CRS item when creating a template or when the stored one did
            // not set a CRS. First throws if the list is empty.
            this.SelectedCRSItem = this.SelectedCRSItem ?? this.CRSItems.First();

            this.ReloadColumnDefinitionItems();

            this.LoadPreview();

            // GridView is notified here because the preview load is asynchronous and may not have
            // replaced it yet.
            this.NotifyOfPropertyChange(() => this.GridView);
        }

        private IAsciiReader GetAsciiReader(FileInfo fileInfo)
        {
            // Any kind other than Delimited reads by fixed widths.
#if OTHER_DOMAIN_VERSION
            if (this.ColumnSeparationKind != ColumnSeparationKind.Delimited)
            {
                return this.importTemplateEditorModel.CreateAsciiReader(fileInfo.FullName, this.fieldWidths, this.TreatAsOne, 0);
            }
#endif

            return this.importTemplateEditorModel
                    .CreateAsciiReader(fileInfo.FullName, this.ColumnDelimiter, this.TreatAsOne, 0);
        }

        private void ReloadColumnDefinitionItems()
        {
            if (this.IsInitializing)
            {
                return;
            }

            // The reload runs on a worker thread. The lock serializes overlapping reloads, which
            // happen when several settings change in a row, so Clear and AddRange from two runs
            // never interleave.
            Task.Run(() =>
            {
                lock (this.lockObject)
                {
                    this.columnDefinitionItems.Clear();
                    this.columnDefinitionItems.AddRange(
                            this.importTemplateEditorModel.GetAsciiItems(
                                    this.SelectedCRSItem,
                                    this.SelectedHeightKind));

                    this.RemoveNotAvailableColumnSelection();

                    this.UpdateDefinitionItemsIsEnabled();
                }
            });
        }

        private void RemoveNotAvailableColumnSelection()
        {
            bool didRemoveItems = false;

            // remove invalid selections to avoid flickering on initialization
            foreach (var columnIndex in this.columnSelections.Keys.ToArray())
            {
                // The preview table carries one column beyond the data columns (the selected row
                // exposes an "Index" field), so the last usable zero-based data index is Count -
                // 2. When no preview is loaded, maxIndex is null, the comparison is false and no
                // selection is dropped for being out of range.
                int? maxIndex = this.GridView?.Table?.Columns.Count - 2;

                if (columnIndex > maxIndex)
                {
                    didRemoveItems |= this.columnSelections.Remove(columnIndex);

                    continue;
                }

                var columnContentKind = this.columnSelections[columnIndex];
                var currentdefinitionItemKeys = this.columnDefinitionItems.Select(d => d.Value)
                    .ToHashSet();

                if (currentdefinitionItemKeys.Contains(columnContentKind))
                {
                    continue;
                }

                // A selection that the current coordinate system no longer offers is mapped to its
                // counterpart in the same row of ColumnContentPairs. For example, PointX becomes
                // PointEasting or PointLatitude, whichever the new item list contains first in
                // pair order, so switching the CRS keeps the column's meaning instead of clearing
                // it.
                var replacement = ColumnContentPairs.Value.FirstOrDefault(
                            p => p.Contains(columnContentKind) && p.Any(currentdefinitionItemKeys.Contains));

                if (replacement != null)
                {
                    // A replacement counts as a removal, so ColumnSelectionRemoved fires and
                    // listeners re-read the cells.
                    this.columnSelections[columnIndex] = replacement.First(currentdefinitionItemKeys.Contains);

                    didRemoveItems = true;

                    continue;
                }

                didRemoveItems |= this.columnSelections.Remove(columnIndex);
            }

            if (!didRemoveItems)
            {
                return;
            }

            this.ColumnSelectionRemoved?.Invoke(this, EventArgs.Empty);
        }

        private void StartInitialize()
        {
            this.IgnorePreview = true;
            this.IsInitializing = true;
        }

        private void TryLoadProjectUnitSettings()
        {
            IUnitSettings projectUnitSettings = this.context.ProjectSettings.UnitSettings;

            this.SelectedLinearUnit = projectUnitSettings.DistanceUnit;
            this.SelectedLatLongUnit = projectUnitSettings.LatLongUnit;
        }

        private void UpdateDefinitionItemsIsEnabled()
        {
            var usedDefinitionItems = new HashSet<ColumnContentKind>();
            foreach (var columnContentKind in this.columnSelections.Values)
            {
                if (AllowMultipleUse(columnContentKind))
                {
                    continue;
                }

                usedDefinitionItems.Add(columnContentKind);
            }

            foreach (var definitionItem in this.columnDefinitionItems)
            {
                definitionItem.IsEnabled = !usedDefinitionItems.Contains(definitionItem.Value);
            }
        }

        private void UpdateSelectedRow()
        {
            // Out-of-range start rows leave the current selection unchanged instead of throwing.
            if (this.GridView == null || this.startRowIndex < 0 || this.startRowIndex > this.GridView.Count - 1)
            {
                return;
            }

            this.SelectedRow = (DataRowView) this.GridView[this.startRowIndex];
        }
    }
}
