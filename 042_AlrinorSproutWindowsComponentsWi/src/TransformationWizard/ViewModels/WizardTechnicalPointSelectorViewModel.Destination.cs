using Alrinor.Sprout.Dom.CoordinateSystems;

namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    public sealed partial class WizardTechnicalPointSelectorViewModel
    {
        private string destinationEllipsoidName;
        private IGeoidModel transformationVerticalDatum;

        /// <summary>
        /// Gets or sets the name of the destination ellipsoid shown for the points of system B (empty for a local grid).
        /// </summary>
        public string DestinationEllipsoidName
        {
            get => this.destinationEllipsoidName;
            set
            {
                if (this.destinationEllipsoidName == value)
                {
                    return;
                }

                this.destinationEllipsoidName = value;
                NotifyOfPropertyChange(() => DestinationEllipsoidName);
            }
        }

        /// <summary>
        /// Gets or sets the geoid model (vertical datum) of the transformation, null for none.
        /// </summary>
        public IGeoidModel TransformationVerticalDatum
        {
            get => this.transformationVerticalDatum;
            set
            {
                if (Equals(this.transformationVerticalDatum, value))
                {
                    return;
                }

                this.transformationVerticalDatum = value;
                NotifyOfPropertyChange(() => TransformationVerticalDatum);
            }
        }
    }
}
