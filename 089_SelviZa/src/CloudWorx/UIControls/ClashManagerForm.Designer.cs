namespace SelviZa.CloudWorx.UIControls
{
    partial class ClashManagerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.clashManagerControl1 = new SelviZa.CloudWorx.UIControls.ClashManagerControl();
            this.SuspendLayout();
            // 
            // clashManagerControl1
            // 
            this.clashManagerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clashManagerControl1.Location = new System.Drawing.Point(0, 0);
            this.clashManagerControl1.Name = "clashManagerControl1";
            this.clashManagerControl1.Size = new System.Drawing.Size(466, 209);
            this.clashManagerControl1.TabIndex = 0;
            // 
            // ClashManagerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 209);
            this.Controls.Add(this.clashManagerControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClashManagerForm";
            this.Text = "Clash Manager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClashManagerForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private ClashManagerControl clashManagerControl1;    

    }
}
