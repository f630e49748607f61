using Caliburn.Micro;

namespace Alrinor.Sprout.ComponentModel.ViewModels
{
    /// <summary>
    /// A <see cref="ISelectable"/> view model.
    /// </summary>
    /// <typeparam name="T">The type of value.</typeparam>
    public class SelectableItemViewModel<T> : PropertyChangedBase, ISelectable
    {
        private bool isSelected;
        /// <summary>
        /// The wrapped value is fixed at construction; only the selection state can change
        /// afterwards.
        /// </summary>
        private readonly T value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectableItemViewModel{T}"/> class.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="isSelected">if set to <c>true</c> [is selected].</param>
        public SelectableItemViewModel(T value, bool isSelected)
        {
            this.value = value;
            this.isSelected = isSelected;
        }

        /// <inheritdoc />
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            set
            {
                // Setting the same value again raises no PropertyChanged, so bindings that write
                // back the current state do not loop.
                if (this.isSelected == value)
                {
                    return;
                }

                this.isSelected = value;
                this.NotifyOfPropertyChange(() => this.IsSelected);
            }
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        public T Value => this.value;
    }
}
