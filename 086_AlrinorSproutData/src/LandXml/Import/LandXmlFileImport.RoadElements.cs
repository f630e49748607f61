using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.Properties;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Data.LandXml.Export;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    /// <summary>
    ///   Represents a LandXML file containing cgpoints, alignments, LRM's, survey- and FeatureModel datafolders which has been fully loaded and
    ///   can be passed to the survey project for GCS project data exchange. Represents an IDataSource instance from which features may be retrieved.
    ///   This class is immutable as well as its containing collections to guarantee a thread-safe access.@remarks Certain properties are not in coherence with LandXML v1.2.: CgPoint.PocCode is null because it does not exist (instead: Description contains it), Alignment.Curves; CirArc.IsPIAvailable is always true, correspond with LandXML. ApplicationAppRevision not exported
    /// </summary>
    /// <filterpriority>1</filterpriority>
    internal partial class LandXmlFileImport : LandXmlFile
    {

        /// <summary>
        /// Checks every cross section for its <see cref="CrossSectionComponent"/>s whether they use the same <see cref="CrossSectionComponentTemplate"/>
        /// and if so then they will reference the same template in this file.
        /// </summary>
        protected void EnsureUniqueCrossSectionComponentTemplate(ICrossSection crossSection)
        {
            var crossSectionTemplates = new IdentitySet<ICrossSectionComponentTemplate>();
            foreach (var component in crossSection.Components)
            {
                var template = component.Template;
                // Templates are only shared between components whose key matches. The key joins
                // the cross-section id, the direction and hash-code markers, the cross-section
                // name and the template itself, so a template is never merged across different
                // cross sections.
#if OTHER_DOMAIN_VERSION
                var templates = CrossSectionComponentTemplates.GetOrAdd(string.Concat(crossSection.Id, XmlAttribute.Direction, crossSection.Name, PropertyName.HashCode, template), _ => new HashSet<ICrossSectionComponentTemplate>());
#endif
                // Matching uses IdEquals, not reference equality, so a template with the same id
                // as an earlier one counts as a duplicate even when it is a separate instance.
#if OTHER_DOMAIN_VERSION
                var templateInFile = templates.FirstOrDefault(u => u.IdEquals(template));
#endif
#if OTHER_DOMAIN_VERSION
                if (templateInFile == null)
                {
                    templates.Add(template);
                }
                else
                {
                    // The component is rebound to the first instance seen with that id, so every
                    // matching component points to one shared template object.
                    component.Template = templateInFile;
                }
#endif

                // This runs after the possible rebinding, so usages are recorded against the
                // shared template. One entry then lists every component that uses it.
                CrossSectionComponentTemplateUsages.GetOrAdd(component.Template, _ => new List<ICrossSectionComponent>()).Add(component);
                crossSectionTemplates.Add(component.Template);
            }
        }
        /// <summary>
        /// Returns the RoadElement with the given <paramref name="name"/> or creates a new one if not existing
        /// </summary>
        protected RoadElement GetOrCreateRoadElement(string name)
        {
            RoadElement roadElement;
            // Lookup is by name, so repeated calls with the same name return the same element and
            // its components accumulate.
            if (!RoadElements.TryGetValue(name, out roadElement))
            {
                roadElement = new RoadElement();
                roadElement.Name = name;
                RoadElements.Add(name, roadElement);
            }

            return roadElement;
        }

        /// <summary>
        /// Calculates the components of the point of vertical curvature.
        /// </summary>
        /// <param name="length">The vertical length.</param>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <param name="previousStation">The previous station.</param>
        /// <param name="previousElevation">The previous elevation.</param>
        /// <param name="pvcStation">The output station of the point of vertical curvature position.</param>
        /// <param name="pvcElevation">The output elevation of the point of vertical curvature position.</param>
        /// <param name="curveGradeIn">The output curve grade, extracted from the vertical geometry component.</param>
        protected void GetPointOfVerticalCurveComponents(double length, double station, double elevation, double previousStation, double previousElevation, out double pvcStation, out double pvcElevation, out double curveGradeIn)
        {
            // The PVC lies half the curve length before the PVI. For example, with length 100 and
            // PVI station 500, the PVC station is 450.
            var halfLength = length / 2;
            pvcStation = station - halfLength;
            curveGradeIn = CalculateGrade(previousStation, previousElevation, station, elevation);
            // Steps back along the incoming grade from the PVI. With PVI elevation 20 and a grade
            // of 0.02, this gives 20 - 50 * 0.02 = 19.
            pvcElevation = elevation - halfLength * curveGradeIn;
        }

        /// <summary>
        /// Calculates the components of the point of vertical tangency.
        /// </summary>
        /// <param name="length">The vertical length.</param>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <param name="nextStation">The next station.</param>
        /// <param name="nextElevation">The next elevation.</param>
        /// <param name="pvtStation">The output station of the point of vertical tangency position.</param>
        /// <param name="pvtElevation">The output elevation of the point of vertical tangency position.</param>
        /// <param name="curveGradeOut">The output curve grade, extracted from the vertical geometry component.</param>
        protected void GetPointOfVerticalTangencyComponents(double length, double station, double elevation, double nextStation, double nextElevation, out double pvtStation, out double pvtElevation, out double curveGradeOut)
        {
            // The PVT lies half the curve length after the PVI. For example, with length 100 and
            // PVI station 500, the PVT station is 550.
            var halfLength = length / 2;
            pvtStation = station + halfLength;
            curveGradeOut = CalculateGrade(station, elevation, nextStation, nextElevation);
            // Steps forward along the outgoing grade. With PVI elevation 20 and a grade of -0.01,
            // this gives 20 + 50 * -0.01 = 19.5.
            pvtElevation = elevation + halfLength * curveGradeOut;
        }
        /// <summary>
        /// Calculates the components of the point of vertical tangency.
        /// </summary>
        /// <param name="profAlignItem">The item that represents the LandXML profile alignment element.</param>
        /// <param name="horizontalLength">The horizontal length of the alignment in meters.</param>
        /// <param name="station">The station in meters.</param>
        /// <param name="elevation">The elevation in meters.</param>
        /// <param name="pvtStation">The output station of the point of vertical tangency position in meters.</param>
        /// <param name="pvtElevation">The output elevation of the point of vertical tangency position in meters.</param>
        /// <param name="curveGradeOut">The output curve grade, extracted from the vertical geometry component.</param>
        /// <returns>Returns <c>true</c> if a PVI could be parsed from the item; otherwise <c>false</c>.</returns>
        protected bool GetPointOfVerticalTangencyComponents(
            object profAlignItem, double horizontalLength, double station, double elevation,
            out double pvtStation, out double pvtElevation, out double curveGradeOut)
        {
            double pviStation, pviElevation;

            // The next PVI from the item supplies the far end of the outgoing grade. The
            // horizontal length is passed on as the curve length.
            if (TryParsePointOfVerticalIntersection(profAlignItem, out pviStation, out pviElevation))
            {
                GetPointOfVerticalTangencyComponents(horizontalLength, station, elevation, pviStation, pviElevation,
                    out pvtStation, out pvtElevation, out curveGradeOut);

                return true;
            }

            // On failure all outputs are NaN, so a caller that ignores the return value gets NaN
            // rather than a plausible number.
            pvtStation = double.NaN;
            pvtElevation = double.NaN;
            curveGradeOut = double.NaN;

            return false;
        }

        /// <summary>
        /// Creates the alignments and string lines from the given parameters.
        /// </summary>
        /// <param name="totalNumberOfAlignments">The total number of alignments.</param>
        /// <param name="alignments">The alignments.</param>
        /// <param name="centerlineNames">The centerline names.</param>
        /// <param name="containsCrossSections">if set to <c>true</c> [contains cross sections].</param>
        /// <param name="newAlignments">The new alignments.</param>
        /// <param name="newStringLines">The new string lines.</param>
        protected bool TryGetAlignmentsAndStringLines(int totalNumberOfAlignments, IList<Alignment> alignments, StringIdSet centerlineNames, bool containsCrossSections, out IList<Alignment> newAlignments, out IList<Alignment> newStringLines)
        {
            newAlignments = new List<Alignment>();
            newStringLines = new List<Alignment>();
            // A null or empty input still leaves both output lists empty and not null.
            if (alignments == null || alignments.Count == 0)
            {
                return false;
            }

            // A null set of centerline names means no alignment is protected from becoming a
            // string line.
            var existingCenterlineNames = centerlineNames ?? new StringIdSet();
            foreach (var alignment in alignments)
            {
                // only add a horizontal alignment to the list of string lines if it is not the only one in the file
                if ((alignment.Vertical != null && alignment.Horizontal != null && alignment.Horizontal.Shape.IsStringLine()) ||
                    (alignment.Vertical == null && alignment.Horizontal == null && alignment.Alignment3D != null && alignment.Alignment3D.Shape.IsStringLine()))
                {
                    // A string-line-shaped alignment becomes a string line only when the file has
                    // more than one alignment, has no cross sections, and the alignment's feature
                    // id is not a centerline name. In every other case it falls through and is
                    // kept as an alignment.
                    if (totalNumberOfAlignments > 1 && !containsCrossSections && !existingCenterlineNames.Contains(alignment.FeatureId))
                    {
                        var stringLines = StringLines.GetOrAdd(alignment.FeatureId, _ => new List<Alignment>());
                        var stringLine = alignment.ToStringLine();
                        if (stringLine is null)
                        {
                            // If the conversion yields nothing, the alignment is dropped from both
                            // results. It is not kept as an alignment either.
                            continue;
                        }
                        stringLines.AddChecked(DataSource, stringLine);
                        newStringLines.Add(stringLine);
                        continue;
                    }
                }

                // Alignments that share a feature id are collected in the same list.
                Alignments.GetOrAdd(alignment.FeatureId, _ => new List<Alignment>()).AddChecked(alignment);
                newAlignments.Add(alignment);
            }
            return true;
        }

        /// <summary>
        /// Parses the PVI.
        /// </summary>
        /// <param name="profAlignItem">The prof align item.</param>
        /// <param name="station">The station.</param>
        /// <param name="elevation">The elevation.</param>
        /// <returns>
        /// if PVI operation is succeeded
        /// </returns>
        protected virtual bool TryParsePointOfVerticalIntersection(object profAlignItem, out double station, out double elevation)
        {
            // The base implementation never parses anything. Derived importers override it, and
            // until then the item-based PVT overload always returns false.
            elevation = double.NaN;
            station = double.NaN;
            return false;
        }

#if OTHER_DOMAIN_VERSION
        /// <summary>
        /// Parses the point of vertical intersection.
        /// </summary>
        /// <param name="text">The initial text.</param>
        /// <param name="station">The output station in meters.</param>
        /// <param name="elevation">The output elevation in meters.</param>
        /// <returns><c>true</c> if the text is formatted properly; otherwise <c>false</c>.</returns>
        protected bool TryParsePointOfVerticalIntersectionValue(string[] text, out double station, out double elevation)
        {
            if (text == null)
            {
                station = double.NaN;
                elevation = double.NaN;

                return false;
            }

            string[] splitText;
            // Only the first entry is read. It must hold at least a station and an elevation
            // separated by a space, and any further tokens are ignored.
            if (text.Length < 1 || (splitText = text[0].Trim().Split(Array.Empty<char>(), StringSplitOptions.RemoveEmptyEntries)).Length < 2)
            {
                station = double.NaN;
                elevation = double.NaN;

                return false;
            }

            // Values are read with the invariant culture so a decimal point parses the same on
            // every machine. They are then converted from the basic unit into this file's linear
            // unit.
#if OTHER_DOMAIN_VERSION
            station = double.Parse(splitText[0], CultureInfo.InvariantCulture).ConvertFromTo(LinearUnit.Basic, LinearUnit);
#endif
#if OTHER_DOMAIN_VERSION
            elevation = double.Parse(splitText[1], CultureInfo.InvariantCulture).ConvertFromTo(LinearUnit.Basic, LinearUnit);
#endif

            return true;
        }
#endif

        #region RoadElement and Components converting
        protected void CreateRoadElementComponents(List<IAlignment> existingAlignments, List<IAlignment> existingStringLines,
            List<ICrossSection> crossSections, out List<IAlignment> roadCenterlines, out List<IAlignment> stringLines,
            out List<IRoadElement> roadElements)
        {
            roadCenterlines = new List<IAlignment>();
            stringLines = new List<IAlignment>();
            roadElements = new List<IRoadElement>();

            // With neither a centerline nor existing string lines there is nothing to build, and
            // all three outputs stay empty.
            var centerline = GetCenterline(existingAlignments) as IAlignment;
            if (centerline == null && existingStringLines.Count == 0) return;

            if (crossSections != null && crossSections.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                var lstRoadElements = new IdentitySet<IAlignment>(crossSections.Select(cs => cs.LocatedBy).WhereNotNull());
#endif
                // When every cross section is located by the same alignment and that alignment is
                // among the existing ones, it becomes the centerline instead of the one
                // GetCenterline picked.
#if OTHER_DOMAIN_VERSION
                if (lstRoadElements.Count == 1 && existingAlignments.Contains(lstRoadElements.First(), IdentityComparer.Instance))
                {
                    centerline = lstRoadElements.First();
                }
#endif
            }

            IEnumerable<StringLineBuilder.StringLineResult> results = null;
            var calcStringLines = new IdentitySet<IAlignment>();

            Dictionary<string, Polygon> boundariesPerRoadElement = null;

            if (centerline != null)
            {
                roadCenterlines.Add(centerline);
                // Daylight connections are worked out on the cross sections before string lines
                // are generated from them.
#if OTHER_DOMAIN_VERSION
                DetermineDaylightConnections(crossSections);
#endif
                results = StringLineBuilder.CreateStringLines(crossSections, centerline, null, out boundariesPerRoadElement);
            }

            calcStringLines.AddRange(existingStringLines);

            if (results != null)
            {
#if OTHER_DOMAIN_VERSION
                foreach (var resultsByCalculatedRe in results.GroupBy(r => r.RoadElementName))
                {
                    var sls = new List<IAlignment>();

                    // Calculated string lines whose names match existing string lines are skipped,
                    // so the same line is not added twice.
                    var existingStringLinesNames = existingStringLines.Select(l => l.Name).ToHashSet();
                    var roadElementString = resultsByCalculatedRe.Where(r => !existingStringLinesNames.Contains(r.StringLine.Name));

                    foreach (var resultsByCalculatedRoadElement in roadElementString)
                    {
                        var stringLine = resultsByCalculatedRoadElement.StringLine;
                        stringLine.DataSource = DataSource;
                        stringLines.Add(stringLine);
                        // Results without a road element name go to the general road element.
                        // Named ones form their own element.
                        if (string.IsNullOrEmpty(resultsByCalculatedRe.Key))
                            calcStringLines.Add(stringLine);
                        else
                            sls.Add(stringLine);
                    }

                    if (sls.Count > 0)
                    {
                        // Reusing elements by name lets results from several calls add to one
                        // element.
                        var roadElement = GetOrCreateRoadElement(resultsByCalculatedRe.Key);
                        roadElement.LocatedBy = centerline;
                        roadElement.Components.AddRange(sls.Select(sl => new RoadElementComponent(sl)));
                        // The element gets no boundary when the builder produced none for its
                        // name.
                        roadElement.Boundary = boundariesPerRoadElement != null && boundariesPerRoadElement.TryGetValue(resultsByCalculatedRe.Key, out var area) ? area : null;

                        roadElements.Add(roadElement);
                    }
                }
#endif
            }

            // The general element is created only when there is more than one alignment or there
            // are string lines not assigned to a named element.
            if (existingAlignments.Count > 1 || calcStringLines.Count > 0)
            {
                var generalRoadElement = new RoadElement
                {
#if OTHER_DOMAIN_VERSION
                    Name = GetPredefinedRoadElementName(),
#endif
                    LocatedBy = centerline
                };
                if (centerline is not null)
                {
                    // Every alignment except the centerline, compared by Id, becomes a component
                    // of the general element. Without a centerline, no alignments are added here.
#if OTHER_DOMAIN_VERSION
                    generalRoadElement.Components.AddRange(existingAlignments.Where(a => a.Id != centerline.Id).Select(a => new RoadElementComponent(a)));
#endif
                }
#if OTHER_DOMAIN_VERSION
                generalRoadElement.Components.AddRange(calcStringLines.Select(sl => new RoadElementComponent(sl)));   
#endif

                roadElements.Add(generalRoadElement);
            }
        }
        #endregion
    }
}
