using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Persistence.Extensions;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Dom.Infrastructure;

namespace Alrinor.Sprout.Windows.Components
{
    /// <summary>
    /// Provies access to features of a <see cref="SelectionManager"/>.
    /// </summary>
    public abstract class SelectionUtils
    {
        /// <summary>
        /// Transforms the current selected item's into a single selected item extended by sub collections contents. For example an <see cref="IScanGroup"/> Scans contents.
        /// </summary>
        /// <param name="documentContext">documentContext</param>
        /// <returns>Collection of Transformed <see cref="IObjectReference"/></returns>
        public static IEnumerable<IObjectReference> GetExtendedSelection(IDocumentContext documentContext)
        {
            if (documentContext == null)
                throw new ArgumentNullException("documentContext");
            return GetExtendedSelection(documentContext.SelectionManager, documentContext.QueryCache);
        }

        /// <summary>
        /// Transforms the current selected item's into a single selected item extended by sub collections contents. For example an <see cref="IScanGroup"/> Scans contents.
        /// </summary>
        /// <param name="selectionManager">selectionManager</param>
        /// <param name="queryCache">queryCache</param>
        /// <returns>Collection of Transformed <see cref="IObjectReference"/></returns>
        public static IEnumerable<IObjectReference> GetExtendedSelection(ISelectionManager selectionManager, IQueryCache queryCache)
        {
            if (queryCache == null)
                throw new ArgumentNullException("queryCache");
            if (selectionManager == null)
                throw new ArgumentNullException("selectionManager");
            
            // The list starts with every currently selected reference, so expansion only ever adds
            // to the selection, except in the traverse branch below.
            List<IObjectReference> selectedItems = new(selectionManager.SelectedObjectReferences);

            foreach (SelectedItem selectedItem in selectionManager.SelectedItems)
            {
                IObjectReference? evtRef = selectedItem?.ObjectReference;
                // Only references whose IsTrivial is true are expanded; null items and non-trivial
                // references keep just their original entry from SelectedObjectReferences.
                if (evtRef?.IsTrivial != true) continue;

                // we always want to operate on data sources of entity references
                // if we get a reference to a datasoure cache entity we replace it with all persisted entites for that data source
                if (typeof(IDataSource).IsAssignableFrom(evtRef.RootType))
                {
                    IDataSource? ds = queryCache.DataSources.Find(evtRef.RootId);
                    if (ds != null)
                    {
                        // The indexer is read directly, so a data source found in the cache is
                        // expected to have an entry in DataSourceToGroupables.
                        ISet<Groupable> groupables = queryCache.DataSourceToGroupables[ds];
                        selectedItems.AddRange(groupables.Select(ObjectReference.Create));
                    }
                }
                // we add the references of all scans to the result selection if we get a reference to scan group cache entity
                else if (typeof(IScanGroup).IsAssignableFrom(evtRef.RootType))
                {
                    IScanGroup? sg = queryCache.ScanGroups.Find(evtRef.RootId);
                    if (sg != null)
                    {
                        // Only concrete Scan instances are expanded; other IScan implementations
                        // in the group are skipped.
                        var scans = sg.Scans.OfType<Scan>().ToList();
                        selectedItems.AddRange(scans.Select(ObjectReference.Create));
                        foreach (var scan in scans)
                        {
                            // Each scan also contributes its setup, the setup's technical point
                            // and the target points of its measurements.
                            selectedItems.AddRange(GetExtendedScanSelection(scan, queryCache));
                        }
                    }
                }
                // we add the references of all technical points if we get a reference to scan cache entitiy
                else if (typeof(IScan).IsAssignableFrom(evtRef.RootType))
                {
                    Scan? scan = queryCache.Scans.Find(evtRef.RootId);
                    if (scan != null)
                    {
                        selectedItems.AddRange(GetExtendedScanSelection(scan, queryCache));
                    }
                }
                // we add the references of all technical points if we get a reference to feature or alignment cache entitiy
                else if (typeof(IFeature).IsAssignableFrom(evtRef.RootType) || typeof(IAlignment).IsAssignableFrom(evtRef.RootType))
                {
                    // As in the other branches, a reference not found in the cache adds nothing.
                    var f = queryCache.Features.Find(evtRef.RootId);
                    if (f == null) continue;
                    selectedItems.AddRange(f.Shape.GetConstructionVertices().OfType<TechnicalPoint>().Select(ObjectReference.Create));
                }
                else if (typeof(ISetup).IsAssignableFrom(evtRef.RootType))
                {
                    // Get the point group..and then all the members..
                    var s = queryCache.Setups.Find(evtRef.RootId);
                    if (s != null)
                    {
                        selectedItems.AddRange(GetExtendedSetupSelection(s, queryCache));
                    }
                }
                else if (typeof(ITPSTraverseSetup).IsAssignableFrom(evtRef.RootType))
                {
                    // The traverse reference itself is dropped and replaced by the technical
                    // points of its instrument setups, so the result never contains the traverse
                    // entry.
                    selectedItems.Remove(evtRef);
                    var traverse = queryCache.TPSTraverseApplications.Find(evtRef.RootId);
                    if(traverse != null)
                        foreach (var tp in traverse.TraverseSetups.Where(s => s != null && s.InstrumentSetup != null).Select(s => s.InstrumentSetup.TechnicalPoint).OfType<TechnicalPoint>())
                        {
                            selectedItems.Add(ObjectReference.Create(tp));
                        }
                }
                else if (typeof(ISetup).IsAssignableFrom(evtRef.RootType))
                {
                    // With IInstrumentSetups we select all its MesaurementEntities 

                    var extensions = selectedItem.SelectionExtension as GroupSelectionExtension;

                    // The measurement entities are added only when the selection extension is a
                    // GroupSelectionExtension with at least one item; without it the setup stays a
                    // single reference.
                    if (extensions?.ItemsCount > 0)
                    {
                        var setup = queryCache.TechnicalPoints.Find(evtRef.RootId);
                        if (setup == null) continue;
                        var measurementEntities = queryCache.AbstractPointToEntities[setup.AbstractPoint].OfType<TechnicalPoint>();
                        var objectReferences = measurementEntities.Select(ObjectReference.Create);
                        selectedItems.AddRange(objectReferences);
                    }
                }
                // we translate an operation audit entry to all contained references of all data sources it affects
                else if (typeof(IOperationAuditLogEntry).IsAssignableFrom(evtRef.RootType))
                {
                    var logEntry = queryCache.OperationAuditLogEntries.Find(evtRef.RootId);
                    // Entries whose data sources cannot be resolved add nothing; every resolved
                    // data source is expanded like a directly selected one.
                    if (logEntry != null && logEntry.TryGetDataSources(out var dataScources))
                        foreach (var ds in dataScources)
                        {
                            var groupables = queryCache.DataSourceToGroupables[ds];
                            selectedItems.AddRange(groupables.Select(ObjectReference.Create));
                        }
                }

            }

            // Several branches can add the same reference (a scan and its group, or two data
            // sources of one audit entry), so duplicates are removed here. Distinct is deferred
            // and runs each time the result is enumerated.
            return selectedItems.Distinct();
        }

        /// <summary>
        /// Determines whether the passed SelectionManager has a selection that is exportable, that is, it contains one or more elements that are known to be supported by the file-export.
        /// </summary>
        public static bool HasExportableSelection(ISelectionManager? selectionManager) {
            if (selectionManager == null) throw new ArgumentNullException(nameof(selectionManager));

            return HasExportableSelection(selectionManager.SelectedObjectReferences);
        }

        /// <summary>
        /// Determines whether the passed SelectionChangedEventArgs selection has a selction that contains
        /// elements that are exportable. 
        /// </summary>
        public static bool HasExportableSelection(SelectionChangedEventArgs? selectionChangedEventArgs)
        {
            if (selectionChangedEventArgs == null) throw new ArgumentNullException(nameof(selectionChangedEventArgs));

            return HasExportableSelection(selectionChangedEventArgs.SelectedEntityReferences);
        }

        /// <summary>
        /// A selection counts as exportable when at least one reference has a leaf type that is not
        /// an IAbstractPoint. An empty selection gives false.
        /// </summary>
        private static bool HasExportableSelection(IEnumerable<IObjectReference> objectReferences) =>
            objectReferences.Any(r => !typeof(IAbstractPoint).IsAssignableFrom(r.LeafType));

        /// <summary>
        /// The parameters are typed as object and cast on entry, so a wrong argument type fails
        /// with InvalidCastException when the result is first enumerated, not at the call.
        /// </summary>
        private static IEnumerable<IObjectReference> GetExtendedScanSelection(object scan, object queryCache)
        {
            var sc = (Scan)scan;
            var qc = (IQueryCache)queryCache;
            // A scan whose setup is not a SetupEntity yields nothing. The setup reference comes
            // after its contained points.
            if (sc.Setup is SetupEntity s)
            {
                foreach (var i in GetExtendedSetupSelection(s, qc))
                {
                    yield return i;
                }
                yield return ObjectReference.Create(s);
            }
           
        }

        /// <summary>
        /// Yields the setup's own technical point, if any, and then the target technical point of
        /// every measurement recorded for the setup. Targets that are not TechnicalPoint instances
        /// are skipped.
        /// </summary>
        private static IEnumerable<IObjectReference> GetExtendedSetupSelection(object setup, object queryCache)
        {
            var s = (SetupEntity)setup;
            var qc = (IQueryCache)queryCache;
            if (s.TechnicalPoint is TechnicalPoint tp)
                yield return ObjectReference.Create(tp);
            // The indexer is read directly, so the setup is expected to have an entry in
            // SetupToMeasurement.
            foreach (var i in qc.SetupToMeasurement[s].Select(m => m.TargetTechnicalPoint()).OfType<TechnicalPoint>())
            {
                yield return ObjectReference.Create(i);
            }
        }
    }
}
