using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows
{
    /// <summary>
    /// A technical point view model; it shows coordinates but has no code or layer list of its own.
    /// </summary>
    public interface ITechnicalPointViewModel : ITechnicalPoint, ISproutDomainViewModel, IHaveCoordinateDisplayManager
    {
        #region Properties

        /// <summary>
        /// Define the preselected value for a display layer selection.
        /// </summary>
        /// <value>
        /// The display layer.
        /// </value>
        object DisplayLayer { get; set; }

        #endregion
    }
}
