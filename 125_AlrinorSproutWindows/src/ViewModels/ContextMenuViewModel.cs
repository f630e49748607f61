/*
 * Holds a context menu's items and shows the menu only once a list exists; replacing the list
 * notifies both Items and Visibility.
 */
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels
{
	public class ContextMenuViewModel : PropertyChangedBase
	{
		#region Constructor

		public ContextMenuViewModel(IList<ContextMenuItemViewModel> items = null)
		{
			this.items = items;
		}

		#endregion

		#region Properties

		private IList<ContextMenuItemViewModel> items;
		public IList<ContextMenuItemViewModel> Items
		{
			get { return items ?? (items = new List<ContextMenuItemViewModel>()); }
			set
			{
				this.items = value;
				this.NotifyOfPropertyChange(() => Items);
				this.NotifyOfPropertyChange(() => Visibility);
			}
		}

		public Visibility Visibility
		{
			// Reads the field rather than Items, so a menu built with null stays Hidden until
			// Items is read or set.
			get { return items == null ? Visibility.Hidden : Visibility.Visible; }
		}

		#endregion
	}
}
