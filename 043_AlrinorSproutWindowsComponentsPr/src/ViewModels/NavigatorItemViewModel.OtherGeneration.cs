/*
 * Lets a navigator item switch to a different domain object by replacing its representation.
 */
namespace Alrinor.Sprout.Windows.Components.ProjectNavigator.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    public class NavigatorItemViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Passes a null representation, so the representation is always built from the domain
        /// object.
        /// </summary>
        public void UpdateDomainObject(ISproutDomainObject domainObject)
        {
            this.UpdateDomainObject(domainObject, null);
        }

        public void UpdateDomainObject(ISproutDomainObject domainObject, EntityRepresentation representation)
        {
            // A supplied representation wins; only null falls back to CreateRepresentation on the
            // domain object.
            this.Representation = representation == null ? this.CreateRepresentation(domainObject) : representation;
        }
    }
}
