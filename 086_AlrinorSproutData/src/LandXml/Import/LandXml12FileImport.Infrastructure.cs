/*
 * Builds infrastructure facility parts from a LandXML 1.2 Alignments element. The group overload
 * gathers nested sub-features from features coded TSCREATEDALIGNMENT to use as centerline
 * definitions. When more than one alignment has a start station and the element has no Feature
 * array, it sends each stationed alignment to the single-alignment overload, so each gets its own
 * part; the rest share one part. Both overloads fill local lists through
 * CreateInfrastructureComponents, may derive road elements, pass the lists to
 * AddInfrastructureComponents and add the part to FacilityParts.
 */
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        private void CreateInfrastructure(DataContext context, int totalNumberOfAlignments,
            V12.Alignments landXmlAlignments)
        {
            // An empty or missing Alignment array ends the import here, before any facility part
            // is created.
            if (landXmlAlignments.Alignment == null || landXmlAlignments.Alignment.Length == 0)
                return;

            // Only alignments with a start station count toward splitting: with three alignments
            // of which two are stationed, the count is 2.
            int alignmentsCount = landXmlAlignments.Alignment.Count(a => a.staStart != null);

            // The result is null only when the Feature array is absent; if features exist but none
            // has this code, it is an empty list.
            var featuresList = landXmlAlignments.Feature?.Where(f => f.code.EqualsIgnoreCase("TSCREATEDALIGNMENT")).ToList();

            List<V12.Feature> centerlineFeatures = null;
            if (featuresList != null && featuresList.Count > 0)
            {
                foreach (var feature in featuresList)
                {
                    // Features with no nested features add nothing, so centerlineFeatures stays
                    // null if none of them have any.
                    if (feature.Feature1 == null)
                        continue;

                    if (centerlineFeatures == null)
                        centerlineFeatures = new List<V12.Feature>();

                    centerlineFeatures.AddRange(feature.Feature1);
                }
            }

            StringIdSet centerlineDefinition = GetCenterlineDefinition(centerlineFeatures);
            // For example, two stationed alignments and no Feature array gives a split, but a
            // Feature array with no matching code gives an empty, non-null list and no split.
            bool splitAlignments = alignmentsCount > 1 && featuresList == null;

            if (splitAlignments)
            {
                foreach (var landXmlAlignment in landXmlAlignments.Alignment.Where(a => a.staStart != null))
                    CreateInfrastructure(context, totalNumberOfAlignments, landXmlAlignment);
            }

            // The group's own part is still built after a split and then receives only the
            // alignments without a start station.
            var facilityPart = CreateFacilityPart(context, (string)landXmlAlignments.desc,
                (string)landXmlAlignments.name);

            var alignments = new List<IAlignment>();
            var alignmentGroups = new List<IAlignmentGroup>();
            var crossSections = new List<ICrossSection>();
            var crossSectionGroups = new List<ICrossSectionGroup>();
            var stringLineGroups = new List<IAlignmentGroup>();
            var stringLines = new List<IAlignment>();
            var roadElementGroups = new List<IRoadElementGroup>();

            // After a split, the stationed alignments are left out here because each already got
            // its own facility part.
            IEnumerable<V12.Alignment> sourceAlignments = splitAlignments
                ? landXmlAlignments.Alignment.Where(a => a.staStart == null)
                : landXmlAlignments.Alignment;

            foreach (var landXmlAlignment in sourceAlignments)
                CreateInfrastructureComponents(totalNumberOfAlignments, landXmlAlignment, centerlineDefinition,
                    alignments, stringLines,
                    crossSections, crossSectionGroups);

            // If nothing was produced, the facility part is dropped without being added to
            // FacilityParts.
            if (alignments.Count == 0 && stringLines.Count == 0)
                return;

            // A named alignment group is made only when the element has a non-empty description
            // and at least one alignment; string lines are never grouped here.
            if (!string.IsNullOrEmpty((string)landXmlAlignments.desc) && alignments.Count > 0)
                alignmentGroups.Add(CreateAlignmentGroup(landXmlAlignments.name, landXmlAlignments.desc,
                    alignments));

            // These stay null unless one of the two road-element branches below runs, and are
            // passed on to AddInfrastructureComponents either way.
            List<IAlignment> alignmentsFound = null;
            List<IRoadElement> roadElementsFound = null;
            List<IAlignment> stringLinesFound = null;

            // Create the stringlines from the road elements
            if (centerlineFeatures != null)
                CreateRoadElementComponents(alignments, stringLines, centerlineFeatures, crossSections,
                    out alignmentsFound, out stringLinesFound, out roadElementsFound);
            else if (DataSource.DataFormat.EqualsIgnoreCase("FieldBook"))
                CreateRoadElementComponents(alignments, stringLines, crossSections,
                    out alignmentsFound, out stringLinesFound, out roadElementsFound);

            // Derived string lines join the directly created ones before the components are
            // attached to the part.
            if (stringLinesFound != null)
                stringLines.AddRange(stringLinesFound);

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, alignmentsFound, crossSections,
                crossSectionGroups, stringLines, stringLineGroups, roadElementsFound, roadElementGroups);
            FacilityParts.AddChecked(facilityPart);

            // For FieldBook data the shared RoadElements collection is emptied once this part has
            // been added.
            if (DataSource.DataFormat.EqualsIgnoreCase("FieldBook"))
                RoadElements.Clear();
        }


        /// <summary>
        /// Handles one stationed alignment split out by the group overload. No centerline names are
        /// passed, so road elements can only come from the FieldBook path.
        /// </summary>
        private void CreateInfrastructure(DataContext context, int totalNumberOfAlignments, V12.Alignment landXmlAlignment)
        {
            var facilityPart = CreateFacilityPart(context, (string)landXmlAlignment.desc, (string)landXmlAlignment.name);

            var alignments = new List<IAlignment>();
            var alignmentGroups = new List<IAlignmentGroup>();
            var crossSections = new List<ICrossSection>();
            var crossSectionGroups = new List<ICrossSectionGroup>();
            var stringLineGroups = new List<IAlignmentGroup>();
            var stringLines = new List<IAlignment>();
            var roadElementGroups = new List<IRoadElementGroup>();


            CreateInfrastructureComponents(totalNumberOfAlignments, landXmlAlignment, null, alignments, stringLines,
                crossSections, crossSectionGroups);

            if (alignments.Count == 0 && stringLines.Count == 0)
                return;

            List<IAlignment> alignmentsFound = null;
            List<IRoadElement> roadElementsFound = null;
            List<IAlignment> stringLinesFound = null;

            if (DataSource.DataFormat.EqualsIgnoreCase("FieldBook"))
                CreateRoadElementComponents(alignments, stringLines, crossSections, out alignmentsFound,
                    out stringLinesFound, out roadElementsFound);

            if (stringLinesFound != null)
                stringLines.AddRange(stringLinesFound);

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, alignmentsFound, crossSections,
                crossSectionGroups, stringLines, stringLineGroups, roadElementsFound, roadElementGroups);
            FacilityParts.AddChecked(facilityPart);

            if (DataSource.DataFormat.EqualsIgnoreCase("FieldBook"))
                RoadElements.Clear();
        }


        /// <summary>
        /// Turns one LandXML alignment into alignments, string lines and cross sections, appending
        /// them to the caller's lists.
        /// </summary>
        private void CreateInfrastructureComponents(int totalNumberOfAlignments, Alrinor.Sprout.Data.LandXml.V12.Alignment landXmlAlignment,
            Alrinor.Sprout.Utility.Collections.StringIdSet centerlineNames,
            System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IAlignment> alignments,
            System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.IAlignment> stringLines,
            System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSection> crossSections,
            System.Collections.Generic.List<Alrinor.Sprout.Dom.Infrastructure.Road.ICrossSectionGroup>
                crossSectionGroups)
        {
            // Cross-section containers found among the alignment's items decide whether cross
            // sections are built and are passed to the split as a flag.
            var crossSectionsType = landXmlAlignment.Items.OfType<CrossSects>().WhereNotNull().ToList();
            
            // When the created alignments cannot be sorted into alignments and string lines,
            // nothing from this alignment is added.
            if (!TryGetAlignmentsAndStringLines(totalNumberOfAlignments, CreateAlignments(landXmlAlignment),
                    centerlineNames,
                    crossSectionsType.Count > 0,
                    out IList<Alrinor.Sprout.Dom.Infrastructure.Alignment> alignmentsCreated,
                    out IList<Alrinor.Sprout.Dom.Infrastructure.Alignment> stringLinesCreated))
                return;

            alignments.AddRange(alignmentsCreated);

            stringLines.AddRange(stringLinesCreated);

            if (crossSectionsType.Count > 0)
            {
                var crossSectionGroupsCreated =
                    CreateCrossSectionGroups(crossSectionsType, LandXmlFileImport.GetCenterline(alignmentsCreated) as IAlignment);

                // A null result leaves the alignments and string lines already added in place and
                // skips only the cross sections.
                if (crossSectionGroupsCreated == null)
                    return;

                foreach (var crossSectionGroup in crossSectionGroupsCreated)
                {
                    crossSections.AddRange(crossSectionGroup.CrossSections);

                    // Groups are kept only when there is more than one. A single group with five
                    // sections adds five sections and no group, while two groups add their
                    // sections and both groups.
                    if (crossSectionGroupsCreated.Count > 1)
                        crossSectionGroups.Add(crossSectionGroup);
                }
            }
        }
    }
}
