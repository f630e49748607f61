/*
 * Builds a selection list of document entities of one reference kind, read from the document
 * context's query cache, and turns the user's selection into comparison map references keyed by
 * entity id. LoadItems fills AllItems for the current kind filter, sorted by label. Changing the
 * filter through its property invalidates and refreshes the list, and SelectionMode follows the
 * supplied multiple-selection function for that kind. Selection moves both ways by matching entity
 * ids: GetSelectedComparisonMapReferences reads it out, and SelectComparisonMapReferences rebuilds
 * it, which only takes effect once AllItems holds items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

public sealed class SelectComparisonMapReferenceFlyoutViewModel : ItemSelectionFlyoutViewModelBase
{
    private readonly IDocumentContext documentContext;
    /// <summary>
    /// Called with the current kind filter on every read of SelectionMode, so a filter change can
    /// switch the list between single and extended selection.
    /// </summary>
    private readonly Func<ComparisonMapReferenceKind, bool> allowMultipleSelectionFunc;
    private ComparisonMapReferenceKind comparisonMapReferenceFilter;
    /// <summary>
    /// The SelectedItems setter replaces this collection outright and may set it to null, which
    /// GetSelectedComparisonMapReferences checks for.
    /// </summary>
    private Caliburn.Micro.BindableCollection<object> selectedItems;

    public SelectComparisonMapReferenceFlyoutViewModel(IDocumentContext documentContext, ComparisonMapReferenceKind comparisonMapReferenceFilter, Func<ComparisonMapReferenceKind, bool> allowMultipleSelectionFunc)
    {
        selectedItems = new Caliburn.Micro.BindableCollection<object>();
        this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
        this.comparisonMapReferenceFilter = comparisonMapReferenceFilter;
        this.allowMultipleSelectionFunc = allowMultipleSelectionFunc;
    }

    public ComparisonMapReferenceKind ComparisonMapReferenceKindFilter
    {
        get
        {
            return this.comparisonMapReferenceFilter;
        }
        set
        {
            // Setting the same kind again returns early, so the item list is not rebuilt.
            if (this.comparisonMapReferenceFilter == value)
            {
                return;
            }

            this.comparisonMapReferenceFilter = value;
            // Invalidating lets LoadItems rebuild the list for the new kind; Refresh then raises
            // change notifications for all properties, which also updates SelectionMode.
            this.InvalidateItems();
            this.Refresh();
        }
    }

    public Caliburn.Micro.BindableCollection<object> SelectedItems
    {
        get
        {
            return this.selectedItems;
        }
        set
        {
            this.selectedItems = value;
            this.NotifyOfPropertyChange(nameof(SelectedItems));
        }
    }

    public SelectionMode SelectionMode
    {
        get
        {
            if (this.allowMultipleSelectionFunc(this.ComparisonMapReferenceKindFilter))
            {
                return SelectionMode.Extended;
            }

            return SelectionMode.Single;
        }
    }

    public void ClearFilter()
    {
        // Writes the field directly instead of going through ComparisonMapReferenceKindFilter, so
        // no invalidation or refresh happens here; with None, LoadItems yields an empty list.
        this.comparisonMapReferenceFilter = ComparisonMapReferenceKind.None;
    }

    public IEnumerable<IComparisonMapReference> GetSelectedComparisonMapReferences()
    {
        var comparisonMapReferences = new List<IComparisonMapReference>();

        if (this.selectedItems is not null)
        {
            // Entries that are not FlyoutTreeItem instances are ignored.
            foreach (var flyoutTreeItem in this.selectedItems.OfType<FlyoutTreeItem>())
            {
                var metadataProvider = flyoutTreeItem.Entity;
                var metadataProviderKey = metadataProvider?.IdNoThrow();

                // An item whose entity is null or has an empty id yields no reference.
                if (string.IsNullOrEmpty(metadataProviderKey) == false)
                {
                    // The kind comes from the entity's runtime type, not from the current filter;
                    // a Scan entity with id "S1" gives EntityKey "S1" and ReferenceKind Scan.
                    comparisonMapReferences.Add(new ComparisonMapReference
                    {
                        EntityKey = metadataProviderKey,
                        ReferenceKind = ToComparisonMapReferenceKind(metadataProvider)
                    });
                }
            }
        }

        return comparisonMapReferences;
    }

    public void OnCancel(object o)
    {
    }

    public void OnOk(object o)
    {
    }

    public void SelectComparisonMapReferences(IEnumerable<IComparisonMapReference>? comparisonMapReferences)
    {
        if (comparisonMapReferences is null)
        {
            return;
        }

        // Both early returns happen before Clear, so the existing selection stays as it is when
        // there are no references or no loaded items.
        if (this.AllItems is null || this.AllItems.Count == 0)
        {
            return;
        }

        // Null and empty keys are dropped and duplicates collapse in the set; keys {"A", "B"}
        // against items with ids A and C select only A, and B is ignored.
        var entityKeys = comparisonMapReferences
            .Select(cmr => cmr.EntityKey)
            .WhereNotNullOrEmpty()
            .ToHashSet();

        using var append = new BindableCollectionAppender<object>(this.selectedItems);

        // The selection is emptied first and then rebuilt in the order of AllItems, not in the
        // order of the incoming references.
        append.Clear();

        foreach (var item in this.AllItems)
        {
            if (item.Entity is null)
            {
                continue;
            }

            var itemKey = item.Entity.IdNoThrow();

            if (entityKeys.Contains(itemKey))
            {
                append.Add(item);
            }
        }
    }

    protected override void LoadItems()
    {
        // With None or any kind not listed below, the switch adds nothing and AllItems ends up
        // empty.
        var comparisonMapReferenceKind = this.comparisonMapReferenceFilter;
        var entities = new List<IEntity>();

        switch (comparisonMapReferenceKind)
        {
            case ComparisonMapReferenceKind.Scan:
                entities.AddRange(this.documentContext.QueryCache.Scans);
                break;
            case ComparisonMapReferenceKind.ScanGroup:
                entities.AddRange(this.documentContext.QueryCache.ScanGroups);
                break;
            case ComparisonMapReferenceKind.TechnicalPoint:
                entities.AddRange(this.documentContext.QueryCache.LibraryTechnicalPoints);
                break;
            case ComparisonMapReferenceKind.Line:
                // Only library lines whose shape is a closed curve are offered; open curves and
                // lines with other shapes are left out.
                entities.AddRange(this.documentContext.QueryCache.LibraryLines.Where(l => l.Shape is Alrinor.Sprout.Geometry.Contracts.ICurve curve && curve.IsClosed));
                break;
            case ComparisonMapReferenceKind.IfcModel:
                entities.AddRange(this.documentContext.QueryCache.IfcModels);
                break;
            case ComparisonMapReferenceKind.Area:
                entities.AddRange(this.documentContext.QueryCache.LibraryAreas);
                break;
            case ComparisonMapReferenceKind.Surface:
                entities.AddRange(this.documentContext.QueryCache.LibrarySurfaces);
                break;
            default:
                break;
        }

        // The natural comparer orders labels such as "Item 2" before "Item 10".
        var allItems = entities
            .Select(e => new FlyoutTreeItem(e))
            .OrderBy(f => f.Label, NaturalStringComparer.DefaultInstance)
            .ToList();

        this.AllItems = allItems;
    }

    /// <summary>
    /// The checks run in order and the first type that matches wins; null or an unrecognized type
    /// gives None.
    /// </summary>
    private static ComparisonMapReferenceKind ToComparisonMapReferenceKind(object? metadataProvider)
    {
        if (metadataProvider is Dom.TechnicalPoint)
        {
            return ComparisonMapReferenceKind.TechnicalPoint;
        }
        else if (metadataProvider is Surface)
        {
            return ComparisonMapReferenceKind.Surface;
        }
        else if (metadataProvider is Scan)
        {
            return ComparisonMapReferenceKind.Scan;
        }
        else if (metadataProvider is ScanGroup)
        {
            return ComparisonMapReferenceKind.ScanGroup;
        }
        else if (metadataProvider is Dom.Bim.IfcModel)
        {
            return ComparisonMapReferenceKind.IfcModel;
        }
        else if (metadataProvider is Area)
        {
            return ComparisonMapReferenceKind.Area;
        }
        else if (metadataProvider is Line)
        {
            return ComparisonMapReferenceKind.Line;
        }
        else
        {
            return ComparisonMapReferenceKind.None;
        }
    }
}
