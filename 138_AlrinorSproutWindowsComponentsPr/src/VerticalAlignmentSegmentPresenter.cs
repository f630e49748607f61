/*
 * Builds the property grid rows for one vertical alignment segment. Which rows appear depends on
 * the segment's kind and on whether the owning alignment has station equations.
 * GetPropertyDefinitions stores the station-related rows it creates in fields. OnPresenterAttached
 * then relabels those rows on the UI thread from the active project's infrastructure settings, and
 * OnPresenterDetached clears them. The owning alignment comes from the root view model, either a
 * road's centerline or the alignment itself, and gives the segment view model a factory for an
 * extended domain object.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.Infrastructure;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using System.Collections.Generic;
using Caliburn.Micro;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal class VerticalAlignmentSegmentPresenter : EntityPresenter<IVerticalAlignmentSegment>
    {
        /// <summary>
        /// The four station rows are kept so their display names can be relabelled after creation.
        /// Each stays null until GetPropertyDefinitions creates it, and detaching resets all of
        /// them.
        /// </summary>
        private PropertyDefinition endModifiedPointChainageOrStationProperty;
        private PropertyDefinition endPointChainageOrStationProperty;
        private PropertyDefinition startModifiedPointChainageOrStationProperty;
        private PropertyDefinition startPointChainageOrStationProperty;
        private VerticalAlignmentSegmentViewModel verticalAlignmentSegmentViewModel;

        public VerticalAlignmentSegmentPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            // When the presented view model is not a VerticalAlignmentSegmentViewModel, the method
            // returns null instead of a list and leaves the four station row fields untouched.
            this.verticalAlignmentSegmentViewModel = this.ViewModel as VerticalAlignmentSegmentViewModel;
            if (this.verticalAlignmentSegmentViewModel is null)
                return null;

            var propertiesDefinitions = new List<PropertyDefinition>()
            {
                this.GetPropertyDefinition("PvIndex")
            };

            this.startPointChainageOrStationProperty = this.GetPropertyDefinition("ChainageOrStationStart");
            propertiesDefinitions.Add(this.startPointChainageOrStationProperty);
            // Without an owning alignment, neither the extended-object factory nor the modified
            // station rows are set up.
            var alignment = this.GetAlignment();
            if (alignment != null)
            {
                // The lambda reads DocumentContext.Perspective each time the factory is invoked,
                // not when it is assigned.
                this.verticalAlignmentSegmentViewModel.ExtendedDomainObjectFactory = () => new ExtendedVerticalAlignmentSegment(this.verticalAlignmentSegmentViewModel, alignment, this.DocumentContext.Perspective);
                // A null StationEquations makes the comparison null > 0, which is false, so
                // modified rows need at least one equation. The end modified row is created here
                // but only added further down, for segments that are not zero-tangent.
                if (alignment.StationEquations?.Count > 0)
                {
                    this.startModifiedPointChainageOrStationProperty = this.GetPropertyDefinition("ChainageOrStationStartModified");
                    this.endModifiedPointChainageOrStationProperty = this.GetPropertyDefinition("ChainageOrStationEndModified");

                    propertiesDefinitions.Add(this.startModifiedPointChainageOrStationProperty);
                }
            }
            // ChainageOrStationEndRequired is added for every segment, ahead of all kind-dependent
            // rows.
            propertiesDefinitions.Add(this.GetPropertyDefinition("ChainageOrStationEndRequired"));

            // Without an AlignmentSegmentSelectionExtension the kind is unknown, so the list ends
            // after the index, start and required-end rows.
            var item = this.PresentedItem.SelectionItem.SelectionExtension as AlignmentSegmentSelectionExtension;

            if (item is not null)
            {
                var irregularPointStyleKind = item.VerticalAlignmentSegmentKind;
                // A zero-tangent segment gets none of the end, variation or grade rows.
                if (irregularPointStyleKind != VerticalAlignmentSegmentKind.ZeroTangent)
                {
                    this.endPointChainageOrStationProperty = this.GetPropertyDefinition("ChainageOrStationEnd");
                    propertiesDefinitions.Add(this.endPointChainageOrStationProperty);

                    // This is still null unless the alignment had station equations, so the end
                    // modified row follows the end row only in that case.
                    if (this.endModifiedPointChainageOrStationProperty is not null)
                        propertiesDefinitions.Add(this.endModifiedPointChainageOrStationProperty);
                    propertiesDefinitions.Add(this.GetPropertyDefinition("EnVariation"));
                    propertiesDefinitions.Add(this.GetPropertyDefinition("ExVariation"));
                    propertiesDefinitions.Add(this.GetPropertyDefinition("GradeStart"));

                    // Trace of the rows added after GradeStart: kind One adds nothing; Two adds
                    // GradeEnd, Gradient and PvKind; Three adds GradeEnd, PvKind, K and Radius;
                    // any other kind adds GradeEnd and PvKind.
                    if (irregularPointStyleKind != VerticalAlignmentSegmentKind.One)
                    {
                        propertiesDefinitions.Add(this.GetPropertyDefinition("GradeEnd"));
                    }

                    if (irregularPointStyleKind == VerticalAlignmentSegmentKind.Two)
                    {
                        propertiesDefinitions.Add(this.GetPropertyDefinition("Gradient"));
                    }

                    if (irregularPointStyleKind != VerticalAlignmentSegmentKind.One)
                    {
                        propertiesDefinitions.Add(this.GetPropertyDefinition("PvKind"));
                    }

                    if (irregularPointStyleKind == VerticalAlignmentSegmentKind.Three)
                    {
                        propertiesDefinitions.Add(this.GetPropertyDefinition("K"));
                        propertiesDefinitions.Add(this.GetPropertyDefinition("Radius"));
                    }
                }
            }

            return propertiesDefinitions;
        }

        public override EntityRepresentation GetEntityRepresentation(PropertyGridItem item, IPerspective perspective)
        {
            var entityRepresentation = base.GetEntityRepresentation(item, perspective);
            var extensionKind = (item.SelectionItem.SelectionExtension as AlignmentSegmentSelectionExtension);
            // For zero-tangent segments the display text becomes the translated kind name while
            // the base image key is kept. Every other case returns the base representation
            // unchanged.
            if (extensionKind != null && extensionKind.VerticalAlignmentSegmentKind == VerticalAlignmentSegmentKind.ZeroTangent)
                entityRepresentation = new EntityRepresentation(EnumTranslationProvider.GetTranslation(VerticalAlignmentSegmentKind.ZeroTangent), entityRepresentation.ImageKey);
            return entityRepresentation;
        }

        protected override void OnPresenterAttached()
        {
            base.OnPresenterAttached();
            // Relabelling runs after the base attach work has completed.
            this.RefreshVerticalAlignmentSegmentProperties();
        }

        protected override void OnPresenterDetached()
        {
            base.OnPresenterDetached();
            // With all four fields cleared, a later refresh returns early until
            // GetPropertyDefinitions creates new rows.
            this.startModifiedPointChainageOrStationProperty = null;
            this.endModifiedPointChainageOrStationProperty = null;
            this.startPointChainageOrStationProperty = null;
            this.endPointChainageOrStationProperty = null;
        }

        private IAlignment GetAlignment()
        {
            // A road is checked first and resolves to its centerline. A root that is neither a
            // road nor an alignment yields null.
            var road = this.PropertyViewModel.CurrentRootViewModel as IRoad;
            if (road != null)
                return road.Centerline;

            var alignment = this.PropertyViewModel.CurrentRootViewModel as IAlignment;
            if (alignment != null)
                return alignment;

            return null;
        }

        private void RefreshVerticalAlignmentSegmentProperties()
        {
            // There is nothing to relabel when no station row has been created.
            if (this.startPointChainageOrStationProperty is null && this.startModifiedPointChainageOrStationProperty is null && this.endPointChainageOrStationProperty is null && this.endModifiedPointChainageOrStationProperty is null)
                return;

            // The returned task is not awaited, so this method does not wait for the labels to
            // change. Settings are read inside the callback, when it runs.
            Execute.OnUIThreadAsync(() =>
            {
                var settings = this.ActiveProject.InfrastructureSettings.Current;
                if (this.startPointChainageOrStationProperty != null)
                {
                    // Plain start and end rows use the default station label.
                    this.startPointChainageOrStationProperty.DisplayName = settings.StationLabel();
                }
                if (this.startModifiedPointChainageOrStationProperty != null)
                {
                    // Modified rows pass this presenter and the ModifiedStationLabel key name to
                    // the same StationLabel extension.
                    this.startModifiedPointChainageOrStationProperty.DisplayName = settings.StationLabel(this, nameof(PropertyDefinitionKeys.ModifiedStationLabel));
                }
                if (this.endPointChainageOrStationProperty != null)
                {
                    this.endPointChainageOrStationProperty.DisplayName = settings.StationLabel();
                }
                if (this.endModifiedPointChainageOrStationProperty != null)
                {
                    this.endModifiedPointChainageOrStationProperty.DisplayName = settings.StationLabel(this, nameof(PropertyDefinitionKeys.ModifiedStationLabel));
                }
            });
        }
    }
}
