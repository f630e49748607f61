using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;
using NLog;
using Alignment = Alrinor.Sprout.Data.LandXml.V11.Alignment;
using Feature = Alrinor.Sprout.Data.LandXml.V11.Feature;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///     This class is used to import LandXML 1.1 files.
    /// </summary>
    /// <remarks>
    ///     According to the LandXML 1.1 schema, a LandXML file may contain the following types of objects:
    ///     <para>
    ///         <see cref="Project" />
    ///     </para>
    ///     <para>
    ///         <see cref="Application" />
    ///     </para>
    ///     <para>
    ///         <see cref="Units" />
    ///     </para>
    ///     <para>
    ///         <see cref="Survey" />
    ///     </para>
    ///     <para>
    ///         <see cref="Alignments" />
    ///     </para>
    ///     <para>
    ///         <see cref="Feature" />
    ///     </para>
    ///     <para>
    ///         <see cref="Definition" />
    ///     </para>
    ///     The same types appear in the <see cref="LandXmlFile" /> class. However, classes in the set of <see
    ///     cref="LandXmlFile" /> classes are read directly from a LandXML exchange file and may not directly map to the <see
    ///     cref="LandXmlFile" /> property when the import package maps the data.
    ///     The actual shape of the underlying data in these source files may differ based on application data definitions or
    ///     variations from the underlying
    ///     LandXML schema definition.
    /// </remarks>
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        private void CreateInfrastructure(DataContext context, int totalNumberOfAlignments,
            Alignments landXmlAlignments)
        {
            // An empty or missing alignment list returns before any facility part is created, so
            // nothing is added to FacilityParts.
            if (landXmlAlignments.Alignment == null || landXmlAlignments.Alignment.Length == 0)
            {
                return;
            }

            // Only alignments with horizontal geometry count towards the split decision. For
            // example, 3 alignments where one lacks geometry give a count of 2.
#if OTHER_DOMAIN_VERSION
            var alignmentsCount = landXmlAlignments.Alignment.Count(a => a.HorizAlignment != null);
#endif

            var features = landXmlAlignments.Feature?.Where(feature => feature != null).ToList();
            List<Feature> centerlineFeatures = null;

            if (features != null && features.Count > 0)
            {
                foreach (var feature in features)
                {
                    if (feature.Feature1 == null)
                    {
                        continue;
                    }

                    // The list stays null unless at least one feature has nested features. Null
                    // later selects the road element overload that does not use features.
                    if (centerlineFeatures == null)
                    {
                        centerlineFeatures = new List<Feature>();
                    }

                    centerlineFeatures.AddRange(feature.Feature1);
                }
            }

            var centerlineNames = GetCenterlineDefinition(centerlineFeatures);
            // Alignments are split into separate facility parts only when more than one has
            // horizontal geometry and the collection has no Feature element at all. An empty
            // Feature array still yields a non-null list and keeps everything in one shared part.
#if OTHER_DOMAIN_VERSION
            var createSeparately = alignmentsCount > 1 && features == null;
#endif

#if OTHER_DOMAIN_VERSION
            if (createSeparately)
            {
                // Each alignment with horizontal geometry gets its own facility part, built
                // without centerline names.
#if OTHER_DOMAIN_VERSION
                foreach (var alignment in landXmlAlignments.Alignment.Where(a => a.HorizAlignment != null))
                {
                    CreateInfrastructure(context, totalNumberOfAlignments, alignment);
                }
#endif
            }
#endif

            var facilityPart = CreateFacilityPart(context, landXmlAlignments.name, landXmlAlignments.desc);
            var alignments = new List<IAlignment>();
            var alignmentGroups = new List<IAlignmentGroup>();
            var crossSections = new List<ICrossSection>();
            var crossSectionGroups = new List<ICrossSectionGroup>();
            var auxiliaryAlignmentGroups = new List<IAlignmentGroup>();
            var auxiliaryAlignments = new List<IAlignment>();
            var roadElementGroups = new List<IRoadElementGroup>();

            // After the split, the shared part only takes the alignments without horizontal
            // geometry, so no alignment is imported twice.
#if OTHER_DOMAIN_VERSION
            var remainingAlignments = createSeparately
                ? landXmlAlignments.Alignment.Where(a => a.HorizAlignment == null)
                : landXmlAlignments.Alignment;
#endif

#if OTHER_DOMAIN_VERSION
            foreach (var alignment in remainingAlignments)
            {
                CreateInfrastructureComponents(
                    totalNumberOfAlignments,
                    alignment,
                    centerlineNames,
                    alignments,
                    auxiliaryAlignments,
                    crossSections,
                    crossSectionGroups);
            }
#endif

            // If no alignment or string line was produced, the facility part created above is
            // dropped and never added to FacilityParts.
            if (alignments.Count == 0 && auxiliaryAlignments.Count == 0)
            {
                return;
            }

            // The collection becomes an alignment group only when it has a name and at least one
            // main alignment. String lines never join this group.
            if (!string.IsNullOrEmpty(landXmlAlignments.name) && alignments.Count > 0)
            {
                alignmentGroups.Add(CreateAlignmentGroup(landXmlAlignments.name, landXmlAlignments.desc, alignments));
            }

            List<IAlignment> finalLines;
            List<IAlignment> computationLines;
            List<IRoadElement> roadElements;

            if (centerlineFeatures == null)
            {
                CreateRoadElementComponents(alignments, auxiliaryAlignments, crossSections, out finalLines,
                    out computationLines, out roadElements);
            }
            else
            {
                CreateRoadElementComponents(alignments, auxiliaryAlignments, centerlineFeatures, crossSections,
                    out finalLines, out computationLines, out roadElements);
            }

            // Computation lines are appended after road elements are built, so they are stored as
            // auxiliary alignments but are not inputs to that step.
            if (computationLines != null)
            {
                auxiliaryAlignments.AddRange(computationLines);
            }

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, finalLines, crossSections,
                crossSectionGroups, auxiliaryAlignments, auxiliaryAlignmentGroups, roadElements, roadElementGroups);

            FacilityParts.AddChecked(facilityPart);
            // RoadElements is cleared after each facility part so that elements do not carry over
            // into the next part.
            RoadElements.Clear();
        }

        private void CreateInfrastructure(DataContext context, int totalNumberOfAlignments, Alignment landXmlAlignment)
        {
            var alignments = new List<IAlignment>();
            var crossSections = new List<ICrossSection>();
            var crossSectionGroups = new List<ICrossSectionGroup>();
            var facilityPart = CreateFacilityPart(context, landXmlAlignment.name, landXmlAlignment.desc);
            var alignmentGroups = new List<IAlignmentGroup>();
            var auxiliaryAlignmentGroups = new List<IAlignmentGroup>();
            var auxiliaryAlignments = new List<IAlignment>();
            var roadElementGroups = new List<IRoadElementGroup>();

            // The per-alignment path passes no centerline names, unlike the shared path, which
            // uses names taken from the collection's features.
            CreateInfrastructureComponents(
                totalNumberOfAlignments,
                landXmlAlignment,
                null,
                alignments,
                auxiliaryAlignments,
                crossSections,
                crossSectionGroups);

            if (alignments.Count == 0 && auxiliaryAlignments.Count == 0)
            {
                return;
            }

            CreateRoadElementComponents(alignments, auxiliaryAlignments, crossSections, out var roadAlignment, out var roadComputationLines, out var roadElements);

            if (roadComputationLines != null)
            {
                auxiliaryAlignments.AddRange(roadComputationLines);
            }

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, roadAlignment, crossSections,
                crossSectionGroups, auxiliaryAlignments, auxiliaryAlignmentGroups, roadElements, roadElementGroups);
            FacilityParts.AddChecked(facilityPart);
            RoadElements.Clear();
        }

        private void CreateInfrastructureComponents(
            int totalNumberOfAlignments,
            Alignment landXmlAlignment,
            StringIdSet centerlineNames,
            List<IAlignment> alignments,
            List<IAlignment> stringLines,
            List<ICrossSection> crossSections,
            List<ICrossSectionGroup> crossSectionGroups)
        {
            var landXmlCrossSects = landXmlAlignment.Items.OfType<CrossSects>().Where(crossSects => crossSects != null)
                .ToList();

            // Whether cross sections exist is passed on, so the split into alignments and string
            // lines can take it into account. On failure, nothing from this alignment is added,
            // including its cross sections.
            if (!TryGetAlignmentsAndStringLines(totalNumberOfAlignments, CreateAlignments(landXmlAlignment),
                                                centerlineNames, landXmlCrossSects.Count > 0, out var localAlignments,
                                                out var localStringLines))
            {
                return;
            }

            alignments.AddRange(localAlignments);
            stringLines.AddRange(localStringLines);

            if (landXmlCrossSects.Count > 0)
            {
                // Cross section groups are tied to the centerline found among this alignment's own
                // main alignments, not to the whole collection.
                var localCrossSectionGroups = CreateCrossSectionGroups(landXmlCrossSects, GetCenterline(localAlignments) as IAlignment);

                // A null result skips cross sections only. Alignments and string lines added above
                // stay in the caller's lists.
                if (localCrossSectionGroups == null)
                {
                    return;
                }

                foreach (var localCrossSectionGroup in localCrossSectionGroups)
                {
                    crossSections.AddRange(localCrossSectionGroup.CrossSections);

                    // A single group is not kept as a group. Only its cross sections are added,
                    // while two or more groups are each kept as well.
                    if (localCrossSectionGroups.Count > 1)
                    {
                        crossSectionGroups.Add(localCrossSectionGroup);
                    }
                }
            }
        }
    }
}
