/*
 * Extension methods over IDocumentContext that read the selection manager's selected items. They
 * either test whether any selected item is of a type, or turn the selected object references into
 * entities. QuerySelected filters the references by leaf type and resolves them in one batch. When
 * the requested type is a scan, scans held by selected ScanGroups are appended.
 */
namespace Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

public static class DocumentContextSelectionExtensions
{
    public static IList<T> GetSelectedWithScanFromScanGroup<T>(this IDocumentContext context)
        where T : class, IEntity
    {
        if (!typeof(IScan).IsAssignableFrom(typeof(T)))
        {
            return DocumentContextSelectionExtensions.QuerySelected<T>(context);
        }

        // Direct selections come first, then matching scans of selected groups; nothing removes
        // duplicates, so a scan selected both directly and through its group appears twice.
        return DocumentContextSelectionExtensions.QuerySelected<T>(context).Concat(DocumentContextSelectionExtensions.QuerySelected<ScanGroup>(context).SelectMany(scanGroup => scanGroup.Scans).OfType<T>()).ToList();
    }

    public static bool IsTypeSelected<T>(this IDocumentContext context, Func<SelectedItem, bool> predicate)
    {
        if (context == null)
        {
            throw new ArgumentNullException("context");
        }

        var selectedItems = context.SelectionManager.SelectedItems;
        return selectedItems.Any(item => item.IsInstanceOf<T>() && predicate(item));
    }

    /// <summary>
    /// Returns true if a selection of the type is present.
    /// This is the same as calling <see cref="IsTypeSelected{T}(IDocumentContext, Func{SelectedItem, bool})"/> with a predicate that
    /// matches all selections.
    /// </summary>
    public static bool IsTypeSelected<T>(this IDocumentContext context) => context.SelectionManager.SelectedItems.Any(item => item.IsInstanceOf<T>());

    private static IList<T> QuerySelected<T>(object context)
        where T : class, IEntity
    {
        // Items without an ObjectReference are dropped, and only references whose leaf type is
        // assignable to T are kept.
        var references = ((IDocumentContext)context).SelectionManager.SelectedItems.Select(s => s.ObjectReference).WhereNotNull().Where(s => typeof(T).IsAssignableFrom(s.LeafType)).ToList();

        // Pairing by index i relies on FindMany returning the roots in the same order and count as
        // references; leaves that come back null are dropped.
        return ((IDocumentContext)context).Resolver.FindMany<IMetadataProvider>(references).Select((root, i) => (T)references[i].GetLeaf<IMetadataProvider>((Identifyable)root)).WhereNotNull().ToList();
    }
}
