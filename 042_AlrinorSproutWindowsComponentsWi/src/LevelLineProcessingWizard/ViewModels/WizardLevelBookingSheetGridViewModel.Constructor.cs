using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    public partial class WizardLevelBookingSheetGridViewModel
    {
        /// <summary>
        /// A booking-sheet row of the level line: the observation at the given setup and observation index, shown with its
        /// representation's label and image and the given tool tip.
        /// </summary>
        public WizardLevelBookingSheetGridViewModel(IDocumentContext documentContext, EntityRepresentation representation, ILevelLineApplication levelLineApplication, int indexLevelSetup, int indexLevelObservation, string toolTip)
            : base((representation ?? EntityRepresentation.Undefined).Label, toolTip, (representation ?? EntityRepresentation.Undefined).ImageKey)
        {
            this.documentContext = documentContext;
            this.levelLineApplication = levelLineApplication;
            this.indexLevelSetup = indexLevelSetup;
            this.indexLevelObservation = indexLevelObservation;
        }
    }
}
