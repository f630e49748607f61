using System;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        /// <summary>
        /// Moving to a new distance resets the region bounds and continuity flag, then rebuilds
        /// them only when no defined section lies exactly at that distance.
        /// </summary>
        public double DistanceAlong
        {
            get { return distanceAlong; }
            set
            {
#if OTHER_DOMAIN_VERSION
                this.SetProperty(ref distanceAlong, value);
#endif
                // The reload runs on the UI thread because it replaces bound properties and calls
                // Refresh; the busy ticket is disposed when the block ends, including on the early
                // return.
                Execute.OnUIThread(() =>
                {
                    using (var ticket = BusyManager.Instance.GetTicket(typeof(CrossSectionWindowViewModel), "Loading..."))
                    {
                        this.CurrentCrossSection = this.SelectByDistanceAlong(value);
                        // Region state is cleared before the early return so a hit on a defined
                        // section never keeps the bounds from a previous position.
                        this.crossSectionRegionBegin = null;
                        this.crossSectionRegionEnd = null;
                        this.isContinuityZone = false;

                        if (this.CurrentCrossSection != null)
                            return;

                        // The bar position is updated only between sections.
                        this.InfrastructureManagerContext.PositionOnBar = this.distanceAlong;

                        var crossSections = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
                        this.crossSectionRegionBegin = GetPreviousCrossSection(crossSections, this.distanceAlong);
                        this.crossSectionRegionEnd = GetNextCrossSection(crossSections, this.distanceAlong);

                        // Continuity or transition needs a section on both sides and a preceding
                        // section that asks for stringline continuity; anything else, including a
                        // position before the first or after the last section, is named as no
                        // region.
                        if (this.crossSectionRegionBegin != null
                            && this.crossSectionRegionBegin.Value.CrossSection.StringlineContinuity
                            && this.crossSectionRegionEnd != null)
                        {
                            // With continuity requested, AreContinuous decides between the
                            // continuity and transition labels.
                            this.isContinuityZone = Assembly.AreContinuous(this.crossSectionRegionBegin.Value.CrossSection,
                                this.crossSectionRegionEnd.Value.CrossSection);
                            this.CurrentCrossSectionName = this.isContinuityZone
                                ? Properties.Resources.CrossSection_Region_Continuity
                                : Properties.Resources.CrossSection_Region_Transition;
                            this.Reload();
                        }
                        else
                        {
                            this.CurrentCrossSectionName = Properties.Resources.CrossSection_Region_None;
                        }

                        // Between sections there is no next section to pair with, so the point
                        // connections editor loses its target.
                        if (this.showPointConnectionsEditor)
                            this.NextCrossSection = null;

                        this.Refresh();
                    }
                });
            }
        }

        private void ShowDetails()
        {
            if (!this.ShowPointConnectionsEditor) return;

            using (var ticket = BusyManager.Instance.GetTicket(typeof(CrossSectionWindowViewModel),
                Properties.Resources.SprBusyInfo_LoadingInformation))
            {
#if OTHER_DOMAIN_VERSION
                this.ComponentGridViewModels.Clear();
#endif

                // The field is copied to a local before the UI-thread callback so the callback
                // uses the value read here.
#if OTHER_DOMAIN_VERSION
                NodeViewModel<CrossSectionGridViewModel> nextCrossSection = this.nextCrossSection;
#endif

                // The point along the curve is built lazily and read inside the callback below.
                this.currentPointAlongCurve = new Alrinor.Sprout.Utility.FastLazy<PointAlongCurve>(() => this.CreatePointAlongCurve(this.currentCrossSection));
                // Matching is by identity, not equality, so an equal but distinct section object
                // is not taken as the current one; a miss leaves this null and the dereference in
                // the callback fails.
#if OTHER_DOMAIN_VERSION
                this.currentCrossSectionNodeViewModel = this.GetCrossSections()
                    .FirstOrDefault(n => IdentityComparer.Instance.Equals(n.Value.CrossSection, this.currentCrossSection));
#endif

                Execute.OnUIThread(() =>
                {
                    // Default connections are set before the component grids are built.
#if OTHER_DOMAIN_VERSION
                    this.crossSectionConstructionPointConnector.SetDefaultCrossSectionPointConnections(this.currentCrossSection, nextCrossSection?.Value?.CrossSection);
#endif

                    this.AddCrossSectionComponentGridViewModels(this.currentCrossSectionNodeViewModel,
                        this.currentCrossSectionNodeViewModel.Value.CrossSection,
                        this.currentCrossSectionNodeViewModel.Value.Index,
                        this.currentPointAlongCurve.Value,
                        double.NaN);

                    if (this.ShowDetail)
                    {
                        this.NotifyOfPropertyChange("DetailView");
                        this.SelectedIndex = 0;
                    }
                    else if (this.ControlHost != null)
                    {
                        this.ControlHost.Reload(true);
                    }

                    this.Refresh();
                    this.InfrastructureManagerContext.RaiseUpdatedEvent();
                });
            }
        }

        private void AddCrossSectionComponentGridViewModels(NodeViewModel<CrossSectionGridViewModel> crossSectionNode,
            ICrossSection crossSection, int crossSectionIndex, PointAlongCurve pointAlongCurve, double verticalOffset)
        {
            CrossSectionComponentGridViewModel CreateCrossSectionComponentGridViewModel(
                ICrossSectionComponent crossSectionComponent, int i)
            {
                return new CrossSectionComponentGridViewModel(this.InfrastructureManagerContext.DomainItemViewModelContext,
                    this.road, crossSection, crossSectionComponent,
                    crossSectionComponent.RoadElement?.Name,
                    string.Empty, string.Empty,
                    crossSectionIndex, i);
            }

            // Each component gets a grid model carrying its road element name and its position i
            // within DetailByComponent.
#if OTHER_DOMAIN_VERSION
            var crossSectionComponentGridModels = crossSection.DetailByComponent.Select(CreateCrossSectionComponentGridViewModel);
#endif

            // Components are grouped by road element, one node per element, all placed at the same
            // position and tangent.
#if OTHER_DOMAIN_VERSION
            var crossSectionComponentNodeModels = from g in crossSectionComponentGridModels.GroupBy(x => x.RoadElement)
                select this.CreateCrossSectionComponentNodeViewModel(g, pointAlongCurve.Position,
                    pointAlongCurve.Tangent, verticalOffset);
#endif

#if OTHER_DOMAIN_VERSION
            this.AddComponentGridViewModels(crossSectionNode.Children, crossSectionComponentNodeModels);
#endif
        }
    }
}
