using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media.Animation;

namespace Alrinor.Sprout.Windows.Components.Flyouts.Views
{
	/// <summary>
	/// Interaction logic for TransformationFlyoutView.xaml
	/// </summary>
	public partial class TransformationFlyoutView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TransformationFlyoutView"/> class.
		/// </summary>
		public TransformationFlyoutView()
		{
			// Applies the XAML markup, which declares no content or named elements, so nothing
			// here depends on generated fields.
			this.InitializeComponent();
		}
	}
}
