/*
 * Holds the outcome of a surface-to-point volume calculation: the reference surface, the target
 * point, a height and the total, above and below volumes. Every property is a plain field with no
 * change notification, so values are meant to be filled once through an object initializer.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Pcl.ViewModels
{
    public sealed class SurfaceToPointVolumeResultViewModel
    {
        private ISurface referenceSurface;
        private ITechnicalPoint toPoint;
        /// <summary>
        /// SurfaceToPointVolumeViewModel.Calculate never assigns Height, so results it builds keep
        /// the default 0 here.
        /// </summary>
        private double height;
        private double volume;
        private double volumeAbove;
        private double volumeBelow;

        /// <summary>
        /// Being internal, only code in this assembly can create instances, such as the view
        /// model's Calculate.
        /// </summary>
        internal SurfaceToPointVolumeResultViewModel() { }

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

        public ITechnicalPoint ToPoint
        {
            get
            {
                return toPoint;
            }
            set
            {
                toPoint = value;
            }
        }


        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }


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
