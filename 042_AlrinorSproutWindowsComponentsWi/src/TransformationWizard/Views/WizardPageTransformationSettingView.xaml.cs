namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.Views
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Interface logic for WizardPageTransformationSettingView.</summary>
	///
	/// <seealso cref="System.Windows.Controls.UserControl"/>
	[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "Reviewed.")]
	public partial class WizardPageTransformationSettingView : UserControl
	{
		/// <summary>Initializes a new instance of the WizardPageTransformationSettingView class.</summary>
		public WizardPageTransformationSettingView()
		{
			// Loads the XAML layout; until this runs the page has no children, so named controls
			// must not be used earlier in the constructor.
			this.InitializeComponent();
		}
	}
}
