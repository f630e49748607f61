namespace SelviZa.CloudWorx.UIControls
{
    partial class ColormapPanelPickColor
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
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.button_PickColor = new System.Windows.Forms.Button();
            this.label_PickedColor = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBox1.Location = new System.Drawing.Point(131, 18);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(51, 28);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // button_PickColor
            // 
            this.button_PickColor.Enabled = false;
            this.button_PickColor.Location = new System.Drawing.Point(195, 20);
            this.button_PickColor.Name = "button_PickColor";
            this.button_PickColor.Size = new System.Drawing.Size(23, 23);
            this.button_PickColor.TabIndex = 1;
            this.button_PickColor.Text = "...";
            this.button_PickColor.UseVisualStyleBackColor = true;
            this.button_PickColor.Click += new System.EventHandler(this.button_PickColor_Click);
            // 
            // label_PickedColor
            // 
            this.label_PickedColor.Location = new System.Drawing.Point(8, 23);
            this.label_PickedColor.Name = "label_PickedColor";
            this.label_PickedColor.Size = new System.Drawing.Size(117, 18);
            this.label_PickedColor.TabIndex = 2;
            this.label_PickedColor.Text = "Color(R:   G:   B:   )";
            // 
            // ColormapPanelPickColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_PickedColor);
            this.Controls.Add(this.button_PickColor);
            this.Controls.Add(this.pictureBox1);
            this.Name = "ColormapPanelPickColor";
            this.Size = new System.Drawing.Size(227, 65);
            this.Load += new System.EventHandler(this.Colormap_ColorPicker_SubPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button button_PickColor;
        private System.Windows.Forms.Label label_PickedColor;
    }
}
