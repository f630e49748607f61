using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{
    /// <summary>
    /// View model with data binding support for displaying the properties of an <see cref="ICrossSection"/> object.
    /// </summary>
    public sealed class CrossSectionGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Evaluated only on first access of ERef.
        /// </summary>
        private readonly FastLazy<IObjectReference> objectReference;

        private readonly IRoad road;

        #region Constructors

        public CrossSectionGridViewModel(DomainItemViewModelContext context, IRoad road, ICrossSection crossSection, int index)
            : base(context, (IDomainObject)crossSection)
        {
            this.road = road;
            this.Index = index;
            // The reference points at whatever sits in the road's slot when it is first read.
            this.objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Road)road, p => p.CrossSections[index]));
            SetCrossSection(crossSection);
        }

        public int Index { get; private set; }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Gets the cross section row.
        /// </summary>
        /// <value>
        /// The cross section row.
        /// </value>
        public ICrossSection CrossSection { get; private set; }

        /// <summary>
        /// Gets the name of the cross section row.
        /// </summary>
        /// <value>
        /// The name of the cross section row.
        /// </value>
        public string CrossSectionName { get; private set; }

        /// <summary>
        /// Gets the distance along the road.
        /// </summary>
        /// <value>
        /// The distance along the road.
        /// </value>
        public double DistanceAlong { get; private set; }

        /// <summary>
        /// Gets the entity reference of the underlying domain object.
        /// </summary>
        /// <value>
        /// The entity reference of the underlying domain object.
        /// </value>
        public override IObjectReference ERef => objectReference.Value;

        public IRoad Road { get => road; }

        /// <summary>
        /// Throws InvalidCastException if the road does not implement IEntity.
        /// </summary>
        public override IEntity Root => (IEntity)Road;
        #endregion Properties

        #region Methods

        /// <summary>
        /// Updates the underlying domain object and the name of this view model to the modified <see cref="CrossSection"/> object.
        /// </summary>
        /// <param name="modifiedCrossSection">The modified <see cref="CrossSection"/> object.</param>
        /// <param name="entityRepresentation">The entity representation.</param>
        public void UpdateCrossSection(CrossSection modifiedCrossSection, EntityRepresentation entityRepresentation)
        {

            ReplaceDomainObject(modifiedCrossSection, entityRepresentation);
        }

        /// <summary>
        /// Called to update this view model after replacing its underlying domain object.
        /// </summary>
        /// <param name="oldObject">The old domain object.</param>
        /// <param name="newObject">The new domain object.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {

            // The cast is unchecked, so replacing with a domain object that is not an
            // ICrossSection throws InvalidCastException. The properties are refreshed before the
            // base call, so it runs with the new name and distance already set.
            SetCrossSection((ICrossSection) newObject);

            base.OnReplaceDomainObject(oldObject, newObject);
        }

        private void Reset()
        {

            CrossSectionName = string.Empty;

            // NaN marks "no distance" so it cannot be mistaken for a real distance of zero.
            DistanceAlong = Double.NaN;
        }

        /// <summary>
        /// Sets the underlying <see cref="ICrossSection"/> object of this view model.
        /// </summary>
        /// <param name="newCrossSection">The <see cref="ICrossSection"/> object.</param>
        private void SetCrossSection(ICrossSection newCrossSection)
        {

            // Throwing before Reset leaves the previous name and distance in place when null is
            // passed.
            if (newCrossSection == null)
                throw new ArgumentNullException(nameof(newCrossSection));

            // Clearing first means that if reading Name or DistanceAlong throws, the view model
            // shows empty and NaN rather than the previous cross section's values.
            Reset();

            CrossSection = newCrossSection;

            if (CrossSection != null)
            {

                CrossSectionName = CrossSection.Name;
                DistanceAlong = CrossSection.DistanceAlong;
            }
        }

        #endregion Methods
    }
}
