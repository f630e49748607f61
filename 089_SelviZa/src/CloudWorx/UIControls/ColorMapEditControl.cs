/*
 * Edits a point-cloud colour mapping through mode and scheme combo boxes, count and gamma text
 * boxes, and three sub-panels stacked on the placeholder's bounds. InitializeColormapEditControl
 * copies an existing ICwColorMapping into these widgets; setting the mode combo there fires the
 * mode handler, which picks the one visible sub-panel and enables or disables the other inputs.
 * The ColorMapping getter goes the other way, asking the factory for a fresh mapping from the
 * current mode, scheme, panel values and text fields on each read. Until a factory is supplied,
 * through the initializer or the ColorMappingFactory setter, the getter returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    public partial class ColorMapEditControl : UserControl
    {
        /// <summary>
        /// Null until supplied; while null, ColorMapping returns null.
        /// </summary>
        private ICwColorMappingFactory _ColorMappingFactory = null;
        /// <summary>
        /// Source mapping given to the initializer; its values are copied into the widgets there.
        /// </summary>
        private ICwColorMapping _ColorMapping = null;

        /// <summary>
        /// Current mode and scheme, written by the initializer and the two combo handlers and read
        /// by the ColorMapping getter.
        /// </summary>
        private ColorMappingMode _ColorMapMode;
        private ColorMappingScheme _ColorMapScheme;
        /// <summary>
        /// Created in the constructor; the mode handler makes exactly one of the three visible.
        /// </summary>
        private readonly ColormapPanelElevation _PanelElevation;
        private readonly ColormapPanelMapRange _PanelMapRange;
        private readonly ColormapPanelPickColor _PanelPickColor;

        /// <summary>
        /// Display names filled once by the static constructor; the combo items are these strings.
        /// </summary>
        private static readonly Dictionary<ColorMappingMode, string> _ColorModes = new Dictionary<ColorMappingMode, string>();
        private static readonly Dictionary<ColorMappingScheme, string> _ColorSchemes = new Dictionary<ColorMappingScheme, string>();

        /// <summary>
        /// Every enum value the initializer looks up must have an entry here, because the
        /// Dictionary indexer throws KeyNotFoundException on a missing key.
        /// </summary>
        static ColorMapEditControl()
        {
            _ColorModes[ColorMappingMode.Unspecified] = "No Override";
            _ColorModes[ColorMappingMode.ColorFromScanner] = "Color From Scanner";
            _ColorModes[ColorMappingMode.IntensityMap] = "Intensity Mapping";
            _ColorModes[ColorMappingMode.ElevationMap] = "Elevation Mapping";
            _ColorModes[ColorMappingMode.DistanceMap] = "Distance Mapping";
            _ColorModes[ColorMappingMode.SingleColor] = "Single Color";

            _ColorSchemes[ColorMappingScheme.MultiHue] = "Multi-Hue";
            _ColorSchemes[ColorMappingScheme.GrayScale] = "Grayscale";
            _ColorSchemes[ColorMappingScheme.Red] = "Red";
            _ColorSchemes[ColorMappingScheme.Green] = "Green";
            _ColorSchemes[ColorMappingScheme.Blue] = "Blue";
            _ColorSchemes[ColorMappingScheme.Geomatic_BGBrO] = "Topo 1 (BGBrO)";
            _ColorSchemes[ColorMappingScheme.Geomatic_BrGW] = "Topo 2 (BrGW)";
            _ColorSchemes[ColorMappingScheme.Geomatic_BGYBrPW] = "Topo 3 (BGYBrPW)";
        }

        public ColorMapEditControl()
        {
            // Has to precede the panel setup so panel_PlaceHolder exists to copy Location and Size
            // from.
            InitializeComponent();

            // All three panels take the placeholder's bounds, so they overlap in one spot and
            // start hidden; the placeholder itself is hidden by the designer.
            _PanelElevation = new ColormapPanelElevation();
            _PanelElevation.Visible = false;
            _PanelElevation.Location = panel_PlaceHolder.Location;
            _PanelElevation.Size = panel_PlaceHolder.Size;
            _PanelMapRange = new ColormapPanelMapRange();
            _PanelMapRange.Visible = false;
            _PanelMapRange.Location = panel_PlaceHolder.Location;
            _PanelMapRange.Size = panel_PlaceHolder.Size;
            _PanelPickColor = new ColormapPanelPickColor();
            _PanelPickColor.Visible = false;
            _PanelPickColor.Location = panel_PlaceHolder.Location;
            _PanelPickColor.Size = panel_PlaceHolder.Size;

            Controls.Add(_PanelElevation);
            Controls.Add(_PanelMapRange);
            Controls.Add(_PanelPickColor);
        }

        /// <summary>
        /// Builds a new mapping on every read. Unspecified still yields a MultiHue intensity map
        /// over the range panel's limits, and Elevation and Distance both read from
        /// _PanelElevation; for Distance, ReferenceOriginal is the centre the initializer loaded.
        /// An unlisted mode returns null.
        /// </summary>
        public ICwColorMapping ColorMapping
        {
            get
            {
                if (_ColorMappingFactory == null) return null;
                ICwColorMapping cm;
                if (_ColorMapMode == ColorMappingMode.Unspecified)
                    cm = _ColorMappingFactory.CreateIntensityMap(ColorMappingScheme.MultiHue, _PanelMapRange.Minimum,
                                                                 _PanelMapRange.Maximum);
                else if (_ColorMapMode == ColorMappingMode.ColorFromScanner)
                    cm = _ColorMappingFactory.CreateTrueColor(_ColorMapScheme,
                                                              _PanelMapRange.Minimum, _PanelMapRange.Maximum);
                else if (_ColorMapMode == ColorMappingMode.IntensityMap)
                    cm = _ColorMappingFactory.CreateIntensityMap(_ColorMapScheme,
                                                                 _PanelMapRange.Minimum, _PanelMapRange.Maximum);
                else if (_ColorMapMode == ColorMappingMode.ElevationMap)
                    cm = _ColorMappingFactory.CreateElevationMap(_ColorMapScheme,
                                                                 _PanelElevation.Start, _PanelElevation.Delta, _PanelElevation.ReferenceOriginal, _PanelElevation.ReferenceNormal);
                else if (_ColorMapMode == ColorMappingMode.DistanceMap)
                    cm = _ColorMappingFactory.CreateDistanceMap(_ColorMapScheme,
                                                                _PanelElevation.Start, _PanelElevation.Delta, _PanelElevation.ReferenceOriginal);
                else if (_ColorMapMode == ColorMappingMode.SingleColor)
                {
                    Color c = _PanelPickColor.PickedColor;
                    cm = _ColorMappingFactory.CreateSingleColor(new CwRGBA(c.R, c.G, c.B, c.A));
                }
                else return null;
                // The factory may return null, in which case the shared settings are skipped and
                // null is returned.
                if (cm != null)
                {
                    // TryParse leaves 0 on failure, so text such as "abc" gives ColorCount 0 and
                    // gamma 0. Gamma comes from the text box alone; the gamma check box is not
                    // read.
                    int icolors; int.TryParse(textBox_NumberOfColor.Text, out icolors);
                    float gamma; float.TryParse(textBox_GammaCorrection.Text, out gamma);
                    cm.ColorCount = icolors;
                    cm.RepeatColors = checkBox_RepeatColor.Checked;
                    cm.GammaCorrection = gamma;
                }
                return cm;
            }
        }

        /// <summary>
        /// Write-only, letting a caller set the factory without going through
        /// InitializeColormapEditControl.
        /// </summary>
        public ICwColorMappingFactory ColorMappingFactory { set { _ColorMappingFactory = value; } }

        /// <summary>
        /// These four properties pass straight through to the range panel's values.
        /// </summary>
        public double MaximumIntensity
        {
            get { return _PanelMapRange.Maximum; }
            set { _PanelMapRange.Maximum = value; }
        }

        public double MinimumIntensity
        {
            get { return _PanelMapRange.Minimum; }
            set { _PanelMapRange.Minimum = value; }
        }

        public double MinimumActual
        {
            get { return _PanelMapRange.MinimumActual; }
            set { _PanelMapRange.MinimumActual = value; }
        }

        public double MaximumActual
        {
            get { return _PanelMapRange.MaximumActual; }
            set { _PanelMapRange.MaximumActual = value; }
        }

        /// <summary>
        /// Stores both arguments before the null check, so a non-null factory is kept even when
        /// false is returned and the widgets are left untouched.
        /// </summary>
        public bool InitializeColormapEditControl(ICwColorMappingFactory factory, ICwColorMapping colorMapping,
                                                  double maxActual, double minActual)
        {
            _ColorMapping = colorMapping;
            _ColorMappingFactory = factory;

            // No update AND return if either factory or colormap is null
            if (factory == null || colorMapping == null) return false;

            _ColorMapMode = _ColorMapping.Mode;
            _ColorMapScheme = _ColorMapping.Scheme;

            // reset
            _PanelMapRange.Minimum = -1;
            // Values the new mapping's type does not supply are reset to -1 or default vectors, so
            // nothing carries over from an earlier mapping.
            _PanelMapRange.Maximum = -1;
            _PanelElevation.Start = -1;
            _PanelElevation.Delta = -1;
            _PanelElevation.ReferenceNormal = new CwDouble3D();
            _PanelElevation.ReferenceOriginal = new CwDouble3D();

            CwRGBA sc = colorMapping.SingleColor;
            // Color.FromArgb with three arguments gives alpha 255, so the source alpha is dropped
            // and the getter later passes 255.
            _PanelPickColor.PickedColor = Color.FromArgb(sc.R, sc.G, sc.B);

            // Tested in order elevation, distance, intensity; a mapping implementing more than one
            // of these interfaces takes the first match.
            if (_ColorMapping is ICwElevationMapping)
            {
                ICwElevationMapping m = _ColorMapping as ICwElevationMapping;
                _PanelElevation.Start = m.ElevationStart;
                _PanelElevation.Delta = m.ElevationDelta;
                _PanelElevation.ReferenceOriginal = m.ReferenceOrigin;
                _PanelElevation.ReferenceNormal = m.ReferenceNormal;
            }
            else if (_ColorMapping is ICwDistanceMapping)
            {
                ICwDistanceMapping m = _ColorMapping as ICwDistanceMapping;
                _PanelElevation.Start = m.DistanceStart;
                _PanelElevation.Delta = m.DistanceDelta;
                // The distance centre is kept in ReferenceOriginal and handed back to
                // CreateDistanceMap by the getter.
                _PanelElevation.ReferenceOriginal = m.Center;
            }
            else if (_ColorMapping is ICwIntensityMapping)
            {
                ICwIntensityMapping m = _ColorMapping as ICwIntensityMapping;
                _PanelMapRange.Minimum = m.IntensityRange.X;
                _PanelMapRange.Maximum = m.IntensityRange.Y;
            }
            // Items 0 to 5 hold vals1[0] to vals1[5]. Because the mode is later selected by
            // casting it to int, and the handler casts the index back, each of these mode values
            // must equal its position.
            ColorMappingMode[] vals1 = (ColorMappingMode[])Enum.GetValues(typeof(ColorMappingMode));
            comboBox_ColormapMode.Items.Clear();
            for (int i = 0; i <= 5; ++i)
                comboBox_ColormapMode.Items.Add(_ColorModes[vals1[i]]);

            ColorMappingScheme[] vals = (ColorMappingScheme[])Enum.GetValues(typeof(ColorMappingScheme));
            // Scheme combo index k holds vals[k + 1], which is why SelectedIndex is Scheme - 1 and
            // the handler adds 1. vals[1] to vals[8], the schemes with a name, are listed.
            comboBox_ColormapScheme.Items.Clear();
            for (int i = 1; i <= 8; ++i)
                comboBox_ColormapScheme.Items.Add(_ColorSchemes[vals[i]]);

            // Gamma is shown as text even when the box below is left unchecked.
            textBox_NumberOfColor.Text = _ColorMapping.ColorCount.ToString();
            textBox_GammaCorrection.Text = _ColorMapping.GammaCorrection.ToString();
            checkBox_RepeatColor.Checked = _ColorMapping.RepeatColors;
            // Checked only for gamma above 0.0001; e.g. 0 leaves it unchecked.
            checkBox_GammaCorrection.Checked = _ColorMapping.GammaCorrection > 0.0001;
            // Setting SelectedIndex raises SelectedValueChanged, so the mode handler runs here to
            // show the matching panel and set the enabled state; the scheme is then set with its
            // offset of one.
            comboBox_ColormapMode.SelectedIndex = (int)_ColorMapping.Mode;
            comboBox_ColormapScheme.SelectedIndex = (int)_ColorMapping.Scheme - 1;
            // Set last, after the intensity range was loaded above.
            MaximumActual = maxActual;
            MinimumActual = minActual;
            return true;
        }

        #region Private/Protected Member Methods

        /// <summary>
        /// On text that is not a float, marks the box through errorProvider1 without setting
        /// e.Cancel, so focus can still move on.
        /// </summary>
        private void textBox_GammaCorrection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            float temp;
            if (!float.TryParse(textBox_GammaCorrection.Text, out temp))
                errorProvider1.SetError(textBox_GammaCorrection, "Please input a valid float value");
        }


        /// <summary>
        /// The index is cast straight to ColorMappingMode; an index with no defined value shows a
        /// message and leaves mode and panels unchanged.
        /// </summary>
        private void comboBox_ColormapMode_SelectedValueChanged(object sender, EventArgs e)
        {
            int ind = comboBox_ColormapMode.SelectedIndex;
            if (!Enum.IsDefined(typeof(ColorMappingMode), (ColorMappingMode)ind))
            {
                MessageBox.Show("Some ColormapMode must be selected");
                return;
            }
            _ColorMapMode = (ColorMappingMode)ind;

            // We don't need to show the additional controls in these cases
            if (_ColorMapMode == ColorMappingMode.Unspecified ||
                _ColorMapMode == ColorMappingMode.ColorFromScanner)
                EnableAllOtherControls(false);
            else
                EnableAllOtherControls(true);

            // The elevation panel serves both elevation and distance; Unspecified,
            // ColorFromScanner and Intensity show the range panel, which the call above disables
            // for the first two.
            if (_ColorMapMode == ColorMappingMode.ElevationMap || _ColorMapMode == ColorMappingMode.DistanceMap)
            {
                _PanelElevation.Visible = true;
                _PanelMapRange.Visible = false;
                _PanelPickColor.Visible = false;
            }
            else if (_ColorMapMode == ColorMappingMode.SingleColor)
            {
                _PanelElevation.Visible = false;
                _PanelMapRange.Visible = false;
                _PanelPickColor.Visible = true;                
            }
            else
            {
                _PanelElevation.Visible = false;
                _PanelMapRange.Visible = true;
                _PanelPickColor.Visible = false;
            }
        }

        /// <summary>
        /// Leaves _PanelPickColor and the mode combo alone, so both stay enabled in every mode.
        /// </summary>
        private void EnableAllOtherControls(bool enable)
        {
            comboBox_ColormapScheme.Enabled = enable;
            textBox_NumberOfColor.Enabled = enable;
            checkBox_RepeatColor.Enabled = enable;
            checkBox_GammaCorrection.Enabled = enable;
            textBox_GammaCorrection.Enabled = enable;
            _PanelElevation.Enabled = enable;
            _PanelMapRange.Enabled = enable;
        }

        /// <summary>
        /// Index k stands for scheme k + 1; e.g. index 0 gives scheme value 1. An index with no
        /// defined scheme shows a message and keeps the old scheme.
        /// </summary>
        private void comboBox_ColormapScheme_SelectedValueChanged(object sender, EventArgs e)
        {
            int ind = comboBox_ColormapScheme.SelectedIndex;
            if (!Enum.IsDefined(typeof(ColorMappingScheme), (ColorMappingScheme)(ind + 1)))
            {
                MessageBox.Show("Some ColormapScheme must be selected");
                return;
            }
            _ColorMapScheme = (ColorMappingScheme)(ind + 1);
        }

        /// <summary>
        /// Flags text that is not an int or is below zero; "-3" and "4.5" are flagged, while "0"
        /// passes.
        /// </summary>
        private void textBox_NumberOfColor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int temp;
            if (!int.TryParse(textBox_NumberOfColor.Text, out temp) || temp < 0)
                errorProvider1.SetError(textBox_NumberOfColor, "Please input a valid positive int value");

        }

        #endregion


    }

}
