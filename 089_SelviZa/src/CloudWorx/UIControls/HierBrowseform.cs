/*
 * A fixed dialog that loads a storage hierarchy into an embedded tree control and lets the user
 * accept only a ModelSpace view node, either directly or through a cross-database reference to
 * one. Selection changes enable OK, a double-click on a valid node accepts at once, and callers
 * read ConnectionString from the control after the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    /// <summary> Browse Form used when the user wants to select a ModelSpace view node</summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class HierBrowseform : Form
    {
        public HierBrowseform(ICwStorageBrowser storageBrowserFactory)
        {
            InitializeComponent();
            dbConfigControl1.DoubleClickCB = TreeDoubleClickCallback;
            dbConfigControl1.SelectChangeCB = TreeSelectChangeCallback;
            LoadHierModel(storageBrowserFactory);
        }

        /// <summary>
        /// assembles link from the database pointed to the selected node 
        /// </summary>
        public string ConnectionString
        {
            get { return dbConfigControl1.ConnectionString; }
        }

        private void TreeDoubleClickCallback(ICwNode node)
        {
            // Accepts a node whose own type is ModelSpaceView, or a CrossDbRef whose ActualType is
            // ModelSpaceView; any other node is ignored.
            if ((node.Type == NodeType.ModelSpaceView) ||
                (node.Type == NodeType.CrossDbRef &&
                 node.ActualType == NodeType.ModelSpaceView))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void TreeSelectChangeCallback(ICwNode node)
        {
            if ((node.Type == NodeType.ModelSpaceView) ||
                (node.Type == NodeType.CrossDbRef &&
                 node.ActualType == NodeType.ModelSpaceView))
            {
                // OK starts disabled and is the AcceptButton, so Enter cannot accept until a valid
                // node is selected.
                button_OK.Enabled = true;
            }
            else
            {
                button_OK.Enabled = false;
            }
        }

        private void LoadHierModel(ICwStorageBrowser storageBrowserFactory)
        {
            dbConfigControl1.StorageBrowser = storageBrowserFactory;
            dbConfigControl1.LoadHierModel();
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

    }
}
