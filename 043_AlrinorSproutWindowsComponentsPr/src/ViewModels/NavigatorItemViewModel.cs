/*
 * Wraps a domain object as an item in the project navigator tree. Its only addition to the base
 * item view model is a way to swap the wrapped object after construction. The constructors pass
 * their arguments straight through to the matching base constructors. The three UpdateDomainObject
 * overloads all end in the base ReplaceDomainObject and differ only in where the representation
 * comes from.
 */
using System;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{

    /// <summary>
    /// Adds no state of its own; everything the item shows is held by the base class.
    /// </summary>
    public class NavigatorItemViewModel : Alrinor.Sprout.Windows.Components.ViewModels.DomainItemViewModel
    {
        #region Constructors

        public NavigatorItemViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Model.IDomainObject domainObject) :
            base(context, domainObject)
        {
        }

        public NavigatorItemViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Model.IDomainObject domainObject, DateTime dateTime) :
            base(context, domainObject, dateTime)
        {
        }

        public NavigatorItemViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Model.IDomainObject domainObject, EntityRepresentation representation) :
            base(context, domainObject, representation)
        {
        }

        /// <summary>
        /// Fills the base overload's argument between representation and dateTime with null, so
        /// callers of this overload cannot set it.
        /// </summary>
        public NavigatorItemViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Model.IDomainObject domainObject, EntityRepresentation representation, DateTime dateTime) :
            base(context, domainObject, representation, null, dateTime)
        {
        }

        public NavigatorItemViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Model.IDomainObject domainObject,
            string name,
            string toolTip,
            string imageKey) :
            base(context, domainObject, name, toolTip, imageKey)
        {
        }

        public NavigatorItemViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Model.IDomainObject domainObject,
            string name,
            string toolTip,
            string imageKey,
            DateTime dateTime) :
            base(context, domainObject, name, toolTip, imageKey, dateTime)
        {
        }

        public NavigatorItemViewModel(
            DomainItemViewModelContext context,
            Alrinor.Sprout.Model.IDomainObject domainObject,
            Alrinor.Sprout.Model.IObjectReference objectReference,
            string name,
            string toolTip,
            string imageKey,
            DateTime dateTime) :
            base(context, domainObject, objectReference, name, toolTip, imageKey, dateTime)
        {
        }

        #endregion

        #region Domain Object Update

        public void UpdateDomainObject(IMetadataProvider metadataProvider)
        {
            // A metadata provider that is not a domain object is ignored silently, and the item
            // keeps the object it already holds.
            if (!(metadataProvider is Alrinor.Sprout.Model.IDomainObject domainObject))
            {
                return;
            }

            this.UpdateDomainObject(domainObject);
        }

        public void UpdateDomainObject(Alrinor.Sprout.Model.IDomainObject domainObject)
        {
            // The representation is taken from the new object itself, so the item's display
            // follows whatever that object reports at the moment of the update.
            this.ReplaceDomainObject(domainObject, domainObject.Representation());
        }

        public void UpdateDomainObject(Alrinor.Sprout.Model.IDomainObject domainObject, EntityRepresentation representation)
        {
            // Use this overload when the caller wants a representation other than the one the
            // object would report; it is passed through unchanged.
            this.ReplaceDomainObject(domainObject, representation);
        }

        #endregion
    }
}
