namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    ///     The ViewModel of the SurfaceGrid.
    /// </summary>
    public class SurfaceGridViewModel
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="SurfaceGridViewModel" /> class.
        /// </summary>
        public SurfaceGridViewModel()
        {
        }
    }
}
