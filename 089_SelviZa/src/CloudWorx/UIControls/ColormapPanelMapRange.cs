/*
 * Holds a user-chosen colormap range in Minimum and Maximum text boxes beside disabled Actual
 * boxes that code fills through MinimumActual and MaximumActual. Every getter re-parses its text
 * box, and the Validating handlers flag unparsable entries with the error provider. The << button
 * copies the actual range into the editable boxes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
    public partial class ColormapPanelMapRange : UserControl
    {
        private double _Minimum;
        private double _Maximum;
        private double _MinimumActual;
        private double _MaximumActual;

        public ColormapPanelMapRange()
        {
            InitializeComponent();
        }

        #region Properties

        public double Minimum
        {
            get
            {
                // A failed parse stores 0 in _Minimum and returns it, so an empty or invalid box
                // reads as 0.
                double.TryParse(textBox_Minimum.Text, out _Minimum);
                return _Minimum;
            }
            set
            {
                _Minimum = value;
                textBox_Minimum.Text = _Minimum.ToString();
            }
        }

        public double Maximum
        {
            get
            {
                double.TryParse(textBox_Maximum.Text, out _Maximum);
                return _Maximum;
            }
            set
            {
                _Maximum = value;
                textBox_Maximum.Text = _Maximum.ToString();
            }
        }

        public double MinimumActual
        {
            get
            {
                // The Actual boxes are disabled, so their text changes only through the setters
                // and this parse reads back what a setter wrote.
                double.TryParse(textBox_MinimalActual.Text, out _MinimumActual);
                return _MinimumActual;
            }
            set
            {
                _MinimumActual = value;
                textBox_MinimalActual.Text = _MinimumActual.ToString();
            }
        }

        public double MaximumActual
        {
            get
            {
                double.TryParse(textBox_MaximumActual.Text, out _MaximumActual);
                return _MaximumActual;
            }
            set
            {
                _MaximumActual = value;
                textBox_MaximumActual.Text = _MaximumActual.ToString();
            }
        }

        #endregion

        #region Event Handler
        private void textBox_Minimum_Validating(object sender, CancelEventArgs e)
        {
            double min;
            // Only marks the box: e.Cancel is left unset, so focus still leaves and the getter
            // later reads an invalid entry as 0; an empty error string removes the icon.
            if(!double.TryParse(textBox_Minimum.Text, out min))
                errorProvider1.SetError(textBox_Minimum, "Please input a valid number");
            else
                errorProvider1.SetError(textBox_Minimum, string.Empty);
        }

        private void textBox_Maximum_Validating(object sender, CancelEventArgs e)
        {
            double max;
            if (!double.TryParse(textBox_Maximum.Text, out max))
                errorProvider1.SetError(textBox_Maximum, "Please input a valid number");
            else
                errorProvider1.SetError(textBox_Maximum, string.Empty);
        }

        private void button_CopyFromActual_Click(object sender, EventArgs e)
        {
            // Copies from the backing fields rather than the Actual boxes; both stay in step
            // because those boxes change only through the setters.
            textBox_Maximum.Text = _MaximumActual.ToString();
            textBox_Minimum.Text = _MinimumActual.ToString();
        }
        #endregion
    }
}
