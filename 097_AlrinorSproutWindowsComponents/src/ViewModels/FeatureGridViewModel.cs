
/*
 * A grid view model that passes its context and domain object to CodeInfoGridViewModel and adds
 * nothing of its own.
 */
namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    class FeatureGridViewModel : CodeInfoGridViewModel
    { 
        public FeatureGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Model.IDomainObject domainObject)
            : base(context, domainObject)
        {
        }
    }
}
