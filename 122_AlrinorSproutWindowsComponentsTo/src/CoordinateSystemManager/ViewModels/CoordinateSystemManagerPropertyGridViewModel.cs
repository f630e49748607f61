using Alrinor.Sprout.Windows.Components.PropertyViewer;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// Property Grid View Model
    /// </summary>
    public class CoordinateSystemManagerPropertyGridViewModel : PropertyGridConductorViewModel
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerPropertyGridViewModel"/> class.
        /// </summary>
        internal CoordinateSystemManagerPropertyGridViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base(coordinateSystemManagerContext.DocumentContext, coordinateSystemManagerContext.SelectionManger, new Alrinor.Sprout.Windows.Components.PropertyViewer.CoordinateSystemManagerPropertyGridViewModel(coordinateSystemManagerContext.DocumentContext))
        {
        }

        #endregion Constructors
    }
}
