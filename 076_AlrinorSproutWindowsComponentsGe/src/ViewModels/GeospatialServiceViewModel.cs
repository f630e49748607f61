using System;
using Alrinor.Sprout.ComponentModel.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Geospatial.ViewModels
{
    /// <summary>
    ///     Class GeospatialServiceViewModel.
    /// </summary>
    /// <seealso cref="Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel" />
    public class GeospatialServiceViewModel : BaseViewModel
    {
        /// <summary>
        ///     The is selected
        /// </summary>
        private Boolean isSelected;

        /// <summary>
        ///     Initializes a new instance of the <see cref="GeospatialServiceViewModel" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageKey">The image key.</param>
        /// <param name="serviceKind">The service kind.</param>
        public GeospatialServiceViewModel(System.String name, System.String toolTip, System.String imageKey, System.String serviceKind)
            : base(name, toolTip, imageKey)
        {
            // The service kind is fixed at construction and cannot be changed later.
            ServiceKind = serviceKind;
        }

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is selected.
        /// </summary>
        /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
        public Boolean IsSelected
        {
            get { return isSelected; }
            set
            {
                // Setting the same value raises no change notification, which avoids needless
                // binding updates.
                if (isSelected == value)
                {
                    return;
                }

                isSelected = value;
                NotifyOfPropertyChange("IsSelected");
            }
        }

        /// <summary>
        ///     Gets the service kind.
        /// </summary>
        /// <value>The service kind.</value>
        public System.String ServiceKind { get; private set; }
    }
}
