/*
 * Adds a plain checked flag to a button view model.
 */
namespace Alrinor.Sprout.Windows
{
    public class ToggleButtonViewModel : ButtonViewModel
    {
        #region Properties

        public bool IsChecked { get; set; }

        #endregion
    }
}
