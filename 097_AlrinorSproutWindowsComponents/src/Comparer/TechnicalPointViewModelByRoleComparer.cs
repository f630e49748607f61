/*
 * Orders view models by the role of the technical points they wrap: it unwraps each view model to
 * its domain object and passes the pair to one point comparer created with the instance.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.ViewModels;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Comparer
{
    public class TechnicalPointViewModelByRoleComparer : IComparer<IBaseViewModel>
    {
        private readonly TechnicalPointByRoleComparer pointComparer;

        public TechnicalPointViewModelByRoleComparer()
        {
            this.pointComparer = new TechnicalPointByRoleComparer();
        }

        public int Compare(IBaseViewModel x, IBaseViewModel y)
        {
            // Both arguments must be DomainItemViewModel instances wrapping a TechnicalPoint;
            // anything else throws InvalidCastException.
            return this.pointComparer.Compare(
                (TechnicalPoint)((DomainItemViewModel)x).DomainObject,
                (TechnicalPoint)((DomainItemViewModel)y).DomainObject);
        }
    }
}
