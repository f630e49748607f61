namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    using Alrinor.Sprout.Dom.Gnss;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using System;
    using System.Linq.Expressions;

    /// <summary>
    /// List item wrapping a sky-obstruction record, which must never be set to null.
    /// </summary>
    public sealed class GNSSObstructionGridViewModel : DomainItemViewModel
    {
        public GNSSObstructionGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Dom.Features.ISite site, IGNSSObstruction gnssObstruction, int index)
            : base(context, (Alrinor.Sprout.Model.IDomainObject)gnssObstruction)
        {
            this.SetGNSSObstruction(gnssObstruction);
#if OTHER_DOMAIN_VERSION
            this.objectReference = new FastLazy<IObjectReference>(() => site.ERef());
#endif
        }

        private IGNSSObstruction gnssObstruction;
        private FastLazy<IObjectReference> objectReference;

        #region IViewModel Members

        public override IObjectReference ERef
        {
            get
            {
                return this.objectReference.Value;
            }
        }

        #endregion IViewModel Members

        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The cast throws InvalidCastException if the new object is not an IGNSSObstruction;
            // the field is set before the base call runs.
            this.SetGNSSObstruction((IGNSSObstruction)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void SetGNSSObstruction(IGNSSObstruction newGnssObstruction)
        {
            // A null record throws here, before the base replacement runs, so the old record stays
            // wired in.
            this.gnssObstruction = newGnssObstruction ?? throw new ArgumentNullException(nameof(gnssObstruction));
        }
    }
}
