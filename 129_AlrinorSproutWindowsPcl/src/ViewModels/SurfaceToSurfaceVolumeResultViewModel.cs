/*
 * Holds the outcome of a surface-to-surface volume calculation: the two surfaces compared and the
 * total, above and below volumes. Properties are plain fields without change notification, and the
 * internal constructor limits creation to this assembly.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    
    public sealed class SurfaceToSurfaceVolumeResultViewModel
    {
        private ISurface referenceSurface;
        private ISurface toSurface;
        private double volume;
        private double volumeAbove;
        private double volumeBelow;

        internal SurfaceToSurfaceVolumeResultViewModel() { }

        public ISurface ReferenceSurface
        {
            get
            {
                return referenceSurface;
            }
            set
            {
                referenceSurface = value;
            }
        }

        public ISurface ToSurface
        {
            get
            {
                return toSurface;
            }
            set
            {
                toSurface = value;
            }
        }


        /// <summary>
        /// Volume, VolumeAbove and VolumeBelow are stored exactly as assigned; no relation between
        /// them is derived or checked here, so whoever builds the result must fill all three
        /// consistently.
        /// </summary>
        public double Volume
        {
            get
            {
                return volume;
            }
            set
            {
                volume = value;
            }
        }


        public double VolumeAbove
        {
            get
            {
                return volumeAbove;
            }
            set
            {
                volumeAbove = value;
            }
        }


        public double VolumeBelow
        {
            get
            {
                return volumeBelow;
            }
            set
            {
                volumeBelow = value;
            }
        }
    }
}
