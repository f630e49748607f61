/*
 * A button view model plus a menu-item list created empty once and never replaced.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels;
public class SplitButtonViewModel : ButtonViewModel
	{
	public BindableCollection<MenuItemViewModel> Items { get; }

	public SplitButtonViewModel() {
		Items = [];
		}
	}
