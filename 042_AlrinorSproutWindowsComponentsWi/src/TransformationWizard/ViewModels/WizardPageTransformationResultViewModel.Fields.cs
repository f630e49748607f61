/*
 * Holds the private state of the transformation result page: four EnumViewModel choice holders,
 * the flyout for picking a ground base point, the transformation sets on offer and the wizard
 * context the page belongs to.
 */
namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    // The backing fields of the properties in WizardPageTransformationResultViewModel.ResultProperties.cs and .SelectionPropertiesAndActivation.cs, under the names those pieces read them by.
    public partial class WizardPageTransformationResultViewModel
    {
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel heightScaleDeterminationKindViewModel;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel residualDistributionKinds;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel rotationDeterminationKindViewModel;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel scaleDeterminationKindViewModel;
        private Alrinor.Sprout.Windows.Components.Wizards.ViewModels.LocalGridTechnicalPointSelectorFlyoutViewModel selectGroundBasePointFlyoutViewModel;
        /// <summary>
        /// Kept as IEnumerable, so whatever sequence is assigned is stored as is and may be
        /// enumerated more than once.
        /// </summary>
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> transformationSets;
        private Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.TransformationWizardContext transformationWizardContext;
    }
}
