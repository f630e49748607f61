using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels {
    /// <summary>
    /// Result for <see cref="SurfaceToSurfaceVolumeViewModel"/>.
    /// </summary>
    public sealed class SurfaceToSurfaceVolumeResultViewModel {
        /// <summary>
        /// All three volumes stay NaN when the calculation could not run because the perspective
        /// was missing or disposed.
        /// </summary>
        double difference;
        double fill;
        /// <summary>
        /// Cut and Fill swap with the project's cut/fill setting, so their meaning and sign depend
        /// on that setting rather than on fixed names.
        /// </summary>
        double cut;
        ISurface referenceSurface;
        ISurface toSurface;

        /// <summary>
        /// Internal so that results are only created within this assembly.
        /// </summary>
        internal SurfaceToSurfaceVolumeResultViewModel() { }

        /// <summary>
        /// Difference from reference surface to surface.
        /// </summary>
        public double Difference {
            get { return this.difference; }
            set { this.difference = value; }
        }

        /// <summary>
        /// Fill from reference surface to surface.
        /// </summary>
        public double Fill {
            get { return this.fill; }
            set { this.fill = value; }
        }

        /// <summary>
        /// Cut from reference surface to surface.
        /// </summary>
        public double Cut {
            get { return this.cut; }
            set { this.cut = value; }
        }

        public ISurface ReferenceSurface {
            get { return this.referenceSurface; }
            set { this.referenceSurface = value; }
        }

        public ISurface ToSurface {
            get { return this.toSurface; }
            set { this.toSurface = value; }
        }
    }
}
