/*
 * Lists clash clusters in a grid and hands the work on them to an external action object through
 * toolbar buttons. The host sets CwProject, which also pushes the point-source scale into
 * ClashSetting, then Actions, then calls InitializeControls. The Process button asks the action
 * for a result and rebuilds one row per cluster, storing the cluster object in the row's Tag. The
 * Display and Focus buttons read those tags from the selected rows and pass the clusters back to
 * the action. The Settings button opens a modal dialog that edits the static ClashSetting values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.UIControls.Properties;
using XPTable.Models;
using XPTable.Editors;

namespace SelviZa.CloudWorx.UIControls
{
    /// <summary>
    /// clash manager user control
    /// </summary>
    public class ClashManagerControl : UserControl
    {
        /// <summary>
        /// Assigned only through ProcessClash's out parameter; while it is null, InitializeContents
        /// leaves the grid empty.
        /// </summary>
        ICwClashResult _ClashResult = null;
        /// <summary>
        /// Supplied by the host; the display and focus handlers return silently while it is null,
        /// and the process handler throws.
        /// </summary>
        ICuClashManagerAction _Actions = null;
        ICwProject _CwProject = null;
        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButton_Processing;
        private ToolStripButton toolStripButton_DisplayPoints;
        private ToolStripButton toolStripButton_Focus;
        private Table table_ClashClusters;
        private TableModel tableModel_ClashClusters;
        private ColumnModel columnModel_ClashClusters;
        private ToolStripButton toolStripButton_Setting;

        /// <summary>
        /// constructor
        /// </summary>
        public ClashManagerControl()
        {
            InitializeComponent();
            // The column-count guard in InitializeListHeaders keeps the later call from
            // InitializeControls from adding a second set of headers.
            InitializeListHeaders();
        }

        /// <summary>
        /// external clash actions
        /// </summary>
        public ICuClashManagerAction Actions
        {
            // Write-only, so the control never exposes the handler it was given.
            set { _Actions = value; }
        }

        /// <summary>
        /// current project
        /// </summary>
        public ICwProject CwProject
        {
            set
            {
                _CwProject = value;
                // The first point source's scale becomes the factor ClashSetting uses to scale its
                // distance values; with no project or no sources it falls back to 1.0.
                if (_CwProject != null && _CwProject.PointSources.Count > 0)
                    ClashSetting.ProjectScale = _CwProject.PointSources[0].Scale;
                else
                    ClashSetting.ProjectScale = 1.0d;
            }
        }


        /// <summary>
        /// initialize controls
        /// </summary>
        public void InitializeControls()
        {
            // ClashManagerForm calls this after setting CwProject and Actions; before any
            // processing it shows an empty grid.
            InitializeListHeaders();
            InitializeContents(true);
        }

        /// <summary>
        /// close
        /// </summary>
        public void Close()
        {
            // ClashManagerForm's FormClosing handler calls this, so the action hears about every
            // close of the hosting form.
            if (_Actions != null)
                _Actions.OnClose();
        }


        /// <summary>
        /// initialize headers
        /// </summary>
        private void InitializeListHeaders()
        {
            // Without this check, each call would append three more columns to the existing ones.
            if (columnModel_ClashClusters.Columns.Count == 0)
            {
                TextColumn aColumn0 = new TextColumn();
                aColumn0.Editable = true;
                aColumn0.Sortable = false;
                aColumn0.Text = "Index";
                aColumn0.Width = 60;

                TextColumn aColumn1 = new TextColumn();
                aColumn1.Editable = true;
                aColumn1.Sortable = false;
                aColumn1.Text = "Center";
                aColumn1.Width = 150;

                TextColumn aColumn2 = new TextColumn();
                aColumn2.Editable = true;
                aColumn2.Sortable = false;
                aColumn2.Text = "#Points";
                aColumn2.Width = 150;

                columnModel_ClashClusters.Columns.Add(aColumn0);
                columnModel_ClashClusters.Columns.Add(aColumn1);
                columnModel_ClashClusters.Columns.Add(aColumn2);
            }

        }

        /// <summary>
        /// initialize contents
        /// </summary>
        private void InitializeContents(bool resetSel)
        {
            // BeginUpdate and EndUpdate wrap the rebuild so the grid repaints once; rows are
            // cleared even when there is no result.
            table_ClashClusters.BeginUpdate();
            table_ClashClusters.TableModel.Rows.Clear();

            // Replaces the Click value set in InitializeComponent.
            table_ClashClusters.EditStartAction = EditStartAction.ClickOnce;

            if (_ClashResult != null)
            {
                ICwClusterEnumerator aClusterEnumerator = _ClashResult.GetClusters();
                if (aClusterEnumerator != null)
                {
                    int i = 0;
                    // i numbers rows from zero, so the third cluster shows Index "2".
                    while (aClusterEnumerator.MoveNext())
                    {
                        ICwCluster aCluster = aClusterEnumerator.Current;
                        // add to the table

                        Cell aCell0 = new Cell(i.ToString());
                        CwDouble3D cd = aCluster.Center;
                        // G5 keeps five significant digits per coordinate, for example 12.345678
                        // becomes "12.346".
                        Cell aCell1 = new Cell(String.Format("{0:G5},{1:G5},{2:G5}", cd.X, cd.Y, cd.Z));
                        int pointCount = aCluster.PointCount;
                        Cell aCell2 = new Cell(pointCount.ToString());
                        Row aRow = new Row();
                        aRow.Cells.Add(aCell0);
                        aRow.Cells.Add(aCell1);
                        aRow.Cells.Add(aCell2);
                        // The display and focus handlers recover clusters only through this Tag,
                        // so rows must keep it.
                        aRow.Tag = aCluster;
                        table_ClashClusters.TableModel.Rows.Add(aRow);
                        i++;
                    }
                }
            }
            table_ClashClusters.EndUpdate();

            // select one
            if (resetSel)
            {
                // Selecting cell (0,0) with FullRowSelect on selects the whole first row, which
                // lets Focus work without a click; an empty grid keeps its selection unchanged.
                TableModel.Selection selection = table_ClashClusters.TableModel.Selections;
                if (table_ClashClusters.TableModel.Rows.Count > 0)
                {
                    selection.Clear();
                    selection.AddCell(0, 0);
                }
            }
        }


        /// <summary>
        /// process
        /// </summary>
        private void toolStripButton_Processing_Click(object sender, EventArgs e)
        {
            if (_Actions == null)
                throw new ArgumentException("Empty action in ClashManager");
            // The out parameter overwrites _ClashResult even when the call returns false, but the
            // grid is rebuilt only on true. PostProcessClash runs after the rebuild, so it sees
            // the new rows.
            if (_Actions.ProcessClash(_CwProject, out _ClashResult) == true)
            {
                InitializeContents(true);
                if (_Actions != null)
                    _Actions.PostProcessClash();
            }
        }

        /// <summary>
        /// display interfering points
        /// </summary>
        private void toolStripButton_DisplayPoints_Click(object sender, EventArgs e)
        {
            if (_Actions == null)
                return;
            if (table_ClashClusters.RowCount == 0)
            {
                MessageBox.Show("No available clusters, please process first.");
                return;
            }
            // MultiSelect allows several rows here; rows whose Tag is not a cluster are skipped,
            // and an empty selection passes an empty list.
            Row[] selectedItems = table_ClashClusters.SelectedItems;
            List<ICwCluster> clusters = new List<ICwCluster>();
            foreach (Row aItem in selectedItems)
                if (aItem.Tag is ICwCluster)
                    clusters.Add(aItem.Tag as ICwCluster);

            _Actions.DisplayCluster(clusters);
        }

        /// <summary>
        /// focus into clusters
        /// </summary>
        private void toolStripButton_Focus_Click(object sender, EventArgs e)
        {
            if (_Actions == null)
                return;
            if (table_ClashClusters.RowCount == 0)
            {
                MessageBox.Show("No available clusters, please process first.");
                return;
            }

            // Focus needs at least one row selected and uses only the first, even when several are
            // selected.
            Row[] selectedItems = table_ClashClusters.SelectedItems;
            if (selectedItems.Length == 0)
            {
                MessageBox.Show("please select an item first");
                return;
            }

            _Actions.FocusClusterCB(selectedItems[0].Tag as ICwCluster);

        }

        private void toolStripButton_Setting_Click(object sender, EventArgs e)
        {
            // The dialog reads and writes ClashSetting directly, so nothing is passed back from
            // it. It opens modally, owned by the first open application form.
            ClashSettingForm setForm = new ClashSettingForm();
            setForm.ShowInTaskbar = false;
            setForm.ShowDialog(Application.OpenForms[0]);
        }



        #region Designer stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.table_ClashClusters = new XPTable.Models.Table();
            this.columnModel_ClashClusters = new XPTable.Models.ColumnModel();
            this.tableModel_ClashClusters = new XPTable.Models.TableModel();
            this.toolStripButton_Processing = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_DisplayPoints = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Focus = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Setting = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table_ClashClusters)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Processing,
            this.toolStripButton_DisplayPoints,
            this.toolStripButton_Focus,
            this.toolStripButton_Setting});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(462, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // table_ClashClusters
            // 
            this.table_ClashClusters.BorderColor = System.Drawing.Color.Black;
            this.table_ClashClusters.ColumnModel = this.columnModel_ClashClusters;
            this.table_ClashClusters.DataMember = null;
            this.table_ClashClusters.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table_ClashClusters.DragDropRenderer = dragDropRenderer1;
            this.table_ClashClusters.EditStartAction = XPTable.Editors.EditStartAction.Click;
            this.table_ClashClusters.FullRowSelect = true;
            this.table_ClashClusters.Location = new System.Drawing.Point(3, 28);
            this.table_ClashClusters.MultiSelect = true;
            this.table_ClashClusters.Name = "table_ClashClusters";
            this.table_ClashClusters.Size = new System.Drawing.Size(456, 174);
            this.table_ClashClusters.TabIndex = 1;
            this.table_ClashClusters.TableModel = this.tableModel_ClashClusters;
            this.table_ClashClusters.Text = "table1";
            this.table_ClashClusters.UnfocusedBorderColor = System.Drawing.Color.Black;
            // 
            // toolStripButton_Processing
            // 
            this.toolStripButton_Processing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Processing.Image = global::SelviZa.CloudWorx.UIControls.Properties.Resources.clash_process;
            this.toolStripButton_Processing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Processing.Name = "toolStripButton_Processing";
            this.toolStripButton_Processing.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Processing.Text = "Process Clashing";
            this.toolStripButton_Processing.Click += new System.EventHandler(this.toolStripButton_Processing_Click);
            // 
            // toolStripButton_DisplayPoints
            // 
            this.toolStripButton_DisplayPoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_DisplayPoints.Image = global::SelviZa.CloudWorx.UIControls.Properties.Resources.clash_display;
            this.toolStripButton_DisplayPoints.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_DisplayPoints.Name = "toolStripButton_DisplayPoints";
            this.toolStripButton_DisplayPoints.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_DisplayPoints.Text = "Display Interfering Points";
            this.toolStripButton_DisplayPoints.Click += new System.EventHandler(this.toolStripButton_DisplayPoints_Click);
            // 
            // toolStripButton_Focus
            // 
            this.toolStripButton_Focus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Focus.Image = global::SelviZa.CloudWorx.UIControls.Properties.Resources.clash_focus;
            this.toolStripButton_Focus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Focus.Name = "toolStripButton_Focus";
            this.toolStripButton_Focus.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Focus.Text = "Zoom Into Cluster";
            this.toolStripButton_Focus.Click += new System.EventHandler(this.toolStripButton_Focus_Click);
            // 
            // toolStripButton_Setting
            // 
            this.toolStripButton_Setting.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Setting.Image = global::SelviZa.CloudWorx.UIControls.Properties.Resources.clashsetting16;
            this.toolStripButton_Setting.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Setting.Name = "toolStripButton_Setting";
            this.toolStripButton_Setting.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Setting.Text = "Clash Settings";
            this.toolStripButton_Setting.Click += new System.EventHandler(this.toolStripButton_Setting_Click);
            // 
            // ClashManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.table_ClashClusters);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ClashManagerControl";
            this.Size = new System.Drawing.Size(462, 205);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table_ClashClusters)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion
    }
}
