namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.ViewModels
{
    // The backing fields of the properties in WizardPageTransformationResultViewModel.ResultProperties.cs and .SelectionPropertiesAndActivation.cs, under the names those pieces read them by.
    public partial class WizardPageTransformationResultViewModel
    {
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ajq;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ajr;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ajs;
        private Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel ajt;
        private Alrinor.Sprout.Windows.Components.Wizards.ViewModels.LocalGridTechnicalPointSelectorFlyoutViewModel aju;
        private System.Collections.Generic.IEnumerable<Alrinor.Sprout.Dom.CoordinateSystems.ITransformationSet> ajv;
        private Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.TransformationWizardContext ajw;
    }
}
