/*
 * Wraps one GNSS planning record as a domain list item and keeps a typed reference to it. The
 * constructor and the replacement override both go through SetGNSSPlanning, so the GNSSPlanning
 * property follows the object passed to either. UpdateGNSSPlanning passes the modified record and
 * its representation to the base ReplaceDomainObject.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Gnss;
    // (namespace in no part) using Alrinor.Sprout.Dom.Reporting;
    using Alrinor.Sprout.Math.Units;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;

    public sealed class GNSSPlanningViewModel : DomainItemViewModel
    {
        public GNSSPlanningViewModel(DomainItemViewModelContext context, IGNSSPlanning gnssPlanning)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)gnssPlanning)
        {
            this.SetGNSSPlanning(gnssPlanning);
        }

        private IGNSSPlanning gnssPlanning;

        public IGNSSPlanning GNSSPlanning
        {
            get
            {
                return this.gnssPlanning;
            }

            private set
            {
                this.gnssPlanning = value;
            }
        }

        public void UpdateGNSSPlanning(GNSSPlanning modifiedGNSSPlanning, EntityRepresentation entityRepresentation)
        {
            this.ReplaceDomainObject(modifiedGNSSPlanning, entityRepresentation);
        }

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cast throws InvalidCastException for an object that is not a planning record. A
            // null object passes the cast and makes the property null, because SetGNSSPlanning
            // does not check for null. The field is set before the base call, so GNSSPlanning
            // already returns the new record while the base runs.
            this.SetGNSSPlanning((IGNSSPlanning)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void SetGNSSPlanning(IGNSSPlanning newGNSSPlanning)
        {
            this.GNSSPlanning = newGNSSPlanning;
        }
    }
}
