/*
 * Edits two point options, hiding all points and disabling snapping on points. The caller passes
 * current values in, and the check boxes show them. Only the OK click copies the check states back
 * into HidePoints and DisablePick. Cancel keeps the values that were passed in.
 */
using System;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
	/// <summary>
	/// Summary description for PickVisibleForm.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class PickVisibleForm : System.Windows.Forms.Form
	{
        private bool _HidePoints;
        private bool _DisablePick;
        public bool HidePoints
        {
            get { return _HidePoints;}
        }
        public bool DisablePick
        {
            get { return _DisablePick;}
        }
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private CheckBox checkBox_HidePoints;
        private CheckBox checkBox_Selectable;
        private Button button_OK;
        private Button button_Cancel;
        private Label label1;


		#region Windows Form Designer generated code
        /// <summary>
        /// The fields are set first, but the check boxes can be seeded only after
        /// InitializeComponent creates them.
        /// </summary>
        public PickVisibleForm(bool hidePoints, bool disablePick)
        {
            _HidePoints = hidePoints;
            _DisablePick = disablePick;

            this.InitializeComponent();
            checkBox_HidePoints.Checked = HidePoints;
            // A checked box here means snapping is disabled, so it maps directly onto DisablePick.
            checkBox_Selectable.Checked = DisablePick;
        }
        /// <summary>
        /// The button's DialogResult is OK, so the caller can read the properties when ShowDialog
        /// returns OK.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            _HidePoints = this.checkBox_HidePoints.Checked;
            _DisablePick = this.checkBox_Selectable.Checked;

            this.Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.checkBox_HidePoints = new System.Windows.Forms.CheckBox();
            this.checkBox_Selectable = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // checkBox_HidePoints
            // 
            this.checkBox_HidePoints.AutoSize = true;
            this.checkBox_HidePoints.Location = new System.Drawing.Point(19, 13);
            this.checkBox_HidePoints.Name = "checkBox_HidePoints";
            this.checkBox_HidePoints.Size = new System.Drawing.Size(94, 17);
            this.checkBox_HidePoints.TabIndex = 2;
            this.checkBox_HidePoints.Text = "&Hide All Points";
            this.checkBox_HidePoints.UseVisualStyleBackColor = true;
            // 
            // checkBox_Selectable
            // 
            this.checkBox_Selectable.AutoSize = true;
            this.checkBox_Selectable.Location = new System.Drawing.Point(19, 38);
            this.checkBox_Selectable.Name = "checkBox_Selectable";
            this.checkBox_Selectable.Size = new System.Drawing.Size(138, 17);
            this.checkBox_Selectable.TabIndex = 3;
            this.checkBox_Selectable.Text = "Disable &Snap On Points";
            this.checkBox_Selectable.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(39, 74);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(142, 73);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 1;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(20, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(220, 2);
            this.label1.TabIndex = 4;
            this.label1.Text = "-";
            // 
            // PickVisibleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(257, 101);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_Selectable);
            this.Controls.Add(this.checkBox_HidePoints);
            this.Name = "PickVisibleForm";
            this.Text = "Point Visibility / Selectability";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
