namespace SelviZa.CloudWorx.UIControls
{
    partial class ColormapPanelElevation : System.Windows.Forms.UserControl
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
            this.textBox_Delta = new System.Windows.Forms.TextBox();
            this.label_Delta = new System.Windows.Forms.Label();
            this.textBox_Start = new System.Windows.Forms.TextBox();
            this.label_Start = new System.Windows.Forms.Label();
            this.comboBox_Unit_Start = new System.Windows.Forms.ComboBox();
            this.comboBox_Unit_Delta = new System.Windows.Forms.ComboBox();
            this.button_Original = new System.Windows.Forms.Button();
            this.textBox_Original = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox_Delta
            // 
            this.textBox_Delta.Location = new System.Drawing.Point(36, 35);
            this.textBox_Delta.Name = "textBox_Delta";
            this.textBox_Delta.Size = new System.Drawing.Size(48, 20);
            this.textBox_Delta.TabIndex = 16;
            // 
            // label_Delta
            // 
            this.label_Delta.AutoSize = true;
            this.label_Delta.Location = new System.Drawing.Point(4, 38);
            this.label_Delta.Name = "label_Delta";
            this.label_Delta.Size = new System.Drawing.Size(32, 13);
            this.label_Delta.TabIndex = 15;
            this.label_Delta.Text = "Delta";
            // 
            // textBox_Start
            // 
            this.textBox_Start.Location = new System.Drawing.Point(36, 9);
            this.textBox_Start.Name = "textBox_Start";
            this.textBox_Start.Size = new System.Drawing.Size(48, 20);
            this.textBox_Start.TabIndex = 14;
            // 
            // label_Start
            // 
            this.label_Start.AutoSize = true;
            this.label_Start.Location = new System.Drawing.Point(4, 12);
            this.label_Start.Name = "label_Start";
            this.label_Start.Size = new System.Drawing.Size(29, 13);
            this.label_Start.TabIndex = 13;
            this.label_Start.Text = "Start";
            // 
            // comboBox_Unit_Start
            // 
            this.comboBox_Unit_Start.FormattingEnabled = true;
            this.comboBox_Unit_Start.Location = new System.Drawing.Point(89, 9);
            this.comboBox_Unit_Start.Name = "comboBox_Unit_Start";
            this.comboBox_Unit_Start.Size = new System.Drawing.Size(38, 21);
            this.comboBox_Unit_Start.TabIndex = 17;
            // 
            // comboBox_Unit_Delta
            // 
            this.comboBox_Unit_Delta.FormattingEnabled = true;
            this.comboBox_Unit_Delta.Location = new System.Drawing.Point(89, 34);
            this.comboBox_Unit_Delta.Name = "comboBox_Unit_Delta";
            this.comboBox_Unit_Delta.Size = new System.Drawing.Size(38, 21);
            this.comboBox_Unit_Delta.TabIndex = 18;
            // 
            // button_Original
            // 
            this.button_Original.Enabled = false;
            this.button_Original.Location = new System.Drawing.Point(133, 9);
            this.button_Original.Name = "button_Original";
            this.button_Original.Size = new System.Drawing.Size(81, 23);
            this.button_Original.TabIndex = 19;
            this.button_Original.Text = "Pick Original";
            this.button_Original.UseVisualStyleBackColor = true;
            this.button_Original.Click += new System.EventHandler(this.button_Original_Click);
            // 
            // textBox_Original
            // 
            this.textBox_Original.Enabled = false;
            this.textBox_Original.Location = new System.Drawing.Point(133, 35);
            this.textBox_Original.Name = "textBox_Original";
            this.textBox_Original.Size = new System.Drawing.Size(81, 20);
            this.textBox_Original.TabIndex = 20;
            // 
            // ColormapPanelElevation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox_Original);
            this.Controls.Add(this.button_Original);
            this.Controls.Add(this.comboBox_Unit_Delta);
            this.Controls.Add(this.comboBox_Unit_Start);
            this.Controls.Add(this.textBox_Delta);
            this.Controls.Add(this.label_Delta);
            this.Controls.Add(this.textBox_Start);
            this.Controls.Add(this.label_Start);
            this.Name = "ColormapPanelElevation";
            this.Size = new System.Drawing.Size(227, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBox_Delta;
        private System.Windows.Forms.Label label_Delta;
        private System.Windows.Forms.TextBox textBox_Start;
        private System.Windows.Forms.Label label_Start;
        private System.Windows.Forms.ComboBox comboBox_Unit_Start;
        private System.Windows.Forms.ComboBox comboBox_Unit_Delta;
        private System.Windows.Forms.Button button_Original;
        private System.Windows.Forms.TextBox textBox_Original;
    }
}
