/*
 * Holds the outcome of one stockpile volume calculation, pairing the measured surface with its
 * computed volume. StockpileVolumeViewModel creates and fills it, and Report later passes it to
 * the report factory.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Meshing.ViewModels
{
    using Model;
    using Pcl.Contracts;

    public sealed class StockpileVolumeResultViewModel
    {
        private global::Alrinor.Sprout.Dom.Features.ISurface referenceSurface;

        private double volume;

        /// <summary>
        /// Internal, so results can only be created inside this assembly, as
        /// StockpileVolumeViewModel.Calculate does.
        /// </summary>
        internal StockpileVolumeResultViewModel()
        {
        }

        public global::Alrinor.Sprout.Dom.Features.ISurface Surface
        {
            get { return this.referenceSurface; }
            set
            {
                this.referenceSurface = value;
            }
        }

        public double Volume
        {
            get { return this.volume; }
            set
            {
                this.volume = value;
            }
        }
    }
}
