namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// The base interface for all tab view models.
    /// </summary>
    public interface ITabItemViewModel
    {
        /// <summary>
        /// Gets a value indicating whether this tab is editable.
        /// </summary>
        /// <value><c>true</c> if this tab is editable; otherwise, <c>false</c>.</value>
        bool IsEditable { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is license available.
        /// </summary>
        /// <value><c>true</c> if this instance is license available; otherwise, <c>false</c>.</value>
        bool IsLicenseAvailable { get; }
    }
}
