namespace Alrinor.Sprout.Windows.ViewModels;
/// <summary>  View model for Toggle Button.    </summary>
public class ToggleButtonViewModel : ButtonViewModel
		{
		/// <summary>
		/// Plain auto property: changes raise no notification to bound views.
		/// </summary>
		public bool IsChecked { get; set; }
		}
