using Alrinor.Sprout.Windows.ViewModels;
using Alrinor.Sprout.Geometry;
using System.Linq;
using Infr = Alrinor.Sprout.Dom.Infrastructure;
using Scan = Alrinor.Sprout.Dom.Scanning;
using Ent = Alrinor.Sprout.Dom.Features;
using Cmah2 = Alrinor.Sprout.Dom.CoordinateSystems;
using Gnss = Alrinor.Sprout.Dom.Gnss;
using System.Collections.Generic;
using Level = Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Dom;
using Roa = Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Dom.Imaging.Applications;

namespace Alrinor.Sprout.Windows.Components.ContextMenu
{
    public sealed partial class EntityContextMenuFactory
    {
        /// <summary>
        /// Picks the alignment menu for a tree item. An item whose alignment is not a true
        /// alignment gets the string-line menu. Both menus receive p.HasValue, which is true only
        /// when the menu was opened with a ray.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> BuildAlignmentMenu(MenuItem menuItem, Ray3? p)
        {
            // The hard cast throws InvalidCastException if the item's MetadataProvider is not an
            // IAlignment, so this handler may only be dispatched for alignment items.
            if (!((Infr.IAlignment)menuItem.MetadataProvider).IsAlignment())
            {
                // For a string line the road is looked up only on the grandparent and the road
                // element only on the parent. Either one is null when that ancestor is missing or
                // has another type.
                return GetStringLineContextMenu((Infr.IAlignment)menuItem.MetadataProvider, (menuItem.Parent?.Parent?.MetadataProvider) as Roa.IRoad, (menuItem.Parent?.MetadataProvider) as Roa.IRoadElement, p.HasValue);
            }

            Infr.IAlignment alignment = (Infr.IAlignment)menuItem.MetadataProvider;
            // A true alignment may sit directly under a road or under a road element inside a
            // road. The parent is tried first and the grandparent only when the parent is not a
            // road.
            Roa.IRoad iRoad = (menuItem.Parent?.MetadataProvider) as Roa.IRoad;
            if (iRoad == null)
            {
                iRoad = (menuItem.Parent?.Parent?.MetadataProvider) as Roa.IRoad;
            }
            // The parent is passed again as a road element. When the parent was the road itself,
            // this argument is null.
            return GetAlignmentContextMenu(alignment, iRoad, (menuItem.Parent?.MetadataProvider) as Roa.IRoadElement, p.HasValue);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildHorizontalAlignmentMenu(MenuItem menuItem, Ray3? p)
        {
            return GetHorizontalAlignmentContextMenu( menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildVerticalAlignmentMenu(MenuItem menuItem, Ray3? p)
        {
            return GetVerticalAlignmentContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildRoadMenu(MenuItem menuItem, Ray3? p)
        {
            // The hard cast requires an IRoad provider and throws otherwise.
            return GetRoadContextMenu((Roa.IRoad)menuItem.MetadataProvider);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildRoadElementMenu(MenuItem menuItem, Ray3? p)
        {
            return GetRoadElementContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildCrossSectionMenu(MenuItem menuItem, Ray3? p)
        {
            return GetCrossSectionContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildCrossSectionConstructionPointMenu(MenuItem menuItem, Ray3? p)
        {
            return GetCrossSectionConstructionPointContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildHorizontalAlignmentSegmentMenu(MenuItem menuItem, Ray3? p)
        {
            return GetHorizontalAlignmentSegmentContextMenu( menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildVerticalAlignmentSegmentMenu(MenuItem menuItem, Ray3? p)
        {
            return GetVerticalAlignmentSegmentContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildStationEquationMenu(MenuItem menuItem, Ray3? p)
        {
            return GetStationEquationContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildCrossSectionTemplateMenu(MenuItem menuItem, Ray3? p)
        {
            // The hard cast requires an ICrossSectionTemplate provider.
            return GetCrossSectionTemplateContextMenu((Roa.ICrossSectionTemplate)menuItem.MetadataProvider);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildSiteMenu(MenuItem menuItem, Ray3? p)
        {
            return GetSiteContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSPlanningMenu(MenuItem menuItem, Ray3? p)
        {
            return GetGNSSPlanningContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSObstructionMenu(MenuItem menuItem, Ray3? p)
        {
            return GetGNSSObstructionContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildCutFillMapMenu(MenuItem menuItem, Ray3? p)
        {
            return GetCutFillMapContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildComparisonMapMenu(MenuItem menuItem, Ray3? p)
        {
            return GetComparisonMapContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildComparisonMapReferenceMenu(MenuItem menuItem, Ray3? p)
        {
            return GetComparisonMapReferenceContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildMvsProcessingResultMenu(MenuItem menuItem, Ray3? p)
        {
            // The hard cast requires an IMvsProcessingResult provider.
            return GetMvsProcessingResultContextMenu((IMvsProcessingResult)menuItem.MetadataProvider);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSProposedBaselineMenu(MenuItem menuItem, Ray3? p)
        {
            // The hard cast requires an IGNSSProposedBaseline provider.
            return GetGNSSProposedBaselineContextMenu((Alrinor.Sprout.Dom.Gnss.IGNSSProposedBaseline)menuItem.MetadataProvider);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildOperationAuditLogEntryMenu(MenuItem menuItem, Ray3? p)
        {
            return GetOperationAuditLogEntryContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSKernelResultMenu(MenuItem menuItem, Ray3? p)
        {
            return GetGNSSKernelResultContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildCodeMenu(MenuItem menuItem, Ray3? p)
        {
            return GetCodeContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildTimeSeriesPointResultMenu(MenuItem menuItem, Ray3? p)
        {
            return GetTimeSeriesPointResultContextMenu(menuItem);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildMetadataProviderMenu(MenuItem menuItem, Ray3? p)
        {
            // Fallback that builds the menu from the provider alone, with no type check here.
            return GetMetadataProviderContextMenu(menuItem.MetadataProvider);
        }

        /// <summary>
        /// Multi-selection handlers drop every selected item whose provider does not match the
        /// expected type, so a mixed selection is narrowed and never throws. An empty result is
        /// still passed on.
        /// </summary>
        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSReferenceStationsMenu(IEnumerable<MenuItem> menuItems)
        {
            // OfType yields typed references, so the callee gets IGNSSReferenceStation values
            // instead of object.
            return GetGNSSReferenceStationsContextMenu(
                (from m in menuItems
                 select m.MetadataProvider).OfType<Alrinor.Sprout.Dom.Gnss.IGNSSReferenceStation>());
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildAreasMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetAreasContextMenu(
                (from m in menuItems
                 select m.MetadataProvider).OfType<Ent.IArea>());
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildTPSMeasurementsMenu(IEnumerable<MenuItem> menuItems)
        {
            // The MenuItem wrappers themselves are passed, not their providers, so the callee does
            // its own filtering and can still reach the tree context.
            return GetTPSMeasurementContextMenu(menuItems);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSPositionsMenu(IEnumerable<MenuItem> menuItems)
        {
            // Four position kinds share one menu. Items that remain MenuItems, not providers, so
            // the callee sees all four kinds together. A new position type has to be added to this
            // condition, or it is left out silently.
            return GetGNSSPositionContextMenu(from p in menuItems
#if OTHER_DOMAIN_VERSION
                                              where p.MetadataProvider is Gnss.IGNSSMeasurementGNSSPosition ||p.MetadataProvider is Gnss.IGNSSProposedPosition|| p.MetadataProvider is Gnss.IGNSSPosition || p.MetadataProvider is Gnss.IGNSScreenPosition
#else
                                              where p.MetadataProvider is Alrinor.Sprout.Dom.Gnss.IGNSSPosition
#endif

                                              select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSBaselinesMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetGNSSBaselineContextMenu(menuItems);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildLevelMeasurementsMenu(IEnumerable<MenuItem> menuItems)
        {
            // Unlike OfType, this filter keeps the providers typed as object. The callee therefore
            // receives a sequence of object that holds only ILevelMeasurement instances.
            return GetLevelMeasurementContextMenu(from m in menuItems
                                                  select m.MetadataProvider into p
                                                  where p is Level.ILevelMeasurement
                                                  select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildLevelLineApplicationsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetLevelLineApplicationContextMenu(from m in menuItems
                                                      select m.MetadataProvider into p
                                                      where p is Level.Applications.ILevelLineApplication
                                                      select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildLevelMeasureApplicationsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetLevelMeasureApplicationContextMenu(from m in menuItems
                                                         select m.MetadataProvider into p
                                                         where p is Level.Applications.ILevelMeasureApplication
                                                         select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildScansMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetScanContextMenu(from m in menuItems
                                      select m.MetadataProvider into p
                                      where p is Ent.IScan
                                      select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildScanGroupsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetScanGroupContextMenu(from m in menuItems
                                           select m.MetadataProvider into p
                                           where p is Scan.IScanGroup
                                           select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildStereoPairsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetStereoPairContextMenu((from m in menuItems
                                             select m.MetadataProvider).OfType<IStereoPair>());
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildMeasurementsMenu(IEnumerable<MenuItem> menuItems)
        {
            // The whole selection is passed unfiltered, so the callee must cope with providers of
            // any type.
            return GetMeasurementContextMenu(menuItems);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildTpsInstrumentSetupsMenu(IEnumerable<MenuItem> menuItems)
        {
            // The filter does not filter out null providers, because the is test is false for
            // null.
            return GetTpsInstrumentSetupContextMenu(from m in menuItems
                                                    select m.MetadataProvider into p
                                                    where p is Alrinor.Sprout.Dom.Tps.ITPSInstrumentSetup
                                                    select p);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildSetsOfAnglesApplicationsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetSetsOfAnglesApplicationContextMenu(menuItems);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildForesightApplicationsMenu(IEnumerable<MenuItem> menuItems)
        {
            return GetForesightApplicationContextMenu(menuItems);
        }

        private NodeViewModel<ContextMenuItemViewModel> BuildGNSSInstrumentSetupsMenu(IEnumerable<MenuItem> menuItems)
		{
			// The query is lazy and is evaluated again each time the callee enumerates it. If the
			// selection changes between enumerations, the results differ.
			return GetGNSSInstrumentSetupContextMenu(from m in menuItems
													 select m.MetadataProvider into p
													 where p is Alrinor.Sprout.Dom.Gnss.IGNSSInstrumentSetup
													 select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildTransformationSetsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetTransformationSetContextMenu(from m in menuItems
												   select m.MetadataProvider into p
												   where p is Cmah2.ITransformationSet
												   select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildEllipsoidsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetEllipsoidContextMenu(from m in menuItems
										   select m.MetadataProvider into p
										   where p is Cmah2.IEllipsoid
										   select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildProjectionsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetProjectionContextMenu(from m in menuItems
											select m.MetadataProvider into p
											where p is Cmah2.Projections.IProjection
											select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildGeoidModelsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetGeoidModelContextMenu(from m in menuItems
											select m.MetadataProvider into p
											where p is Cmah2.IGeoidModel
											select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildCscsModelsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetCscsModelContextMenu(from m in menuItems
										   select m.MetadataProvider into p
										   where p is Cmah2.ICscsModel
										   select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildTransformationsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetTransformationContextMenu(from m in menuItems
												select m.MetadataProvider into p
												where p is Cmah2.Transformations.ITransformation
												select p);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildImagesMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetImageContextMenu(menuItems);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildImageGroupsMenu(IEnumerable<MenuItem> menuItems)
		{
			return GetImageGroupContextMenu(menuItems);
		}

		private NodeViewModel<ContextMenuItemViewModel> BuildTracksAndIntervalsMenu(IEnumerable<MenuItem> menuItems)
		{
			// Only GNSS tracks reach the callee. Selected intervals that are not IGNSSTrack are
			// dropped here.
			return GetTrackAndIntervalContextMenu((from m in menuItems
												   select m.MetadataProvider).OfType<Alrinor.Sprout.Dom.Gnss.IGNSSTrack>());
		}

	}
}
