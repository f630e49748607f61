/*
 * Shows a Parameters object in a property grid and reports the name of each edited parameter
 * through a callback; UpdateForm sets both, and closing only hides the form so it can be reused.
 */
using SelviZa.CloudWorx.UIFramework.Tools;

namespace SelviZa.CloudWorx.UIFramework
{
	public class ToolStateForm : System.Windows.Forms.Form
	{
        Parameters _PropertyContainer;
        ToolState.ParamChangeCallback _ParamChangeCb;

        internal void UpdateForm(Parameters PropertyContainer, ToolState.ParamChangeCallback cbChange)
        {
            _PropertyContainer = PropertyContainer;
            _PropertyGrid.SelectedObject = _PropertyContainer;
            _PropertyGrid.Refresh();
            _ParamChangeCb = cbChange;
            // Without a callback the grid is disabled, so no edit can go unreported.
            if (cbChange != null)
                _PropertyGrid.Enabled = true;
            else
                _PropertyGrid.Enabled = false;
        }
// ReSharper disable InconsistentNaming
        private System.Windows.Forms.PropertyGrid _PropertyGrid;
// ReSharper restore InconsistentNaming
        private System.ComponentModel.IContainer components;

		public ToolStateForm()
		{
			InitializeComponent();
            this.Closing += new System.ComponentModel.CancelEventHandler(OnClosing);
		}
        void OnClosing(object sender,  System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the form and its grid alive for the next UpdateForm.
            e.Cancel = true; 
            this.Hide();
        }
        void OnParamChange(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            if (_ParamChangeCb != null)
            {
                // The cast expects the grid's descriptors to be ParameterDescriptor; the callback
                // gets the parameter name, not the new value.
                ParameterDescriptor d = (ParameterDescriptor)e.ChangedItem.PropertyDescriptor;
                _ParamChangeCb(d.Property.ParamName);
            }
        }
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            _PropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // _PropertyGrid
            // 
            _PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            _PropertyGrid.Location = new System.Drawing.Point(0, 0);
            _PropertyGrid.Name = "_PropertyGrid";
            _PropertyGrid.Size = new System.Drawing.Size(242, 200);
            _PropertyGrid.TabIndex = 0;
            _PropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnParamChange);
            // 
            // ToolStateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(242, 200);
            this.Controls.Add(_PropertyGrid);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolStateForm";
            this.ShowInTaskbar = false;
            this.Text = "Tool Settings";
            this.ResumeLayout(false);

		}
	}
}
