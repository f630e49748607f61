/*
 * Lists the document's features, optionally narrowed by a predicate, sorted by their label in the
 * document's current perspective. LoadItems also selects the first item, and SelectedFeature reads
 * that selection back as a feature. Replacing the filter invalidates the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;

public sealed class SelectFeatureFlyoutViewModel : ItemSelectionFlyoutViewModelBase
{
    private readonly IDocumentContext documentContext;
    /// <summary>
    /// When null, every feature from the query cache is listed.
    /// </summary>
    private Func<IFeature, bool> featureFilter;

    public SelectFeatureFlyoutViewModel(IDocumentContext documentContext)
        : this(documentContext, null)
    {
    }

    public SelectFeatureFlyoutViewModel(IDocumentContext documentContext, Func<IFeature, bool> featureFilter)
    {
        this.documentContext = documentContext ?? throw new ArgumentNullException(nameof(documentContext));
        // Goes through the property, so a non-null filter invalidates the items while the object
        // is being built.
        this.FeatureFilter = featureFilter;
    }

    public IDocumentContext DocumentContext
    {
        get { return this.documentContext; }
    }

    public Func<IFeature, bool> FeatureFilter
    {
        get { return this.featureFilter; }
        set
        {
            // Only the same delegate instance counts as unchanged; an equivalent but new delegate
            // still triggers invalidation.
            if (ReferenceEquals(this.featureFilter, value))
            {
                return;
            }

            this.featureFilter = value;
            this.InvalidateItems();
        }
    }

    public IFeature SelectedFeature
    {
        get
        {
            return this.SelectedItem?.Entity as IFeature;
        }
    }

    public void ClearFilter()
    {
        this.FeatureFilter = null;
    }

    public void OnCancel(object o)
    {
    }

    public void OnOk(object o)
    {
    }

    protected override void LoadItems()
    {
        var items = new List<FlyoutTreeItem>();

        var features = this.documentContext
            .QueryCache
            .Features
            .ToList();

        if (this.FeatureFilter is not null)
        {
            // VisibilityFilter only passes each feature on to the current predicate.
            features = features.Where(this.VisibilityFilter).ToList();
        }

        // Labels are taken for the document's current perspective, so the order can change when
        // the perspective does.
        var orderedFeatures = features
            .OrderBy(f => f.Representation(this.documentContext.Perspective).Label, NaturalStringComparer.DefaultInstance);

        foreach (var feature in orderedFeatures)
        {
            items.Add(new FlyoutTreeItem(feature));
        }

        this.AllItems = items;

        // An empty list leaves SelectedItem untouched.
        if (this.AllItems.Count == 0)
        {
            return;
        }

        // After a reload the first feature in sorted order becomes the selection.
        this.SelectedItem = this.AllItems.FirstOrDefault();
    }

    private bool VisibilityFilter(FeatureEntity f)
    {
        return this.featureFilter(f);
    }
}
