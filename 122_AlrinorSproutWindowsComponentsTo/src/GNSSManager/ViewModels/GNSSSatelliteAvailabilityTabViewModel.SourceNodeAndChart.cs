using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geomatics.CoordinateSystems;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Events;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Gnss;
using Alrinor.Sprout.Windows.Components.Gnss.Tools;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Components.Geospatial.ViewModels;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.Tools.GNSSManager.ViewModels
{
    public partial class GNSSSatelliteAvailabilityTabViewModel : GNSSManagerBaseTabViewModel, IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>, IHandle<SiteCreatingEventArgs>
    {
        public NodeViewModel<IBaseViewModel> SourceNodeViewModel
        {
            get
            {
#if OTHER_DOMAIN_VERSION
                return bti;
#endif
#if !OTHER_DOMAIN_VERSION
                return default;
#endif
            }
        }

        /// <summary>
        /// Empties the map collections and the site and report subtrees; destroy and syncUpdate are
        /// passed through unchanged to ClearChildren.
        /// </summary>
        public override void Clear(bool destroy, bool syncUpdate)
        {
            MapSites.Clear();
            MapTrajectories.Clear();
            OverlayMapSites.Clear();
#if OTHER_DOMAIN_VERSION
            ClearChildren(GetChildren(SitesNodeViewModel), destroy, syncUpdate);
#endif
            SelectedMapSites.Clear();
#if OTHER_DOMAIN_VERSION
            ClearChildren(GetChildren(ReportsNodeViewModel), destroy, syncUpdate);
#endif
        }

        /// <summary>
        /// Turns chart show/hide toggles into enabled systems and disabled satellites, recomputes
        /// availability on a clone and records the change as one undoable operation.
        /// </summary>
        public void OnChartDataItemVisibilityChanged(ChartDataItemVisibilityChangedEventArgs args)
        {
            GNSSPlanning gNSSPlanning = GNSSKernelResult as GNSSPlanning;
#if OTHER_DOMAIN_VERSION
            if (gNSSPlanning == null || GetPlanningData(gNSSPlanning) == null)
                return;
#endif

            // Starts from every satellite with an almanac in any message group, so a system whose
            // satellites all end up hidden can be found afterwards.
            HashSet<GNSSSatelliteId> svs = new HashSet<GNSSSatelliteId>();
            foreach (IGNSSMessageGroup messageGroup in gNSSPlanning.Parameters.MessageGroups)
            {
                svs.AddRange(messageGroup.GNSSSatelliteIdsInAlmanacs());
            }

            HashSet<SatelliteSystem> shownSystems = new HashSet<SatelliteSystem>();
            HashSet<SatelliteSystem> hiddenSystems = new HashSet<SatelliteSystem>();
            HashSet<GNSSSatelliteId> shown = new HashSet<GNSSSatelliteId>();
            HashSet<GNSSSatelliteId> hidden = new HashSet<GNSSSatelliteId>();

            if (!(args.ShownItems is null))
            {
                foreach (Object shownItem in args.ShownItems)
                {
                    if (shownItem is SatelliteSystem satelliteSystem)
                    {
                        shownSystems.Add(satelliteSystem);
                        foreach (IGNSSMessageGroup messageGroup in gNSSPlanning.Parameters.MessageGroups)
                        {
                            // Showing a whole system stands for showing each of its almanac
                            // satellites, so they are also removed from the disabled list.
#if OTHER_DOMAIN_VERSION
                            shown.AddRange(messageGroup.GNSSSatelliteIdsInAlmanacs().Where((GNSSSatelliteId s) => s.SatelliteSystem == satelliteSystem));
#endif
                        }
                    }
                    else if (shownItem is GNSSSatelliteId gNSSSatelliteId)
                    {
                        shown.Add(gNSSSatelliteId);
                    }
                }
            }
            if (!(args.HiddenItems is null))
            {
                foreach (Object hiddenItem in args.HiddenItems)
                {
                    if (hiddenItem is SatelliteSystem satelliteSystem3)
                    {
                        hiddenSystems.Add(satelliteSystem3);
                        foreach (IGNSSMessageGroup messageGroup in gNSSPlanning.Parameters.MessageGroups)
                        {
#if OTHER_DOMAIN_VERSION
                            hidden.AddRange(messageGroup.GNSSSatelliteIdsInAlmanacs().Where((GNSSSatelliteId s) => s.SatelliteSystem == satelliteSystem3));
#endif
                        }
                    }
                    else if (hiddenItem is GNSSSatelliteId gNSSSatelliteId3)
                    {
                        hidden.Add(gNSSSatelliteId3);
                    }
                }
            }

            // The edit is made on a clone so the original plan can act as the undo state of the
            // operation.
#if OTHER_DOMAIN_VERSION
            GNSSPlanning planningCopy = (GNSSPlanning)gNSSPlanning.Clone();
#endif
#if OTHER_DOMAIN_VERSION
            IGNSSPlanningParameters parameters = planningCopy.Parameters;
#endif
            // Showing a single satellite also enables its system, or the satellite would stay
            // filtered out.
#if OTHER_DOMAIN_VERSION
            shownSystems.AddRange(shown.Select((GNSSSatelliteId s) => s.SatelliteSystem));
#endif
            foreach (SatelliteSystem satelliteSystem2 in shownSystems)
            {
#if OTHER_DOMAIN_VERSION
                parameters.SatelliteSystem |= satelliteSystem2;
#endif
            }

            svs.RemoveRange(hidden);
            // Steps through single-bit flags from GPS while the value is below 32; for example
            // GPS, then the value shifted left by one bit, and so on.
            for (SatelliteSystem satelliteSystem5 = SatelliteSystem.GPS; (int)satelliteSystem5 < 32; satelliteSystem5 = (SatelliteSystem)((int)satelliteSystem5 << 1))
            {
                // A system with at least one almanac satellite left after removing hidden ones
                // stays enabled; only systems with none are added to the hidden set.
#if OTHER_DOMAIN_VERSION
                if (svs.Count(((GNSSSatelliteId s) => s.SatelliteSystem == satelliteSystem5)) != 0)
                    continue;
#endif
                hiddenSystems.Add(satelliteSystem5);
            }
            foreach (SatelliteSystem satelliteSystem4 in hiddenSystems)
            {
                // Disabling runs after enabling, so a system both shown and hidden in one event
                // ends up disabled.
#if OTHER_DOMAIN_VERSION
                parameters.SatelliteSystem &= ~satelliteSystem4;
#endif
            }

            // Removing shown satellites before adding hidden ones makes the hidden state win for a
            // satellite that appears in both.
#if OTHER_DOMAIN_VERSION
            parameters.DisabledSatellites.RemoveRange(shown);
#endif
#if OTHER_DOMAIN_VERSION
            parameters.DisabledSatellites.AddRange(hidden);
#endif

#if OTHER_DOMAIN_VERSION
            if (GetPlanningSite(parameters) != null)
            {
                // The site shape is rebuilt from the copy's own source so it refers to the cloned
                // plan and not the original.
                object siteSource = GetSiteSource(planningCopy);
                ((IGNSSPlanningSite)GetPlanningSite(parameters)).Shape = (IShape)(siteSource == null ? null : GetShape(siteSource));
            }
#endif

#if OTHER_DOMAIN_VERSION
            IGNSSSatelliteAvailabilityResult iGNSSSatelliteAvailabilityResult = (IGNSSSatelliteAvailabilityResult)planningCopy.GetResult(EphemerisKind.Almanach);
#endif
            // When no almanac result is returned, nothing is recorded and the displayed plan stays
            // as it was.
#if OTHER_DOMAIN_VERSION
            if (!(iGNSSSatelliteAvailabilityResult is null))
            {
                GNSSPlanning tP = planningCopy;
                GNSSPlanningResult tS = new GNSSPlanningResult();
#if OTHER_DOMAIN_VERSION
                SetSatelliteAvailabilityResult(tS, iGNSSSatelliteAvailabilityResult);
#endif
#if OTHER_DOMAIN_VERSION
                SetPlanningResult(tP, tS);
#endif
#if OTHER_DOMAIN_VERSION
                ((IOperationHistory)GetOperationHistory(GetDocument(DocumentContext.Perspective))).Do((IOperation)CreatePlanningOperation(Operation.Factory, gNSSPlanning, planningCopy), OnPlanningOperationDone, OperationNotificationOptions.Undo);
#endif
            }
#endif
        }
    }
}
