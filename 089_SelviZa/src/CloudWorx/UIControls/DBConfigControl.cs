/*
 * Shows a storage hierarchy as a WinForms tree whose children load on demand, and reports the
 * chosen node to its host. LoadHierModel asks StorageBrowser for the root nodes and fills the
 * SHORTCUTS container right away; other expandable nodes get their children in BeforeExpand the
 * first time they open. Each TreeNode carries its ICwNode in Tag. AfterSelect keeps the selected
 * pair that ConnectionString, both callbacks and the context-menu actions read. StorageBrowser
 * must be assigned before LoadHierModel is called, or nothing is loaded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelviZa.CloudWorx.Cyclone;
using SelviZa.CloudWorx.Interface;
using SelviZa.CloudWorx.Utils;

namespace SelviZa.CloudWorx.UIControls
{
    public class DBConfigControl : UserControl
    {
        private TreeView treeView1;
        private ImageList imageList1;
        /// <summary>
        /// Source of the hierarchy; while it is null, LoadHierModel returns without touching the
        /// tree.
        /// </summary>
        private ICwStorageBrowser   _StorageBrowser = null;
        /// <summary>
        /// Tree node and storage node of the current selection, set together in AfterSelect; both
        /// stay null until the first selection.
        /// </summary>
        private TreeNode            _SelectedTreeNode = null;
        private ICwNode             _SelectedCwNode = null;
        /// <summary>
        /// Icon list indexed by node type in AddTreeItem; built once in the constructor.
        /// </summary>
        private ImageList           _TreeImageList = null;
        /// <summary>
        /// Tree node of the SHORTCUTS container, where new shortcuts are appended; stays null if
        /// browsing returns no such container.
        /// </summary>
        private TreeNode            _ShortcutRootNode = null;
        /// <summary>
        /// Delegate for doubl-click callback
        /// </summary>
        /// <param name="node"></param>
        public delegate void    TreeViewDoubldClickCallback(ICwNode node);

        /// <summary>
        /// Delegate for selection changes
        /// </summary>
        /// <param name="node"></param>
        public delegate void    TreeViewSelectChangeCallback(ICwNode node);
        /// <summary>
        /// Double click delegate
        /// </summary>
        public TreeViewDoubldClickCallback DoubleClickCB;
        /// <summary>
        /// Selection change delegate
        /// </summary>
        public TreeViewSelectChangeCallback SelectChangeCB;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem createModelSpaceViewToolStripMenuItem;
        private ToolStripMenuItem createShortcutToolStripMenuItem;

        /// <summary>
        /// Default constructor
        /// </summary>
        public DBConfigControl()
        {
            InitializeComponent();
            // Images are added in pairs: for a node type value k, index 2k is the normal icon and
            // 2k+1 the selected one (see AddTreeItem). The order must follow the numeric values of
            // ActualType, and inserting or removing a pair shifts every later type; for example
            // type value 3 uses indices 6 and 7.
            _TreeImageList = new ImageList();
            _TreeImageList.ColorDepth = ColorDepth.Depth32Bit;
            // The not_used pairs here and at indices 22-23 hold their slots so that the pairs
            // after them keep their indices.
            _TreeImageList.Images.Add(Properties.Resources.not_used);
            _TreeImageList.Images.Add(Properties.Resources.not_used);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_RED_FOLDER1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_RED_FOLDER2);   
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_CUT1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_CUT2);        
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SERVER1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SERVER2);   
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_DATABASE1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_DATABASE2);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_DATABASE1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_DATABASE2);    
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_TAN_FOLDER1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_TAN_FOLDER2);                  
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCANWORLD1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCANWORLD2);                      
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_MODELS1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_MODELS2);                  
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_VIEW1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_VIEW2);                            
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_REGISTRATION1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_REGISTRATION2);        
            _TreeImageList.Images.Add(Properties.Resources.not_used);
            _TreeImageList.Images.Add(Properties.Resources.not_used);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_MULTI_IMAGE1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_MULTI_IMAGE2);            
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCANNER1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCANNER2); 
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCAN1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_SCAN2);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_CONTRLSPACE1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_CONTRLSPACE2);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_STATION1);
            _TreeImageList.Images.Add(Properties.Resources.IMP_HIERARCHY_IMAGE_STATION2); 
        }

        public ICwStorageBrowser StorageBrowser
        {
            get { return _StorageBrowser; }
            set { _StorageBrowser = value; }
        }
        /// <summary>
        /// ConnectionString
        /// </summary>
        public string ConnectionString
        {
            // Returns an empty string rather than null when nothing is selected.
            get 
            {
                if (_SelectedCwNode != null)
                    return _SelectedCwNode.ConnectionString;
                return "";
            }
        }

        /// <summary>
        /// Browses the storage and fills the tree with the root items of the hierarchy.
        /// </summary>
        public void LoadHierModel()
        {
            if (_StorageBrowser == null)
                return;
            // browse the hierarchies with the specified browser and node types
            NodeType[] types = new NodeType[]
            {
                NodeType.TopLevelContainer, 
                NodeType.CrossDbRef,
                NodeType.ServerInfo,
                NodeType.DbRoot,
                NodeType.DbInfo, 
                NodeType.Project, 
                NodeType.ScanWorld,
                NodeType.Station,
                NodeType.ModelSpace,
                NodeType.ModelSpaceView,     
                NodeType.Registration
            };
            // Only root-level results are walked here; deeper levels come from Children when a
            // node is expanded.
            ICwNodeEnumerable nodes = _StorageBrowser.BrowseSource(types);
            // Assigned before any node is added, so the image indices set in AddTreeItem resolve
            // against this list.
            treeView1.ImageList = _TreeImageList;
            int itemCount = 0;
            foreach (ICwNode cwNode in nodes)
            {
                itemCount++;
                TreeNode node = AddTreeItem(cwNode, null);
                // The shortcut container is found by type and exact name. Its children are added
                // right away, so its Nodes.Count is no longer zero and BeforeExpand will not load
                // them a second time.
                if (cwNode.Type == NodeType.TopLevelContainer && cwNode.Name =="SHORTCUTS")
                {
                    //shortcut root node
                     _ShortcutRootNode = node;
                    if (cwNode.HasChildren)
                    {
                        // get all children of shortcut folder
                        foreach (ICwNode child in cwNode.Children)
                        {
                                AddTreeItem(child, node);
                        }
                    }
                }

                if (cwNode.HasChildren)
                    TreeNodeHelper.MakeTreeNodeHasChildren(node, true);
            }
            // An empty result is only logged; the tree is left empty and no exception is raised.
            if (itemCount == 0)
                CmLog.WriteLine("Error: Browsing to storage returns no nodes.");
        }

        /// <summary>
        /// Adds a new tree item to the tree view child of the given parent.
        /// </summary>
        /// <param name="cwNode"></param>
        /// <param name="parentNode"></param>
        private TreeNode AddTreeItem(ICwNode cwNode, TreeNode parentNode)
        {
            // must be placed in a node
            string name = cwNode.Name;

            // The local server is shown under the machine name; only the display text changes, and
            // Tag still holds the original node.
            if (cwNode.Type == NodeType.ServerInfo && cwNode.Name == "LOCAL")
               name = Environment.MachineName + "(unshared)";
	    
            // add the new node to the tree
            TreeNode treeNode;
            // A null parent puts the item at the root of the tree.
            if (parentNode == null)
                treeNode = treeView1.Nodes.Add(null as string, name);
            else
                treeNode = parentNode.Nodes.Add(null as string, name);
            // store the CwNode in the TreeNode for later use
            SetItemCwNode(treeNode, cwNode);
            // The icon follows ActualType, whereas menu visibility and shortcut detection use
            // Type. Example: ActualType value 5 gives ImageIndex 10 and SelectedImageIndex 11.
            treeNode.ImageIndex = (int)cwNode.ActualType * 2;
            treeNode.SelectedImageIndex = treeNode.ImageIndex + 1;
            // if this node is expandable (HasChildren==true) a child add triggers
            // the expand item in a hierarchical tree view structure
            if (cwNode.HasChildren)
                TreeNodeHelper.MakeTreeNodeHasChildren(treeNode, true);
            return treeNode;
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            TreeNode expandNode = e.Node;
            // Children are fetched only while the node has none, so an expanded node is never
            // queried again; storage nodes created later appear only if the menu handlers add them
            // by hand.
            if(TreeNodeHelper.IsTreeNodeHasChildren(expandNode) && expandNode.Nodes.Count == 0)
            {
                foreach (ICwNode child in GetItemCwNode(expandNode).Children)
                    AddTreeItem(child, expandNode);
            }
        }

        private void SetItemCwNode(TreeNode treeNode, ICwNode cwNode)
        {
            treeNode.Tag = cwNode;
        }

        private ICwNode GetItemCwNode(TreeNode treeNode)
        {
            // The cast assumes the node was created through AddTreeItem, which is what sets Tag.
            return (ICwNode)treeNode.Tag;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
                return;
            // Both fields are stored before the callback runs, so the callback can already read
            // ConnectionString for the new node.
            _SelectedCwNode = (ICwNode)e.Node.Tag;
            _SelectedTreeNode = e.Node;
            if (SelectChangeCB != null)
                SelectChangeCB(_SelectedCwNode);
        }

        private void createModelSpaceViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Acts on the last selected node; MouseUp selects the right-clicked node before
            // opening the menu, so this is the node that was clicked.
            ICwNode NewNode = CwStorageUtils.CreateModelspaceView(_SelectedCwNode);
            if (NewNode == null)
                return;
            // The new view is added under the node that was selected when the menu opened. If
            // that node's children have not been loaded yet, the lazy load in BeforeExpand will
            // bring in the new view together with the node's other children.
            if (TreeNodeHelper.IsTreeNodeHasChildren(_SelectedTreeNode) && _SelectedTreeNode.Nodes.Count == 0)
                return;
            // Otherwise the children are already shown, so the new view is appended to them
            // directly.
            AddTreeItem(NewNode, _SelectedTreeNode);
        }

        private void createShortcutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ICwNode NewNode = CwStorageUtils.CreateShortcut(_SelectedCwNode);
            if (NewNode == null)
                return;
            // If no SHORTCUTS container was found, the null parent makes AddTreeItem place the
            // shortcut at the root of the tree.
            AddTreeItem( NewNode, _ShortcutRootNode);
        }

        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point clickPoint = new Point(e.X, e.Y);
                // Hit-tests the click position; a right-click on empty space shows no menu.
                TreeNode selectedNode = treeView1.GetNodeAt(clickPoint);
                if (selectedNode != null)
                {
                    // Changing SelectedNode raises AfterSelect, which updates _SelectedCwNode and
                    // _SelectedTreeNode before a menu item can be clicked.
                    treeView1.SelectedNode = selectedNode;
                    ICwNode cwNode = (ICwNode)selectedNode.Tag;
                    // The view item is offered only on ModelSpace nodes, and the shortcut item on
                    // every node type except CrossDbRef.
                    createModelSpaceViewToolStripMenuItem.Visible = cwNode.Type == NodeType.ModelSpace;
                    createShortcutToolStripMenuItem.Visible = cwNode.Type != NodeType.CrossDbRef;
                    contextMenuStrip1.Show(treeView1, clickPoint);
                }
            }
        }

        private void treeView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Reports the stored selection without a hit test, so the value is null if no node has
            // been selected yet.
            if (DoubleClickCB != null)
                DoubleClickCB(_SelectedCwNode);
        }
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes imageList1 and contextMenuStrip1, which were
            // created with that container.
            if (disposing)
            {
                if (components != null)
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
            this.components = new System.ComponentModel.Container();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.createModelSpaceViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createShortcutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(294, 289);
            this.treeView1.TabIndex = 0;
            this.treeView1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseDoubleClick);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.createModelSpaceViewToolStripMenuItem,
            this.createShortcutToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(204, 48);
            // 
            // createModelSpaceViewToolStripMenuItem
            // 
            this.createModelSpaceViewToolStripMenuItem.Name = "createModelSpaceViewToolStripMenuItem";
            this.createModelSpaceViewToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.createModelSpaceViewToolStripMenuItem.Text = "Create ModelSpace View";
            this.createModelSpaceViewToolStripMenuItem.Click += new System.EventHandler(this.createModelSpaceViewToolStripMenuItem_Click);
            // 
            // createShortcutToolStripMenuItem
            // 
            this.createShortcutToolStripMenuItem.Name = "createShortcutToolStripMenuItem";
            this.createShortcutToolStripMenuItem.Size = new System.Drawing.Size(203, 22);
            this.createShortcutToolStripMenuItem.Text = "Create Shortcut";
            this.createShortcutToolStripMenuItem.Click += new System.EventHandler(this.createShortcutToolStripMenuItem_Click);
            // 
            // DBConfigControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView1);
            this.Name = "DBConfigControl";
            this.Size = new System.Drawing.Size(294, 289);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
