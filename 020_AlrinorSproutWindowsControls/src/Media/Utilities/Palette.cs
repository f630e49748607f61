namespace Alrinor.Sprout.Windows.Controls.Media.Utilities
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Caliburn.Micro;

    /// <summary>
    /// A colour ramp: palette colours spread over a value range (from NormalizationMinimumValue to
    /// NormalizationMaximumValue), plus named colour lists that a colour wheel offers.
    /// </summary>
    public class Palette : PropertyChangedBase
    {
        private readonly ObservableCollection<PaletteColor> colors = new ObservableCollection<PaletteColor>();
        private readonly List<List<Alrinor.Sprout.Media.Color>> colorLists = new List<List<Alrinor.Sprout.Media.Color>>();
        private double normalizationMinimumValue;
        private double normalizationMaximumValue = 1.0;

        public ObservableCollection<PaletteColor> ColorsObservableCollection => this.colors;

        public IEnumerable<PaletteColor> Colors => this.colors;

        public List<List<Alrinor.Sprout.Media.Color>> ColorLists => this.colorLists;

        public double NormalizationMinimumValue
        {
            get { return this.normalizationMinimumValue; }
            set
            {
                if (this.normalizationMinimumValue != value)
                {
                    this.normalizationMinimumValue = value;
                    this.NotifyOfPropertyChange(() => this.NormalizationMinimumValue);
                }
            }
        }

        public double NormalizationMaximumValue
        {
            get { return this.normalizationMaximumValue; }
            set
            {
                if (this.normalizationMaximumValue != value)
                {
                    this.normalizationMaximumValue = value;
                    this.NotifyOfPropertyChange(() => this.NormalizationMaximumValue);
                }
            }
        }

        /// <summary>
        /// Appends a colour; its index becomes its position in the palette.
        /// </summary>
        public void Add(PaletteColor color)
        {
            color.Index = this.colors.Count;
            this.colors.Add(color);
        }
    }
}
