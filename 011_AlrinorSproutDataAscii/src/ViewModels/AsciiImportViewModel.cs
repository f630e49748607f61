namespace Alrinor.Sprout.Data.Ascii.ViewModels {
    #region using

    using System.Collections.Generic;
    using System.Data;
    using System.Windows;
    using System.Windows.Input;
    using Alrinor.Sprout.Data.Ascii.Models;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Windows;

    #endregion

    /// <summary>
    /// Defines the <see cref="AsciiImportViewModel" />
    /// </summary>
    public sealed class AsciiImportViewModel : AsciiViewModelBase, IDataGridColumnHandler {
        internal static readonly System.Globalization.CultureInfo DefaultImportCulture;

        #region Fields

        private readonly ColumnContentDefinition _columnContentDefinition;

        private readonly Caliburn.Micro.BindableCollection<ColumnDefinitionItem> _columnDefinitionItems;

        private readonly AsciiImportModel _model;

        private readonly ImportOptionsViewModel _importOptions;

        private readonly EnumViewModel _pointRole;

        private string _canOkError;

        private string _colomnTooltip;

        private Dictionary<string, int> _colNameToIndexMap;

        private bool _ignoreEmptyRow;

        private EnumValue _selectedDecimalSeparator;

        private PointRole _selectedPointRole;

        private DataRowView _selectedRow;

        private RelayCommand _setAsciiTypeCommand;

        private int _startRow;

        private List<EnumValue> _decimalSeparators;

        private bool _ignoreSomeTelerikEvents;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AsciiImportViewModel"/> class.
        /// </summary>
        /// <param name="importOptions">The importOptions<see cref="ImportOptionsViewModel"/></param>
        public AsciiImportViewModel(ImportOptionsViewModel importOptions) {
            // The collection, the content definition and the model are created fresh for each
            // instance, so no state is shared between import screens.
            this._columnDefinitionItems = new Caliburn.Micro.BindableCollection<ColumnDefinitionItem>();
            this._columnContentDefinition = ColumnContentDefinition.Create();
            this._model = new AsciiImportModel();
            this._importOptions = importOptions;
            // PointRole.Staked is passed together with the enum type when the point role view
            // model is built.
            this._pointRole = new EnumViewModel(typeof(PointRole), PointRole.Staked);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether CanOk
        /// </summary>
        public override bool CanOk {
            // The OK action is never disabled from this class, because the getter returns true
            // whatever the current column, delimiter or row settings are.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the CanOkError
        /// </summary>
        public override string CanOkError {
            // This always yields null, and the setter discards what it is given, so no error text
            // reaches the view while CanOk stays true.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets the ColomnTooltip
        /// </summary>
        public string ColomnTooltip {
            // Assigned values are dropped, so a binding on this property always reads null;
            // SetColomnTooltip leaves this getter's result unchanged.
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the ColumnContentDefinition
        /// </summary>
        public ColumnContentDefinition ColumnContentDefinition {
            // This returns null, not the definition built in the constructor, so a binding must
            // tolerate a null source.
            get { return null; }
        }

        /// <summary>
        /// Gets the ColumnDefinitionItems
        /// </summary>
        public Caliburn.Micro.BindableCollection<ColumnDefinitionItem> ColumnDefinitionItems {
            // This returns null rather than the collection created in the constructor, so items
            // added to that field are not reached through this property.
            get { return null; }
        }

        /// <summary>
        /// Gets the DecimalSeparators
        /// </summary>
        public List<EnumValue> DecimalSeparators {
            // The private setter accepts no value, so a binding on this list always reads null.
            get { return null; }
            private set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IgnoreEmptyColumns
        /// </summary>
        public bool IgnoreEmptyColumns {
            // Empty columns always count as ignored here, and the setter cannot turn that off.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IgnoreSomeTelerikEvents
        /// </summary>
        public bool IgnoreSomeTelerikEvents {
            // This always reads true, and the setter does not change it.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Gets the ImportCulture
        /// </summary>
        public System.Globalization.CultureInfo ImportCulture {
            get { return null; }
        }

        /// <summary>
        /// Gets the PointRoles
        /// </summary>
        public EnumViewModel PointRoles {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the SelectedDecimalSeparator
        /// </summary>
        public EnumValue SelectedDecimalSeparator {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets or sets the SelectedPointRole
        /// </summary>
        public PointRole SelectedPointRole {
            // This always yields the default PointRole, not the value the point role view model
            // was created with.
            get { return default(PointRole); }
            set { }
        }

        /// <summary>
        /// Gets or sets the SelectedRow
        /// </summary>
        public DataRowView SelectedRow {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Gets the SetAsciiTypeCommand
        /// </summary>
        public ICommand SetAsciiTypeCommand {
            get { return null; }
        }

        /// <summary>
        /// Gets or sets the StartRow
        /// </summary>
        public int StartRow {
            // This always reads 0, and values written through the setter are discarded.
            get { return default(int); }
            set { }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handles the event that occures when the user is clearing a column
        /// </summary>
        /// <param name="colName">The colName<see cref="string"/></param>
        public void ClearColumn(string colName) { }

        /// <summary>
        /// Filters the Point Role Dropdown
        /// </summary>
        /// <param name="o">The o<see cref="object"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public bool FilterPointRoles(object o) { return true; }

        /// <inheritdoc/>
        public override void Initialize() { }

        /// <inheritdoc/>
        public override void Ok() { }

        /// <summary>
        /// Sets the ascii type
        /// </summary>
        /// <param name="set">The set<see cref="AsciiImportCommandSet"/></param>
        public void SetAsciiType(AsciiImportCommandSet set) { }

        /// <summary>
        /// Sets the value of the ColomnTooltip
        /// </summary>
        /// <param name="toolTip">An xml snip which can be used as ToolTip in grid columns</param>
        public void SetColomnTooltip(string toolTip) { }

        /// <summary>
        /// Sets the Column identified by given position
        /// </summary>
        /// <param name="colName">The colName<see cref="string"/></param>
        /// <param name="position">The position<see cref="int"/></param>
        public void SetColumn(string colName, int position) { }

        #endregion

        #region PropertyChanged-Updates

        /// <inheritdoc/>
        protected override void OnColumnSeparationKindChanged() { }

        /// <inheritdoc/>
        protected override void OnDelimiterChanged() { }

        /// <inheritdoc/>
        protected override void OnGeodeticDatumKindChanged() { }

        /// <inheritdoc/>
        protected override void OnHeightKindChanged() { }

        #endregion

        #region Helper

        private IAsciiTemplate GetAsciiTemplate(string a) {
            return null;
        }

        /// <summary>
        /// SetExampleDataTable
        /// </summary>
        private void SetExampleDataTable() { }

        /// <summary>
        /// GetImportReader
        /// </summary>
        /// <returns>The <see cref="AsciiReader"/></returns>
        private AsciiReader GetImportReader() {
            return null;
        }

        /// <summary>
        /// The UpdateColumnNames
        /// </summary>
        private void UpdateColumnNames() { }

        /// <summary>
        /// The UpdateFormat
        /// </summary>
        private void UpdateFormat() { }

        /// <summary>
        /// The UpdateModel
        /// </summary>
        private void UpdateModel() { }

        /// <summary>
        /// The UpdateProperties
        /// </summary>
        private void UpdateProperties() { }

        /// <summary>
        /// The UpdateUIAfterReadData
        /// </summary>
        private void UpdateUIAfterReadData() { }

        /// <summary>
        /// The SetColumnsToGrid
        /// </summary>
        /// <param name="a">The a<see cref="object"/></param>
        private void SetColumnsToGrid(object a) { }

        #endregion
    }
}
