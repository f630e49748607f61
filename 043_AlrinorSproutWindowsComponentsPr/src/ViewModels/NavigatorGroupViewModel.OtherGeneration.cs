/*
 * Declares a group view model that adds nothing to BaseViewModel.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using Alrinor.Sprout.Windows.ViewModels;

    public class NavigatorGroupViewModel : BaseViewModel
    {

    }
}
