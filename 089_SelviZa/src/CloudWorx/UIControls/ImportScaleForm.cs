/*
 * Lets the user pick a length unit and exposes it through LengthScale as a number of those units
 * per meter. The constructor fills _LengthUnitMap, lists its keys in the combo box in enumeration
 * order, and selects the first entry. Choosing an entry copies its factor into the text box and
 * _LengthScale. The text box is enabled only for "Custom units", and its Validating handler takes
 * typed values from there. Setting LengthScale from outside selects the entry whose factor
 * matches, or stores the value as the custom factor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
	/// <summary>
	/// Summary description for ImportScaleForm.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class ImportScaleForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.GroupBox groupBox_CADUnits;
		private System.Windows.Forms.TextBox textBox_DistMultiplier;
		private System.Windows.Forms.Label label_NumberOfUnitsPerMeter;
		private System.Windows.Forms.ComboBox comboBox_DistanceUnit;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        private ErrorProvider errorProvider1;
        private double _LengthScale;

		/// <summary>
		/// Each factor is units per meter; for example, Feet is 1 / 0.3048 ≈ 3.28084.
		/// </summary>
		private void InitializeUnitMaps()
		{
            _LengthUnitMap["Meters"] = 1.0;
            _LengthUnitMap["Millimeters"] = 1000.0;
            _LengthUnitMap["Centimeters"] = 100.0;
            _LengthUnitMap["Inches"] = 39.37007874015748;
            _LengthUnitMap["Feet"] = 3.2808398950131235;
            _LengthUnitMap["Yards"] = 1.0936132983377078;
            
            _LengthUnitMap["Inches(U.S. Survey)"] = 39.37;
            _LengthUnitMap["Feet (U.S. Survey)"] = 3.2808333333333333;
            _LengthUnitMap["Yards (U.S. Survey)"] = 1.093611111111111111;

            // Starts at 1, so it ties with Meters until the LengthScale setter overwrites it with
            // a value that matches no other entry.
            _LengthUnitMap["Custom units"] = 1;
		}

		private Dictionary<string, double> _LengthUnitMap = new Dictionary<string, double>();

		public ImportScaleForm()
		{
			//
			// required for windows form designer support
			//
			this.InitializeComponent();
			this.InitializeUnitMaps();
			foreach(string str in _LengthUnitMap.Keys)
				this.comboBox_DistanceUnit.Items.Add(str);
			// This fires SelectedIndexChanged, because the index moves from -1 to 0, so the text
			// box and _LengthScale are filled from the first entry.
			this.comboBox_DistanceUnit.SelectedIndex = 0;
			_LengthScale =1.0;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}


        public double LengthScale
		{
			get {
				return _LengthScale;
			}
			set {
				int index = 0;
				_LengthScale = value;
				// The counted index must line up with the combo item positions, which were added
				// by enumerating the same dictionary.
				foreach(KeyValuePair<string, double> dis in _LengthUnitMap)
				{
					// The 1e-7 tolerance absorbs rounding, so 1000.0000000001 still selects
					// Millimeters.
					if(Math.Abs(dis.Value - _LengthScale) < 1e-7)
					{
						comboBox_DistanceUnit.SelectedIndex= index;
						textBox_DistMultiplier.Text = dis.Value.ToString();
						return;
					}
					index ++;
				}
				// The map is updated before the selection changes, so the change handler reads the
				// new custom factor. After the loop, index equals the entry count, so index - 1
				// selects the last listed entry.
				this._LengthUnitMap["Custom units"] = value;
				textBox_DistMultiplier.Text = value.ToString();
				comboBox_DistanceUnit.SelectedIndex = index - 1;
			}
		}

		private void comboBox_DistanceUnit_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string str = comboBox_DistanceUnit.Text;

			// The comparison ignores case. Leaving a fixed unit also clears any earlier validation
			// error.
			this.textBox_DistMultiplier.Enabled = string.Compare(str, "Custom units", true) == 0;
			if(string.Compare(str, "Custom units", true) != 0)
				this.errorProvider1.SetError(this.textBox_DistMultiplier, null);
			textBox_DistMultiplier.Text = _LengthUnitMap[str].ToString();
			_LengthScale = this._LengthUnitMap[str];
		}

		private void OnDoubleValidating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Control ctrl = sender as Control;
			if(ctrl == null)
				return;
			// Fixed units are never validated, because their text comes from the map.
			if(string.Compare(comboBox_DistanceUnit.Text, "Custom units", true) != 0)
			{
				errorProvider1.SetError(ctrl, null);
				return;
			}
			double fValue;
			// Zero passes; negative or unparsable text keeps the error icon, and e.Cancel keeps
			// focus in the box.
			if(!double.TryParse(ctrl.Text, out fValue) || fValue < 0)
			{
				errorProvider1.SetError(ctrl, "Please input a positive number");
				e.Cancel = true;
				return;
			}
			errorProvider1.SetError(ctrl, null);
			_LengthScale = fValue;		
		}
		#region Windows Form Designer generated code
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
            this.components = new System.ComponentModel.Container();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.groupBox_CADUnits = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox_DistanceUnit = new System.Windows.Forms.ComboBox();
            this.textBox_DistMultiplier = new System.Windows.Forms.TextBox();
            this.label_NumberOfUnitsPerMeter = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(30, 146);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(111, 146);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // groupBox_CADUnits
            // 
            this.groupBox_CADUnits.Location = new System.Drawing.Point(36, 7);
            this.groupBox_CADUnits.Name = "groupBox_CADUnits";
            this.groupBox_CADUnits.Size = new System.Drawing.Size(142, 123);
            this.groupBox_CADUnits.TabIndex = 3;
            this.groupBox_CADUnits.TabStop = false;
            this.groupBox_CADUnits.Text = "CAD Units";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Distance Units";
            // 
            // comboBox_DistanceUnit
            // 
            this.comboBox_DistanceUnit.AllowDrop = true;
            this.comboBox_DistanceUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_DistanceUnit.FormattingEnabled = true;
            this.comboBox_DistanceUnit.Location = new System.Drawing.Point(46, 49);
            this.comboBox_DistanceUnit.Name = "comboBox_DistanceUnit";
            this.comboBox_DistanceUnit.Size = new System.Drawing.Size(121, 21);
            this.comboBox_DistanceUnit.TabIndex = 5;
            this.comboBox_DistanceUnit.SelectedIndexChanged += new System.EventHandler(this.comboBox_DistanceUnit_SelectedIndexChanged);
            // 
            // textBox_DistMultiplier
            // 
            this.textBox_DistMultiplier.Enabled = false;
            this.textBox_DistMultiplier.Location = new System.Drawing.Point(46, 95);
            this.textBox_DistMultiplier.Name = "textBox_DistMultiplier";
            this.textBox_DistMultiplier.Size = new System.Drawing.Size(125, 20);
            this.textBox_DistMultiplier.TabIndex = 6;
            this.textBox_DistMultiplier.Validating += new System.ComponentModel.CancelEventHandler(this.OnDoubleValidating);
            // 
            // label_NumberOfUnitsPerMeter
            // 
            this.label_NumberOfUnitsPerMeter.AutoSize = true;
            this.label_NumberOfUnitsPerMeter.Location = new System.Drawing.Point(43, 75);
            this.label_NumberOfUnitsPerMeter.Name = "label_NumberOfUnitsPerMeter";
            this.label_NumberOfUnitsPerMeter.Size = new System.Drawing.Size(128, 13);
            this.label_NumberOfUnitsPerMeter.TabIndex = 7;
            this.label_NumberOfUnitsPerMeter.Text = "Number of units per meter";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // ImportScaleForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(217, 179);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBox_DistanceUnit);
            this.Controls.Add(this.textBox_DistMultiplier);
            this.Controls.Add(this.label_NumberOfUnitsPerMeter);
            this.Controls.Add(this.groupBox_CADUnits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ImportScaleForm";
            this.Text = "Select Length Units";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}

}
