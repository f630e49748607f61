/*
 * Dialog wrapping OpenModelSpaceViewControl with OK and Cancel buttons. It hands the factories to
 * the control and keeps OK disabled until the control reports a loaded connection string. After it
 * closes, it exposes that string, the length scale and a transform built from the chosen UCS.
 */
using System;
using System.Windows.Forms;

using SelviZa.CloudWorx.CoClass;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class OpenModelSpaceViewForm : Form
    {
        private System.ComponentModel.IContainer components;

        private Button button_OK;
        private Button button_Cancel;
        private OpenModelSpaceViewControl openModelSpaceViewControl1;

        public OpenModelSpaceViewForm(ICwProjectFactory projectFactory,
                                      ICwStorageBrowserFactory storageBrowserFactory)
        {
            InitializeComponent();
            openModelSpaceViewControl1.CwProjectFactory = projectFactory;
            openModelSpaceViewControl1.StorageBrowserFactory = storageBrowserFactory;
            // Hooks the control's callback so a successful load enables OK, which
            // InitializeComponent leaves disabled.
            openModelSpaceViewControl1.ConnectionStringSetCB =
                ConnectionStringSetCB;
        }

        public OpenModelSpaceViewForm(ICwProjectFactory projectFactory,
                                      ICwStorageBrowserFactory storageBrowserFactory,
                                      double scale)
        {
            InitializeComponent();

            openModelSpaceViewControl1.CwProjectFactory = projectFactory;
            openModelSpaceViewControl1.StorageBrowserFactory = storageBrowserFactory;
            openModelSpaceViewControl1.ConnectionStringSetCB =
                ConnectionStringSetCB;

            // A scale of 0.0 means none was given and the units stay editable; any other value is
            // selected and locked. FreezeScale comes second so its disabling is not undone by the
            // unit handler that the LengthScale setter fires.
            if (scale != 0.0)
            {
                openModelSpaceViewControl1.LengthScale = scale;
                openModelSpaceViewControl1.FreezeScale = true;
            }
        }

        void ConnectionStringSetCB(string connectionString)
        {
            if (!string.IsNullOrEmpty(connectionString)) button_OK.Enabled = true;
            else button_OK.Enabled = false;
        }

        public string ConnectionString
        {
            get { return openModelSpaceViewControl1.ConnectionString; }
        }

        private void button_OK_Click(
            object sender,
            EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return OK; Cancel relies on the
            // DialogResult and CancelButton set in InitializeComponent.
            DialogResult = DialogResult.OK;
            Close();
        }

        public double LengthScale
        {
            get { return openModelSpaceViewControl1.LengthScale; }
        }

        public CwRigidTxf Txf
        {
            // Inverts the UCS pose and multiplies its translation by LengthScale, converting
            // meters to CAD units while the rotation is kept. For example, an inverse translation
            // of (2, 0, 0) with millimeters (1000) becomes (2000, 0, 0). With no selected UCS the
            // identity transform is returned.
            get
            {
                ICwUcs selectedUcs = openModelSpaceViewControl1.SelectedUcs;
                if (selectedUcs == null) return CwRigidTxf.Identity;

                CwRigidTxf txf = selectedUcs.Pose;
                CwRigidTxf retValue = txf.Inverse();
                return new CwRigidTxf(
                    CwConvert.TOCW(LengthScale *
                                   CwConvert.ToVector3D(retValue.Translation)),
                    retValue.Rotation);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(OpenModelSpaceViewForm));
            this.button_OK = new Button();
            this.button_Cancel = new Button();
            this.openModelSpaceViewControl1 = new OpenModelSpaceViewControl();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Enabled = false;
            this.button_OK.Location = new System.Drawing.Point(77, 198);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(299, 198);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // openModelSpaceViewControl1
            // 
            this.openModelSpaceViewControl1.CwProjectFactory = null;
            this.openModelSpaceViewControl1.Location = new System.Drawing.Point(3, 6);
            this.openModelSpaceViewControl1.Name = "openModelSpaceViewControl1";
            this.openModelSpaceViewControl1.Size = new System.Drawing.Size(464, 205);
            this.openModelSpaceViewControl1.TabIndex = 0;
            // 
            // OpenModelSpaceViewForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(467, 225);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.openModelSpaceViewControl1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OpenModelSpaceViewForm";
            this.Text = "Import ModelSpace View";
            this.ResumeLayout(false);
        }
    }
}
