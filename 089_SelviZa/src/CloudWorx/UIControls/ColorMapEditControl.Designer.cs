using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
    partial class ColorMapEditControl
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_ColormapMode = new System.Windows.Forms.ComboBox();
            this.comboBox_ColormapScheme = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_NumberOfColor = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox_RepeatColor = new System.Windows.Forms.CheckBox();
            this.checkBox_GammaCorrection = new System.Windows.Forms.CheckBox();
            this.textBox_GammaCorrection = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.label_separator_1 = new System.Windows.Forms.Label();
            this.label_separator_2 = new System.Windows.Forms.Label();
            this.panel_PlaceHolder = new System.Windows.Forms.Panel();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Mode";
            // 
            // comboBox_ColormapMode
            // 
            this.comboBox_ColormapMode.FormattingEnabled = true;
            this.comboBox_ColormapMode.Location = new System.Drawing.Point(54, 10);
            this.comboBox_ColormapMode.Name = "comboBox_ColormapMode";
            this.comboBox_ColormapMode.Size = new System.Drawing.Size(159, 21);
            this.comboBox_ColormapMode.TabIndex = 1;
            this.comboBox_ColormapMode.SelectedValueChanged += new System.EventHandler(this.comboBox_ColormapMode_SelectedValueChanged);
            // 
            // comboBox_ColormapScheme
            // 
            this.comboBox_ColormapScheme.FormattingEnabled = true;
            this.comboBox_ColormapScheme.Location = new System.Drawing.Point(54, 41);
            this.comboBox_ColormapScheme.Name = "comboBox_ColormapScheme";
            this.comboBox_ColormapScheme.Size = new System.Drawing.Size(159, 21);
            this.comboBox_ColormapScheme.TabIndex = 3;
            this.comboBox_ColormapScheme.SelectedValueChanged += new System.EventHandler(this.comboBox_ColormapScheme_SelectedValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Scheme";
            // 
            // textBox_NumberOfColor
            // 
            this.textBox_NumberOfColor.Location = new System.Drawing.Point(155, 150);
            this.textBox_NumberOfColor.Name = "textBox_NumberOfColor";
            this.textBox_NumberOfColor.Size = new System.Drawing.Size(54, 20);
            this.textBox_NumberOfColor.TabIndex = 14;
            this.textBox_NumberOfColor.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_NumberOfColor_Validating);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(52, 153);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Number of colors";
            // 
            // checkBox_RepeatColor
            // 
            this.checkBox_RepeatColor.AutoSize = true;
            this.checkBox_RepeatColor.Location = new System.Drawing.Point(35, 174);
            this.checkBox_RepeatColor.Name = "checkBox_RepeatColor";
            this.checkBox_RepeatColor.Size = new System.Drawing.Size(159, 17);
            this.checkBox_RepeatColor.TabIndex = 15;
            this.checkBox_RepeatColor.Text = "Repeat colors outside range";
            this.checkBox_RepeatColor.UseVisualStyleBackColor = true;
            // 
            // checkBox_GammaCorrection
            // 
            this.checkBox_GammaCorrection.AutoSize = true;
            this.checkBox_GammaCorrection.Location = new System.Drawing.Point(35, 199);
            this.checkBox_GammaCorrection.Name = "checkBox_GammaCorrection";
            this.checkBox_GammaCorrection.Size = new System.Drawing.Size(112, 17);
            this.checkBox_GammaCorrection.TabIndex = 16;
            this.checkBox_GammaCorrection.Text = "Gamma correction";
            this.checkBox_GammaCorrection.UseVisualStyleBackColor = true;
            // 
            // textBox_GammaCorrection
            // 
            this.textBox_GammaCorrection.Location = new System.Drawing.Point(155, 197);
            this.textBox_GammaCorrection.Name = "textBox_GammaCorrection";
            this.textBox_GammaCorrection.Size = new System.Drawing.Size(54, 20);
            this.textBox_GammaCorrection.TabIndex = 17;
            this.textBox_GammaCorrection.Validating += new System.ComponentModel.CancelEventHandler(this.textBox_GammaCorrection_Validating);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // label_separator_1
            // 
            this.label_separator_1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_separator_1.Location = new System.Drawing.Point(8, 68);
            this.label_separator_1.MaximumSize = new System.Drawing.Size(220, 2);
            this.label_separator_1.MinimumSize = new System.Drawing.Size(220, 2);
            this.label_separator_1.Name = "label_separator_1";
            this.label_separator_1.Size = new System.Drawing.Size(220, 2);
            this.label_separator_1.TabIndex = 18;
            // 
            // label_separator_2
            // 
            this.label_separator_2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_separator_2.Location = new System.Drawing.Point(8, 141);
            this.label_separator_2.MaximumSize = new System.Drawing.Size(220, 2);
            this.label_separator_2.MinimumSize = new System.Drawing.Size(220, 2);
            this.label_separator_2.Name = "label_separator_2";
            this.label_separator_2.Size = new System.Drawing.Size(220, 2);
            this.label_separator_2.TabIndex = 19;
            // 
            // panel_PlaceHolder
            // 
            this.panel_PlaceHolder.Location = new System.Drawing.Point(5, 74);
            this.panel_PlaceHolder.Name = "panel_PlaceHolder";
            this.panel_PlaceHolder.Size = new System.Drawing.Size(223, 64);
            this.panel_PlaceHolder.TabIndex = 20;
            this.panel_PlaceHolder.Visible = false;
            // 
            // ColorMapEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_PlaceHolder);
            this.Controls.Add(this.label_separator_2);
            this.Controls.Add(this.label_separator_1);
            this.Controls.Add(this.textBox_GammaCorrection);
            this.Controls.Add(this.checkBox_GammaCorrection);
            this.Controls.Add(this.checkBox_RepeatColor);
            this.Controls.Add(this.textBox_NumberOfColor);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBox_ColormapScheme);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBox_ColormapMode);
            this.Controls.Add(this.label1);
            this.Name = "ColorMapEditControl";
            this.Size = new System.Drawing.Size(233, 223);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private ComboBox comboBox_ColormapMode;
        private ComboBox comboBox_ColormapScheme;
        private Label label2;
        private TextBox textBox_NumberOfColor;
        private Label label5;
        private CheckBox checkBox_RepeatColor;
        private CheckBox checkBox_GammaCorrection;
        private TextBox textBox_GammaCorrection;
        private ErrorProvider errorProvider1;
        private Label label_separator_1;
        private Label label_separator_2;
        private Panel panel_PlaceHolder;
        private ColorDialog colorDialog1;

    }
}
