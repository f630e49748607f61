/*
 * Modal dialog for editing the process-wide static ClashSetting values. InitControls copies the
 * settings into the controls when the dialog is built. OK runs Apply, which parses the three
 * number boxes and writes the settings back only if all three parse; otherwise the dialog stays
 * open. Cancel closes without writing anything. ClashSetting stores the three distances divided by
 * the project scale and returns them multiplied by it, so the dialog shows and accepts scaled
 * values.
 */
using System;
using System.Windows.Forms;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    public partial class ClashSettingForm : Form
    {
        public ClashSettingForm()
        {
            InitializeComponent();
            InitControls();
        }
        public void InitControls()
        {
            checkBox_HideOriginalPoints.Checked = ClashSetting.HideOriginalPoints;
            checkBox_ClippingOnly.Checked = ClashSetting.ClippingOnly;
            this.comboBox_InitialPointMode.SelectedIndex = ClashSetting.InitialPointMode;
            // The box named MaxTolerance shows and writes MinTolerance; all three values come
            // through the scaling getters.
            textBox_MaxTolerance.Text = String.Format("{0}", ClashSetting.MinTolerance);
            textBox_DensityThreshold.Text = String.Format("{0}", ClashSetting.DensityThreshold);
            textBox_DistThreshold.Text = String.Format("{0}", ClashSetting.DistanceThreshold);
            CwRGBA color = ClashSetting.InitialPointColor;
            button_PickColor.Text = String.Format("R:{0},G:{1},B:{2}", color.R, color.G, color.B);
            // The button's BackColor holds the chosen color, and Apply reads it back from there.
            button_PickColor.BackColor = System.Drawing.Color.FromArgb(color.R, color.G, color.B);
        }
        private void button_Close_Click(object sender, EventArgs e)
        {
            if (Apply())
            {
                Close();
            }
        }
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        private bool Apply()
        {
            double tol;
            double thres;
            double density;
            // &= does not short-circuit, so all three boxes are parsed. If any fails, for example
            // "abc" in the density box, nothing is written and the dialog stays open.
            bool isOk = Double.TryParse(textBox_MaxTolerance.Text, out tol);
            isOk &= Double.TryParse(textBox_DensityThreshold.Text, out density);
            isOk &= Double.TryParse(textBox_DistThreshold.Text, out thres);
            if (!isOk)
                return false;
            ClashSetting.MinTolerance = tol;
            ClashSetting.DensityThreshold = density;
            ClashSetting.DistanceThreshold = thres;
            ClashSetting.ClippingOnly = checkBox_ClippingOnly.Checked;
            ClashSetting.HideOriginalPoints = checkBox_HideOriginalPoints.Checked;
            ClashSetting.InitialPointMode = this.comboBox_InitialPointMode.SelectedIndex;
            System.Drawing.Color color = button_PickColor.BackColor;
            // Alpha is written as 0, matching the default color.
            ClashSetting.InitialPointColor = new CwRGBA(color.R, color.G, color.B, 0);
            return true;
        }

        /// <summary>
        /// All three number boxes share this handler. Cancelling Validating keeps focus in the box
        /// until the text parses, and valid input clears the error icon.
        /// </summary>
        private void OnDoubleValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Control currControl = sender as Control;
            if (currControl == null)
                return;
            double temp;
            if (!Double.TryParse(currControl.Text, out temp))
            {
                errorProvider1.SetError(currControl, "Please input a valid number");
                e.Cancel = true;
            }
            else
            {
                errorProvider1.SetError(currControl, null);
            }
        }

        private void button_PickColor_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                button_PickColor.Text = String.Format("R:{0},G:{1},B:{2}", dialog.Color.R, dialog.Color.G, dialog.Color.B);
                button_PickColor.BackColor = dialog.Color;
                button_PickColor.Invalidate();
            }
        }

    }

    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public static class ClashSetting
    {
        /// <summary>
        /// The three distance values are stored divided by the scale. With a scale of 2,
        /// MinTolerance returns 0.012, and setting 0.012 stores 0.006.
        /// </summary>
        private static double _MinTolerance = 0.006;
        private static bool _ClippingOnly = false;
        private static double _DistanceThreshold = 0.25;
        private static double _DensityThreshold = 0.001;
        private static bool _HideOriginalPoints = false;
        /// <summary>
        /// Set only through the ProjectScale setter, which ClashManagerControl.CwProject calls; it
        /// is 0 until then.
        /// </summary>
        private static double _ProjectScale;

        /// <summary>
        /// Index into the dialog's three combo items; 1 selects "Show Interfering".
        /// </summary>
        private static int _InitialPointMode = 1;
        private static CwRGBA _InitialPointColor = new CwRGBA(255, 255, 255, 0);

        public static bool ClippingOnly
        {
            get { return _ClippingOnly; }
            set { _ClippingOnly = value; }
        }
        public static double MinTolerance
        {
            get { return _MinTolerance * _ProjectScale; }
            set { _MinTolerance = value / _ProjectScale; }
        }
        public static CwRGBA InitialPointColor
        {
            get { return _InitialPointColor; }
            set { _InitialPointColor = value; }
        }
        public static double DistanceThreshold
        {
            get { return _DistanceThreshold * _ProjectScale; }
            set { _DistanceThreshold = value / _ProjectScale; }
        }
        public static double DensityThreshold
        {
            get { return _DensityThreshold * _ProjectScale; }
            set { _DensityThreshold = value / _ProjectScale; }
        }
        public static bool HideOriginalPoints
        {
            get { return _HideOriginalPoints; }
            set { _HideOriginalPoints = value; }
        }
        public static int InitialPointMode
        {
            get { return _InitialPointMode; }
            set { _InitialPointMode = value; }
        }
        /// <summary>
        /// Write-only; the scaled getters above are the only readers.
        /// </summary>
        public static double ProjectScale
        {
            set { _ProjectScale = value; }
        }
    }
}
