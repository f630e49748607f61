using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Operations.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    internal sealed partial class CrossSectionProducer
    {
        private readonly CrossSectionMediator crossSectionMediator;

        private readonly string defaultCrossSectionTemplateName;

        private readonly InfrastructureManagerContext infrastructureManagerContext;

        /// <summary>
        /// This routine identifies the side of the alignment and the order of each cross section component template.
        /// 
        /// The templates are grouped by material into design cross section objects, 
        /// which contain design cross section details; each design cross section detail represents one component. 
        /// 
        /// Defining three variables (i.e., center = 0, left = 1, right = 2), which are indexed by designCrossSectionDetail.Side, this method counts 
        /// the centermost, left, and right components, respectively.
        /// 
        /// The tuple, Tuple&lt;SideOfAlignment, int&gt;, returned by this method contains the identity (center = 0, left = 1, and right = 2) 
        /// and the order of each of the components, where the first component has order 0, the second 1, etc.
        /// </summary>
        /// <param name="crossSectionComponentTemplates">The cross section templates.</param>
        internal static IDictionary<ICrossSectionComponentTemplate, Tuple<SideOfAlignment, int>> IdentifyPosition(IList<ICrossSectionComponentTemplate> crossSectionComponentTemplates)
        {
            // Keys are compared by reference, so two equal but distinct templates each get their
            // own entry.
            var dictionary = new Dictionary<ICrossSectionComponentTemplate, Tuple<SideOfAlignment, int>>(Utility.Comparer.IdentityComparer<ICrossSectionComponentTemplate>.Instance);
            var materialDesignCrossSectionMap = new Dictionary<string, DesignCrossSection>();
            var designCrossSectionCrossSectionDetailMap = new IdentityDictionary<DesignCrossSection, List<DesignCrossSectionDetail>>();

            foreach (var crossSectionComponentTemplate in crossSectionComponentTemplates)
            {
                // One design cross section per material; templates sharing a material are counted
                // together, and each side of a material starts its order at 0.
                var designCrossSection = materialDesignCrossSectionMap.GetOrAdd(crossSectionComponentTemplate.Material ?? string.Empty, material => new DesignCrossSection());
                var designCrossSectionDetail = new DesignCrossSectionDetail {Id = crossSectionComponentTemplate.Id};

                foreach (var p in crossSectionComponentTemplate.Points)
                {
                    designCrossSectionDetail.TryAdd(p);
                }

                // A detail that the design cross section does not take is kept in a separate list,
                // which is read only when the cross section ends up with no details of its own.
                if (!designCrossSection.TryAdd(designCrossSectionDetail))
                {
                    designCrossSectionCrossSectionDetailMap.GetOrAdd(designCrossSection, material => new List<DesignCrossSectionDetail>())?.Add(designCrossSectionDetail);
                }
            }

            // Sides are kept only if some material holds more than one detail or a detail is
            // closed by position; otherwise every component is reported as centered, though its
            // position still counts within its own side.
            var isClosedByPosition = materialDesignCrossSectionMap.Any(kv => kv.Value != null && (kv.Value.DesignCrossSectionDetails.Count > 1 ? true : kv.Value.DesignCrossSectionDetails.Any(d => d.IsClosedByPosition)));
            foreach (var kv in materialDesignCrossSectionMap)
            {
                // Components with a null or empty material get no entry in the result, so they
                // produce no cross-section component.
                if (!string.IsNullOrEmpty(kv.Key))
                {
                    var right = 0;
                    var left = 0;
                    var center = 0;

                    List<DesignCrossSectionDetail> list = kv.Value.DesignCrossSectionDetails;
                    // The own details take precedence; the rejected ones are used only as a
                    // fallback, so a material never mixes both lists.
                    if (list.Count > 0 || designCrossSectionCrossSectionDetailMap.TryGetValue(kv.Value, out list))
                    {
                        for (var i = 0; i < list.Count; ++i)
                        {
                            var designCrossSectionDetail = list[i];
                            // The post-increment yields the count before this detail, so the first
                            // component on a side gets order 0, the second 1, and so on; any side
                            // other than left or right counts as center.
                            var position = designCrossSectionDetail.Side switch
                            {
                                SideOfAlignment.Left => left++,
                                SideOfAlignment.Right => right++,
                                _ => center++,
                            };

                            // The counter was advanced before the match was known; when no
                            // template has this Id the matching decrement below takes the slot
                            // back, so the next component on the same side reuses the position and
                            // orders stay gapless.
                            var crossSectionComponentTemplate = crossSectionComponentTemplates.FirstOrDefault(t => t.IsIdentical(designCrossSectionDetail.Id));
                            if (crossSectionComponentTemplate == null)
                            {
                                switch (designCrossSectionDetail.Side)
                                {
                                    case SideOfAlignment.Left:
                                        left--;
                                        break;
                                    case SideOfAlignment.Right:
                                        right--;
                                        break;
                                    default:
                                        center--;
                                        break;
                                }

                                continue;
                            }

                            // TryAdd keeps the first entry, so a template matched by several
                            // details keeps the position of the first one.
                            dictionary?.TryAdd(
                                crossSectionComponentTemplate,
                                new Tuple<SideOfAlignment, int>(
                                    isClosedByPosition ? designCrossSectionDetail.Side : SideOfAlignment.Center,
                                    position));
                        }
                    }
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Components are produced in the order of the position dictionary, not the input list, and
        /// the sequence is lazy: road elements are looked up or created only as it is enumerated.
        /// </summary>
        internal IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IList<ICrossSectionComponentTemplate> crossSectionComponentTemplates, Func<string, IRoadElement> createDefaultRoadElement)
            => IdentifyPosition(crossSectionComponentTemplates).Select(kv => 
                CreateCrossSectionComponent(createDefaultRoadElement, kv.Key, kv.Value.Item1, kv.Value.Item2));

        internal ICrossSectionTemplate CreateCrossSectionTemplate(ICrossSection crossSection)
        {
            // The newest template, by DateTime, supplies the base name that the next numbered name
            // is derived from.
            var crossSectionTemplate = infrastructureManagerContext == null
                ? null
                : ((DocumentContext.DocumentContext) infrastructureManagerContext.ProjectDocumentContext).QueryCache.CrossSectionTemplates.OrderByDescending(t => t.DateTime).FirstOrDefault();

            // Existing names are compared ignoring case, so the new name never differs from an
            // existing one by case alone.
            var names = infrastructureManagerContext == null
                ? new HashSet<string>()
                : new HashSet<string>(((DocumentContext.DocumentContext) infrastructureManagerContext.ProjectDocumentContext).QueryCache.CrossSectionTemplates.Select(r => r.Name), StringComparer.OrdinalIgnoreCase);

            var newCrossSectionTemplate = new CrossSectionTemplate
            {
                Name = NumberedNameBuilder.GetNextName(crossSectionTemplate?.Name, names, defaultCrossSectionTemplateName),
                DataSource = DataSource.UserEntered,
                DateTime = DateTime.Now
            };

            if (crossSection != null)
            {
                // Components without a template are skipped; each copied template gets a new Id so
                // the new template shares no identity with the source.
                foreach (var crossSectionComponent in crossSection.Components.Where(c => c.Template != null))
                {
                    var designedCrossSectionComponentTemplate = crossSectionMediator.GetSharedCrossSectionComponentTemplate(crossSectionComponent) as CrossSectionComponentTemplate;
                    if (designedCrossSectionComponentTemplate != null)
                    {
                        newCrossSectionTemplate.Components.Add(CrossSectionComponentTemplate.CloneFromWithNewId(designedCrossSectionComponentTemplate));
                    }
                }
            }

            return newCrossSectionTemplate;
        }

        internal void ExecuteCreateCrossSectionTemplate(ICrossSection crossSection)
        {
            // When the command cannot be created nothing happens and no template is built.
#if OTHER_DOMAIN_VERSION
            var command = ApplicationCommand.Create(CrossSectionMediator.CreateCrossSectionTemplateCommandId, false);
            if (command == null)
            {
                return;
            }
#endif

#if OTHER_DOMAIN_VERSION
            command.Execute(new CrossSectionTemplateParameters(
                (Windows.Components.Contracts.IDocumentContext) infrastructureManagerContext.ProjectDocumentContext, 
                ObjectProvider<IRoad>.TryCreate(infrastructureManagerContext.OldEntity as Road),
                ObjectProvider<ICrossSectionTemplate>.TryCreate(CreateCrossSectionTemplate(crossSection))));
#endif
        }

        internal void ExecuteUpdateCrossSectionTemplate(ICrossSection crossSection)
        {
            // The modify operation goes into the history only when the mediator reports an update,
            // so a failed update leaves no undo entry.
            if (crossSection != null && crossSectionMediator.TryUpdateCrossSectionTemplate(crossSection, out var oldEntity, out var newEntity))
            {
                ((DocumentContext.DocumentContext) infrastructureManagerContext.ProjectDocumentContext).Catalog.History.Do(Operation.Factory.NewModifyOperation((IEntity) oldEntity, (IEntity) newEntity));
            }
        }

        /// <summary>
        /// This routine takes the template of the cross section component, or creates one from the geometry when the component has none.
        /// A copy of the template is assigned to the component and the template is registered with the cross section mediator.
        /// </summary>
        /// <param name="pointAlong">The point along.</param>
        /// <param name="tangentPointAlong">The tangent point along.</param>
        /// <param name="crossSectionComponent">The cross section component.</param>
        /// <param name="verticalOffset">Vertical Offset</param>
        /// <param name="crossSectionComponentTemplate">The cross section component template.</param>
        internal bool TryCreateAndAssignCrossSectionComponentTemplate(IPoint3 pointAlong, Vector3D tangentPointAlong, ICrossSectionComponent crossSectionComponent, double verticalOffset, out ICrossSectionComponentTemplate crossSectionComponentTemplate)
        {
            if (crossSectionComponent == null)
            {
                crossSectionComponentTemplate = null;
                return false;
            }

            crossSectionComponentTemplate = crossSectionComponent.Template;
            if (crossSectionComponentTemplate != null)
            {
                // The component receives a copy while the mediator is handed the original
                // instance, so later edits to the component's template do not reach the registered
                // one.
                crossSectionComponent.Template = new CrossSectionComponentTemplate((CrossSectionComponentTemplate) crossSectionComponentTemplate);
                crossSectionMediator.AddCrossSectionComponentTemplate(crossSectionComponent, crossSectionComponentTemplate);
            }
            else
            {
                // With no template on the component, one is built from the geometry at this point,
                // tangent and vertical offset; a null result leaves the component untouched and
                // reports failure.
                crossSectionComponentTemplate = InfrastructureBuilder.CreateCrossSectionComponentTemplate(pointAlong, tangentPointAlong, crossSectionComponent, verticalOffset);
                if (crossSectionComponentTemplate == null)
                {
                    return false;
                }

                crossSectionComponent.Template = new CrossSectionComponentTemplate((CrossSectionComponentTemplate) crossSectionComponentTemplate);
                // A recreated template with no points is assigned but never registered with the
                // mediator.
                if (crossSectionComponent.Template.Points.Count > 0)
                {
                    crossSectionMediator.AddRecreatedCrossSectionComponentTemplate(crossSectionComponent, crossSectionComponentTemplate);
                }
            }

            // The out value is the copy now held by the component, not the template registered
            // with the mediator.
            crossSectionComponentTemplate = crossSectionComponent.Template;
            return true;
        }

        private ICrossSectionComponent CreateCrossSectionComponent(Func<string, IRoadElement> createDefaultRoadElement, ICrossSectionComponentTemplate crossSectionComponentTemplate, SideOfAlignment side, int sidePosition)
        {
            // Road elements are shared per material: the first component of a material creates and
            // registers one, and later components of that material reuse it.
            if (!crossSectionMediator.TryGetEligibleRoadElement(crossSectionComponentTemplate.Material, out var roadElement))
            {
                roadElement = createDefaultRoadElement.Invoke(crossSectionComponentTemplate.Material);
                crossSectionMediator.AddEligibleRoadElement(crossSectionComponentTemplate.Material, roadElement);
            }

            return new CrossSectionComponent
            {
                Template = crossSectionComponentTemplate,
                RoadElement = roadElement,
                Side = side,
                SidePosition = sidePosition
            };
        }
    }
}
