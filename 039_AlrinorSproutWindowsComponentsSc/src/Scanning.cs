/*
 * Registers the scan-group commands with the project command registry and supplies the code that
 * each one runs. Each command pairs an execute method with a can-execute predicate. The predicates
 * check the parameter shape and the scanning license through LicenseMonitor. The execute methods
 * check the license again through LicenseManager before changing anything. Creating a group builds
 * a fresh ScanGroup and runs a create operation through the catalog history. Changing a group
 * clones it, edits the clone, and passes the original and the clone to a modify operation, so the
 * stored group is only replaced when history applies the operation.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Licensing;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Branding;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Scanning
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
    /// <summary>
    /// Containing provided commands for scanning component.
    /// </summary>
    internal sealed class Scanning
    {
        #region public methods

        /// <summary>
        /// Registers the commands.
        /// </summary>
        public static void RegisterCommands()
        {
            // The create command gets two extra cache-based delegates for
            // AsyncCommandParametersHelper: one prepares can-execute with a query on whether the
            // cache holds any scan groups, and the other reports readiness once the cache's
            // ScanGroups collection is created.
            ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.CreateNewScanGroupCommandName,
                CreateNewScanGroup,
                CanCreateNewScanGroup,
                (o, token) => AsyncCommandParametersHelper.PrepareCanExecute(o, token, new Func<IQueryCache, bool>[] { cache => cache.ScanGroups.Any() }),
                o => AsyncCommandParametersHelper.IsCanExecutePrepared(o, new Func<IQueryCache, bool>[] { cache => cache.ScanGroups.IsCreated }));
            ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.AddItemsToNewScanGroupCommandName,
                AddItemsToNewScanGroup,
                CanAddItemsToNewScanGroup);
            ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.AddItemsToScanGroupCommandName,
                AddItemsToScanGroup,
                CanAddItemsToScanGroup);
            ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.RemoveItemsFromScanGroupName,
                RemoveItemsFromScanGroup,
                CanRemoveItemsFromScanGroup);

            // These two commands are wrapped in RefreshOnSelectionChanged because their
            // can-execute predicates read the current selection, so their enabled state must be
            // recomputed whenever the selection changes.
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.AddScanToScanGroupCommandName,
                AddScanToScanGroup,
                CanAddScanToScanGroup));
            SelectionCommandEnforcer.RefreshOnSelectionChanged(ProjectCommandEnforcer.CreateAndRegister(
                ScanningCommandNames.RemoveScanFromScanGroupCommandName,
                RemoveScanFromScanGroup,
                CanRemoveScanFromScanGroup));
        }

        #endregion public methods

        /// <summary>
        /// Builds a new, user-entered scan group holding the parameter's scans and runs it as a
        /// create operation. A wrong parameter type throws, while null Scans or a failed license
        /// checkout returns silently with nothing created.
        /// </summary>
        private static void AddItemsToNewScanGroup(object obj)
        {
            var parameter = obj as AddItemsToNewScanGroupParameters;
            if (parameter == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(AddItemsToNewScanGroupParameters));
            }

            if (parameter.Scans == null) return;
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning)) return;

            // The name comes from the perspective's name builder, seeded with the localized
            // default name, and the timestamp is the local time of creation.
            var newScanGroup = new Dom.Scanning.ScanGroup
            {
                Name = parameter.DocumentContext.Perspective.NameBuilder.CreateNewScanGroupName(Resources.New_ScanGroup_Name),
                DateTime = DateTime.Now,
                DataSource = DataSource.UserEntered
            };

            /* add given entities as scans to new scan group */
            newScanGroup.Scans.AddRange(parameter.Scans);

            /* create operation with the new scan group as operation */
            var operation = Operation.Factory.NewCreateOperation(newScanGroup);

            /* run the operation in history */
            parameter.DocumentContext.Catalog.History.Do(
                operation, op =>
                {
                    // The callback is registered with the OnSuccess notification option, and the
                    // selection change is marshalled onto the UI thread so the new group becomes
                    // the selected tree item.
                    Execute.OnUIThread(() => parameter.DocumentContext.SelectionManager.Select(null, new SelectedItem(newScanGroup)));
                }, Operations.Contracts.OperationNotificationOptions.OnSuccess);
        }

        /// <summary>
        /// Adds the parameter's scans to an existing group through a modify operation. Null Scans,
        /// ScanGroup or DocumentContext, or a failed license checkout, return without any change.
        /// </summary>
        private static void AddItemsToScanGroup(object obj)
        {
            var parameter = obj as AddItemsToScanGroupParameters;
            if (parameter == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(AddItemsToScanGroupParameters));
            }

            if (parameter.Scans == null || parameter.ScanGroup == null || parameter.DocumentContext == null)
            {
                return;
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            // The group is cloned so that the untouched original can serve as the before-state of
            // the modify operation.
            var newScanGroup = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(parameter.ScanGroup);

            // Duplicates are judged by entity id, not by reference. For example, if the group
            // holds A and B and the parameter holds A and C, only C is added.
            foreach (var scan in parameter.Scans.Where(scan => !newScanGroup.Scans.Contains(scan, EntityIdComparer<IScan>.Instance)))
            {
                newScanGroup.Scans.Add(scan);
            }

            // If nothing new was added, the clone's count is unchanged, and the method returns so
            // that no empty modification enters the history.
            if (newScanGroup.Scans.Count <= parameter.ScanGroup.Scans.Count)
            {
                return;
            }

            /* create operation with the new scan group as operation */
            var operation = Operation.Factory.NewModifyOperation((IEntity)parameter.ScanGroup, (IEntity)newScanGroup);

            /* run the operation in history */
            parameter.DocumentContext.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Adds the currently selected Scan items to the group given in the parameter, not scans
        /// passed in directly. The selected object references are resolved to Scan entities by
        /// their RootId inside a read unit.
        /// </summary>
        private static void AddScanToScanGroup(object obj)
        {
            var parameter = obj as AddToScanGroupParameters;
            if (parameter == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(AddToScanGroupParameters));
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            var selectedScanObjs = parameter.DocumentContext.SelectionManager.SelectedItems
                .Where(item => item.IsInstanceOf<Dom.Features.Scan>())
                .Select(item => item.ObjectReference).ToList();

            List<Scan> newScans;
            // The read unit is disposed by the using block before the history operation runs, so
            // the write never happens inside the read.
            using (var unit = parameter.DocumentContext.Catalog.BeginRead())
            {
                // Only members of the group that are concrete Scan instances are copied into the
                // set used for the membership test. A null Scans collection is treated as an empty
                // group.
                var existingScans = new EntitySet<Scan>();
                if (parameter.ScanGroup.Scans != null)
                {
                    existingScans.AddRange(parameter.ScanGroup.Scans.OfType<Scan>());
                }
                newScans = unit.GetMany<Scan, string>(selectedScanObjs.Select(objRef => objRef.RootId))
                    .Where(scan => !existingScans.Contains(scan)).ToList();
            }

            // If every selected scan is already in the group, the method returns without recording
            // an operation.
            if (!newScans.Any())
            {
                return;
            }

            var newScanGroup = parameter.ScanGroup.Clone();
            newScans.ForEach(newScanGroup.Scans.Add);

            /* create operation with the new scan group as operation */
            var operation = Operation.Factory.NewModifyOperation(parameter.ScanGroup, newScanGroup);

            /* run the operation in history */
            parameter.DocumentContext.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Unlike the execute methods, the can-execute predicates return false for a null or
        /// wrong-typed parameter instead of throwing. The &amp;&amp; chain stops at the first
        /// failing check, so DocumentContext is only dereferenced after it is known to be non-null.
        /// </summary>
        private static bool CanAddItemsToNewScanGroup(object obj)
        {
            var parameter = obj as AddItemsToNewScanGroupParameters;

            return parameter != null && parameter.DocumentContext != null && parameter.Scans != null && LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning);
        }

        private static bool CanAddItemsToScanGroup(object obj)
        {
            var parameter = obj as AddItemsToScanGroupParameters;

            return parameter != null && parameter.DocumentContext != null && parameter.ScanGroup != null && parameter.Scans != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning);
        }

        private static bool CanAddScanToScanGroup(object obj)
        {
            var parameter = obj as AddToScanGroupParameters;

            // Enabled only when at least one Scan is selected and the query cache holds at least
            // one scan group to add it to.
            return parameter != null && parameter.DocumentContext != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning) &&
                   parameter.DocumentContext.IsTypeSelected<Dom.Features.Scan>() &&
                   parameter.DocumentContext.QueryCache.ScanGroups.Any();
        }

        /// <summary>
        /// The parameter is ignored, so availability depends only on the scanning license.
        /// </summary>
        private static bool CanCreateNewScanGroup(object obj)
        {
            return LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning);
        }

        private static bool CanRemoveItemsFromScanGroup(object obj)
        {
            var parameter = obj as RemoveItemsFromScanGroupParameters;

            return parameter != null && parameter.DocumentContext != null && parameter.Scans != null && parameter.ScanGroup != null &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning);
        }

        /// <summary>
        /// Enabled only when the selection contains at least one Scan whose owner is a ScanGroup. A
        /// scan selected outside any group, or a selected group on its own, leaves the command
        /// disabled.
        /// </summary>
        private static bool CanRemoveScanFromScanGroup(object obj)
        {
            var dContext = obj as IDocumentContext;

            return dContext != null && dContext.SelectionManager.SelectedItems.Any() &&
                   LicenseMonitor.Instance.TryCheckOut(Product.Features.Scanning) && dContext.SelectionManager
                       .SelectedItems
                       .Where(item => item.IsOwnerInstanceOf<Dom.Scanning.ScanGroup>())
                       .Where(item => item.IsInstanceOf<Dom.Features.Scan>()).Any();
        }

        /// <summary>
        /// Creates a new group seeded from the selection rather than from a parameter. It runs as a
        /// create operation and selects the new group on the UI thread after success, the same way
        /// AddItemsToNewScanGroup does.
        /// </summary>
        private static void CreateNewScanGroup(object obj)
        {
            var context = obj as IDocumentContext;
            if (context == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof (IDocumentContext));
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            var newScanGroup = new Dom.Scanning.ScanGroup
            {
                Name = context.Perspective.NameBuilder.CreateNewScanGroupName(Resources.New_ScanGroup_Name),
                DateTime = DateTime.Now,
                DataSource = DataSource.UserEntered
            };

            /* retrieve selected items of type Scan from project tree, which is an element of a scan group */
            var selectedScans = context.GetSelectedWithScanFromScanGroup<Dom.Features.Scan>();

            /* add selected items with scans from scan group to the new scan group */
            newScanGroup.Scans.AddRange(selectedScans);

            /* create operation with the new scan group as operation */
            var operation = Operation.Factory.NewCreateOperation(newScanGroup);

            /* run the operation in history */
            context.Catalog.History.Do(operation, op =>
            {
                Execute.OnUIThread(() => context.SelectionManager.Select(null, new SelectedItem(newScanGroup)));
            }, Operations.Contracts.OperationNotificationOptions.OnSuccess);
        }

        /// <summary>
        /// Removes the parameter's scans from a cloned copy of the group. It records a modify
        /// operation only if at least one of them was actually a member.
        /// </summary>
        private static void RemoveItemsFromScanGroup(object obj)
        {
            var parameter = obj as RemoveItemsFromScanGroupParameters;
            if (parameter == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(RemoveItemsFromScanGroupParameters));
            }

            if (parameter.DocumentContext == null || parameter.Scans == null || parameter.ScanGroup == null)
            {
                return;
            }
            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            var scanGroup = ((IScanGroup)parameter.ScanGroup);
            var newScanGroup = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone(scanGroup);

            var success = false;

            // Membership is tested by entity id against the original group, while the removal is
            // applied to the clone, so the original stays intact as the before-state.
            foreach (var scan in parameter.Scans.Where(scan => scanGroup.Scans.Contains(scan, EntityIdComparer<IScan>.Instance)))
            {
                newScanGroup.Scans.Remove(scan);
                success = true;
            }

            // If none of the given scans belonged to the group, no operation is recorded.
            if (!success)
            {
                return;
            }

            var operation = Operation.Factory.NewModifyOperation((IEntity)scanGroup, (IEntity)newScanGroup);
            parameter.DocumentContext?.Catalog.History.Do(operation);
        }

        /// <summary>
        /// Removes every selected item that is owned by a scan group from that owning group. Each
        /// group gets its own modify operation, and all of them are combined into one history call.
        /// </summary>
        private static void RemoveScanFromScanGroup(object obj)
        {
            var context = obj as IDocumentContext;
            if (context == null)
            {
                throw new ArgumentNotOfExceptedTypeException(nameof(obj), typeof(IDocumentContext));
            }

            if (!LicenseManager.Instance.TryCheckOut(Product.Features.Scanning))
            {
                return;
            }

            // The filter here is on the owner type only, so any selected item owned by a scan
            // group is included, not just Scan items.
            var selectedScans = context.SelectionManager.SelectedItems
                .Where(item => item.IsOwnerInstanceOf<Dom.Scanning.ScanGroup>()).ToList();

            // Maps each owning group's reference to the references of its selected children. For
            // example, selecting S1 and S2 in G1 and S3 in G2 yields G1 mapped to [S1, S2] and G2
            // mapped to [S3].
            var selectedScansDic = new Dictionary<IObjectReference, IEnumerable<IObjectReference>>();

            foreach (var selectedScan in selectedScans)
            {
                ((List<IObjectReference>)selectedScansDic.GetOrAdd(selectedScan.Owner.ObjectReference, s => new List<IObjectReference>())).Add(selectedScan.ObjectReference);
            }

            List<Operation> operationsList = new List<Operation>();

            EntityDictionary<ScanGroup> entityDict;
            using (var unit = context.Catalog.BeginRead())
            {
                // All owning groups are loaded in a single read by RootId and keyed by id, so each
                // dictionary entry can be looked up without another read.
                entityDict = DomExtensions.ToEntityDictionary(unit.GetMany<ScanGroup, string>(selectedScansDic.Keys.Select(er => er.RootId)));
            }

            foreach (var scanGroupWithScans in selectedScansDic)
            {
                ScanGroup scanGroup;
                // A group that could not be loaded is skipped, and the others are still processed.
                if (!entityDict.TryGetValue(scanGroupWithScans.Key.RootId, out scanGroup))
                {
                    continue;
                }
                var newScanGroup = scanGroup.Clone();

                // Scans are matched by comparing each selected reference's RootId with the scan's
                // Id().
                newScanGroup.Scans.RemoveAll(scan => scanGroupWithScans.Value.Any(entityReference => entityReference.RootId == scan.Id()));

                operationsList.Add(Operation.Factory.NewModifyOperation(scanGroup, newScanGroup));
            }

            // The per-group modifications are passed together so they reach the history in a
            // single Do call.
            var operation = Operation.Factory.NewSingleOrCompositeOperation(operationsList);

            context.Catalog.History.Do(operation);
        }


    }
}
