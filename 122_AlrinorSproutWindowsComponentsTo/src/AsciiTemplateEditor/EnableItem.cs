using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.AsciiTemplateEditor
{
    /// <summary>
    /// Implements a helper class for bool values enum. 
    /// </summary>
    public class EnableItem<T> : Item<T>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableItem{T}"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public EnableItem(T type)
            : base(type)
        {
        }

        #endregion Constructors

        #region properties

        /// <summary>
        /// Gets or sets the Enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled != value)
                {
                    isEnabled = value;
                    // Notification is raised only on a real change, so bound list checkboxes do
                    // not refresh when the same value is set again.
                    NotifyOfPropertyChange(nameof(IsEnabled));
                }
            }
        }

        private bool isEnabled;

        #endregion
    }
}
