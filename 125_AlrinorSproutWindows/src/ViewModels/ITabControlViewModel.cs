using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.ViewModels
{
    /// <summary>
    /// The base interface for all tab view models.
    /// </summary>
    public interface ITabControlViewModel : IScreen
    {
        /// <summary>
        /// Gets or sets the selected tab.
        /// </summary>
        /// <value>The selected tab.</value>
        ITabItemViewModel SelectedTab { get; set; }

        /// <summary>
        /// Gets the tabs.
        /// </summary>
        /// <value>The tabs.</value>
        BindableCollection<ITabItemViewModel> Tabs { get; }
    }
}
