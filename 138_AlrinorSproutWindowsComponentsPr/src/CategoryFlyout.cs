/*
 * Extends PropertyGridFlyout with an image key and a tooltip that are fixed at construction. The
 * flyout, id and view model go to the base constructor, which runs before these two properties are
 * set.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Properties;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class CategoryFlyout : PropertyGridFlyout
    {
        #region Fields

        private string _imageKey;
        private string _tooltip;

        #endregion
        #region Construction and Destruction

        /// <summary>
        /// Unlike CategoryButton, these setters assign without an equality check, and neither
        /// string is validated.
        /// </summary>
        public CategoryFlyout(EnhancedFlyout flyout, string id, PropertyChangedBase viewModel, string imageKey, string tooltip) : base(flyout, id, viewModel)
        {
            ImageKey = imageKey;
            Tooltip = tooltip;
        }

        #endregion
        #region Properties

        public string ImageKey
        {
            get { return _imageKey; }
            private set
            {
                _imageKey = value;
            }
        }

        public string Tooltip
        {
            get { return _tooltip; }
            private set
            {
                _tooltip = value;
            }
        }

        #endregion
    }
}
