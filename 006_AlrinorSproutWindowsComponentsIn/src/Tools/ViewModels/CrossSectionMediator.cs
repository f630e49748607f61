/*
 * Tracks how the cross sections of one road map to road elements and to component templates during
 * an edit, then writes the results back to the road. Initialize binds a road and alignment and
 * collects the road elements whose alignment components are all derived by cross sections or side
 * slopes. AddUnassignedComponents gives cross sections placeholder components for those elements,
 * and the two Add*Template methods record the templates that components started with.
 * GetSharedCrossSectionComponentTemplate decides which template instance a component should use.
 * Prepare commits the changes to the road and empties the per-edit maps, while the
 * cross-section-template methods find the project template a cross section is based on and rebuild
 * it.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Cache;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.DocumentContext;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels;

internal sealed class CrossSectionMediator
{
    #region Fields

    /// <summary>
    /// Road elements that may receive placeholder components, keyed by name (or by road name for a
    /// default element); the Dictionary default comparer makes lookups case-sensitive.
    /// </summary>
    private readonly IDictionary<string, IRoadElement> eligibleRoadElements;
    private readonly InfrastructureManagerContext infrastructureManagerContext;
    /// <summary>
    /// Components whose templates were recorded as recreated; each entry is consumed by
    /// GetSharedCrossSectionComponentTemplate, and any left over are handled by Prepare.
    /// </summary>
    private readonly IdentityDictionary<
        ICrossSectionComponent,
        ICrossSectionComponentTemplate> recreatedTemplateCrossSectionComponents;

    /// <summary>
    /// Shared template instance recorded per component, used so that components with equal
    /// templates end up referencing one object.
    /// </summary>
    private readonly IdentityDictionary<
        ICrossSectionComponent,
        ICrossSectionComponentTemplate> templateCrossSectionComponents;

    /// <summary>
    /// Placeholder components added by AddUnassignedComponents, grouped by cross section, so
    /// Prepare can tell them apart from real ones.
    /// </summary>
    private readonly IdentityDictionary<
        ICrossSection,
        IdentitySet<
            ICrossSectionComponent>> virtualCrossSectionComponents;

    /// <summary>
    /// Set by Initialize and only checked for null here, in IsAssignableCrossSectionTemplate.
    /// </summary>
    private IAlignment alignment;
    private IRoad road;

    #endregion //Fields

    #region Constructors

    internal CrossSectionMediator(InfrastructureManagerContext infrastructureManagerContext)
    {
        this.eligibleRoadElements =
            new Dictionary<string, IRoadElement>();

        this.recreatedTemplateCrossSectionComponents =
            new IdentityDictionary<
                ICrossSectionComponent,
                ICrossSectionComponentTemplate>();

        this.templateCrossSectionComponents =
            new IdentityDictionary<
                ICrossSectionComponent,
                ICrossSectionComponentTemplate>();

        this.virtualCrossSectionComponents =
            new IdentityDictionary<
                ICrossSection,
                IdentitySet<
                        ICrossSectionComponent>>();

        this.infrastructureManagerContext = infrastructureManagerContext;
    }

    #endregion //Constructors

    #region Methods

    /// <summary>
    /// Null arguments are ignored rather than recorded.
    /// </summary>
    internal void AddCrossSectionComponentTemplate(
        ICrossSectionComponent crossSectionComponent,
        ICrossSectionComponentTemplate crossSectionComponentTemplate)
    {
        if (crossSectionComponent == null)
        {
            return;
        }

        if (crossSectionComponentTemplate == null)
        {
            return;
        }

        this.templateCrossSectionComponents.Add(
            crossSectionComponent,
            crossSectionComponentTemplate);
    }

    internal void AddEligibleRoadElement(
        string material,
        IRoadElement roadelement)
    {
        // Dictionary.Add throws if an element is already registered under the same key.
        this.eligibleRoadElements.Add(
            material,
            roadelement);
    }

    internal void AddRecreatedCrossSectionComponentTemplate(
        ICrossSectionComponent crossSectionComponent,
        ICrossSectionComponentTemplate crossSectionComponentTemplate)
    {
        if (crossSectionComponent == null)
        {
            return;
        }

        if (crossSectionComponentTemplate == null)
        {
            return;
        }

        this.recreatedTemplateCrossSectionComponents.Add(
            crossSectionComponent,
            crossSectionComponentTemplate);
    }

    /// <summary>
    /// Adds one placeholder component for each eligible road element that the cross section does
    /// not yet reference. Example: eligible A, B, C and existing components referencing A give new
    /// components for B and C.
    /// </summary>
    internal void AddUnassignedComponents(
        ICrossSection crossSection,
        Func<string, IRoadElement> createDefaultRoadElement)
    {
        var unassignedElements =
            new IdentitySet<IRoadElement>(
                this.eligibleRoadElements.Values);

        // Elements are removed by identity, so a different object with the same name still counts
        // as unassigned.
        foreach (var component
            in crossSection.Components.Where(c => c.RoadElement != null))
        {
            if (unassignedElements.Count == 0)
            {
                break;
            }

            unassignedElements.Remove(
                component.RoadElement);
        }

        // An empty cross section with no eligible elements gets a default element named after the
        // road. The Add cannot collide here, because nothing was removed from the set, so the
        // dictionary was already empty. This path needs Initialize to have set a road.
        if (crossSection.Components.Count == 0)
        {
            if (unassignedElements.Count == 0)
            {
                var defaultRoadElement =
                    createDefaultRoadElement(this.road.Name);

                this.AddEligibleRoadElement(
                    this.road.Name,
                    defaultRoadElement);

                unassignedElements.Add(
                    defaultRoadElement);
            }
        }

        if (unassignedElements.Count == 0)
        {
            return;
        }

        var virtualComponents =
            new IdentitySet<ICrossSectionComponent>();

        foreach (var roadElement in unassignedElements)
        {
            var component =
                new CrossSectionComponent
                {
                    RoadElement = roadElement
                };

            crossSection.Components.Add(
                component);

            virtualComponents.Add(
                component);
        }

        this.virtualCrossSectionComponents.TryAdd(
            crossSection,
            virtualComponents);
    }

    /// <summary>
    /// Needs a live perspective and at least one project cross section template that one of the
    /// section's component templates belongs to.
    /// </summary>
    internal bool CanUpdateCrossSectionTemplate(ICrossSection crossSection)
    {
        if (crossSection == null)
        {
            return false;
        }

        if (this.infrastructureManagerContext?.
            ProjectDocumentContext?.
            Perspective == null)
        {
            return false;
        }

        if (this.infrastructureManagerContext.ProjectDocumentContext.
            Perspective.
            IsDisposed)
        {
            return false;
        }

        var context =
            this.infrastructureManagerContext.
                ProjectDocumentContext.
                QueryCache;

        if (context.CrossSectionTemplates.Count == 0)
        {
            return false;
        }

        return GetCrossSectionTemplate(
            crossSection,
            context.CrossSectionTemplates) != null;
    }

    /// <summary>
    /// Leaves eligibleRoadElements, road and alignment untouched; InitializeRoadElements rebuilds
    /// the eligible set separately.
    /// </summary>
    internal void Clear()
    {
        this.templateCrossSectionComponents.Clear();
        this.recreatedTemplateCrossSectionComponents.Clear();
        this.virtualCrossSectionComponents.Clear();
    }

    /// <summary>
    /// Returns the recorded instance when it still compares equal to the component's current
    /// template, and otherwise the component's own template. Example: a component whose template
    /// was edited no longer matches its recorded template, so its own template is returned.
    /// </summary>
    internal ICrossSectionComponentTemplate GetSharedCrossSectionComponentTemplate(
        ICrossSectionComponent crossSectionComponent)
    {
        if (crossSectionComponent?.Template == null)
        {
            return null;
        }

        ICrossSectionComponentTemplate template = null;

        CrossSectionComponentTemplateComparer comparer =
            CrossSectionComponentTemplateComparer.Instance;

        // A recreated entry is used once: it moves into the shared map, keeping the current
        // template if it changed, so later calls take the second branch.
        if (this.recreatedTemplateCrossSectionComponents.TryGetValue(
            crossSectionComponent,
            out template))
        {
            if (!comparer.Equals(
                crossSectionComponent.Template,
                template))
            {
                template = crossSectionComponent.Template;
            }

            this.templateCrossSectionComponents.AddOrUpdate(
                crossSectionComponent,
                template);

            this.recreatedTemplateCrossSectionComponents.Remove(
                crossSectionComponent);

            return template;
        }

        if (this.templateCrossSectionComponents.TryGetValue(
            crossSectionComponent,
            out template))
        {
            if (comparer.Equals(
                crossSectionComponent.Template,
                template))
            {
                return template;
            }
        }

        return crossSectionComponent.Template;
    }

    internal bool HasEligibleRoadElements()
    {
        return eligibleRoadElements.Any();
    }

    internal void Initialize(
        IRoad newRoad,
        IAlignment newAlignment)
    {
        // Clear comes first so that records from a previous road cannot carry over.
        this.Clear();

        this.road = newRoad;
        this.alignment = newAlignment;

        this.InitializeRoadElements();
    }

    /// <summary>
    /// True when the template has no components, or when some named component's material is either
    /// an eligible element or matches no road element at all. Materials that only name non-eligible
    /// road elements are skipped. Example: material "Asphalt" on a road with a non-eligible
    /// "asphalt" element is skipped, because that comparison ignores case.
    /// </summary>
    internal bool IsAssignableCrossSectionTemplate(ICrossSectionTemplate crossSectionTemplate)
    {
        if (this.road == null)
        {
            return false;
        }

        if (this.alignment == null)
        {
            return false;
        }

        using (var enumerator =
            crossSectionTemplate.Components.GetEnumerator())
        {
            if (crossSectionTemplate.Components.Count == 0)
            {
                return true;
            }

            HashSet<string> roadElementNames =
                this.road.RoadElements.Select(r => r.Name).ToHashSet(
                    StringComparer.InvariantCultureIgnoreCase);

            while (enumerator.MoveNext())
            {
                var component =
                    enumerator.Current;

                if (string.IsNullOrEmpty(component.Name))
                {
                    continue;
                }

                if (string.IsNullOrEmpty(component.Material))
                {
                    continue;
                }

                // This lookup is case-sensitive, unlike the roadElementNames check below.
                if (this.eligibleRoadElements.ContainsKey(component.Material))
                {
                    return true;
                }

                if (roadElementNames.Contains(component.Material))
                {
                    continue;
                }

                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Commits the edit and then empties the per-edit maps, so records from one edit are not reused
    /// in the next. Requires a road to be set.
    /// </summary>
    internal void Prepare()
    {
        foreach (var pair
            in this.virtualCrossSectionComponents)
        {
            // Drops only placeholder components that were given a template with no points; real
            // components and placeholders without a template stay.
            pair.Key.Components.RemoveWhere(c =>
                c.Template != null &&
                c.Template.Points.Count == 0 &&
                pair.Value.Contains(c));
        }

        CrossSectionComponentTemplateComparer comparer =
            CrossSectionComponentTemplateComparer.Instance;

        // Entries still here were never resolved by GetSharedCrossSectionComponentTemplate.
        foreach (var pair in
            this.recreatedTemplateCrossSectionComponents)
        {
            var template =
                pair.Key.Template;

            if (template == null)
            {
                continue;
            }

            // An unchanged recreated template is detached from its component.
            if (comparer.Equals(template, pair.Value))
            {
                pair.Key.Template = null;
                continue;
            }

            // A changed template with side-slope points keeps its name and material; any other
            // changed template loses both.
            if (template.Points.Any(p => p.IsSideSlope()))
            {
                continue;
            }

            template.Material = null;
            template.Name = null;
        }

        foreach (var pair in
            this.templateCrossSectionComponents)
        {
            var template =
                pair.Key.Template;

            if (template == null)
            {
                continue;
            }

            // Equal templates are replaced by the recorded instance, so equal components share one
            // object.
            if (!comparer.Equals(template, pair.Value))
            {
                continue;
            }

            pair.Key.Template = pair.Value;
        }

        // Collects road elements referenced by components, including defaults made in
        // AddUnassignedComponents, minus those already on the road. Components without a road
        // element are skipped.
        var newRoadElements =
            new IdentitySet<IRoadElement>(
                this.road.CrossSections
                    .SelectMany(cs => cs.Components)
                    .Select(c => c.RoadElement)
                    .Where(re => re != null));

        newRoadElements.RemoveRange(this.road.RoadElements);

        if (newRoadElements.Count > 0)
        {
            this.road.RoadElements.AddRange(
                newRoadElements);
        }

        Clear();
    }

    internal bool TryGetEligibleRoadElement(
        string material,
        out IRoadElement roadelement)
    {
        // Dictionary.TryGetValue throws on a null material.
        return this.eligibleRoadElements.TryGetValue(
            material,
            out roadelement);
    }

    /// <summary>
    /// Finds the project template the cross section is based on, clones it, and refills the clone's
    /// components from the section. Unlike CanUpdateCrossSectionTemplate, it does not check the
    /// context or perspective first.
    /// </summary>
    internal bool TryUpdateCrossSectionTemplate(
        ICrossSection crossSection,
        out ICrossSectionTemplate oldCrossSectionTemplate,
        out ICrossSectionTemplate newCrossSectionTemplate)
    {
        newCrossSectionTemplate = null;
        oldCrossSectionTemplate = null;

        if (crossSection == null)
        {
            return false;
        }

        var existingCrossSectionTemplates =
            this.infrastructureManagerContext.
            ProjectDocumentContext.
            QueryCache.CrossSectionTemplates;

        if (existingCrossSectionTemplates.Count == 0)
        {
            return false;
        }

        oldCrossSectionTemplate =
            GetCrossSectionTemplate(
                crossSection,
                existingCrossSectionTemplates);

        if (oldCrossSectionTemplate == null)
        {
            return false;
        }

        newCrossSectionTemplate =
            oldCrossSectionTemplate.Clone();

        newCrossSectionTemplate.Components.Clear();

        // Components without a road element or without a template material are left out of the new
        // template.
        foreach (var component in crossSection.Components)
        {
            if (component.RoadElement == null)
            {
                continue;
            }

            if (component.Template?.Material == null)
            {
                continue;
            }

            // The comparison is ordinal and case-sensitive. On a mismatch the component's own
            // template is changed in place to take the road element's name, and then added.
            if (string.Equals(
                    component.RoadElement.Name,
                    component.Template.Material))
            {
                newCrossSectionTemplate.Components.Add(
                    component.Template);
            }
            else
            {
                component.Template.Material =
                    component.RoadElement.Name;

                newCrossSectionTemplate.Components.Add(
                    component.Template);
            }
        }

        return true;
    }

    #endregion //Methods

    #region Support Methods

    /// <summary>
    /// Returns the first project template that has a component identical to a component template's
    /// Id, checked in component order and then template order. Passing a non-ICrossSection throws
    /// at the cast.
    /// </summary>
    private static ICrossSectionTemplate GetCrossSectionTemplate(
        object crossSection,
        ICollectionCacheRule<CrossSectionTemplate> existingCrossSectionTemplates)
    {
        foreach (var component in
            ((ICrossSection)crossSection).Components)
        {
            if (component.Template == null)
            {
                continue;
            }

            var crossSectionTemplateId =
                component.Template.Id;

            foreach (var template in existingCrossSectionTemplates)
            {
                bool isBasedOn =
                    template.Components.Any(csct =>
                        csct.IsIdentical(
                            crossSectionTemplateId));

                if (isBasedOn)
                {
                    return template;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// An element is eligible unless one of its components is an alignment that is derived neither
    /// by cross sections nor by side slope. Elements with no components, or with only non-alignment
    /// features, are eligible.
    /// </summary>
    private void InitializeRoadElements()
    {
        this.eligibleRoadElements.Clear();

        if (this.road == null)
        {
            return;
        }

        foreach (var roadElement in this.road.RoadElements)
        {
            bool isDerivedByCrossSection = true;

            foreach (var component in roadElement.Components)
            {
                var alignment =
                    component.Feature as IAlignment;

                if (alignment == null)
                {
                    continue;
                }

                if (alignment.IsDerivedByCrossSections())
                {
                    continue;
                }

                if (alignment.IsDerivedBySideSlope())
                {
                    continue;
                }

                isDerivedByCrossSection = false;
            }

            if (!isDerivedByCrossSection)
            {
                continue;
            }

            // Entries are keyed by name, so elements with the same name share one entry.
            this.eligibleRoadElements.AddOrUpdate(
                roadElement.Name,
                roadElement);
        }
    }

    #endregion //Support Methods
}
