using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using static Alrinor.Sprout.Geometry.CurveUtils;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Primitives;
using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Workspace;
using RoadEntity = Alrinor.Sprout.Dom.Infrastructure.Road.Road;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
	/// <summary>
	/// Represents the view model for the cross section window.
	/// </summary>
	public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
	{
        private void Initialize()
		{
			this.currentCrossSection = this.InfrastructureManagerContext.GetCrossSection(out road, out var previousCrossSection);
			alignment                = currentCrossSection?.LocatedAlong ?? road?.Centerline;
			oldAlignment             = previousCrossSection?.LocatedAlong;

			crossSectionMediator.Initialize(road, alignment);
			UpdateCrossSectionTemplates((IDocumentContext)ProjectDocumentContext);

#if OTHER_DOMAIN_VERSION
			currentPointAlongCurve   = new FastLazy<PointAlongCurve>(() => alignment != null
																			   ? alignment.GetPointAlongCurve()
																			   : null);
			this.DisplayName         = currentCrossSection != null ? currentCrossSection.GetLabel(this.InfrastructureManagerContext) : DefaultDisplayName;
#endif

			if (currentCrossSection == null &&
			    double.IsNaN(distanceAlong))
			{
				// With nothing to start from, the position comes from the bar. If the bar is NaN,
				// it falls back to the alignment's start station, or to 0 when there is no
				// alignment.
#if OTHER_DOMAIN_VERSION
				this.distanceAlong = double.IsNaN(this.InfrastructureManagerContext.PositionOnBar)
						   ? alignment != null ? alignment.StartOfReferenceStation : 0
						   : this.InfrastructureManagerContext.PositionOnBar;
#endif
			}

			if (showPointConnectionsEditor)
			{
				// The editor flag may have been set before any cross section was available, so it
				// is cleared when the editor cannot be shown.
				if (!CanShowPointConnectionsEditor)
				{
					showPointConnectionsEditor = false;
				}

				this.UpdateControlHost();
			}
		}

		private bool IsContinuityZone()
		{
			// Continuity only counts when the region has both ends and its start has
			// StringlineContinuity set; otherwise the cached flag is ignored.
			if (crossSectionRegionBegin == null ||
			    !crossSectionRegionBegin.Value.CrossSection.StringlineContinuity ||
			    crossSectionRegionEnd == null)
				return false;
			return isContinuityZone;
		}

		private void OnConnectionsEditorShapesLoaded(object sender, ShapesLoadedEventArgs e)
		{
			if (e.ResetCamera)
			{
                this.SetDefaultCamera();
			}
		}

		private void OnContextPositionOnBarChanged(object sender, EventArgs e)
		{
			// An unchanged position is skipped. Changes are queued with a 750 ms delay, so a quick
			// run of bar moves triggers only one refresh.
			if (distanceAlong.Equals(this.InfrastructureManagerContext.PositionOnBar))
			{
				return;
			}

			actionManager.Queue(Refresh, TimeSpan.FromMilliseconds(750));
		}

		private void OnGeometryChanged(object sender, EventArgs e)
		{
#if OTHER_DOMAIN_VERSION
			ControlHost.UpdateScene(true);
#endif

			var crossSectionConstructionPointGridViewModel = sender as CrossSectionConstructionPointGridViewModel;
			// The parent cross section is recorded as edited. Edits from other senders leave the
			// set unchanged.
#if OTHER_DOMAIN_VERSION
			modifiedCrossSections.AddIfNotNull(crossSectionConstructionPointGridViewModel?.Parent);
#endif

#if OTHER_DOMAIN_VERSION
			if (crossSectionConstructionPointGridViewModel      != null &&
				crossSectionConstructionPointGridViewModel.SourceObject != null)
			{
				this.Select(new ObjectProvider<ICrossSectionConstructionPoint>((Identifyable)crossSectionConstructionPointGridViewModel.SourceObject, crossSectionConstructionPointGridViewModel.ERef));
			}
#endif
		}

		private void OnNextCrossSectionSelectedItemsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
		{
#if OTHER_DOMAIN_VERSION
			RefreshControlHost();
#endif

			if (e != null &&
			    e.Action == System.Collections.Specialized.NotifyCollectionChangedAction.Add) 
			{
				// Added items set IsSelectionIgnored, so the selection manager update below does
				// not feed back into this view model.
				IsSelectionIgnored = true;
			}

			// While the connections editor is shown, the window owns the selection instead of the
			// sending collection.
#if OTHER_DOMAIN_VERSION
			ProjectDocumentContext.ViewModelSelectionManager.AppendAndRemoveSelection(showPointConnectionsEditor ? this : sender,
			                                                                          e?.NewItems?.OfType<NodeViewModel>(),
			                                                                          e?.OldItems?.OfType<NodeViewModel>());
#endif
		}

		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			var crossSectionConstructionPointGridViewModel = sender as CrossSectionConstructionPointGridViewModel;
#if OTHER_DOMAIN_VERSION
			if (crossSectionConstructionPointGridViewModel != null &&
				string.Equals(e.PropertyName, nameof(CrossSectionConstructionPointGridViewModel.Validity)) &&
				!string.IsNullOrEmpty(crossSectionConstructionPointGridViewModel.Validity))
			{
				// A non-empty Validity value becomes the point id used by default.
				defaultPointId = crossSectionConstructionPointGridViewModel.Validity;
			}
#endif
		}

		private void OnSizeChanged(object sender, SizeChangedEventArgs e)
		{
			SetDefaultCamera();

#if OTHER_DOMAIN_VERSION
            ControlHost.UpdateScene(true);
#endif
		}

		private void RemoveCrossSectionAssignment()
		{
			var index           = this.CurrentCrossSection.Value.Index;
			var distance        = this.CurrentCrossSection.Value.DistanceAlong;

			// The assignment is nulled in place rather than removed, so the indices of the other
			// cross sections on the road stay the same.
			if (road.CrossSections.Count() < index)
			{
				return;
			}

			this.NodeViewModel.Children.RemoveById(CurrentCrossSection.Id);
#if OTHER_DOMAIN_VERSION
			road.CrossSections[index] = null;
			this.InfrastructureManagerContext.ResetPositionOnBar();
#endif
			((HashSet<ICrossSection>) modifiedCrossSections).Remove(CurrentCrossSection.Value.CrossSection);
			crossSectionConstructionPointConnector.RemoveConnections(CurrentCrossSection);

			// When no cross section is left, the current one is cleared. Otherwise the nearest
			// cross section to the removed one is selected.
			if (this.NodeViewModel.Children.Count <= 0)
			{
				this.CurrentCrossSection = null;
				return;
			}

			var nodeList          = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
			var lastCrossSection  = nodeList.LastOrDefault() as NodeViewModel<CrossSectionGridViewModel>;
			var firstCrossSection = nodeList.FirstOrDefault() as NodeViewModel<CrossSectionGridViewModel>;

			if (firstCrossSection != null &&
			    distance < firstCrossSection.Value.DistanceAlong)
			{
				firstAssignCrossSectionDistanceAlong = firstCrossSection.Value.DistanceAlong;
				this.CurrentCrossSection = firstCrossSection;
			}
			else if (lastCrossSection != null &&
			         distance > lastCrossSection.Value.DistanceAlong)
			{	
				lastAssignCrossSectionDistanceAlong = lastCrossSection.Value.DistanceAlong;
				this.CurrentCrossSection = lastCrossSection;
			}
			else
			{
				// The 0.001 offset looks for the neighbour strictly before the removed distance,
				// so the removed node is never matched again on an exact tie.
				this.CurrentCrossSection = GetPreviousCrossSection(nodeList, distance - 0.001);
			}
		}

		private void RemoveStringlineContinuity(double distance)
		{
			if (double.IsNaN(distance))
			{
				return;
			}
			var crossSectionCollection = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
			// Both neighbours are found from the field distanceAlong, not from the distance
			// parameter; the parameter is used only for the NaN check.
			var previousCrossSection = GetPreviousCrossSection(crossSectionCollection, distanceAlong);
			var nextCrossSection = GetNextCrossSection(crossSectionCollection, distanceAlong);

			crossSectionConstructionPointConnector.RemoveSuccesorsConnections(previousCrossSection);
			crossSectionConstructionPointConnector.RemovePredecessorsConnections(nextCrossSection);
			
			if (previousCrossSection?.Value.CrossSection == null)
			{
				return;
			}

			previousCrossSection.Value.CrossSection.StringlineContinuity = false;
			// Renaming the current cross section after its stringline continuity is switched off
			// keeps the displayed name in step with the edited cross section.
			CurrentCrossSectionName = previousCrossSection.Value.CrossSection.Name;
		}

		private NodeViewModel<CrossSectionGridViewModel> SelectByDistanceAlong(double value)
		{
			if (double.IsNaN(value))
			{
				return null;
			}

			var nodeList = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
			// Cross sections match when their distances differ by less than 0.0001. For example,
			// 120.00005 matches a section at 120.0, but 120.0002 does not.
			var crossSection = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().OfType<NodeViewModel<CrossSectionGridViewModel>>().FirstOrDefault(c => System.Math.Abs(c.Value.DistanceAlong - value) < 0.0001);
			// In the point connections editor a position between two cross sections selects the
			// one before it. It returns null when there is no next cross section, because the
			// editor needs a pair.
			if (crossSection == null && showPointConnectionsEditor)
			{
				crossSection = GetPreviousCrossSection(nodeList, distanceAlong);
				if (GetNextCrossSection(nodeList, distanceAlong) == null)
				{
					return null;
				}
			}

			return crossSection;
		}

		private void SetCurrentCrossSection(NodeViewModel<CrossSectionGridViewModel> nodeViewModel)
		{
			// The element name is read before the switch, so the same road element can be selected
			// again once the new cross section is shown.
			var selectedRoadElementName = this.SelectedRoadElementName;
			currentCrossSectionNodeViewModel = nodeViewModel;
			this.DisplayName                 = (currentCrossSectionNodeViewModel != null)
												   ? currentCrossSectionNodeViewModel.Value.Name
												   : DefaultDisplayName;

			currentCrossSection              = currentCrossSectionNodeViewModel?.Value.CrossSection;
			if (currentCrossSection != null &&
				road != null)
			{
				// Selection is suppressed while the road-level selection is pushed, so the
				// selection change does not start another selection pass.
				IsSelectionIgnored = true;
				var index          = currentCrossSectionNodeViewModel.Value.Index;
				// The reference stores the index and resolves the cross section through the road
				// on each lookup, instead of holding the cross section object itself.
				this.Select(ObjectProvider.Create(ObjectReference.Create<RoadEntity, ICrossSection>((RoadEntity)road, parent => parent.CrossSections[index])));
				IsSelectionIgnored = false;
			}

			if (currentCrossSection == null)
			{
				CurrentCrossSectionName = string.Empty;
				this.Refresh();
				ControlHost?.Reload(false);
				this.SetDefaultCamera();
				return;
			}

			CurrentCrossSectionName     = currentCrossSection.Name;
			distanceAlong               = currentCrossSection.DistanceAlong;
#if OTHER_DOMAIN_VERSION
			currentPointAlongCurve      = new FastLazy<PointAlongCurve>(() => alignment != null
																				   ? alignment.GetPointAlongCurve()
																				   : null);
#endif
			var nodeList                = this.NodeViewModel.Children.ChildrenView.GetItemsSorted().ToList();
			var nextCrossSectionViewModel = GetNextCrossSection(nodeList, distanceAlong);
			// Default point connections are set up between this cross section and the next one
			// along the alignment. The next one may be null at the end of the road.
			crossSectionConstructionPointConnector.SetDefaultCrossSectionPointConnections(currentCrossSection, nextCrossSectionViewModel?.Value?.CrossSection);
			this.AddOrUpdateCrossSectionComponents(nodeViewModel,  currentPointAlongCurve.Value);

			if (ShowPointConnectionsEditor)
			{
				this.SetNextCrossSection(this.currentCrossSectionNodeViewModel);
			}

			this.Refresh();

			if (ShowDetail)
            {
				if (TryGetIndexRoadElementByName(selectedRoadElementName, out var roadElementIndex))
				{
					this.SelectedIndex = roadElementIndex;
				}
				else
				{
					this.SelectedIndex = 0;
				}
            }
			else
			{
				ControlHost?.Reload(false);
			}

			// Sync the position bar last, after distanceAlong has been taken from the new cross
			// section.
			this.InfrastructureManagerContext.PositionOnBar = DistanceAlong;
		}
	}
}
