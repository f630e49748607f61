using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.ViewModels.Ribbon
{
    /// <summary>
    /// Priority and Size are auto-properties, so changing them raises no PropertyChanged; a bound
    /// view sees only the values present when it reads them.
    /// </summary>
    public class RibbonGroupVariantViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>
        /// The priority.
        /// </value>
        public int Priority { get; set; }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public string Size { get; set; }

        #endregion
    }
}
