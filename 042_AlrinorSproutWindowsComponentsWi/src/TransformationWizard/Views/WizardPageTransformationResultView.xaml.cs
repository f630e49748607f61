namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.Views
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Interface logic for WizardPageTransformationResultView.</summary>
	///
	/// <seealso cref="System.Windows.Controls.UserControl"/>
	[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "Reviewed.")]
	public partial class WizardPageTransformationResultView : UserControl
	{
		/// <summary>Initializes a new instance of the WizardPageTransformationResultView class.</summary>
		public WizardPageTransformationResultView()
		{
			// Builds the visual tree from the XAML; the constructor does nothing else, so any
			// display behaviour of this page lives in the layout and its bindings.
			this.InitializeComponent();
		}
	}
}
