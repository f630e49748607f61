namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.Views
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Interface logic for WizardTechnicalPointSelectorView.</summary>
	///
	/// <seealso cref="System.Windows.Controls.UserControl"/>
	[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "Reviewed.")]
	public partial class WizardTechnicalPointSelectorView : UserControl
	{
		/// <summary>Initializes a new instance of the <see cref="WizardTechnicalPointSelectorView" /> class.</summary>
		public WizardTechnicalPointSelectorView()
		{
			// InitializeComponent loads the XAML layout and wires its named elements; it must run
			// before any other constructor code touches those elements, or they are still null.
			this.InitializeComponent();
		}
	}
}
