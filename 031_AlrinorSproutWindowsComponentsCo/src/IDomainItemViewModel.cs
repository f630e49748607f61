/*
 * View model for one domain item. It combines the base view model, change notification, domain
 * object access and identity, and adds the owning domain view model and an ExtendedDomainObject.
 */
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Extended;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using System.ComponentModel;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IDomainItemViewModel : IBaseViewModel, INotifyPropertyChanged, IDomainObjectContainer, Identifyable
    {
        ISproutDomainViewModel DomainViewModel { get; }

        ExtendedDomainObject Extended { get; }
    }
}
