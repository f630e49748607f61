/*
 * Bindable data for one menu entry; only Icon and Text notify on set, so later Command,
 * CommandParameter or IsSeparator changes are not announced to bindings.
 */
using System.Windows.Input;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels;
public class MenuItemViewModel : PropertyChangedBase
		{
		public ICommand Command { get; set; }
		public object CommandParameter { get; set; }
		public string Icon { get => field; set { field = value; NotifyOfPropertyChange(nameof(Icon)); } }
		public bool IsSeparator { get; set; }
		public string Text { get => field; set { field = value; NotifyOfPropertyChange(nameof(Text)); } }
		}
