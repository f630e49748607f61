namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.Views
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Interface logic for WizardPageTransformationSourceView.</summary>
	///
	/// <seealso cref="System.Windows.Controls.UserControl"/>
	[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "Reviewed.")]
	public partial class WizardPageTransformationSourceView : UserControl
	{
		/// <summary>Initializes a new instance of the WizardPageTransformationSourceView class.</summary>
		public WizardPageTransformationSourceView()
		{
			// Loads this page's XAML layout; named elements exist only after this call, so any
			// later constructor code that uses them must stay below it.
			this.InitializeComponent();
		}
	}
}
