namespace SelviZa.CloudWorx.UIControls
{
    partial class ClashSettingForm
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
            this.components = new System.ComponentModel.Container();
            this.checkBox_ClippingOnly = new System.Windows.Forms.CheckBox();
            this.textBox_MaxTolerance = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_DistThreshold = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_DensityThreshold = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBox_HideOriginalPoints = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox_InitialPointMode = new System.Windows.Forms.ComboBox();
            this.button_PickColor = new System.Windows.Forms.Button();
            this.button_Close = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_ClippingOnly
            // 
            this.checkBox_ClippingOnly.AutoSize = true;
            this.checkBox_ClippingOnly.Location = new System.Drawing.Point(26, 23);
            this.checkBox_ClippingOnly.Name = "checkBox_ClippingOnly";
            this.checkBox_ClippingOnly.Size = new System.Drawing.Size(87, 17);
            this.checkBox_ClippingOnly.TabIndex = 0;
            this.checkBox_ClippingOnly.Text = "Clipping Only";
            this.checkBox_ClippingOnly.UseVisualStyleBackColor = true;
            // 
            // textBox_MaxTolerance
            // 
            this.textBox_MaxTolerance.Location = new System.Drawing.Point(148, 64);
            this.textBox_MaxTolerance.Name = "textBox_MaxTolerance";
            this.textBox_MaxTolerance.Size = new System.Drawing.Size(118, 20);
            this.textBox_MaxTolerance.TabIndex = 1;
            this.textBox_MaxTolerance.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 69);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Clashing Tolerance";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 95);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Distance Threshold";
            // 
            // textBox_DistThreshold
            // 
            this.textBox_DistThreshold.Location = new System.Drawing.Point(148, 90);
            this.textBox_DistThreshold.Name = "textBox_DistThreshold";
            this.textBox_DistThreshold.Size = new System.Drawing.Size(118, 20);
            this.textBox_DistThreshold.TabIndex = 3;
            this.textBox_DistThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(92, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Density Threshold";
            // 
            // textBox_DensityThreshold
            // 
            this.textBox_DensityThreshold.Location = new System.Drawing.Point(148, 116);
            this.textBox_DensityThreshold.Name = "textBox_DensityThreshold";
            this.textBox_DensityThreshold.Size = new System.Drawing.Size(118, 20);
            this.textBox_DensityThreshold.TabIndex = 5;
            this.textBox_DensityThreshold.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(108, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Inteferring Point Color";
            // 
            // checkBox_HideOriginalPoints
            // 
            this.checkBox_HideOriginalPoints.AutoSize = true;
            this.checkBox_HideOriginalPoints.Location = new System.Drawing.Point(148, 18);
            this.checkBox_HideOriginalPoints.Name = "checkBox_HideOriginalPoints";
            this.checkBox_HideOriginalPoints.Size = new System.Drawing.Size(118, 17);
            this.checkBox_HideOriginalPoints.TabIndex = 9;
            this.checkBox_HideOriginalPoints.Text = "Hide Original Points";
            this.checkBox_HideOriginalPoints.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.comboBox_InitialPointMode);
            this.groupBox1.Controls.Add(this.checkBox_HideOriginalPoints);
            this.groupBox1.Controls.Add(this.button_PickColor);
            this.groupBox1.Controls.Add(this.textBox_MaxTolerance);
            this.groupBox1.Controls.Add(this.textBox_DistThreshold);
            this.groupBox1.Controls.Add(this.textBox_DensityThreshold);
            this.groupBox1.Location = new System.Drawing.Point(10, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(280, 173);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Clash Setting";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(13, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(88, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Initial Point Mode";
            // 
            // comboBox_InitialPointMode
            // 
            this.comboBox_InitialPointMode.FormattingEnabled = true;
            this.comboBox_InitialPointMode.Items.AddRange(new object[] {
            "Do Not Show",
            "Show Interfering",
            "Show Non-Interfering"});
            this.comboBox_InitialPointMode.Location = new System.Drawing.Point(148, 37);
            this.comboBox_InitialPointMode.Name = "comboBox_InitialPointMode";
            this.comboBox_InitialPointMode.Size = new System.Drawing.Size(121, 21);
            this.comboBox_InitialPointMode.TabIndex = 16;
            // 
            // button_PickColor
            // 
            this.button_PickColor.Location = new System.Drawing.Point(148, 140);
            this.button_PickColor.Name = "button_PickColor";
            this.button_PickColor.Size = new System.Drawing.Size(121, 23);
            this.button_PickColor.TabIndex = 15;
            this.button_PickColor.Text = "R:255,G:255,B:255";
            this.button_PickColor.UseVisualStyleBackColor = false;
            this.button_PickColor.Click += new System.EventHandler(this.button_PickColor_Click);
            // 
            // button_Close
            // 
            this.button_Close.Location = new System.Drawing.Point(19, 185);
            this.button_Close.Name = "button_Close";
            this.button_Close.Size = new System.Drawing.Size(75, 23);
            this.button_Close.TabIndex = 11;
            this.button_Close.Text = "OK";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point(216, 185);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 12;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ClashSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 213);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox_ClippingOnly);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClashSettingForm";
            this.Text = "Clash Setting";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox checkBox_ClippingOnly;
        private System.Windows.Forms.TextBox textBox_MaxTolerance;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBox_DistThreshold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_DensityThreshold;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox checkBox_HideOriginalPoints;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_PickColor;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox_InitialPointMode;
    }
}
