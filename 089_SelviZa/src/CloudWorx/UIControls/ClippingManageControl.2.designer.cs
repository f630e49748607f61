namespace SelviZa.CloudWorx.UIControls
{
    partial class ClippingManageControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder1 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer1 = new XPTable.Renderers.DragDropRenderer();
            XPTable.Models.DataSourceColumnBinder dataSourceColumnBinder2 = new XPTable.Models.DataSourceColumnBinder();
            XPTable.Renderers.DragDropRenderer dragDropRenderer2 = new XPTable.Renderers.DragDropRenderer();
            this.table_ClippingManager = new XPTable.Models.Table();
            this.columnModel_ClippingManager = new XPTable.Models.ColumnModel();
            this.tableModel_ClippingManager = new XPTable.Models.TableModel();
            this.columnModel_ClippingGroup = new XPTable.Models.ColumnModel();
            this.tableModel_ClippingGroup = new XPTable.Models.TableModel();
            this.button_CreateGroup = new System.Windows.Forms.Button();
            this.button_EnableAll = new System.Windows.Forms.Button();
            this.button_DisableAll = new System.Windows.Forms.Button();
            this.button_DeleteClipping = new System.Windows.Forms.Button();
            this.table_ClippingGroup = new XPTable.Models.Table();
            this.splitContainer1_Lists_Buttons = new System.Windows.Forms.SplitContainer();
            this.splitContainer1_Lists = new System.Windows.Forms.SplitContainer();
            this.splitContainer_LeftLabelList = new System.Windows.Forms.SplitContainer();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer_RightLabelList = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.button_ClearClipping = new System.Windows.Forms.Button();
            this.button_DeleteGroup = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.table_ClippingManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.table_ClippingGroup)).BeginInit();
            this.splitContainer1_Lists_Buttons.Panel1.SuspendLayout();
            this.splitContainer1_Lists_Buttons.Panel2.SuspendLayout();
            this.splitContainer1_Lists_Buttons.SuspendLayout();
            this.splitContainer1_Lists.Panel1.SuspendLayout();
            this.splitContainer1_Lists.Panel2.SuspendLayout();
            this.splitContainer1_Lists.SuspendLayout();
            this.splitContainer_LeftLabelList.Panel1.SuspendLayout();
            this.splitContainer_LeftLabelList.Panel2.SuspendLayout();
            this.splitContainer_LeftLabelList.SuspendLayout();
            this.splitContainer_RightLabelList.Panel1.SuspendLayout();
            this.splitContainer_RightLabelList.Panel2.SuspendLayout();
            this.splitContainer_RightLabelList.SuspendLayout();
            this.SuspendLayout();
            // 
            // table_ClippingManager
            // 
            this.table_ClippingManager.BorderColor = System.Drawing.Color.Black;
            this.table_ClippingManager.ColumnModel = this.columnModel_ClippingManager;
            this.table_ClippingManager.CustomEditKey = System.Windows.Forms.Keys.F2;
            this.table_ClippingManager.DataMember = null;
            this.table_ClippingManager.DataSourceColumnBinder = dataSourceColumnBinder1;
            this.table_ClippingManager.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer1.ForeColor = System.Drawing.Color.Red;
            this.table_ClippingManager.DragDropRenderer = dragDropRenderer1;
            this.table_ClippingManager.FullRowSelect = true;
            this.table_ClippingManager.Location = new System.Drawing.Point(0, 0);
            this.table_ClippingManager.Name = "table_ClippingManager";
            this.table_ClippingManager.Size = new System.Drawing.Size(162, 220);
            this.table_ClippingManager.TabIndex = 1;
            this.table_ClippingManager.TableModel = this.tableModel_ClippingManager;
            this.table_ClippingManager.Text = "table2";
            this.table_ClippingManager.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_ClippingManager.EditingStopped += new XPTable.Events.CellEditEventHandler(this.table_ClippingManager_EditingStopped);
            this.table_ClippingManager.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_ClippingManager_SelectionChanged);
            this.table_ClippingManager.CellClick += new XPTable.Events.CellMouseEventHandler(this.table_ClippingManager_CellClick);
            this.table_ClippingManager.CellDoubleClick += new XPTable.Events.CellMouseEventHandler(this.table_ClippingManager_CellDoubleClick);
            // 
            // button_CreateGroup
            // 
            this.button_CreateGroup.Location = new System.Drawing.Point(3, 181);
            this.button_CreateGroup.Name = "button_CreateGroup";
            this.button_CreateGroup.Size = new System.Drawing.Size(94, 23);
            this.button_CreateGroup.TabIndex = 2;
            this.button_CreateGroup.Text = "Create Group";
            this.button_CreateGroup.UseVisualStyleBackColor = true;
            this.button_CreateGroup.Click += new System.EventHandler(this.button_CreateGroup_Click);
            // 
            // button_EnableAll
            // 
            this.button_EnableAll.Location = new System.Drawing.Point(3, 30);
            this.button_EnableAll.Name = "button_EnableAll";
            this.button_EnableAll.Size = new System.Drawing.Size(94, 23);
            this.button_EnableAll.TabIndex = 0;
            this.button_EnableAll.Text = "Enable All";
            this.button_EnableAll.UseVisualStyleBackColor = true;
            this.button_EnableAll.Click += new System.EventHandler(this.button_EnableAll_Click);
            // 
            // button_DisableAll
            // 
            this.button_DisableAll.Location = new System.Drawing.Point(3, 64);
            this.button_DisableAll.Name = "button_DisableAll";
            this.button_DisableAll.Size = new System.Drawing.Size(94, 23);
            this.button_DisableAll.TabIndex = 1;
            this.button_DisableAll.Text = "Disable All";
            this.button_DisableAll.UseVisualStyleBackColor = true;
            this.button_DisableAll.Click += new System.EventHandler(this.button_DisableAll_Click);
            // 
            // button_DeleteClipping
            // 
            this.button_DeleteClipping.Location = new System.Drawing.Point(3, 98);
            this.button_DeleteClipping.Name = "button_DeleteClipping";
            this.button_DeleteClipping.Size = new System.Drawing.Size(94, 23);
            this.button_DeleteClipping.TabIndex = 2;
            this.button_DeleteClipping.Text = "Delete Clipping";
            this.button_DeleteClipping.UseVisualStyleBackColor = true;
            this.button_DeleteClipping.Click += new System.EventHandler(this.button_DeleteClipping_Click);
            // 
            // table_ClippingGroup
            // 
            this.table_ClippingGroup.BorderColor = System.Drawing.Color.Black;
            this.table_ClippingGroup.ColumnModel = this.columnModel_ClippingGroup;
            this.table_ClippingGroup.CustomEditKey = System.Windows.Forms.Keys.F2;
            this.table_ClippingGroup.DataMember = null;
            this.table_ClippingGroup.DataSourceColumnBinder = dataSourceColumnBinder2;
            this.table_ClippingGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            dragDropRenderer2.ForeColor = System.Drawing.Color.Red;
            this.table_ClippingGroup.DragDropRenderer = dragDropRenderer2;
            this.table_ClippingGroup.FullRowSelect = true;
            this.table_ClippingGroup.Location = new System.Drawing.Point(0, 0);
            this.table_ClippingGroup.MultiSelect = true;
            this.table_ClippingGroup.Name = "table_ClippingGroup";
            this.table_ClippingGroup.NoItemsText = "There are no clippings in this group";
            this.table_ClippingGroup.Size = new System.Drawing.Size(322, 220);
            this.table_ClippingGroup.TabIndex = 2;
            this.table_ClippingGroup.TableModel = this.tableModel_ClippingGroup;
            this.table_ClippingGroup.Text = "table3";
            this.table_ClippingGroup.UnfocusedBorderColor = System.Drawing.Color.Black;
            this.table_ClippingGroup.EditingStopped += new XPTable.Events.CellEditEventHandler(this.table_ClippingGroup_EditingStopped);
            this.table_ClippingGroup.CellCheckChanged += new XPTable.Events.CellCheckBoxEventHandler(this.table_ClippingGroup_CellCheckChanged);
            this.table_ClippingGroup.CellMouseDown += new XPTable.Events.CellMouseEventHandler(this.table_ClippingGroup_CellMouseDown);
            // 
            // splitContainer1_Lists_Buttons
            // 
            this.splitContainer1_Lists_Buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1_Lists_Buttons.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1_Lists_Buttons.IsSplitterFixed = true;
            this.splitContainer1_Lists_Buttons.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1_Lists_Buttons.Name = "splitContainer1_Lists_Buttons";
            // 
            // splitContainer1_Lists_Buttons.Panel1
            // 
            this.splitContainer1_Lists_Buttons.Panel1.Controls.Add(this.splitContainer1_Lists);
            // 
            // splitContainer1_Lists_Buttons.Panel2
            // 
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_ClearClipping);
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_DeleteGroup);
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_CreateGroup);
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_DeleteClipping);
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_EnableAll);
            this.splitContainer1_Lists_Buttons.Panel2.Controls.Add(this.button_DisableAll);
            this.splitContainer1_Lists_Buttons.Size = new System.Drawing.Size(592, 249);
            this.splitContainer1_Lists_Buttons.SplitterDistance = 488;
            this.splitContainer1_Lists_Buttons.TabIndex = 6;
            // 
            // splitContainer1_Lists
            // 
            this.splitContainer1_Lists.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1_Lists.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1_Lists.Name = "splitContainer1_Lists";
            // 
            // splitContainer1_Lists.Panel1
            // 
            this.splitContainer1_Lists.Panel1.Controls.Add(this.splitContainer_LeftLabelList);
            // 
            // splitContainer1_Lists.Panel2
            // 
            this.splitContainer1_Lists.Panel2.Controls.Add(this.splitContainer_RightLabelList);
            this.splitContainer1_Lists.Size = new System.Drawing.Size(488, 249);
            this.splitContainer1_Lists.SplitterDistance = 162;
            this.splitContainer1_Lists.TabIndex = 0;
            // 
            // splitContainer_LeftLabelList
            // 
            this.splitContainer_LeftLabelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_LeftLabelList.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_LeftLabelList.IsSplitterFixed = true;
            this.splitContainer_LeftLabelList.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_LeftLabelList.Name = "splitContainer_LeftLabelList";
            this.splitContainer_LeftLabelList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_LeftLabelList.Panel1
            // 
            this.splitContainer_LeftLabelList.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer_LeftLabelList.Panel2
            // 
            this.splitContainer_LeftLabelList.Panel2.Controls.Add(this.table_ClippingManager);
            this.splitContainer_LeftLabelList.Size = new System.Drawing.Size(162, 249);
            this.splitContainer_LeftLabelList.SplitterDistance = 25;
            this.splitContainer_LeftLabelList.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(81, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Clipping Groups";
            // 
            // splitContainer_RightLabelList
            // 
            this.splitContainer_RightLabelList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_RightLabelList.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_RightLabelList.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_RightLabelList.Name = "splitContainer_RightLabelList";
            this.splitContainer_RightLabelList.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_RightLabelList.Panel1
            // 
            this.splitContainer_RightLabelList.Panel1.Controls.Add(this.label2);
            // 
            // splitContainer_RightLabelList.Panel2
            // 
            this.splitContainer_RightLabelList.Panel2.Controls.Add(this.table_ClippingGroup);
            this.splitContainer_RightLabelList.Size = new System.Drawing.Size(322, 249);
            this.splitContainer_RightLabelList.SplitterDistance = 25;
            this.splitContainer_RightLabelList.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Clippings";
            // 
            // button_ClearClipping
            // 
            this.button_ClearClipping.Location = new System.Drawing.Point(3, 132);
            this.button_ClearClipping.Name = "button_ClearClipping";
            this.button_ClearClipping.Size = new System.Drawing.Size(94, 23);
            this.button_ClearClipping.TabIndex = 4;
            this.button_ClearClipping.Text = "Clear Clippings";
            this.button_ClearClipping.UseVisualStyleBackColor = true;
            this.button_ClearClipping.Click += new System.EventHandler(this.button_ClearGroup_Click);
            // 
            // button_DeleteGroup
            // 
            this.button_DeleteGroup.Location = new System.Drawing.Point(3, 214);
            this.button_DeleteGroup.Name = "button_DeleteGroup";
            this.button_DeleteGroup.Size = new System.Drawing.Size(94, 23);
            this.button_DeleteGroup.TabIndex = 3;
            this.button_DeleteGroup.Text = "Delete Group";
            this.button_DeleteGroup.UseVisualStyleBackColor = true;
            this.button_DeleteGroup.Click += new System.EventHandler(this.button_DeleteGroup_Click);
            // 
            // ClippingManageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1_Lists_Buttons);
            this.Name = "ClippingManageControl";
            this.Size = new System.Drawing.Size(592, 249);
            this.Load += new System.EventHandler(this.ClippingManageControlNew_Load);
            this.SizeChanged += new System.EventHandler(this.ClippingManageControlNew_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.table_ClippingManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.table_ClippingGroup)).EndInit();
            this.splitContainer1_Lists_Buttons.Panel1.ResumeLayout(false);
            this.splitContainer1_Lists_Buttons.Panel2.ResumeLayout(false);
            this.splitContainer1_Lists_Buttons.ResumeLayout(false);
            this.splitContainer1_Lists.Panel1.ResumeLayout(false);
            this.splitContainer1_Lists.Panel2.ResumeLayout(false);
            this.splitContainer1_Lists.ResumeLayout(false);
            this.splitContainer_LeftLabelList.Panel1.ResumeLayout(false);
            this.splitContainer_LeftLabelList.Panel1.PerformLayout();
            this.splitContainer_LeftLabelList.Panel2.ResumeLayout(false);
            this.splitContainer_LeftLabelList.ResumeLayout(false);
            this.splitContainer_RightLabelList.Panel1.ResumeLayout(false);
            this.splitContainer_RightLabelList.Panel1.PerformLayout();
            this.splitContainer_RightLabelList.Panel2.ResumeLayout(false);
            this.splitContainer_RightLabelList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private XPTable.Models.Table table_ClippingManager;
        private XPTable.Models.ColumnModel columnModel_ClippingManager;
        private XPTable.Models.TableModel tableModel_ClippingManager;
        private XPTable.Models.ColumnModel columnModel_ClippingGroup;
        private XPTable.Models.TableModel tableModel_ClippingGroup;
        private System.Windows.Forms.Button button_CreateGroup;
        private System.Windows.Forms.Button button_EnableAll;
        private System.Windows.Forms.Button button_DisableAll;
        private System.Windows.Forms.Button button_DeleteClipping;
        private XPTable.Models.Table table_ClippingGroup;
        private System.Windows.Forms.SplitContainer splitContainer1_Lists_Buttons;
        private System.Windows.Forms.SplitContainer splitContainer1_Lists;
        private System.Windows.Forms.SplitContainer splitContainer_RightLabelList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer_LeftLabelList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_DeleteGroup;
        private System.Windows.Forms.Button button_ClearClipping;
    }
}
