namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using Alrinor.Sprout.Dom.Features;

    /// <summary>
    /// Class that holds the result (volume and surface) of a stockpile volume calculation.
    /// </summary>
    public sealed class StockpileVolumeResultViewModel
    {
        /// <summary>
        /// The result surface of the calculation.
        /// </summary>
        private ISurface surface;

        /// <summary>
        /// The volume
        /// </summary>
        private double volume;

        /// <summary>
        /// Initializes a new instance of the <see cref="StockpileVolumeResultViewModel"/> class.
        /// </summary>
        internal StockpileVolumeResultViewModel()
        {
        }

        /// <summary>
        /// Gets or sets the surface.
        /// </summary>
        public ISurface Surface
        {
            get { return this.surface; }
            set { this.surface = value; }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        public double Volume
        {
            get { return this.volume; }
            set { this.volume = value; }
        }
    }
}
