using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace;
namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        #region Methods
        private IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IEnumerable<CrossSectSurf> crossSectSurfCollection, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            // Uses identity comparison, so two distinct entries with equal field values are still
            // tracked separately.
            HashSet<CrossSectSurf> ignoredCrossSectSurf = null;
            List<ICrossSectionComponent> items = new List<ICrossSectionComponent>();
            Dictionary<string, DesignCrossSection> selectedCrossSections = new Dictionary<string, DesignCrossSection>();
            Dictionary<string, IdentitySet<CrossSectSurf>> availableCrossSections = new Dictionary<string, IdentitySet<CrossSectSurf>>();
            ignoredCrossSectSurf = new IdentitySet<CrossSectSurf>();
            foreach (var crossSectSurf in crossSectSurfCollection)
            {
                // Skip if the cross section is an invalid.
                if (string.IsNullOrEmpty(crossSectSurf?.name) ||
                    (null == crossSectSurf.PntList2D || crossSectSurf.PntList2D.Length == 0))
                {
                    continue;
                }

                // Existing-ground sections are not part of the design and are left out of the
                // import.
                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                {
                    continue;
                }

                // Sections sharing a name are grouped; a later entry with a Feature prunes
                // non-matching earlier entries under the same name.
                var item = availableCrossSections.GetOrAdd(crossSectSurf.name, delegate { return new IdentitySet<CrossSectSurf>(); });

                if (crossSectSurf.Feature != null)
                {
                    // Move the cross sections whose definition (element CrossSectSurf/Feature/Feature1 with Class.Name as definition name) does not match
                    // from the available list to the ignored list
#if OTHER_DOMAIN_VERSION
                    var nonMatchingCrossSections = item.Where(e => e.Feature?.FirstOrDefault(x => x.Class.Name.Equals(crossSectSurf.Feature.FirstOrDefault().Class.Name))?.Feature1?.ToDictionary(f => f.Feature1key, f => f.Value) == null).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                    item.RemoveRange(nonMatchingCrossSections);
#endif
#if OTHER_DOMAIN_VERSION
                    ignoredCrossSectSurf.AddRange(nonMatchingCrossSections);
#endif
                }

                item.Add(crossSectSurf);
            }

            // Process the design cross section for having spoil and side slopes in cross section definitions (by having a unique design definition)
            foreach (var crossSectSurf in from item in crossSectSurfCollection where !ignoredCrossSectSurf.Contains(item) select item)
            {
                // Skip if the cross section is an invalid.
                if (string.IsNullOrEmpty(crossSectSurf?.name) ||
                    (null == crossSectSurf.PntList2D || crossSectSurf.PntList2D.Length == 0))
                {
                    continue;
                }

                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                {
                    continue;
                }

                // Get the Class.Name (cross section/design/.... definition name)
#if OTHER_DOMAIN_VERSION
                var featureClassProperty = crossSectSurf.Feature?.FirstOrDefault(e => e.Class.Name.Equals(LandXmlConstants.IgnoreLandXmlFeatueClassName, StringComparison.OrdinalIgnoreCase))?.Feature1?.ToDictionary(f => f.Feature1key, f => f.Value);
#endif
#if OTHER_DOMAIN_VERSION
                if (featureClassProperty != null)
                {
                    crossSectionDetails.Add(CreateCrossSectionDetail(crossSectSurf.name, featureClassProperty));
                }
#endif

                string featureClassPropertyValue = null;
                if (crossSectSurf.Feature != null)
                {
                    // A Feature carrying Feature1 supplies the code value directly; only when none
                    // does are matching properties of the first Feature read instead.
                    featureClassPropertyValue = crossSectSurf.Feature.FirstOrDefault(e => e.Feature1 != null)?.Value;
                    if (featureClassPropertyValue == null)
                    {
#if OTHER_DOMAIN_VERSION
                        List<string> featurePropertyValue = crossSectSurf.Feature.FirstOrDefault()?.Property?.Where(f => f.Name.Contains(Alrinor.Sprout.Data.LandXml.Import._63C1py58S0lofDgyt.HKwLMx9vX9(22410))).Select(g => g.Value).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                        if (featurePropertyValue != null)
                        {
                            // One matching property is used as-is; several are joined into one
                            // string, and an empty match list gives an empty string rather than
                            // null.
#if OTHER_DOMAIN_VERSION
                            featureClassPropertyValue = featurePropertyValue.Count == 1 ? featurePropertyValue[0] : string.Join(Alrinor.Sprout.Data.LandXml.Import._63C1py58S0lofDgyt.nlJ90u9vX9(14785), featurePropertyValue);
#endif
                        }
#endif
                    }
                }

                // All surfaces with the same name become details of one design cross section.
                var selectedCrossSection = selectedCrossSections.GetOrAdd(crossSectSurf.name, delegate { return new DesignCrossSection(); });
                var detail = new DesignCrossSectionDetail();
                // Only the first 2D point list of the section is used.
                foreach (CrossSectionConstructionPoint point in CreateCrossSectionConstructionPoints(crossSectSurf.PntList2D.FirstOrDefault(), featureClassPropertyValue))
                {
                    detail.TryAdd(point);
                }

                selectedCrossSection.TryAdd(detail);
            }

            // NaN is passed here while the design surface overload passes 0.0.
            items.AddRange(CreateCrossSectionComponents(selectedCrossSections, double.NaN));

            return items;
        }

        /// <summary>
        /// Builds design cross sections from DesignCrossSectSurf entries, grouping details by name,
        /// or by material when the name is empty.
        /// </summary>
        private IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IEnumerable<DesignCrossSectSurf> designCrossSectSurfCollection)
        {
            List<ICrossSectionComponent> items = new List<ICrossSectionComponent>();
            Dictionary<string, DesignCrossSection> selectedCrossSections = new Dictionary<string, DesignCrossSection>();
            foreach (var designCrossSectSurf in designCrossSectSurfCollection.Where(e => e.CrossSectPnt != null))
            {
                string name = !string.IsNullOrEmpty(designCrossSectSurf.name) ? designCrossSectSurf.name : designCrossSectSurf.material;
                if (string.IsNullOrEmpty(name))
                {
                    continue;
                }

                var item = selectedCrossSections.GetOrAdd(name, delegate { return new DesignCrossSection(); });
                var detail = new DesignCrossSectionDetail();
                // IsClosed is set only when the file states it, so the detail's default stays
                // otherwise.
                if (designCrossSectSurf.closedAreaSpecified)
                {
                    detail.IsClosed = designCrossSectSurf.closedArea;
                }

                // Points lacking either coordinate are skipped.
                foreach (var crossSectionSurface in designCrossSectSurf.CrossSectPnt.Where(e => e.x != null && e.y != null))
                {
                    // The helper returns null for a point with no text; TryAdd receives that null.
                    detail.TryAdd(CreateCrossSectionConstructionPoint(crossSectionSurface));
                }

                item.TryAdd(detail);
            }

            items.AddRange(CreateCrossSectionComponents(selectedCrossSections, 0.0));
            return items;
        }

        private CrossSectionConstructionPoint CreateCrossSectionConstructionPoint(PointType crossSectPnt)
        {
            // A point with no text has no coordinates to read, so no construction point is made.
            if (crossSectPnt == null || string.IsNullOrEmpty(crossSectPnt.Text))
            {
                return null;
            }

            // The name is preferred as the point identifier, with the id as fallback.
            return CreateCrossSectionConstructionPoint(!string.IsNullOrEmpty(crossSectPnt.name) ? crossSectPnt.name : crossSectPnt.id, crossSectPnt.desc, crossSectPnt.Text);
        }

        private List<CrossSectionGroup> CreateCrossSectionGroups(IEnumerable<CrossSects> crossSectsCollection, IAlignment alignment)
        {
            var groups = new List<CrossSectionGroup>();
            foreach (CrossSects crossSects in crossSectsCollection)
            {
                List<CrossSection> crossSections = CreateCrossSections(crossSects, alignment);
                // Groups whose cross sections produce nothing are left out rather than added
                // empty.
                if (crossSections == null || crossSections.Count <= 0)
                {
                    continue;
                }

                CrossSectionGroup crossSectionGroup = new CrossSectionGroup
                {
                    Name = crossSects.name,
                    Description = crossSects.desc,
                };

                crossSectionGroup.CrossSections.AddRange(crossSections);
                groups.Add(crossSectionGroup);
            }

            return groups;
        }

        private List<CrossSection> CreateCrossSections(CrossSects crossSects, IAlignment alignment)
        {
            if (crossSects.CrossSect == null || crossSects.CrossSect.Length == 0)
            {
                return null;
            }

            // The horizontal alignment is partitioned once and shared by every cross section in
            // the group.
            List<Pair<double, IHorizontalAlignment>> pairs = alignment.Horizontal.Partition().ToList();
            CrossSection previousCrossSection = null;
            List<CrossSection> currentSections = new List<CrossSection>();
            foreach (var crossSection in crossSects.CrossSect)
            {
                List<CrossSectionDetail> details = new List<CrossSectionDetail>();
                var currentCrossSection = CreateCrossSection(crossSection, alignment, pairs, details);
                if (currentCrossSection != null)
                {
                    currentSections.Add(currentCrossSection);
                    // Points are linked to the previous section only when both exist; for the
                    // first section the previous one is null.
                    CreateCrossSectionPointConnections(details, currentCrossSection, previousCrossSection);
                }

                // This is assigned even when creation failed, so a section after a failed one is
                // not linked back across the gap.
                previousCrossSection = currentCrossSection;
            }

            return currentSections;
        }
        #endregion
    }
}
