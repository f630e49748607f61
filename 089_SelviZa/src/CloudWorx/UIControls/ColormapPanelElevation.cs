/*
 * Edits the start and step of an elevation colormap in two text boxes and shows a stored original
 * reference point as comma-separated X,Y,Z text, while a reference normal is only held. Numeric
 * getters re-read their text box each time, so typed values win over the last value set in code.
 */
using System;
using SelviZa.CloudWorx.Interface;
namespace SelviZa.CloudWorx.UIControls
{
#region Partial Class

    public partial class ColormapPanelElevation
    {
        private double _Start;
        private double _Delta;
        private CwDouble3D _ReferenceOriginal;
        private CwDouble3D _ReferenceNormal;

        public ColormapPanelElevation()
        {
            InitializeComponent();
        }

        #region Properties

        public double Start
        {
            get
            {
                // On text that does not parse, TryParse writes 0 into _Start, so the getter
                // returns 0 and the earlier value is lost; for example "abc" yields 0.
                double.TryParse(textBox_Start.Text, out _Start);
                return _Start;
            }
            set
            {
                _Start = value;
                textBox_Start.Text = _Start.ToString();
            }
        }
        public double Delta
        {
            get
            {
                double.TryParse(textBox_Delta.Text, out _Delta);
                return _Delta;
            }
            set
            {
                _Delta = value;
                textBox_Delta.Text = _Delta.ToString();
            }
        }

        public CwDouble3D ReferenceOriginal
        {
            get
            {
                return _ReferenceOriginal;
            }
            set
            {
                _ReferenceOriginal = value;
                // Writes each coordinate with default formatting, e.g. 1.5,2,3 for X=1.5, Y=2,
                // Z=3; the getter returns the stored value, not this text.
                textBox_Original.Text = _ReferenceOriginal.X + "," + _ReferenceOriginal.Y + "," +    _ReferenceOriginal.Z;
            }
        }

        public CwDouble3D ReferenceNormal
        {
            get
            {
                return _ReferenceNormal;
            }
            set
            {
                _ReferenceNormal = value;
            }
        }

        #endregion

        #region Event Handler

        private void button_Original_Click(object sender, EventArgs e)
        {
        }

        #endregion

    }
    #endregion Partial Class
}
