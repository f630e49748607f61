using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Wizards.LevelLineProcessingWizard.ViewModels
{
    public sealed partial class WizardLevelPointResultGridViewModel
    {
        /// <summary>
        /// A result row of the level line: the point with its representation's label and image, its role as tool tip and its
        /// values read in the given perspective.
        /// </summary>
        public WizardLevelPointResultGridViewModel(ITechnicalPoint technicalPoint, EntityRepresentation representation, string toolTip, IPerspective perspective)
            : base(representation.Label, toolTip, representation.ImageKey)
        {
            this.SetTechnicalPoint(technicalPoint, perspective);
        }
    }
}
