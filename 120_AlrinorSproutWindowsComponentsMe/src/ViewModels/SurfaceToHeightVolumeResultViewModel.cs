/*
 * Holds one surface-to-height volume result as a plain property bag: the reference surface, the
 * comparison height, and the cut, fill and difference values.
 * SurfaceToHeightVolumeViewModel.Calculate fills it in one object initializer, and Report passes
 * it on to the volume report. The properties raise no change notifications, so a bound view only
 * sees the values that were set before binding.
 */
namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using Alrinor.Sprout.Dom.Features;

    public sealed class SurfaceToHeightVolumeResultViewModel
    {
        private double cut;
        private double difference;
        private double fill;
        private double height;
        private ISurface referenceSurface;

        /// <summary>
        /// Internal, so only this assembly can create instances, as Calculate does with its object
        /// initializer.
        /// </summary>
        internal SurfaceToHeightVolumeResultViewModel()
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
    }
}
