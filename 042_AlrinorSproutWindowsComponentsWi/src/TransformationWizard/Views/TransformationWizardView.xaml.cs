namespace Alrinor.Sprout.Windows.Components.Wizards.TransformationWizard.Views
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Interface logic for TransformationWizardView.</summary>
	///
	/// <seealso cref="System.Windows.Controls.UserControl"/>
	[SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP2101:MethodMustNotContainMoreLinesThan", Justification = "Reviewed.")]
	public partial class TransformationWizardView : UserControl
	{
		/// <summary>Initializes a new instance of the <see cref="TransformationWizardView" /> class.</summary>
		public TransformationWizardView()
		{
			// Loads the hosting wizard's XAML layout; named elements are null until this call
			// returns, so added constructor logic must come after it.
			this.InitializeComponent();
		}
	}
}
