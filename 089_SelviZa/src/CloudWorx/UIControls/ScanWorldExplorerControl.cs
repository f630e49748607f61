/*
 * Implements a WinForms control that browses a project's scan worlds and relays visibility and
 * alignment requests to its host through public delegate fields. InitializeControl stores the
 * project and fills a left-hand scan world table, then three tabbed tables for scanner, original
 * scans and unified clouds. Selecting a scan world stores it in _SelScanWorld and rebuilds the
 * three tables from it. Checkbox edits and toolbar clicks never change the model objects here;
 * they call the host's delegates with the object kept in each row's Tag. InitializeControl must
 * run after construction, since the designer-built tables start without columns or rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
    public class ScanWorldExplorerControl : UserControl
    {
        /// <summary>
        /// Callback signatures for the host. The control passes the scan world, scan or point cloud
        /// of the affected row, plus the new visibility flag where there is one.
        /// </summary>
        public delegate void DelegateAlignToScanner(SelviZa.CloudWorx.Interface.ICwScanWorldWithTransform swTransform);
        public delegate void DelegateScannerFrustumVisible(SelviZa.CloudWorx.Interface.ICwScanWorldWithTransform swTransform, bool visible);
        public delegate void DelegateSetScanVisible(SelviZa.CloudWorx.Interface.ICwScan scan, bool visible);
        public delegate void DelegateSetPointBaseVisible(SelviZa.CloudWorx.Interface.ICwPointCloud pointCloud, bool visible);

        /// <summary>
        /// Project supplied by InitializeControl. While it is null, every list builder leaves its
        /// table empty.
        /// </summary>
        private SelviZa.CloudWorx.Interface.ICwProject _CwProject;
        /// <summary>
        /// Scan world picked in the left table, or null when nothing is selected. Every tab, the
        /// align button and the info form read it.
        /// </summary>
        private SelviZa.CloudWorx.Interface.ICwScanWorldWithTransform _SelScanWorld;

        /// <summary>
        /// Host callbacks. A null field means no subscriber, and every call site checks for that
        /// first.
        /// </summary>
        public DelegateScannerFrustumVisible OnScannerFrustumVisible;
        public DelegateAlignToScanner OnAlignToScanner;
        public DelegateSetScanVisible OnSetScanVisible;
        public DelegateSetPointBaseVisible OnSetPointBaseVisible;

        private System.ComponentModel.IContainer components = null;
        private XPTable.Models.ColumnModel columnModel_Scanworld;
        private XPTable.Models.Table table_Scanworlds;
        private XPTable.Models.TableModel tableModel_Scanworld;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage_Scanner;
        private System.Windows.Forms.TabPage tabPage_OriginalScans;
        private System.Windows.Forms.TabPage tabPage_UnifiedClouds;
        private System.Windows.Forms.Label label_separator;
        private XPTable.Models.Table table_OriginalScan;
        private XPTable.Models.Table table_UnifiedClouds;
        private XPTable.Models.TableModel tableModel_UnifiedClouds;
        private XPTable.Models.ColumnModel columnModel_UnifiedClouds;
        private XPTable.Models.Table table_Scanner;
        private XPTable.Models.ColumnModel columnModel_OriginalScans;
        private XPTable.Models.TableModel tableModel_OriginalScans;
        private XPTable.Models.ColumnModel columnModel_Scanners;
        private XPTable.Models.TableModel tableModel_Scanners;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolAlignToScanner;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolScanInfo;
        
        public ScanWorldExplorerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column headers come first because the list builders add cells by position. The scanner
        /// and original scan lists are then built from whatever _SelScanWorld holds once the scan
        /// world list has been filled and its first row selected.
        /// </summary>
        public void InitializeControl(SelviZa.CloudWorx.Interface.ICwProject cwProject)
        {
            _CwProject = cwProject;
            InitializeListHeaders();
            InitializeScanworldList(true);
            InitializeScannerList();
            InitializeOriginalScanList();
            InitializeUnifiedCloudList();
        }

        /// <summary>
        /// The Count == 0 guards keep repeated InitializeControl calls from adding duplicate
        /// columns. Column order has to match the order in which each list builder adds cells. The
        /// checkbox columns sit last, at index 3 for scanners and original scans and index 2 for
        /// unified clouds, and the check handlers locate them through e.Cell.Index.
        /// </summary>
        private void InitializeListHeaders()
        {
              ///
              /// Setup list columns
              ///
            if (this.columnModel_Scanworld.Columns.Count == 0)
            {
                XPTable.Models.TextColumn columnScanWorlds = new XPTable.Models.TextColumn();
                columnScanWorlds.Editable = false;
                columnScanWorlds.Sortable = false;
                columnScanWorlds.Text = "ScanWorlds";
                columnScanWorlds.Width = 150;
                
                columnModel_Scanworld.Columns.Add(columnScanWorlds);
            }

            if (this.columnModel_Scanners.Columns.Count == 0)
            {
                XPTable.Models.TextColumn columnName = new XPTable.Models.TextColumn();
                columnName.Editable = false;
                columnName.Sortable = false;
                columnName.Text = "Name";
                columnName.Width = 100;

                XPTable.Models.TextColumn columnType = new XPTable.Models.TextColumn();
                columnType.Editable = false;
                columnType.Sortable = false;
                columnType.Text = "Type";
                columnType.Width = 100;

                XPTable.Models.TextColumn columnPosition = new XPTable.Models.TextColumn();
                columnPosition.Editable = false;
                columnPosition.Sortable = false;
                columnPosition.Text = "Position";
                columnPosition.Width = 100;

                // Checkbox column. Unlike the text columns it is not marked read-only, so the user
                // can toggle the scanner frustum here.
                XPTable.Models.CheckBoxColumn columnFov = new XPTable.Models.CheckBoxColumn();
                columnFov.Sortable = false;
                columnFov.Alignment = XPTable.Models.ColumnAlignment.Center;
                columnFov.Text = "Fov";
                columnFov.Width = 60;

                columnModel_Scanners.Columns.Add(columnName);
                columnModel_Scanners.Columns.Add(columnType);
                columnModel_Scanners.Columns.Add(columnPosition);
                columnModel_Scanners.Columns.Add(columnFov);
            }
            
            if (this.columnModel_OriginalScans.Columns.Count == 0)
            {
                XPTable.Models.TextColumn columnScan = new XPTable.Models.TextColumn();
                columnScan.Editable = false;
                columnScan.Sortable = false;
                columnScan.Text = "Scan";
                columnScan.Width = 100;

                XPTable.Models.TextColumn columnColsRows = new XPTable.Models.TextColumn();
                columnColsRows.Editable = false;
                columnColsRows.Sortable = false;
                columnColsRows.Text = "Cols,Rows";
                columnColsRows.Width = 80;

                XPTable.Models.TextColumn columnPoints = new XPTable.Models.TextColumn();
                columnPoints.Editable = false;
                columnPoints.Sortable = false;
                columnPoints.Text = "Points";
                columnPoints.Width = 80;

                XPTable.Models.CheckBoxColumn columnVisible = new XPTable.Models.CheckBoxColumn();
                columnVisible.Sortable = false;
                columnVisible.Alignment = XPTable.Models.ColumnAlignment.Center;
                columnVisible.Text = "Show";
                columnVisible.Width = 60;

                columnModel_OriginalScans.Columns.Add(columnScan);
                columnModel_OriginalScans.Columns.Add(columnColsRows);
                columnModel_OriginalScans.Columns.Add(columnPoints);
                columnModel_OriginalScans.Columns.Add(columnVisible);
            }
            if (this.columnModel_UnifiedClouds.Columns.Count == 0)
            {
                XPTable.Models.TextColumn columnName = new XPTable.Models.TextColumn();
                columnName.Editable = false;
                columnName.Sortable = false;
                columnName.Text = "Name";
                columnName.Width = 100;

                XPTable.Models.TextColumn columnPoints = new XPTable.Models.TextColumn();
                columnPoints.Editable = false;
                columnPoints.Sortable = false;
                columnPoints.Text = "Points";
                columnPoints.Width = 80;

                XPTable.Models.CheckBoxColumn columnVisible = new XPTable.Models.CheckBoxColumn();
                columnVisible.Sortable = false;
                columnVisible.Alignment = XPTable.Models.ColumnAlignment.Center;
                columnVisible.Text = "Show";
                columnVisible.Width = 60;

                columnModel_UnifiedClouds.Columns.Add(columnName);
                columnModel_UnifiedClouds.Columns.Add(columnPoints);
                columnModel_UnifiedClouds.Columns.Add(columnVisible);
            }
        }

        /// <summary>
        /// Rebuilds the scan world table with one row per scan world, keeping the object in the
        /// row's Tag so the selection handler can recover it. With bResetSelectedItem true and at
        /// least one row, the selection is replaced by cell (0,0), the first scan world. An empty
        /// project leaves the selection untouched.
        /// </summary>
        private void InitializeScanworldList(Boolean bResetSelectedItem)
        {
            // BeginUpdate and EndUpdate bracket the clear and the refill so the table is redrawn
            // once, not once per row.
            table_Scanworlds.BeginUpdate();
            table_Scanworlds.TableModel.Rows.Clear();
            if (_CwProject != null)
            {
                SelviZa.CloudWorx.Interface.ICwScanWorldEnumerable scanWorldEnumerable = _CwProject.EnumerateScanWorlds();
                // The loop runs only when the enumerable yields a non-null enumerator. Otherwise
                // the table stays empty.
                if (scanWorldEnumerable.GetEnumerator() != null)
                {
                    foreach (SelviZa.CloudWorx.Interface.ICwScanWorldWithTransform scanWorld in scanWorldEnumerable)
                    {
                        XPTable.Models.Cell cell = new XPTable.Models.Cell(scanWorld.Name);
                        XPTable.Models.Row row = new XPTable.Models.Row();
                        row.Cells.Add(cell);
                        table_Scanworlds.TableModel.Rows.Add(row);
                        row.Tag = scanWorld;
                    }
                }
            }
            table_Scanworlds.EndUpdate();

            if (bResetSelectedItem)
            {   //  Set first item as selected
                XPTable.Models.TableModel.Selection model = table_Scanworlds.TableModel.Selections;
                if (this.table_Scanworlds.TableModel.Rows.Count > 0)
                {
                    model.Clear();
                    model.AddCell(0, 0);
                }
            }
        }

        /// <summary>
        /// Produces at most one row: the selected scan world's name, its scanner type, its
        /// translation and an unchecked Fov box. No row appears when no scan world is selected or
        /// when it has no scanner.
        /// </summary>
        private void InitializeScannerList()
        {
            table_Scanner.BeginUpdate();
            table_Scanner.TableModel.Rows.Clear();
            if(_CwProject != null)
            {
                if (_SelScanWorld != null)
                {
                    SelviZa.CloudWorx.Interface.ICwScanner scanner = _SelScanWorld.Scanner;
                    if (scanner != null)
                    {
                        XPTable.Models.Cell nameCell = new XPTable.Models.Cell(_SelScanWorld.Name);
                        XPTable.Models.Cell typeCell = new XPTable.Models.Cell(scanner.ScannerType);
                        // Each coordinate uses up to five significant digits; for example X =
                        // 12.345678 is shown as 12.346 (decimal separator follows the current
                        // culture).
                        XPTable.Models.Cell visibleCell = new XPTable.Models.Cell(string.Format("{0:g5}, {1:g5}, {2:g5}", _SelScanWorld.Transform.Translation.X, _SelScanWorld.Transform.Translation.Y, _SelScanWorld.Transform.Translation.Z));
                        // Fov starts unchecked on every rebuild, even if the host is still showing
                        // this frustum.
                        XPTable.Models.Cell fovEvent = new XPTable.Models.Cell();
                        fovEvent.Checked = false;
                        XPTable.Models.Row newRow = new XPTable.Models.Row();
                        newRow.Cells.Add(nameCell);
                        newRow.Cells.Add(typeCell);
                        newRow.Cells.Add(visibleCell);
                        newRow.Cells.Add(fovEvent);
                        this.tableModel_Scanners.Rows.Add(newRow);
                    }
                }
            }
            table_Scanner.EndUpdate();
        }

        /// <summary>
        /// Lists every scan of the selected scan world, keeping the scan in the row's Tag for the
        /// check handler and the info form.
        /// </summary>
        private void InitializeOriginalScanList()
        {
            table_OriginalScan.BeginUpdate();
            table_OriginalScan.TableModel.Rows.Clear();
            if (_CwProject != null)
            {
                if (_SelScanWorld != null)
                {
                    foreach (SelviZa.CloudWorx.Interface.ICwScan scan in _SelScanWorld.Scans)
                    {
                        XPTable.Models.Cell nameCell = new XPTable.Models.Cell(scan.Name);
                        SelviZa.CloudWorx.Interface.CwGridDimension gridDimension = scan.RowsColumns;
                        // Formats columns before rows with group separators; 10000 columns and
                        // 2500 rows give "10,000 x 2,500" under an en-US culture.
                        XPTable.Models.Cell colsRowsCell = new XPTable.Models.Cell(string.Format("{0:n0} x {1:n0}", gridDimension.Columns, gridDimension.Rows));
                        long nPoints = scan.NumberOfPoints;
                        XPTable.Models.Cell pointsCell = new XPTable.Models.Cell(nPoints.ToString());
                        XPTable.Models.Cell visibleCell = new XPTable.Models.Cell();
                        // A unified scan's box is locked and shown unchecked whatever its
                        // IsVisible reports.
                        if (scan.IsUnified)
                        {   //  if scan is unified it cannot be set visible.
                            visibleCell.Editable = false;
                            visibleCell.Checked = false;
                        }
                        else
                            visibleCell.Checked = scan.IsVisible;

                        XPTable.Models.Row newRow = new XPTable.Models.Row();
                        newRow.Cells.Add(nameCell);
                        newRow.Cells.Add(colsRowsCell);
                        newRow.Cells.Add(pointsCell);
                        newRow.Cells.Add(visibleCell);
                        newRow.Tag = scan;
                        this.tableModel_OriginalScans.Rows.Add(newRow);
                    }
                }
            }
            table_OriginalScan.EndUpdate();
        }

        /// <summary>
        /// Lists the project's unified point clouds with their point counts and visibility. It
        /// reads only _CwProject, so its rows do not depend on the selected scan world.
        /// </summary>
        private void InitializeUnifiedCloudList()
        {
            table_UnifiedClouds.BeginUpdate();
            table_UnifiedClouds.TableModel.Rows.Clear();
            if (_CwProject != null)
            {
                SelviZa.CloudWorx.Interface.ICwUnifiedPointCloudEnumerable unifiedPointcloudEnumerable = _CwProject.EnumerateUnifiedPointClouds();
                if (unifiedPointcloudEnumerable.GetEnumerator() != null)
                {
                    foreach (SelviZa.CloudWorx.Interface.ICwPointCloud ptCloud in unifiedPointcloudEnumerable)
                    {
                        XPTable.Models.Cell nameCell = new XPTable.Models.Cell(ptCloud.Name);
                        long nPoints = ptCloud.NumberOfPoints;
                        XPTable.Models.Cell pointsCell = new XPTable.Models.Cell(nPoints.ToString());
                        XPTable.Models.Cell visibleCell = new XPTable.Models.Cell();
                        visibleCell.Checked = ptCloud.IsVisible;
                        XPTable.Models.Row newRow = new XPTable.Models.Row();
                        newRow.Cells.Add(nameCell);
                        newRow.Cells.Add(pointsCell);
                        newRow.Cells.Add(visibleCell);
                        this.tableModel_UnifiedClouds.Rows.Add(newRow);
                        newRow.Tag = ptCloud;
                    }
                }   
            }
            table_UnifiedClouds.EndUpdate();
        }

        #region Event Handlers
        /// <summary>
        /// Passes _SelScanWorld even when it is null, for example when no scan world is selected.
        /// </summary>
        private void button_AlignToScanner_Click(object sender, EventArgs e)
        {
            if (this.OnAlignToScanner != null)
                OnAlignToScanner(_SelScanWorld);
        }

        private void table_Scanworlds_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {   //  set or reset selected scanworld
            // An empty new selection with a non-empty old one hides the current scan world's
            // frustum and clears the selection and the dependent lists. When both old and new
            // selections are empty nothing changed, so the handler returns early.
            if (e.NewSelectedIndicies.Length == 0)
            {     //  hide/reset current selected scanworld
                if (e.OldSelectedIndicies.Length == 0)
                    return;
                if (OnScannerFrustumVisible != null && _SelScanWorld != null)
                    OnScannerFrustumVisible(_SelScanWorld, false);
                _SelScanWorld = null;
            }
            else
            {
                // The previous scan world's frustum is hidden before the reference moves, so the
                // host never keeps a frustum on for a scan world that is no longer selected.
                if (OnScannerFrustumVisible != null && _SelScanWorld != null)
                    OnScannerFrustumVisible(_SelScanWorld, false);
                // Only the first selected index counts when several rows are selected.
                _SelScanWorld = e.TableModel.Rows[e.NewSelectedIndicies[0]].Tag as SelviZa.CloudWorx.Interface.ICwScanWorldWithTransform;
            }
            // The dependent tables are rebuilt after _SelScanWorld changes because each builder
            // reads it. The rebuilt Fov cell starts unchecked, which matches the hide call above.
            this.InitializeScannerList();
            this.InitializeOriginalScanList();
            this.InitializeUnifiedCloudList();
        }

        /// <summary>
        /// Copies the clicked box's state to the same column of every selected row and reports it
        /// to the host. The scanner table holds at most one row, so the callback always receives
        /// _SelScanWorld. With no selected rows the handler returns before any callback.
        /// </summary>
        private void table_Scanner_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            bool bChecked = e.Cell.Checked;
            int iCol = e.Cell.Index;

            int[] selectedRows = this.table_Scanner.SelectedIndicies;
            if (selectedRows == null || selectedRows.Length == 0)
                return;
            foreach (int iRow in selectedRows)
            {
                this.table_Scanner.TableModel.Rows[iRow].Cells[iCol].Checked = bChecked;
                if (OnScannerFrustumVisible != null)
                    OnScannerFrustumVisible(_SelScanWorld, bChecked);
            }
        }

        /// <summary>
        /// Copies the clicked Show state to every selected scan row, so a multi-row selection
        /// toggles together. The host is told once per row whose Tag is a scan. Rows without one
        /// still get the checkbox update.
        /// </summary>
        private void table_Scan_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            bool bChecked = e.Cell.Checked;
            int iCol = e.Cell.Index;

            int[] selectedRows = this.table_OriginalScan.SelectedIndicies;
            if (selectedRows == null || selectedRows.Length == 0)
                return;
            foreach (int iRow in selectedRows)
            {
                XPTable.Models.Row row = this.table_OriginalScan.TableModel.Rows[iRow];
                row.Cells[iCol].Checked = bChecked;
                if (this.OnSetScanVisible != null)
                {
                    SelviZa.CloudWorx.Interface.ICwScan scan = row.Tag as SelviZa.CloudWorx.Interface.ICwScan;
                    if (scan != null)
                        OnSetScanVisible(scan, bChecked);
                }
            }
        }
        
        /// <summary>
        /// Same fan-out as the scan table, but the callback receives the point cloud stored in each
        /// row's Tag.
        /// </summary>
        private void table_UnifiedCloud_CellCheckChanged(object sender, XPTable.Events.CellCheckBoxEventArgs e)
        {
            bool bChecked = e.Cell.Checked;
            int iCol = e.Cell.Index;
            int[] selectedRows = this.table_UnifiedClouds.SelectedIndicies;
            if (selectedRows == null || selectedRows.Length == 0)
                return;
            foreach (int iRow in selectedRows)
            {
                XPTable.Models.Row row = this.table_UnifiedClouds.TableModel.Rows[iRow];
                row.Cells[iCol].Checked = bChecked;
                if (this.OnSetPointBaseVisible != null)
                {
                    SelviZa.CloudWorx.Interface.ICwPointCloud pc = row.Tag as SelviZa.CloudWorx.Interface.ICwPointCloud;
                    if (pc != null)
                        OnSetPointBaseVisible(pc, bChecked);
                }
            }
        }
        #endregion

        /// <summary>
        /// Chooses what to describe from the active tab: index 0 shows the selected scan world's
        /// scanner; index 1 shows the first selected scan; any other index shows the first selected
        /// unified cloud. On tabs 1 and 2 with nothing selected, the form opens without an object
        /// set.
        /// </summary>
        private void ScanInfo_Click(object sender, EventArgs e)
        {
            ObjectInfoForm objectInfo = new ObjectInfoForm();
            int selectedTabIndex = this.tabControl1.SelectedIndex;
            if (selectedTabIndex == 0)
            {
                objectInfo.SetScanner(_SelScanWorld);
            }
            else if (selectedTabIndex == 1)
            {
                XPTable.Models.Row[] selectedItems = this.table_OriginalScan.SelectedItems;
                if (selectedItems.Length != 0)
                    objectInfo.SetScan((SelviZa.CloudWorx.Interface.ICwScan)selectedItems[0].Tag, _SelScanWorld);
            }
            else
            {
                XPTable.Models.Row[] selectedItems = this.table_UnifiedClouds.SelectedItems;
                if (selectedItems.Length != 0)
                    objectInfo.SetPointCloud((SelviZa.CloudWorx.Interface.ICwPointCloud)selectedItems[0].Tag, _SelScanWorld);
            }
            objectInfo.ShowInTaskbar = false;
            // Owning the form by the application's first open form keeps it above that window.
            // ShowInTaskbar false keeps it off the taskbar.
            objectInfo.Show(System.Windows.Forms.Application.OpenForms[0]);
        }

        /// <summary>
        /// Standard designer disposal: the components container is disposed only on an explicit
        /// Dispose, then the base control releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Builds the layout: a toolstrip across the top, the scan world table at the left, and a
        /// bottom-aligned tab control to its right holding the three detail tables, each docked to
        /// fill its page. It also wires the toolbar clicks, the scan world SelectionChanged event
        /// and each detail table's CellCheckChanged event to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer2 = new XPTable.Renderers.DragDropRenderer();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder3 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer3 = new XPTable.Renderers.DragDropRenderer();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder4 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer4 = new XPTable.Renderers.DragDropRenderer();
            this.columnModel_Scanworld = new XPTable.Models.ColumnModel();
            this.table_Scanworlds = new XPTable.Models.Table();
            this.tableModel_Scanworld = new XPTable.Models.TableModel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_Scanner = new System.Windows.Forms.TabPage();
            this.table_Scanner = new XPTable.Models.Table();
            this.columnModel_Scanners = new XPTable.Models.ColumnModel();
            this.tableModel_Scanners = new XPTable.Models.TableModel();
            this.tabPage_OriginalScans = new System.Windows.Forms.TabPage();
            this.table_OriginalScan = new XPTable.Models.Table();
            this.columnModel_OriginalScans = new XPTable.Models.ColumnModel();
            this.tableModel_OriginalScans = new XPTable.Models.TableModel();
            this.tabPage_UnifiedClouds = new System.Windows.Forms.TabPage();
            this.table_UnifiedClouds = new XPTable.Models.Table();
            this.columnModel_UnifiedClouds = new XPTable.Models.ColumnModel();
            this.tableModel_UnifiedClouds = new XPTable.Models.TableModel();
            this.label_separator = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAlignToScanner = new System.Windows.Forms.ToolStripButton();
            this.toolScanInfo = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.table_Scanworlds)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage_Scanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table_Scanner)).BeginInit();
            this.tabPage_OriginalScans.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table_OriginalScan)).BeginInit();
            this.tabPage_UnifiedClouds.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table_UnifiedClouds)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // table_Scanworlds
            // 
            this.table_Scanworlds.BorderColor = System.Drawing.Color.Black;
            this.table_Scanworlds.ColumnModel = this.columnModel_Scanworld;
            this.table_Scanworlds.DataMember = null;
            this.table_Scanworlds.DataSourceColumnBinder = dataSourceColumnBinder1;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table_Scanworlds.DragDropRenderer = dragDropRenderer1;
            this.table_Scanworlds.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
            this.table_Scanworlds.Location = new System.Drawing.Point(3, 33);
            this.table_Scanworlds.Name = "table_Scanworlds";
            this.table_Scanworlds.Size = new System.Drawing.Size(156, 185);
            this.table_Scanworlds.TabIndex = 0;
            this.table_Scanworlds.TableModel = this.tableModel_Scanworld;
            this.table_Scanworlds.Text = "table1";
            this.table_Scanworlds.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_Scanworlds.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_Scanworlds_SelectionChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage_Scanner);
            this.tabControl1.Controls.Add(this.tabPage_OriginalScans);
            this.tabControl1.Controls.Add(this.tabPage_UnifiedClouds);
            this.tabControl1.Location = new System.Drawing.Point(165, 33);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(510, 185);
            this.tabControl1.TabIndex = 1;
            // 
            // tabPage_Scanner
            // 
            this.tabPage_Scanner.Controls.Add(this.table_Scanner);
            this.tabPage_Scanner.Location = new System.Drawing.Point(4, 4);
            this.tabPage_Scanner.Name = "tabPage_Scanner";
            this.tabPage_Scanner.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Scanner.Size = new System.Drawing.Size(502, 159);
            this.tabPage_Scanner.TabIndex = 0;
            this.tabPage_Scanner.Text = "Scanner";
            this.tabPage_Scanner.UseVisualStyleBackColor = true;
            // 
            // table_Scanner
            // 
            this.table_Scanner.BorderColor = System.Drawing.Color.Black;
            this.table_Scanner.ColumnModel = this.columnModel_Scanners;
            this.table_Scanner.DataMember = null;
            this.table_Scanner.DataSourceColumnBinder = dataSourceColumnBinder2;
            this.table_Scanner.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer2.ForeColor = System.Drawing.Color.Red;
            this.table_Scanner.DragDropRenderer = dragDropRenderer2;
            this.table_Scanner.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
            this.table_Scanner.FullRowSelect = true;
            this.table_Scanner.Location = new System.Drawing.Point(3, 3);
            this.table_Scanner.Name = "table_Scanner";
            this.table_Scanner.Size = new System.Drawing.Size(496, 153);
            this.table_Scanner.TabIndex = 0;
            this.table_Scanner.TableModel = this.tableModel_Scanners;
            this.table_Scanner.Text = "table1";
            this.table_Scanner.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_Scanner.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.table_Scanner_CellCheckChanged);
            // 
            // tabPage_OriginalScans
            // 
            this.tabPage_OriginalScans.Controls.Add(this.table_OriginalScan);
            this.tabPage_OriginalScans.Location = new System.Drawing.Point(4, 4);
            this.tabPage_OriginalScans.Name = "tabPage_OriginalScans";
            this.tabPage_OriginalScans.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_OriginalScans.Size = new System.Drawing.Size(502, 159);
            this.tabPage_OriginalScans.TabIndex = 1;
            this.tabPage_OriginalScans.Text = "Original Scans";
            this.tabPage_OriginalScans.UseVisualStyleBackColor = true;
            // 
            // table_OriginalScan
            // 
            this.table_OriginalScan.BorderColor = System.Drawing.Color.Black;
            this.table_OriginalScan.ColumnModel = this.columnModel_OriginalScans;
            this.table_OriginalScan.DataMember = null;
            this.table_OriginalScan.DataSourceColumnBinder = dataSourceColumnBinder3;
            this.table_OriginalScan.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer3.ForeColor = System.Drawing.Color.Red;
            this.table_OriginalScan.DragDropRenderer = dragDropRenderer3;
            this.table_OriginalScan.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
            this.table_OriginalScan.FullRowSelect = true;
            this.table_OriginalScan.Location = new System.Drawing.Point(3, 3);
            this.table_OriginalScan.Name = "table_OriginalScan";
            this.table_OriginalScan.Size = new System.Drawing.Size(496, 153);
            this.table_OriginalScan.TabIndex = 0;
            this.table_OriginalScan.TableModel = this.tableModel_OriginalScans;
            this.table_OriginalScan.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_OriginalScan.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.table_Scan_CellCheckChanged);
            // 
            // tabPage_UnifiedClouds
            // 
            this.tabPage_UnifiedClouds.Controls.Add(this.table_UnifiedClouds);
            this.tabPage_UnifiedClouds.Location = new System.Drawing.Point(4, 4);
            this.tabPage_UnifiedClouds.Name = "tabPage_UnifiedClouds";
            this.tabPage_UnifiedClouds.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_UnifiedClouds.Size = new System.Drawing.Size(502, 159);
            this.tabPage_UnifiedClouds.TabIndex = 2;
            this.tabPage_UnifiedClouds.Text = "Unified Clouds";
            this.tabPage_UnifiedClouds.UseVisualStyleBackColor = true;
            // 
            // table_UnifiedClouds
            // 
            this.table_UnifiedClouds.BorderColor = System.Drawing.Color.Black;
            this.table_UnifiedClouds.ColumnModel = this.columnModel_UnifiedClouds;
            this.table_UnifiedClouds.DataMember = null;
            this.table_UnifiedClouds.DataSourceColumnBinder = dataSourceColumnBinder4;
            this.table_UnifiedClouds.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer4.ForeColor = System.Drawing.Color.Red;
            this.table_UnifiedClouds.DragDropRenderer = dragDropRenderer4;
            this.table_UnifiedClouds.EditStartAction = XPTable.Editors.EditStartAction.SingleClick;
            this.table_UnifiedClouds.FullRowSelect = true;
            this.table_UnifiedClouds.Location = new System.Drawing.Point(3, 3);
            this.table_UnifiedClouds.Name = "table_UnifiedClouds";
            this.table_UnifiedClouds.Size = new System.Drawing.Size(496, 153);
            this.table_UnifiedClouds.TabIndex = 0;
            this.table_UnifiedClouds.TableModel = this.tableModel_UnifiedClouds;
            this.table_UnifiedClouds.Text = "table1";
            this.table_UnifiedClouds.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_UnifiedClouds.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.table_UnifiedCloud_CellCheckChanged);
            // 
            // label_separator
            // 
            this.label_separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_separator.Location = new System.Drawing.Point(8, 224);
            this.label_separator.MaximumSize = new System.Drawing.Size(800, 2);
            this.label_separator.MinimumSize = new System.Drawing.Size(220, 2);
            this.label_separator.Name = "label_separator";
            this.label_separator.Size = new System.Drawing.Size(668, 2);
            this.label_separator.TabIndex = 19;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolAlignToScanner,
            this.toolStripSeparator1,
            this.toolScanInfo});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(679, 25);
            this.toolStrip1.TabIndex = 22;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolAlignToScanner
            // 
            this.toolAlignToScanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolAlignToScanner.Image = SelviZa.CloudWorx.UIControls.Properties.Resources.alignscanner16;
            this.toolAlignToScanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAlignToScanner.Name = "toolAlignToScanner";
            this.toolAlignToScanner.Size = new System.Drawing.Size(23, 22);
            this.toolAlignToScanner.Text = "Align To Scanner";
            this.toolAlignToScanner.Click += new System.EventHandler(this.button_AlignToScanner_Click);
            // 
            // toolScanInfo
            // 
            this.toolScanInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolScanInfo.Image = SelviZa.CloudWorx.UIControls.Properties.Resources.scanInfo16;
            this.toolScanInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolScanInfo.Name = "toolScanInfo";
            this.toolScanInfo.Size = new System.Drawing.Size(23, 22);
            this.toolScanInfo.Text = "Show Information";
            this.toolScanInfo.Click += new System.EventHandler(this.ScanInfo_Click);
            // 
            // ScanWorldExplorerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.label_separator);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.table_Scanworlds);
            this.Name = "ScanWorldExplorerControl";
            this.Size = new System.Drawing.Size(679, 230);
            ((System.ComponentModel.ISupportInitialize)(this.table_Scanworlds)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_Scanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table_Scanner)).EndInit();
            this.tabPage_OriginalScans.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table_OriginalScan)).EndInit();
            this.tabPage_UnifiedClouds.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table_UnifiedClouds)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
