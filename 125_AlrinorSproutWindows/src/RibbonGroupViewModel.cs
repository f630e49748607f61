using System.Windows;

using Caliburn.Micro;

using Alrinor.Sprout.Windows.ViewModels.Ribbon;

namespace Alrinor.Sprout.Windows
{
    /// <summary>
    /// Items and Variants start null; derived classes assign Items through the protected setter,
    /// and that assignment raises no PropertyChanged.
    /// </summary>
    public class RibbonGroupViewModel : GroupViewModel
    {
        #region Fields

        private string imageKey;
        private BindableCollection<FrameworkElement> items;
        private BindableCollection<RibbonGroupVariantViewModel> variants;

        #endregion

        #region Constructors

        public RibbonGroupViewModel()
        {
        }

        /// <summary>
        /// A group whose Name (the key its buttons name) is given.
        /// </summary>
        public RibbonGroupViewModel(string name)
        {
            this.Name = name;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        /// <value>
        /// The image key.
        /// </value>
        public string ImageKey
        {
            get
            {
                return this.imageKey;
            }
            set
            {
                if (value != this.imageKey)
                {
                    this.imageKey = value;
                    this.NotifyOfPropertyChange(() => this.ImageKey);
                }
            }
        }

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        /// <value>
        /// The items.
        /// </value>
        public BindableCollection<FrameworkElement> Items
        {
            get
            {
                return this.items;
            }
            // No notification here, so Items should be assigned before a view binds, or the view
            // keeps reading null.
            protected set
            {
                this.items = value;
            }
        }

        /// <summary>
        /// Gets or sets the variants.
        /// </summary>
        /// <value>
        /// The variants.
        /// </value>
        public BindableCollection<RibbonGroupVariantViewModel> Variants
        {
            get
            {
                return this.variants;
            }
            set
            {
                // Reference comparison: replacing with a different collection notifies even if its
                // contents match, while changes inside the same collection are reported only by
                // its own collection events.
                if (value != this.variants)
                {
                    this.variants = value;
                    this.NotifyOfPropertyChange(() => this.Variants);
                }
            }
        }

        #endregion

        #region Methods

        protected void Bind()
        {
        }

        #endregion
    }
}
