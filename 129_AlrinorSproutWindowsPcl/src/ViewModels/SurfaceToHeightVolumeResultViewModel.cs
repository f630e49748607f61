/*
 * Holds the outcome of a volume calculation against a reference surface at a given height: the
 * total volume and the parts above and below it. Each property reads and writes its backing field
 * with no validation and no change notification. Only code in the same assembly can create one.
 */
namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    using Alrinor.Sprout.Dom.Features;

    public sealed class SurfaceToHeightVolumeResultViewModel
    {
        /// <summary>
        /// May be null; nothing here checks it.
        /// </summary>
        private ISurface referenceSurface;
        private double height;
        private double volume;
        private double volumeAbove;
        private double volumeBelow;

        internal SurfaceToHeightVolumeResultViewModel()
        {
        }

        public ISurface ReferenceSurface
        {
            get { return this.referenceSurface; }
            set { this.referenceSurface = value; }
        }

        public double Height
        {
            get { return this.height; }
            set { this.height = value; }
        }

        public double Volume
        {
            get { return this.volume; }
            set { this.volume = value; }
        }

        public double VolumeAbove
        {
            get { return this.volumeAbove; }
            set { this.volumeAbove = value; }
        }

        public double VolumeBelow
        {
            get { return this.volumeBelow; }
            set { this.volumeBelow = value; }
        }
    }
}
