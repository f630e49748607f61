/*
 * Holds one surface-to-point volume result as a plain property bag: the reference surface, a
 * target technical point, a height, and the cut, fill and difference values. It has the same shape
 * as the surface-to-height result, with ToPoint added. The properties raise no change
 * notifications, so a bound view only sees values assigned before binding.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;

    public sealed class SurfaceToPointVolumeResultViewModel
    {
        private double cut;
        private double difference;
        private double fill;
        private double height;
        private ISurface referenceSurface;
        /// <summary>
        /// The technical point the volume is measured to; it stays null until assigned.
        /// </summary>
        private ITechnicalPoint toPoint;

        /// <summary>
        /// Internal, so only this assembly can create instances; every property starts at zero or
        /// null until it is assigned.
        /// </summary>
        internal SurfaceToPointVolumeResultViewModel()
        {
        }

        public double Cut
        {
            get
            {
                return this.cut;
            }

            set
            {
                this.cut = value;
            }
        }

        public double Difference
        {
            get
            {
                return this.difference;
            }

            set
            {
                this.difference = value;
            }
        }

        public double Fill
        {
            get
            {
                return this.fill;
            }

            set
            {
                this.fill = value;
            }
        }

        public double Height
        {
            get
            {
                return this.height;
            }

            set
            {
                this.height = value;
            }
        }

        public ISurface ReferenceSurface
        {
            get
            {
                return this.referenceSurface;
            }

            set
            {
                this.referenceSurface = value;
            }
        }

        public ITechnicalPoint ToPoint
        {
            get
            {
                return this.toPoint;
            }

            set
            {
                this.toPoint = value;
            }
        }
    }
}
