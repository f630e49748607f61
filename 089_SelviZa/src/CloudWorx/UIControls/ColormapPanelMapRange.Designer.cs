namespace SelviZa.CloudWorx.UIControls
{
    partial class ColormapPanelMapRange
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button_CopyFromActual = new System.Windows.Forms.Button();
            this.textBox_MaximumActual = new System.Windows.Forms.TextBox();
            this.textBox_MinimalActual = new System.Windows.Forms.TextBox();
            this.label_Actual = new System.Windows.Forms.Label();
            this.textBox_Maximum = new System.Windows.Forms.TextBox();
            this.label_Maximum = new System.Windows.Forms.Label();
            this.textBox_Minimum = new System.Windows.Forms.TextBox();
            this.label_Minimum = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_CopyFromActual
            // 
            this.button_CopyFromActual.Location = new System.Drawing.Point(124, 35);
            this.button_CopyFromActual.Name = "button_CopyFromActual";
            this.button_CopyFromActual.Size = new System.Drawing.Size(36, 23);
            this.button_CopyFromActual.TabIndex = 20;
            this.button_CopyFromActual.Text = "<<";
            this.button_CopyFromActual.UseVisualStyleBackColor = true;
            this.button_CopyFromActual.Click += new System.EventHandler(this.button_CopyFromActual_Click);
            // 
            // textBox_MaximumActual
            // 
            this.textBox_MaximumActual.Enabled = false;
            this.textBox_MaximumActual.Location = new System.Drawing.Point(166, 35);
            this.textBox_MaximumActual.Name = "textBox_MaximumActual";
            this.textBox_MaximumActual.Size = new System.Drawing.Size(54, 20);
            this.textBox_MaximumActual.TabIndex = 19;
            // 
            // textBox_MinimalActual
            // 
            this.textBox_MinimalActual.Enabled = false;
            this.textBox_MinimalActual.Location = new System.Drawing.Point(166, 9);
            this.textBox_MinimalActual.Name = "textBox_MinimalActual";
            this.textBox_MinimalActual.Size = new System.Drawing.Size(54, 20);
            this.textBox_MinimalActual.TabIndex = 18;
            // 
            // label_Actual
            // 
            this.label_Actual.AutoSize = true;
            this.label_Actual.Location = new System.Drawing.Point(121, 12);
            this.label_Actual.Name = "label_Actual";
            this.label_Actual.Size = new System.Drawing.Size(37, 13);
            this.label_Actual.TabIndex = 17;
            this.label_Actual.Text = "Actual";
            // 
            // textBox_Maximum
            // 
            this.textBox_Maximum.Location = new System.Drawing.Point(61, 35);
            this.textBox_Maximum.Name = "textBox_Maximum";
            this.textBox_Maximum.Size = new System.Drawing.Size(54, 20);
            this.textBox_Maximum.TabIndex = 16;
            this.textBox_Maximum.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Maximum_Validating);
            // 
            // label_Maximum
            // 
            this.label_Maximum.AutoSize = true;
            this.label_Maximum.Location = new System.Drawing.Point(7, 38);
            this.label_Maximum.Name = "label_Maximum";
            this.label_Maximum.Size = new System.Drawing.Size(51, 13);
            this.label_Maximum.TabIndex = 15;
            this.label_Maximum.Text = "Maximum";
            // 
            // textBox_Minimum
            // 
            this.textBox_Minimum.Location = new System.Drawing.Point(61, 9);
            this.textBox_Minimum.Name = "textBox_Minimum";
            this.textBox_Minimum.Size = new System.Drawing.Size(54, 20);
            this.textBox_Minimum.TabIndex = 14;
            this.textBox_Minimum.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_Minimum_Validating);
            // 
            // label_Minimum
            // 
            this.label_Minimum.AutoSize = true;
            this.label_Minimum.Location = new System.Drawing.Point(7, 12);
            this.label_Minimum.Name = "label_Minimum";
            this.label_Minimum.Size = new System.Drawing.Size(48, 13);
            this.label_Minimum.TabIndex = 13;
            this.label_Minimum.Text = "Minimum";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ColormapPanelMapRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_CopyFromActual);
            this.Controls.Add(this.textBox_MaximumActual);
            this.Controls.Add(this.textBox_MinimalActual);
            this.Controls.Add(this.label_Actual);
            this.Controls.Add(this.textBox_Maximum);
            this.Controls.Add(this.label_Maximum);
            this.Controls.Add(this.textBox_Minimum);
            this.Controls.Add(this.label_Minimum);
            this.Name = "ColormapPanelMapRange";
            this.Size = new System.Drawing.Size(227, 65);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button button_CopyFromActual;
        private System.Windows.Forms.TextBox textBox_MaximumActual;
        private System.Windows.Forms.TextBox textBox_MinimalActual;
        private System.Windows.Forms.Label label_Actual;
        private System.Windows.Forms.TextBox textBox_Maximum;
        private System.Windows.Forms.Label label_Maximum;
        private System.Windows.Forms.TextBox textBox_Minimum;
        private System.Windows.Forms.Label label_Minimum;
        private System.Windows.Forms.ErrorProvider errorProvider1;
    }
}
