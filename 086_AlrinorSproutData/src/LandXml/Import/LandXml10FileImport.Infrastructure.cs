namespace Alrinor.Sprout.Data.LandXml.Import
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Infrastructure;
    using Alrinor.Sprout.Dom.Infrastructure.Road;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility.Collections;

    /// <content>
    /// Infrastructure related methods
    /// </content>
    internal sealed partial class LandXml10FileImport
    {
        /// <summary>
        /// Create infrastructure objects from specified contents of a LandXML file
        /// </summary>
        /// <param name="context">The database context</param>
        /// <param name="totalNumberOfAlignments">Total number of alignments</param>
        /// <param name="landXmlAlignments">LandXML alignments element</param>
        private void CreateInfrastructure(
            DataContext context,
            int totalNumberOfAlignments,
            V10.Alignments landXmlAlignments)
        {
            // Generate the infrastructure
            if (landXmlAlignments.Alignment == null || landXmlAlignments.Alignment.Length == 0)
            {
                return;
            }

            // Null entries in the array are not counted. For example, three entries with one null
            // give 2, which is what the per-alignment split below compares against.
            var numberOfAlignments = landXmlAlignments.Alignment.Count(a => a != null);

            // Only features carrying extra content (Any) are kept. The trailing "?? null" has no
            // effect; the result is null exactly when the file has no Feature array.
#if OTHER_DOMAIN_VERSION
            var features = landXmlAlignments.Feature?.Where(f => f.Any != null)?.ToList() ?? null;
#endif

            // defs stays null unless at least one kept feature has Items. Its nullness later picks
            // which CreateRoadElementComponents overload runs.
            List<XmlElement> defs = null;
#if OTHER_DOMAIN_VERSION
            if (features != null && features.Count > 0)
            {
                foreach (var ins in features)
                {
                    if (ins.Items != null)
                    {
                        if (defs == null)
                        {
                            defs = new List<XmlElement>();
                        }

                        defs.AddRange(ins.Items);
                    }
                }
            }
#endif

            // Called even when defs is null, so GetCenterlineDefinition must accept a null list.
            StringIdSet centerlineNames = GetCenterlineDefinition(defs);
            // Each non-null alignment also gets its own facility part when there are several
            // alignments and the file has no Feature elements at all. A Feature list that is
            // present but filtered to empty still counts as features here, because the test is for
            // null only.
#if OTHER_DOMAIN_VERSION
            bool hasPILines = numberOfAlignments > 1 && features == null;
#endif

#if OTHER_DOMAIN_VERSION
            if (hasPILines)
            {
                foreach (var alignment in landXmlAlignments.Alignment.Where(a => a != null))
                {
                    this.CreateInfrastructure(context, totalNumberOfAlignments, alignment);
                }
            }
#endif

            // The group-level facility part is always created after any per-alignment parts, so
            // with several alignments and no features the same alignments end up both in their own
            // parts and in this combined part.
            FacilityPart facilityPart = this.CreateFacilityPart(context, landXmlAlignments.name, landXmlAlignments.desc);

            // Create alignments
            List<IAlignment> alignments = new List<IAlignment>();
            List<IAlignmentGroup> alignmentGroups = new List<IAlignmentGroup>();

            // Create Cross sections
            List<ICrossSection> crossSections = new List<ICrossSection>();
            List<ICrossSectionGroup> crossSectionGroups = new List<ICrossSectionGroup>();

            // Create string lines (Internal construct used in the creation of Alignments & Cross Sections)
            List<IAlignmentGroup> stringLineGroups = new List<IAlignmentGroup>();
            List<IAlignment> stringLines = new List<IAlignment>();
            List<IAlignment> pilines;

            // Create interval-based roadway models (Internal construct used in the creation of 3D models)
            List<IRoadElementGroup> roadElementGroups = new List<IRoadElementGroup>();
            List<IRoadElement> roadElements;

            // Nulls are filtered only when hasPILines is true. Otherwise the raw array is iterated
            // and a null entry reaches CreateInfrastructureComponents as it stands.
#if OTHER_DOMAIN_VERSION
            IEnumerable<V10.Alignment> landXmlAlignmentList = hasPILines
                ? landXmlAlignments.Alignment.Where(a => a != null)
                : landXmlAlignments.Alignment;
#endif

#if OTHER_DOMAIN_VERSION
            foreach (var alignment in landXmlAlignmentList)
            {
                this.CreateInfrastructureComponents(totalNumberOfAlignments, alignment, centerlineNames, alignments, stringLines, crossSections, crossSectionGroups);
            }
#endif

            // The part is not added to FacilityParts when nothing usable was produced, so an
            // alignments element with no usable geometry leaves no empty part behind.
            if (alignments.Count == 0 && stringLines.Count == 0)
            {
                return;
            }

            // A named group is made only when the source element has a name and at least one
            // alignment exists. String lines alone never form a group.
            if (!string.IsNullOrEmpty(landXmlAlignments.name) && alignments.Count > 0)
            {
                alignmentGroups.Add(this.CreateAlignmentGroup(landXmlAlignments.name, landXmlAlignments.desc, alignments));
            }

            List<IAlignment> stringLinesOrPILines;
            if (defs == null)
            {
                CreateRoadElementComponents(alignments, stringLines, crossSections, out pilines, out stringLinesOrPILines, out roadElements);
            }
            else
            {
                CreateRoadElementComponents(alignments, stringLines, defs, crossSections, out pilines, out stringLinesOrPILines, out roadElements);
            }

            // The road element step may return null instead of an empty list, so the null check is
            // needed before AddRange.
            if (stringLinesOrPILines != null)
            {
                stringLines.AddRange(stringLinesOrPILines);
            }

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, pilines, crossSections, crossSectionGroups, stringLines, stringLineGroups, roadElements, roadElementGroups);
#if OTHER_DOMAIN_VERSION
            facilityPart.AddChecked(FacilityParts);
#endif
            // RoadElements is per-part working state. Clearing it after each part keeps elements
            // from leaking into the next facility part.
            this.RoadElements.Clear();
        }

        /// <summary>
        /// Create infrastructure objects from specified contents of a LandXML file
        /// </summary>
        /// <param name="context">The database context</param>
        /// <param name="totalNumberOfAlignments">Total number of alignments</param>
        /// <param name="landXmlAlignment">LandXML alignment element</param>
        /// <remarks>Infrastructure objects are created one alignment at a time</remarks>
        private void CreateInfrastructure(DataContext context, int totalNumberOfAlignments, V10.Alignment landXmlAlignment)
        {
            // Create alignments
            List<IAlignment> alignments = new List<IAlignment>();
            List<IAlignmentGroup> alignmentGroups = new List<IAlignmentGroup>();

            // Create Cross sections
            List<ICrossSection> crossSections = new List<ICrossSection>();
            List<ICrossSectionGroup> crossSectionGroups = new List<ICrossSectionGroup>();

            // Create string lines (Internal construct used in the creation of Alignments & Cross Sections)
            List<IAlignmentGroup> stringLineGroups = new List<IAlignmentGroup>();
            List<IAlignment> stringLines = new List<IAlignment>();
            List<IAlignment> alignmentsWithCrossSections;

            // Create interval-based roadway models (Internal construct used in the creation of 3D models)
            List<IRoadElementGroup> roadElementGroups = new List<IRoadElementGroup>();
            List<IRoadElement> roadElements;

            // The facility part is created before the emptiness check. An alignment with nothing
            // usable returns early and that part is never added to FacilityParts.
            FacilityPart facilityPart = this.CreateFacilityPart(context, landXmlAlignment.name, landXmlAlignment.desc);
            // Centerline names are null here, so centerline selection relies only on what
            // TryGetAlignmentsAndStringLines does without feature definitions.
            this.CreateInfrastructureComponents(totalNumberOfAlignments, landXmlAlignment, null, alignments, stringLines, crossSections, crossSectionGroups);

            if (alignments.Count == 0 && stringLines.Count == 0)
            {
                return;
            }

            CreateRoadElementComponents(alignments, stringLines, crossSections, out alignmentsWithCrossSections, out List<IAlignment> newStringLines, out roadElements);

            if (newStringLines != null)
            {
                stringLines.AddRange(newStringLines);
            }

            AddInfrastructureComponents(facilityPart, alignments, alignmentGroups, alignmentsWithCrossSections, crossSections, crossSectionGroups, stringLines, stringLineGroups, roadElements, roadElementGroups);
#if OTHER_DOMAIN_VERSION
            facilityPart.AddChecked(FacilityParts);
#endif
            this.RoadElements.Clear();
        }

        /// <summary>
        /// Create infrastructure objects from specified contents of a LandXML file
        /// </summary>
        /// <param name="totalNumberOfAlignments">Total number of alignments</param>
        /// <param name="landXmlAlignment">LandXML alignment element</param>
        /// <param name="centerlineNames">Centerline names</param>
        /// <param name="alignments">Alignments</param>
        /// <param name="stringLines">String lines</param>
        /// <param name="crossSections">Cross sections</param>
        /// <param name="crossSectionGroups">Cross section groups</param>
        private void CreateInfrastructureComponents(
            int totalNumberOfAlignments,
            V10.Alignment landXmlAlignment,
            StringIdSet centerlineNames,
            List<IAlignment> alignments,
            List<IAlignment> stringLines,
            List<ICrossSection> crossSections,
            List<ICrossSectionGroup> crossSectionGroups)
        {
            // Items must be non-null; only CrossSects children take part, and null ones are
            // dropped.
            List<V10.CrossSects> landXmlCrossSects = landXmlAlignment.Items.OfType<V10.CrossSects>().WhereNotNull().ToList();
            // The existence of cross sections is passed along because it affects how alignments
            // are split into alignments and string lines.
            if (!this.TryGetAlignmentsAndStringLines(totalNumberOfAlignments, this.CreateAlignments(landXmlAlignment), centerlineNames, landXmlCrossSects.Count > 0, out IList<Alignment> newAlignments, out IList<Alignment> newStringLines))
            {
                return;
            }

            alignments.AddRange(newAlignments);
            stringLines.AddRange(newStringLines);

            // Create cross sections
            if (landXmlCrossSects.Count > 0)
            {
                // Cross sections are tied to the centerline picked from this alignment's own new
                // alignments, not from the whole list.
                List<CrossSectionGroup> cssGrps = this.CreateCrossSectionGroups(
                    landXmlCrossSects,
                    LandXmlFileImport.GetCenterline(newAlignments) as IAlignment);

                if (cssGrps == null)
                {
                    return;
                }

                foreach (var css in cssGrps)
                {
                    crossSections.AddRange(css.CrossSections);
                    // A single group is not recorded as a group; only its cross sections are kept.
                    // Groups are listed only when there are two or more.
                    if (cssGrps.Count > 1)
                    {
                        crossSectionGroups.Add(css);
                    }
                }
            }
        }
    }
}
