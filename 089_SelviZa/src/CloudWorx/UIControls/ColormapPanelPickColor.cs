/*
 * Shows a chosen color as an R,G,B label and a swatch, and lets the user replace it through a
 * standard color dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelviZa.CloudWorx.UIControls
{
    public partial class ColormapPanelPickColor : UserControl
    {
        /// <summary>
        /// Starts as the default Color, whose R, G and B are all 0.
        /// </summary>
        private Color _PickedColor = new Color();

        public ColormapPanelPickColor()
        {
            InitializeComponent();
        }

        #region Properties
        public Color PickedColor
        {
            get
            {
                return _PickedColor;
            }
            set
            {
                _PickedColor = value;
                // Only R, G and B are shown; alpha is left out of the label.
                label_PickedColor.Text = string.Format("Color(R:{0},G:{1},B:{2})", value.R, value.G, value.B);
                pictureBox1.BackColor = value;
                pictureBox1.Invalidate();
            }
        }


        #endregion

        #region Event Handler
        private void button_PickColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)
                PickedColor = colorDialog.Color;
        }

        private void Colormap_ColorPicker_SubPanel_Load(object sender, EventArgs e)
        {
            // Reassigning the property runs the setter, replacing the designer's placeholder label
            // text and swatch color with the current value, including one set before the control
            // loads.
            PickedColor = PickedColor;
        }
        #endregion
    }
}
