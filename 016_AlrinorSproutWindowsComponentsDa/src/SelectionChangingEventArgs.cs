/*
 * Cancelable event arguments that expose read-only collections of the items being added to and
 * removed from a selection; a handler sets Cancel to veto the change.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Data {
    public class SelectionChangingEventArgs : CancelEventArgs {
        private readonly ReadOnlyCollection<object> _itemsAdding;
        private readonly ReadOnlyCollection<object> _itemsRemoving;

        public ReadOnlyCollection<object> ItemsAdding {
            get {
                return _itemsAdding;
            }
        }

        public ReadOnlyCollection<object> ItemsRemoving {
            get {
                return _itemsRemoving;
            }
        }
    }
}
