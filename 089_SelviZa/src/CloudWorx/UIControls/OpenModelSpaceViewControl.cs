/*
 * Lets a user pick a model-space view through a storage browser, choose one of its coordinate
 * systems (UCSes), and set how many CAD units make up one meter. The browse button opens a dialog
 * whose connection string goes to LoadUcsFromModelSpaceView, which imports the view through the
 * project factory, fills the UCS list and then reports the string to ConnectionStringSetCB. Unit
 * choices come from _LengthUnitMap, and the unit combo, the multiplier text box, the LengthScale
 * setter and the validator all keep _LengthScale in step with the selected map entry.
 * CwProjectFactory and StorageBrowserFactory must be set before the browse button is used.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    /// <summary>
    /// Used for specifying Cyclone XMLprj (ModelSpaceView) locations and CAD settings
    /// </summary>
    /// <remarks>Can be used in a Form or host by other UI technologies</remarks>
    public class OpenModelSpaceViewControl : UserControl
    {
        // Need a callback to end users. This callback is used to control the enable/disable of OK button between different frameworks
        // if ConnectioString is empty, the parent form should disable its OK button, otherwise, the form's OK button should be enable
        public delegate void DelegateConnectionStringSetting(string connectionString);
        private ICwProjectFactory _CwProjectFactory;
        private ICwStorageBrowserFactory _StorageBrowserFactory;
        private string _ConnectionString;

        private bool _FreezeScale;
        /// <summary>
        /// Number of CAD units per meter, as the multiplier label says: 1.0 for meters and 1000.0
        /// for millimeters.
        /// </summary>
        private double _LengthScale;
        /// <summary>
        /// Set by index from _UcsManager whenever the UCS combo selection changes, so it stays null
        /// until a view has been loaded.
        /// </summary>
        private ICwUcs _selectedUcs;
        private ICwUcsManager _UcsManager;

        /// <summary>
        /// Invoked only after a view loads with a non-null UCS manager; a cancelled browse or a
        /// failed import never calls it.
        /// </summary>
        public DelegateConnectionStringSetting ConnectionStringSetCB;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox_InputFile;
        private GroupBox groupBox_CoordinateSystems;
        private GroupBox groupBox_CADUnits;
        private Button button_HierBrowse;
        private TextBox textBox_ConnectionString;
        private Label label_ModelSpaceView;
        private ComboBox comboBox_Ucses;
        private TextBox textBox_DistMultiplier;
        private Label label_NumberOfUnitsPerMeter;
        private ComboBox comboBox_DistanceUnit;
        private Label label1;
        private ErrorProvider errorProvider1;

        public OpenModelSpaceViewControl()
        {
            InitializeComponent();

            InitializeUnitMaps();
            foreach (string unit in _LengthUnitMap.Keys)
                comboBox_DistanceUnit.Items.Add(unit);
            // Moving from -1 to 0 raises comboBox_DistanceUnit_SelectedIndexChanged, which sets
            // _LengthScale to 1.0 and shows "1" in the multiplier box.
            comboBox_DistanceUnit.SelectedIndex = 0; // Default meter
            
            if (!string.IsNullOrEmpty(_ConnectionString)) LoadUcsFromModelSpaceView(_ConnectionString);
        }

        /// <summary>
        /// Initializes the length measuring units map
        /// </summary>
        void InitializeUnitMaps()
        {
            // Each value is units per meter, e.g. Feet = 1/0.3048 ≈ 3.28084. The combo is filled
            // by enumerating this map, so item positions line up with map entries, and "Custom
            // units", added last, is the final item.
            _LengthUnitMap["Meters"]              = 1.0;
            _LengthUnitMap["Millimeters"]         = 1000.0;
            _LengthUnitMap["Centimeters"]         = 100.0;
            _LengthUnitMap["Inches"]              = 1.0 / 0.0254;
            _LengthUnitMap["Feet"]                = 1.0 / 0.3048;
            _LengthUnitMap["Yards"]               = 1.0 / 0.9144;
            _LengthUnitMap["Inches(U.S. Survey)"] = 39.37;
            _LengthUnitMap["Feet (U.S. Survey)"]  = 3.2808333333333333;
            _LengthUnitMap["Yards (U.S. Survey)"] = 1.093611111111111;
            _LengthUnitMap["Custom units"]        = 1.0;
        }
        /// <summary>
        /// The field initializer runs before the constructor body, so the map already exists when
        /// InitializeUnitMaps fills it.
        /// </summary>
        private Dictionary<string, double> _LengthUnitMap = new Dictionary<string, double>();

        /// <summary>
        /// CloudWorxTarget project factory
        /// </summary>
        public ICwProjectFactory CwProjectFactory
        {
            get { return _CwProjectFactory; }
            set { _CwProjectFactory = value; }
        }

        /// <summary>
        /// Pair of ModelSpaceViewFilename or ModelSpaceViewName and HierarchyFilename
        /// </summary>
        public string ConnectionString
        {
            get { return _ConnectionString; }
        }

        /// <summary>
        /// Browser for finding Cyclone models
        /// </summary>
        public ICwStorageBrowserFactory StorageBrowserFactory
        {
            set { _StorageBrowserFactory = value; }
        }

        /// <summary>
        /// Scales conversion between units of measurements
        /// </summary>
        public double LengthScale
        {
            get { return _LengthScale; }
            // Looks for a map entry within 1e-7 of the value and selects it by position, so 1.0
            // selects Meters, which comes before "Custom units" with the same 1.0. With no match,
            // e.g. 2.5, "Custom units" is overwritten with 2.5 and the last item is selected. The
            // map is updated before SelectedIndex changes because the SelectedIndexChanged handler
            // reads the value back from the map into _LengthScale and the text box.
            set
            {
                _LengthScale = value;
                int index = 0;
                foreach (
                    KeyValuePair<string, double> item in _LengthUnitMap)
                {
                    if (Math.Abs(item.Value -
                                 _LengthScale) < 0.0000001)
                    {
                        comboBox_DistanceUnit.SelectedIndex
                            = index;
                        textBox_DistMultiplier.Text
                            = item.Value.ToString();
                        return;
                    }
                    index++;
                }
                _LengthUnitMap["Custom units"]
                    = value;
                textBox_DistMultiplier.Text
                    = value.ToString();
                comboBox_DistanceUnit.SelectedIndex
                    = index-1;
            }
        }

        /// <summary>
        /// Disable editing of LengthScale
        /// </summary>
        public bool FreezeScale
        {
            // The unit-change handler also checks _FreezeScale, so a later unit change won't
            // re-enable the multiplier box.
            set
            {
                _FreezeScale = value;
                comboBox_DistanceUnit.Enabled = !_FreezeScale;
                textBox_DistMultiplier.Enabled = !_FreezeScale;
            }
        }

        /// <summary>
        /// UCS of ModelSpaceView
        /// </summary>
        public ICwUcs SelectedUcs
        {
            get { return _selectedUcs; }
        }

        private void OpenModelSpaceViewControl_Load(
            object sender,
            EventArgs e)
        {
        }


        // Invokes a hierarchy browser
        private void button_HierBrowse_Click(
            object sender,
            EventArgs e)
        {
            HierBrowseform browseForm
                = new HierBrowseform(_StorageBrowserFactory.
                                         CreateBrowser("*Cyclone"));
            browseForm.ShowInTaskbar = false;

            // Cancelling the dialog leaves the current connection string, UCS list and selection
            // unchanged.
            if (browseForm.ShowDialog() !=
                DialogResult.OK)
                return;

            string connectionString = browseForm.ConnectionString;
            LoadUcsFromModelSpaceView(connectionString);
        }

        // Get UCSes' Names from modelspace view
        private void LoadUcsFromModelSpaceView(string connectionString)
        {
            // The view is imported with an identity transform only to read its UCS list; the
            // project is disposed when the block ends.
            using (ICwProject project = CwProjectFactory.
                                            ImportModelSpaceView(
                                                connectionString,
                                                CwRigidTxf.Identity, 0))
            {
                // A null import keeps the previous connection string and UCS list.
                if (project == null)
                    return;

                _ConnectionString = connectionString;
                textBox_ConnectionString.Text = connectionString;

                _UcsManager = project.UCSes;

                // Clearing comes before the null check, so a view without a UCS manager leaves the
                // list empty and skips the callback.
                comboBox_Ucses.Items.Clear();

                if (_UcsManager == null)
                    return;

                for (int i = 0; i < _UcsManager.Count; i++)
                    comboBox_Ucses.Items.Add(
                        _UcsManager[i].Name);

                // Selecting the view's current UCS raises comboBox_Ucses_SelectedIndexChanged,
                // which stores that UCS in _selectedUcs.
                comboBox_Ucses.SelectedIndex = _UcsManager.Current;

                // Call back to restore enable/disable state of OK button of parent form
                if (ConnectionStringSetCB != null) ConnectionStringSetCB(connectionString);
            }
        }

        private void comboBox_DistanceUnit_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            string strNewUnit = comboBox_DistanceUnit.Text;

            // The multiplier is editable only for "Custom units" (compared case-insensitively) and
            // only while the scale isn't frozen.
            textBox_DistMultiplier.Enabled
                = !_FreezeScale && (string.Compare(strNewUnit,
                                  "Custom units",
                                  true) == 0);

            // Leaving custom units clears any validation error, since the box now shows a fixed
            // map value.
            if (string.Compare(strNewUnit,
                               "Custom units",
                               true) != 0)
            {
                errorProvider1.SetError(textBox_DistMultiplier,
                                        null);
            }
            // The map value becomes both the displayed multiplier and _LengthScale; for "Custom
            // units" that is whatever the map holds, 1.0 until the LengthScale setter stores
            // another value.
            textBox_DistMultiplier.Text
                = _LengthUnitMap[strNewUnit].ToString();
            _LengthScale
                = _LengthUnitMap[strNewUnit];
        }

        private void comboBox_Ucses_SelectedIndexChanged(
            object sender,
            EventArgs e)
        {
            int index = comboBox_Ucses.SelectedIndex;
            // An index of -1, meaning no selection, leaves _selectedUcs unchanged.
            if (index != -1) _selectedUcs = _UcsManager[index];
        }

        private void OnDoubleValidating(
            object sender,
            System.ComponentModel.CancelEventArgs e)
        {
            Control c = sender as Control;
            if (c == null)
                return;

            // For any unit other than "Custom units" the text came from the map, so no check is
            // made.
            if (string.Compare(comboBox_DistanceUnit.Text,
                               "Custom units",
                               true) != 0)
            {
                errorProvider1.SetError(c, null);
                return;
            }

            double database;
            // Unparsable or negative text, e.g. "abc" or "-2", sets an error and cancels
            // validation so focus stays in the box, and _LengthScale keeps its old value.
            if (!double.TryParse(c.Text,
                                 out database) ||
                database < 0)
            {
                errorProvider1.SetError(
                    c, "Please input a positive number");
                e.Cancel = true;
                return;
            }

            errorProvider1.SetError(c, null);
            // The accepted value goes into _LengthScale but not into the map entry, so
            // re-selecting "Custom units" later shows the map's value instead.
            _LengthScale = database;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout; it wires the Click, SelectedIndexChanged and Validating handlers above,
        /// starts the multiplier box disabled, and makes the unit combo a drop-down list so only
        /// map keys can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox_InputFile = new GroupBox();
            this.button_HierBrowse = new Button();
            this.textBox_ConnectionString = new TextBox();
            this.label_ModelSpaceView = new Label();
            this.groupBox_CoordinateSystems = new GroupBox();
            this.comboBox_Ucses = new ComboBox();
            this.groupBox_CADUnits = new GroupBox();
            this.label1 = new Label();
            this.comboBox_DistanceUnit = new ComboBox();
            this.textBox_DistMultiplier = new TextBox();
            this.label_NumberOfUnitsPerMeter = new Label();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.groupBox_InputFile.SuspendLayout();
            this.groupBox_CoordinateSystems.SuspendLayout();
            this.groupBox_CADUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_InputFile
            // 
            this.groupBox_InputFile.Controls.Add(this.button_HierBrowse);
            this.groupBox_InputFile.Controls.Add(this.textBox_ConnectionString);
            this.groupBox_InputFile.Controls.Add(this.label_ModelSpaceView);
            this.groupBox_InputFile.Location = new System.Drawing.Point(3, 3);
            this.groupBox_InputFile.Name = "groupBox_InputFile";
            this.groupBox_InputFile.Size = new System.Drawing.Size(301, 123);
            this.groupBox_InputFile.TabIndex = 0;
            this.groupBox_InputFile.TabStop = false;
            this.groupBox_InputFile.Text = "Input File";
            // 
            // button_HierBrowse
            // 
            this.button_HierBrowse.Location = new System.Drawing.Point(260, 58);
            this.button_HierBrowse.Name = "button_HierBrowse";
            this.button_HierBrowse.Size = new System.Drawing.Size(27, 27);
            this.button_HierBrowse.TabIndex = 3;
            this.button_HierBrowse.Text = "...";
            this.button_HierBrowse.UseVisualStyleBackColor = true;
            this.button_HierBrowse.Click += new EventHandler(this.button_HierBrowse_Click);
            // 
            // textBox_ConnectionString
            // 
            this.textBox_ConnectionString.Enabled = false;
            this.textBox_ConnectionString.Location = new System.Drawing.Point(6, 39);
            this.textBox_ConnectionString.Multiline = true;
            this.textBox_ConnectionString.Name = "textBox_ConnectionString";
            this.textBox_ConnectionString.ScrollBars = ScrollBars.Both;
            this.textBox_ConnectionString.Size = new System.Drawing.Size(248, 66);
            this.textBox_ConnectionString.TabIndex = 5;
            // 
            // label_ModelSpaceView
            // 
            this.label_ModelSpaceView.AutoSize = true;
            this.label_ModelSpaceView.Location = new System.Drawing.Point(6, 18);
            this.label_ModelSpaceView.Name = "label_ModelSpaceView";
            this.label_ModelSpaceView.Size = new System.Drawing.Size(88, 13);
            this.label_ModelSpaceView.TabIndex = 1;
            this.label_ModelSpaceView.Text = "ConnectionString";
            // 
            // groupBox_CoordinateSystems
            // 
            this.groupBox_CoordinateSystems.Controls.Add(this.comboBox_Ucses);
            this.groupBox_CoordinateSystems.Location = new System.Drawing.Point(3, 131);
            this.groupBox_CoordinateSystems.Name = "groupBox_CoordinateSystems";
            this.groupBox_CoordinateSystems.Size = new System.Drawing.Size(456, 52);
            this.groupBox_CoordinateSystems.TabIndex = 1;
            this.groupBox_CoordinateSystems.TabStop = false;
            this.groupBox_CoordinateSystems.Text = "Coordinate Systems";
            // 
            // comboBox_Ucses
            // 
            this.comboBox_Ucses.AllowDrop = true;
            this.comboBox_Ucses.FormattingEnabled = true;
            this.comboBox_Ucses.Location = new System.Drawing.Point(6, 21);
            this.comboBox_Ucses.Name = "comboBox_Ucses";
            this.comboBox_Ucses.Size = new System.Drawing.Size(438, 21);
            this.comboBox_Ucses.TabIndex = 0;
            this.comboBox_Ucses.SelectedIndexChanged += new EventHandler(this.comboBox_Ucses_SelectedIndexChanged);
            // 
            // groupBox_CADUnits
            // 
            this.groupBox_CADUnits.Controls.Add(this.label1);
            this.groupBox_CADUnits.Controls.Add(this.comboBox_DistanceUnit);
            this.groupBox_CADUnits.Controls.Add(this.textBox_DistMultiplier);
            this.groupBox_CADUnits.Controls.Add(this.label_NumberOfUnitsPerMeter);
            this.groupBox_CADUnits.Location = new System.Drawing.Point(317, 3);
            this.groupBox_CADUnits.Name = "groupBox_CADUnits";
            this.groupBox_CADUnits.Size = new System.Drawing.Size(142, 123);
            this.groupBox_CADUnits.TabIndex = 2;
            this.groupBox_CADUnits.TabStop = false;
            this.groupBox_CADUnits.Text = "CAD Units";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "Distance Units";
            // 
            // comboBox_DistanceUnit
            // 
            this.comboBox_DistanceUnit.AllowDrop = true;
            this.comboBox_DistanceUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_DistanceUnit.FormattingEnabled = true;
            this.comboBox_DistanceUnit.Location = new System.Drawing.Point(9, 39);
            this.comboBox_DistanceUnit.Name = "comboBox_DistanceUnit";
            this.comboBox_DistanceUnit.Size = new System.Drawing.Size(121, 21);
            this.comboBox_DistanceUnit.TabIndex = 8;
            this.comboBox_DistanceUnit.SelectedIndexChanged += new EventHandler(this.comboBox_DistanceUnit_SelectedIndexChanged);
            // 
            // textBox_DistMultiplier
            // 
            this.textBox_DistMultiplier.Enabled = false;
            this.textBox_DistMultiplier.Location = new System.Drawing.Point(9, 85);
            this.textBox_DistMultiplier.Name = "textBox_DistMultiplier";
            this.textBox_DistMultiplier.Size = new System.Drawing.Size(125, 20);
            this.textBox_DistMultiplier.TabIndex = 7;
            this.textBox_DistMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
            // 
            // label_NumberOfUnitsPerMeter
            // 
            this.label_NumberOfUnitsPerMeter.AutoSize = true;
            this.label_NumberOfUnitsPerMeter.Location = new System.Drawing.Point(6, 65);
            this.label_NumberOfUnitsPerMeter.Name = "label_NumberOfUnitsPerMeter";
            this.label_NumberOfUnitsPerMeter.Size = new System.Drawing.Size(128, 13);
            this.label_NumberOfUnitsPerMeter.TabIndex = 6;
            this.label_NumberOfUnitsPerMeter.Text = "Number of units per meter";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // OpenModelSpaceViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_CADUnits);
            this.Controls.Add(this.groupBox_CoordinateSystems);
            this.Controls.Add(this.groupBox_InputFile);
            this.Name = "OpenModelSpaceViewControl";
            this.Size = new System.Drawing.Size(462, 192);
            this.Load += new EventHandler(this.OpenModelSpaceViewControl_Load);
            this.groupBox_InputFile.ResumeLayout(false);
            this.groupBox_InputFile.PerformLayout();
            this.groupBox_CoordinateSystems.ResumeLayout(false);
            this.groupBox_CADUnits.ResumeLayout(false);
            this.groupBox_CADUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
