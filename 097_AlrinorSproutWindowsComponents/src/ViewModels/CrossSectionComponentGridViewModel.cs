using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.ViewModels
{   
    /// <summary>
    /// Represents a grid row for a cross section component.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExecessiveClassCoupling")]
    public sealed class CrossSectionComponentGridViewModel : DomainItemViewModel
    {
        public CrossSectionComponentGridViewModel(
            DomainItemViewModelContext context,
            IRoad road,
            ICrossSection crossSection,
            ICrossSectionComponent crossSectionComponent,
            string name,
            string toolTip,
            string imageKey,
            int indexCrossSection,
            int indexCrossSectionComponent)
            : base(context, (IDomainObject)crossSectionComponent, name ?? string.Empty, toolTip, imageKey)
        {
            Road = road;
            CrossSection = crossSection;
            IndexCrossSection = indexCrossSection;
            IndexCrossSectionComponent = indexCrossSectionComponent;
            // The indexes are resolved against the road when the reference is first read.
            objectReference = new FastLazy<IObjectReference>(() => ObjectReference.Create((Road)road,
                p => p.CrossSections[indexCrossSection].Components[indexCrossSectionComponent]));
            SetCrossSectionComponent(crossSectionComponent);
        }

        /// <summary>
        /// Gets the <see cref="CrossSection"/> value.
        /// </summary>
        public ICrossSection CrossSection { get; private set; }

        /// <summary>
        /// Gets the <see cref="CrossSectionComponent"/> value.
        /// </summary>
        public ICrossSectionComponent CrossSectionComponent { get; private set; }

        /// <summary>
        /// Holds the lazily created object reference.
        /// </summary>
        private readonly FastLazy<IObjectReference> objectReference;

        /// <summary>
        /// Gets the <see cref="ERef"/> value.
        /// </summary>
        public override IObjectReference ERef
        {
            // The reference is created on first access and then reused for the lifetime of this
            // row.
            get { return objectReference.Value; }
        }

        /// <summary>
        /// Gets the <see cref="IndexCrossSection"/> value.
        /// </summary>
        public int IndexCrossSection { get; private set; }

        /// <summary>
        /// Gets the <see cref="IndexCrossSectionComponent"/> value.
        /// </summary>
        public int IndexCrossSectionComponent { get; private set; }

        /// <summary>
        /// Holds the <see cref="IsCenterlineNodeUndefined"/> value.
        /// </summary>
        private bool isCenterlineNodeUndefined;

        /// <summary>
        /// Gets or sets the <see cref="IsCenterlineNodeUndefined"/> value.
        /// </summary>
        public bool IsCenterlineNodeUndefined
        {
            get
            {
                return isCenterlineNodeUndefined;
            }
            set
            {
                isCenterlineNodeUndefined = value;
                // Raised on every assignment, even when the value is unchanged, so bound cells
                // always refresh.
                NotifyOfPropertyChange("IsCenterlineNodeUndefined");
            }
        }

        /// <summary>
        /// Gets the <see cref="Road"/> value.
        /// </summary>
        public IRoad Road { get; }

        /// <summary>
        /// Gets the <see cref="RoadElement"/> value.
        /// </summary>
        public IRoadElement RoadElement { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="RoadElementName"/> value.
        /// </summary>
        public string RoadElementName
        {
            // A row without a road element shows an empty name rather than null, so bindings never
            // receive null.
            get => (RoadElement == null ? default : RoadElement.Name) ?? "";
            set
            {
                // Edits are dropped silently when there is no road element, since there is nothing
                // to store the name on.
                if (RoadElement is null)
                {
                    return;
                }

                // Writing and notifying only on a real change keeps grid edits that leave the text
                // as it was from raising a change notification.
                if (!string.Equals(RoadElement.Name, value))
                {
                    // The name is written straight onto the shared road element, so every view of
                    // that element sees the new name.
                    RoadElement.Name = value;

                    NotifyOfPropertyChange("RoadElementName");
                }
            }
        }

        /// <summary>
        /// Gets the <see cref="Root"/> value.
        /// </summary>
        public override IEntity Root
        {
            // Root is the road cast to IEntity; the cast throws if the road does not implement
            // IEntity.
            get { return (IEntity)Road; }
        }

        /// <summary>
        /// Replaces the cross section component with its modified version.
        /// </summary>
        public void UpdateCrossSectionComponent(CrossSectionComponent modifiedCrossSectionComponent, EntityRepresentation entityRepresentation)
        {
            ReplaceDomainObject(modifiedCrossSectionComponent, entityRepresentation);
        }

        /// <summary>
        /// Takes over the replaced domain object.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // The row takes over the new component before the base class runs, so anything the
            // base class triggers reads the replacement, not the old component.
            SetCrossSectionComponent((ICrossSectionComponent)newObject);

            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Resets the derived values.
        /// </summary>
        private void Reset()
        {
        }

        /// <summary>
        /// Sets the cross section component and its road element.
        /// </summary>
        private void SetCrossSectionComponent(ICrossSectionComponent newCrossSectionComponent)
        {
            if (newCrossSectionComponent == null)
            {
                // A null component is rejected here, so the later null check never returns.
                throw new ArgumentNullException("newEntity");
            }

            Reset();

            // The road element is read from the new component, so a replaced component also
            // replaces the element shown in the row.
            CrossSectionComponent = newCrossSectionComponent;

            if (CrossSectionComponent == null)
            {
                return;
            }

            RoadElement = newCrossSectionComponent.RoadElement;
        }
    }
}
