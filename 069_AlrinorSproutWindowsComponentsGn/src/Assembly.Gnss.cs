using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;

namespace Alrinor.Sprout.Windows.Components.Gnss
{
    public abstract partial class Assembly
    {
        private static bool CanSetGNSSMode(object arg)
        {
            // Either processing licence is enough. The command is disabled only when neither the
            // dual nor the single feature can be checked out.
            if (!LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Dual)
                && !LicenseMonitor.Instance.TryCheckOut(Product.Features.Processing_GNSS_Single))
            {
                return false;
            }

            var parameter = arg as SetGNSSModeCommandParameter;

            var selectionManager = parameter?.DocumentContext?.SelectionManager;
            if (selectionManager == null)
            {
                return false;
            }

            IGNSSProcessingConfiguration processingSettings = parameter.DocumentContext?.GNSSSettings?.Current?.ProcessingConfiguration;
            if (processingSettings == null)
            {
                // Without current settings, a fresh configuration is used so the comparisons below
                // can still run.
                processingSettings = new GNSSProcessingConfiguration();
            }

            var currentSelection = processingSettings.ProcessingSelection;

            var requestedModes = new EntityDictionary<IGNSSInterval, ProcessingTool?>();

            // In selection mode, the single mode in UseSelection.Value applies to every selected
            // track and interval.
            if (parameter.UseSelection.Key)
            {
                var selectedObjects = selectionManager.SelectedItems.Select(item => item.Value);

                foreach (var selectedObject in selectedObjects)
                {
                    if (selectedObject is IGNSSTrack track)
                    {
                        foreach (var trackInterval in parameter.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[track])
                        {
                            // TryAdd keeps the first mode recorded for an interval. An interval
                            // reached again through its track or a later reference keeps that
                            // first mode.
                            requestedModes.TryAdd(trackInterval, parameter.UseSelection.Value);
                        }
                    }
                    else if (selectedObject is IGNSSInterval selectedInterval)
                    {
                        requestedModes.TryAdd(selectedInterval, parameter.UseSelection.Value);
                    }
                }
            }
            else
            {
                foreach (var objectReference in parameter.ObjectReferences)
                {
                    // Tracks are matched by RootType and RootId, but intervals by Type and Id.
                    if (typeof(GNSSTrack).IsAssignableFrom(objectReference.Key.RootType))
                    {
                        var track = parameter.DocumentContext.QueryCache.GNSSTracks.Find(objectReference.Key.RootId);
                        // A reference to a track that cannot be found is skipped rather than
                        // disabling the command.
                        if (track == null)
                        {
                            continue;
                        }

                        foreach (var trackInterval in parameter.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[track])
                        {
                            requestedModes.TryAdd(trackInterval, objectReference.Value);
                        }
                    }
                    else if (typeof(GNSSInterval).IsAssignableFrom(objectReference.Key.RootType))
                    {
                        var referencedInterval = parameter.DocumentContext.QueryCache.GNSSIntervals.Find(objectReference.Key.RootId);
                        if (referencedInterval != null)
                        {
                            requestedModes.TryAdd(referencedInterval, objectReference.Value);
                        }
                    }
                }
            }

            if (requestedModes.Count == 0)
            {
                return false; // nothing selected
            }

            // The first active interval that reaches a decision settles the whole result. Later
            // intervals are not examined after that.
            foreach (var requestedMode in requestedModes)
            {
                var interval = requestedMode.Key;
#if OTHER_DOMAIN_VERSION
                if (!interval.IsActive)
                {
                    continue;
                }
#endif

                // When the interval already has a tool, a null request (clearing the tool) or a
                // request for the same tool enables the command.
                if (currentSelection.TryGetValue(interval.Id(), out var currentTool))
                {
                    if (!requestedMode.Value.HasValue)
                    {
                        return true;
                    }

                    if (requestedMode.Value == currentTool)
                    {
                        return true;
                    }
                }

                switch (interval.OccupationKind)
                {
                    case OccupationKind.Kinematic:
                        // This is lazy so IsModeLocked runs only for the CorrectionServices and
                        // Ppp cases, which are the only cases that read it.
#if OTHER_DOMAIN_VERSION
                        var isLocked = new FastLazy<bool>(() => IsModeLocked(parameter, requestedMode));
#else
                        // 078's intervals hold no mode lock: no mode counts as locked.
                        var isLocked = new FastLazy<bool>(() => false);
#endif

                        // A null request on a kinematic interval with no current tool decides
                        // nothing, so the next interval is checked.
                        if (!requestedMode.Value.HasValue)
                        {
                            continue;
                        }

                        switch (requestedMode.Value.Value)
                        {
                            case ProcessingTool.GrafNav:
                                // GrafNav is allowed only when no sibling interval in the same
                                // track already holds a different tool. Siblings with no current
                                // entry do not block it.
                                var otherToolInTrack = parameter.DocumentContext.QueryCache.GNSSTrackToGNSSIntervals[interval.Track]
                                    .Where(candidate => IsSiblingInterval(requestedMode, candidate))
                                    .Any(sibling => currentSelection.ContainsKey(sibling.Id)
                                                    && currentSelection[sibling.Id] != ProcessingTool.GrafNav);
                                if (!otherToolInTrack)
                                {
                                    return true;
                                }
                                continue;
                            case ProcessingTool.CorrectionServices:
                                return !isLocked.Value;
                            case ProcessingTool.Rtk:
                                // Rtk never enables the command by itself.
                                continue;
                            case ProcessingTool.Ppp:
                                return !isLocked.Value;
                            case ProcessingTool.Excluded:
                                return true;
                            default:
                                continue;
                        }
                    case OccupationKind.Static:
                        // Static intervals accept only these three modes. Null, Rtk and GrafNav
                        // fall through to the next interval.
                        if (requestedMode.Value == ProcessingTool.CorrectionServices
                            || requestedMode.Value == ProcessingTool.Ppp
                            || requestedMode.Value == ProcessingTool.Excluded)
                        {
                            return true;
                        }
                        continue;
                    default:
                        // An occupation kind other than Kinematic or Static disables the command
                        // at once, even if later intervals would qualify.
                        return false;
                }
            }

            // No interval produced a decision, for example because all were inactive.
            return false;
        }

        /// <summary>
        /// An interval of the requested interval's track other than the requested interval itself.
        /// </summary>
        private static bool IsSiblingInterval(System.Collections.Generic.KeyValuePair<IGNSSInterval, ProcessingTool?> requestedMode, IGNSSInterval candidate)
        {
            return !ReferenceEquals(candidate, requestedMode.Key) && candidate.Id() != requestedMode.Key.Id();
        }
    }
}
