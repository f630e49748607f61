using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Windows.Infrastructure.Road;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    /// <summary>
    /// Presents one road element in the property grid; its fields are filled by
    /// GetPropertyDefinitions, so the other members assume it ran first and found both view models.
    /// </summary>
    class RoadElementPresenter : EntityPresenter<Dom.Infrastructure.Road.IRoadElement>
    {
        private RoadElementViewModel roadElementViewModel;
        private RoadViewModel roadViewModel;

        public RoadElementPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
        }

        public override ICollection<Operation> ApplyModifications()
        {
            // The pending choice is applied only when one was picked and it differs from the
            // current centerline; ApplyModifications always returns null, and the edit is
            // committed later by CreateOperation.
            if (roadElementViewModel.SelectedLocatedBy != null && !roadElementViewModel.SelectedLocatedBy.IsIdentical(roadElementViewModel.LocatedBy))
            {
                // With several elements the road keeps the rest on their own centerlines; with one
                // element the choice replaces the whole road's centerline.
                if (roadViewModel.RoadElements.Count > 1)
                {
                    // Before this element is moved, its old LocatedBy is kept as a component
                    // feature unless one already refers to it, so it is not lost. The cast assumes
                    // LocatedBy is also an IFeature.
                    if (!roadElementViewModel.Components.Any(c => roadElementViewModel.LocatedBy.IsIdentical(c.Feature)))
                    {
                        Dom.Infrastructure.Road.IRoadElementComponent component = roadElementViewModel.TryBoxAdditional<Dom.Infrastructure.Road.IRoadElementComponent>(new Dom.Infrastructure.Road.RoadElementComponent());
                        component.Feature = (Dom.Features.IFeature)roadElementViewModel.LocatedBy;
                        roadElementViewModel.Components.Add(component);
                    }
#if OTHER_DOMAIN_VERSION
                    roadViewModel.SetLocatedBy(roadElementViewModel, roadElementViewModel.SelectedLocatedBy, DocumentContext.Perspective);
#endif
                }
                else
                {
#if OTHER_DOMAIN_VERSION
                    roadViewModel.SetCenterline(roadElementViewModel.SelectedLocatedBy, DocumentContext.Perspective);
#endif
                }
            }

            return null;
        }

        public override bool CanOpenPropertyFlyout(string parameter)
        {
            if (string.Equals(parameter, Resources.FlyoutId_RoadElement_Centerline) && this.roadElementViewModel != null)
            {
                List<IAlignment> possibleAlignments = new List<IAlignment>();
                possibleAlignments.AddRange(DocumentContext.QueryCache.Alignments);
                possibleAlignments.AddRange(DocumentContext.QueryCache.StringLines);
                // The flyout is offered only if at least one alignment or string line in the
                // document passes the same filter that the flyout uses.
                return possibleAlignments.Any(a => roadElementViewModel.IsAlignmentApplicableAsCenterline(a));
            }

            return false;
        }

        public override Operation CreateOperation()
        {
            if (roadViewModel != null)
            {
                if (roadViewModel.IsDirty)
                {
                    // Commit runs before the modify operation is built, so the operation records
                    // the committed state. A clean road yields no operation.
                    roadViewModel.Commit();
                    return Operation.Factory.NewModifyOperation(roadViewModel);
                }
            }

            return null;
        }
        
        public override List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> GetPropertyDefinitions()
        {
            roadViewModel = PropertyViewModel.CurrentRootViewModel as RoadViewModel;
            roadElementViewModel = ViewModel as RoadElementViewModel;

            if (roadViewModel == null || roadElementViewModel == null)
            {
                // A null result means the grid has nothing to show for this selection.
                return null;
            }

            List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> propertyDefinitions = new List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition>();
            propertyDefinitions.AddRange(GetPropertyDefinitions(nameof(SurfaceElement)));
            propertyDefinitions.Add(GetPropertyDefinition("Materials"));

            var centerlineDefinition = propertyDefinitions.FirstOrDefault(p => string.Equals(p.DisplayName, Resources.PropertyDefinitionName_Centerline));
            if (centerlineDefinition != null)
            {
                // hook up flyout
                SelectAlignmentFlyoutViewModel fvm = new SelectAlignmentFlyoutViewModel(this.DocumentContext, a => roadElementViewModel.IsAlignmentApplicableAsCenterline(a));
                if (roadElementViewModel.LocatedBy != null)
                {
                    // Seeding SelectedLocatedBy with the current value keeps ApplyModifications
                    // from acting until the user picks a different alignment.
                    fvm.Alignment = roadElementViewModel.SelectedLocatedBy = roadElementViewModel.LocatedBy;
                }

                RegisterPropertyFlyout(Resources.FlyoutId_RoadElement_Centerline, new EnhancedFlyout() { Title = Resources.FlyoutTitle_SelectCenterline }, fvm, centerlineDefinition);
            }
            
            return propertyDefinitions;
        }

        public override void HandleAcceptedFlyout(string flyoutId, object viewModel)
        {
            if (roadElementViewModel != null)
            {
                if (string.Equals(flyoutId, Resources.FlyoutId_RoadElement_Centerline))
                {
                    var fvm = viewModel as SelectAlignmentFlyoutViewModel;
                    if (fvm != null && fvm.SelectedAlignment != null && !fvm.SelectedAlignment.IsIdentical(roadElementViewModel.LocatedBy))
                    {
                        // Picking the current centerline again is ignored, so no change stays
                        // pending.
                        roadElementViewModel.SelectedLocatedBy = roadElementViewModel.TryBoxAdditional<IAlignment>(fvm.SelectedAlignment);
                    }
                }
            }
        }
    }
}
