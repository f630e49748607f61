/*
 * Wraps one site as a domain list item and keeps a typed ISite reference to it. The constructor
 * sets that reference, and OnReplaceDomainObject sets it again for each new object it receives.
 * UpdateSite hands a modified Site and its representation to the base ReplaceDomainObject.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    public sealed class GNSSSiteViewModel : DomainItemViewModel
    {
        public GNSSSiteViewModel(DomainItemViewModelContext context, ISite site)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)site)
        {
            this.SetGNSSSite(site);
        }

        private ISite site;

        public ISite Site
        {
            get
            {
                return this.site;
            }

            private set
            {
                this.site = value;
            }
        }

        public void UpdateSite(Site modifiedSite, EntityRepresentation entityRepresentation)
        {
            this.ReplaceDomainObject(modifiedSite, entityRepresentation);
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cast site is stored before the base call, so Site already returns the new object
            // while the base implementation runs. A null object passes the cast unchecked.
            this.SetGNSSSite((ISite)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void SetGNSSSite(ISite newSite)
        {
            this.Site = newSite;
        }
    }
}
