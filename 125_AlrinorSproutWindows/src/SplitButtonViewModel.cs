/*
 * Extends a button view model with a list of menu item view models for its drop-down part.
 */
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows
{
    public class SplitButtonViewModel : ButtonViewModel
    {
        #region Fields

        /// <summary>
        /// This is created once in the constructor and has no setter, so callers fill this same
        /// instance in place.
        /// </summary>
        private readonly BindableCollection<MenuItemViewModel> items;

        #endregion

        #region Constructors

        public SplitButtonViewModel()
        {
            this.items = new BindableCollection<MenuItemViewModel>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public BindableCollection<MenuItemViewModel> Items
        {
            get
            {
                return this.items;
            }
        }

        #endregion
    }
}
