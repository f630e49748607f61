using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    /// <summary>
    /// Represents the ViewModel which holds all needed data for groups in the navigator.
    /// </summary>
    public class NavigatorGroupViewModel : BaseViewModel
    {
        public NavigatorGroupViewModel(string name, string imageKey, int index)
            : base(name, string.Empty, imageKey)
        {
            this.Index = index;
        }

        /// <summary>
        /// Gets the index of the group this viewmodel represents.
        /// </summary>
        public int Index { get; private set; }
    }
}
