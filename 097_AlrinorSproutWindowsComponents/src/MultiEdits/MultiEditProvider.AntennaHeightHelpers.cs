/*
 * Reads and rewrites GNSS antenna heights, and reassigns point codes, for a multi-selection edit.
 * The data comes from the document's query cache, which maps each track to its intervals and each
 * interval to its instrument setups. The height updates clone each entity whose height differs
 * from the new reading and change the clone. They collect the resulting modify operations and
 * submit them through the catalog history as one composite operation, so the edit is undone as a
 * single step. The code update shows a modal dialog and then changes the view models' code
 * instance lists in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Contracts;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Windows;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    public sealed partial class MultiEditProvider
    {
        /// <summary>
        /// A non-static interval reports its own height. A static interval reports the height of
        /// its one mapped instrument setup. SingleOrDefault throws if that set holds more than one
        /// setup.
        /// </summary>
        private static double GetCurrentAntennaHeight(object documentContext, object interval)
        {
            if (((IGNSSInterval)interval).OccupationKind != OccupationKind.Static)
            {
                return ((IGNSSInterval)interval).AntennaHeight;
            }
            double? antennaHeight = default(double?);
            ISet<GNSSInstrumentSetupEntity> value = ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)interval];
            if (value != null)
            {
                GNSSInstrumentSetupEntity val = value.SingleOrDefault();
                if ((object)val != null)
                {
                    antennaHeight = new double?(((IGNSSInstrumentSetup)val).AntennaHeight);
                }
            }
            // If the set is null or empty, the nullable stays unset and the method returns 0.0.
            // For example, a static interval with no setups reads as height 0.
            return antennaHeight.GetValueOrDefault();
        }

        private static HashSet<IGNSSAntennaInfo> GetAntennaInfos(object documentContext, object boxingContext)
        {
            // The set's comparer decides equality, so antennas that convert to equal infos appear
            // only once in the result.
            return new HashSet<IGNSSAntennaInfo>(((IDocumentContext)documentContext).QueryCache.GNSSAntennas.Select((Func<GNSSAntenna, IGNSSAntennaInfo>)((GNSSAntenna el) => el.ToGNSSAntennaInfo((BoxingContext)boxingContext))), (IEqualityComparer<IGNSSAntennaInfo>)GNSSAntennaInfoComparer.Instance);
        }

        /// <summary>
        /// The flags are ORed across every interval of the track. For example, if interval A has
        /// only an event setup and interval B has an automatic one, both flags are true after B and
        /// the loop stops there.
        /// </summary>
        private static void HasAutoPointsOrEvents(object documentContext, object track, out bool hasAutopoints, out bool hasEvents)
        {
            hasAutopoints = false;
            hasEvents = false;
            using IEnumerator<GNSSInterval> enumerator = ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)((IDocumentContext)documentContext).QueryCache.GNSSTrackToGNSSIntervals)[(IGNSSTrack)track].GetEnumerator();
            while (enumerator.MoveNext())
            {
                GNSSInterval current = enumerator.Current;
                bool intervalHasAutopoints;
                bool intervalHasEvents;
                // Each interval is scanned through HasIntervalAutoPointsOrEvents, so the per-setup
                // rules live in one place.
                HasIntervalAutoPointsOrEvents(documentContext, current, out intervalHasAutopoints, out intervalHasEvents);
                hasAutopoints |= intervalHasAutopoints;
                hasEvents |= intervalHasEvents;
                if (hasAutopoints && hasEvents)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Both flags are tested on every setup. One setup can therefore raise both flags, and the
        /// scan ends as soon as both are true.
        /// </summary>
        private static void HasIntervalAutoPointsOrEvents(object documentContext, object interval, out bool hasAutopoints, out bool hasEvents)
        {
            hasAutopoints = false;
            hasEvents = false;
            using IEnumerator<GNSSInstrumentSetupEntity> enumerator = ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)interval].GetEnumerator();
            while (true)
            {
                if (!enumerator.MoveNext())
                {
                    break;
                }
                GNSSInstrumentSetupEntity current = enumerator.Current;
                if (((IGNSSInstrumentSetup)current).IsEvent())
                {
                    hasEvents = true;
                }
                if (((IGNSSInstrumentSetup)current).IsAutomatic())
                {
                    hasAutopoints = true;
                }
                if (hasAutopoints && hasEvents)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Every interval of every given track must be Moving. The ArgumentException is thrown
        /// before History.Do runs, so operations gathered for earlier intervals are dropped and
        /// nothing is applied.
        /// </summary>
        private static void UpdateAntennaHeightMoving(object documentContext, IList<GNSSTrack> tracks, double heightReading, bool applyToAutopoints, bool applyToEvents)
        {
            // Both sets compare by entity id. If the same interval or setup is reached through two
            // tracks, or through a track listed twice, it gets only one modify operation.
            HashSet<GNSSInstrumentSetupEntity> hashSet = new HashSet<GNSSInstrumentSetupEntity>((IEqualityComparer<GNSSInstrumentSetupEntity>)EntityIdComparer.Instance);
            List<Operation> list = new List<Operation>();
            HashSet<GNSSInterval> hashSet2 = new HashSet<GNSSInterval>((IEqualityComparer<GNSSInterval>)EntityIdComparer.Instance);
            using (IEnumerator<GNSSTrack> enumerator = tracks.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    foreach (GNSSInterval item in ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)((IDocumentContext)documentContext).QueryCache.GNSSTrackToGNSSIntervals)[(IGNSSTrack)enumerator.Current])
                    {
                        if (item.OccupationKind != OccupationKind.Moving)
                        {
                            throw new ArgumentException(nameof(documentContext));
                        }
                        // Intervals already within MathPrecision.AlmostEqual of the reading
                        // produce no operation. Their setups are still examined below.
                        if (!hashSet2.Contains(item) && !MathPrecision.AlmostEqual(item.AntennaHeight, heightReading))
                        {
                            GNSSInterval val = (GNSSInterval)item.CreateWritableClone();
                            val.AntennaHeight = heightReading;
                            list.Add(Operation.Factory.NewModifyOperation((IEntity)(object)item, (IEntity)(object)val));
                            hashSet2.Add(item);
                        }
                        // With both flags false, only interval heights change and setups are left
                        // as they are.
                        if (!applyToEvents && !applyToAutopoints)
                        {
                            continue;
                        }
                        foreach (GNSSInstrumentSetupEntity item2 in ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)item])
                        {
                            // A setup is changed only if its kind is selected. It changes when it
                            // is automatic and autopoints are selected, or when it is an event and
                            // events are selected. For example, with applyToAutopoints true and
                            // applyToEvents false, an event-only setup keeps its height.
                            if (!hashSet.Contains(item2) && (((IGNSSInstrumentSetup)item2).IsAutomatic() && applyToAutopoints || ((IGNSSInstrumentSetup)item2).IsEvent() && applyToEvents) && !MathPrecision.AlmostEqual(((IGNSSInstrumentSetup)item2).AntennaHeight, heightReading))
                            {
                                GNSSInstrumentSetupEntity val2 = (GNSSInstrumentSetupEntity)item2.CreateWritableClone();
                                ((IGNSSInstrumentSetup)val2).AntennaHeight = heightReading;
                                list.Add(Operation.Factory.NewModifyOperation((IEntity)(object)item2, (IEntity)(object)val2));
                                hashSet.Add(item2);
                            }
                        }
                    }
                }
            }
            // Skipping an empty list means no history entry is recorded when every height already
            // matches.
            if (list.Any())
            {
                ((IDocumentContext)documentContext).Catalog.History.Do((IOperation)(object)Operation.Factory.NewCompositeOperation((IEnumerable<Operation>)list));
            }
        }

        /// <summary>
        /// Only the first interval of each track is used, and tracks with no interval are skipped.
        /// Every setup of that interval gets the reading, whatever its kind.
        /// </summary>
        private static void UpdateAntennaHeightStatic(object documentContext, IList<GNSSTrack> tracks, double heightReading)
        {
            HashSet<GNSSInstrumentSetupEntity> hashSet = new HashSet<GNSSInstrumentSetupEntity>((IEqualityComparer<GNSSInstrumentSetupEntity>)EntityIdComparer.Instance);
            List<Operation> list = new List<Operation>();
            {
                foreach (GNSSTrack track in tracks)
                {
                    GNSSInterval val = ((IDictionary<IGNSSTrack, ISet<GNSSInterval>>)((IDocumentContext)documentContext).QueryCache.GNSSTrackToGNSSIntervals)[(IGNSSTrack)track].FirstOrDefault();
                    if ((object)val == null)
                    {
                        continue;
                    }
                    // A non-static first interval aborts the whole update before any operation
                    // reaches the history.
                    if (((IGNSSInterval)val).OccupationKind != OccupationKind.Static)
                    {
                        throw new ArgumentException(nameof(documentContext));
                    }
                    foreach (GNSSInstrumentSetupEntity item in ((IDictionary<IGNSSInterval, ISet<GNSSInstrumentSetupEntity>>)((IDocumentContext)documentContext).QueryCache.GNSSIntervalToGNSSInstrumentSetups)[(IGNSSInterval)val])
                    {
                        // Setups are deduplicated by entity id, and setups already at the reading
                        // are left out, as in the moving update.
                        if (!hashSet.Contains(item) && !MathPrecision.AlmostEqual(((IGNSSInstrumentSetup)item).AntennaHeight, heightReading))
                        {
                            GNSSInstrumentSetupEntity val2 = (GNSSInstrumentSetupEntity)item.CreateWritableClone();
                            ((IGNSSInstrumentSetup)val2).AntennaHeight = heightReading;
                            list.Add(Operation.Factory.NewModifyOperation((IEntity)(object)item, (IEntity)(object)val2));
                            hashSet.Add(item);
                        }
                    }
                }
            }
            if (list.Any())
            {
                ((IDocumentContext)documentContext).Catalog.History.Do((IOperation)(object)Operation.Factory.NewCompositeOperation((IEnumerable<Operation>)list));
            }
        }

        /// <summary>
        /// Returns the points whose code was set or checked. If the dialog is cancelled or nothing
        /// is chosen, it returns an empty list and no point changes.
        /// </summary>
        private IList<IAbstractPointViewModel> UpdateAbstractPoints(IReadOnlyCollection<IAbstractPointViewModel> abstractPointViewModels)
        {
            List<IAbstractPointViewModel> list = new List<IAbstractPointViewModel>();
            string currentCodeName = string.Empty;
            IAbstractPointViewModel first = abstractPointViewModels.FirstOrDefault();
            // A code is preselected only when every point passes EqualsCodeInstances and all
            // points yield one identical string. Distinct compares exactly, so "TREE" and "tree"
            // give two entries and nothing is preselected, even though the lookup below ignores
            // case.
            if (abstractPointViewModels.All((IAbstractPointViewModel el) => el.CodeInstances.EqualsCodeInstances()))
            {
                List<string> list2 = (from el in abstractPointViewModels
                                      select el.CodeInstances.FirstOrString()).Distinct().ToList();
                if (list2.Count == 1)
                {
                    currentCodeName = list2[0];
                }
            }
            IList<CodeInfoViewModel> pointCodes = CodeViewModelProvider.Instance.PointCodes;
            CodeInfoViewModel currentModel = null;
            if (!string.IsNullOrEmpty(currentCodeName))
            {
                currentModel = pointCodes.FirstOrDefault((CodeInfoViewModel el) => string.Equals(el.Name, currentCodeName, StringComparison.InvariantCultureIgnoreCase));
            }
            // The dialog lists the point codes sorted by the natural string comparer and receives
            // the first point as context.
            ChangeCodeViewModel viewModel = new ChangeCodeViewModel(pointCodes.OrderBy((CodeInfoViewModel el) => el.Name, (IComparer<string>)NaturalStringComparer.DefaultInstance), currentModel, first);
            bool? val = windowManager.ShowRadWindow((object)viewModel, global::Alrinor.Sprout.ComponentModel.DialogStyle.Modal, (IDictionary<string, object>)null, true);
            bool flag = true;
            // A result of false or null, as well as a missing selection, ends the method with
            // nothing changed.
            if (!(val.GetValueOrDefault() == flag && val.HasValue) || viewModel.SelectedCode == null)
            {
                return list;
            }
            CodeInfoViewModel selectedCode = viewModel.SelectedCode;
            // This single code instance from the dialog is added to every point that needs it, so
            // those points share the same object.
            ICodeInstance codeInstance = viewModel.CodeContainer.CodeInstance;
            foreach (IAbstractPointViewModel abstractPointViewModel in abstractPointViewModels)
            {
                List<ICodeInstance> codeInstances = ((IAbstractPoint)abstractPointViewModel).CodeInstances;
                ICodeInstance val2;
                if (codeInstances == null)
                {
                    val2 = null;
                }
                else
                {
                    val2 = ((IEnumerable<ICodeInstance>)codeInstances).FirstOrDefault();
                }
                ICodeInstance val3 = val2;
                // A point that has no code while NoCode is chosen is left untouched and is not
                // returned.
                if (val3 != null || selectedCode != CodeInfoViewModel.NoCode)
                {
                    // A point without a code gets a new one-slot list if its list is null, then
                    // gets the chosen instance.
                    if (val3 == null)
                    {
                        if (((IAbstractPoint)abstractPointViewModel).CodeInstances == null)
                        {
                            ((IAbstractPoint)abstractPointViewModel).CodeInstances = new List<ICodeInstance>(1);
                        }
                        ((IAbstractPoint)abstractPointViewModel).CodeInstances.Add(codeInstance);
                    }
                    else if (selectedCode == CodeInfoViewModel.NoCode)
                    {
                        ((IAbstractPoint)abstractPointViewModel).CodeInstances.Clear();
                    }
                    else if (selectedCode.Name != val3.CodeId || !Equals((object)codeInstance, (object)val3))
                    {
                        ((IAbstractPoint)abstractPointViewModel).CodeInstances.Clear();
                        ((IAbstractPoint)abstractPointViewModel).CodeInstances.Add(codeInstance);
                    }
                    // Every point that reaches this line is returned, including matching points
                    // that were not modified.
                    list.Add(abstractPointViewModel);
                }
            }
            return list;
        }
    }
}
