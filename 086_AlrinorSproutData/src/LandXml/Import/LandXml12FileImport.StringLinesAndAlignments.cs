using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using AutoMapper;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V12;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using NLog;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal partial class LandXml12FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Gathers alignments and string lines by name. A name found among alignments is never also
        /// looked up among string lines.
        /// </summary>
        protected void ProcessHexagonStringLineLayers(HashSet<string> hexagonAlignmentNames)
        {
            var alignments = new List<Dom.Infrastructure.IAlignment>();
            var stringLines = new List<Dom.Infrastructure.IAlignment>();
            // Identity comparison, so one road reached through several alignments adds its cross
            // sections only once, even where sections compare equal by value.
#if OTHER_DOMAIN_VERSION
            var crossSections = new HashSet<ICrossSection>(Comparer.IdentityComparer<ICrossSection>.Instance);
#endif
            foreach (var hexagonAlignmentName in hexagonAlignmentNames)
            {
                if (this.Alignments.TryGetValue(hexagonAlignmentName, out IList<Dom.Infrastructure.Alignment> alignmentList))
                {
                    foreach (var littleAlignment in alignmentList)
                    {
                        // Cross sections come only from alignments mapped to a road; the alignment
                        // itself is added either way.
                        if (this.AlignmentToFacilityPart.TryGetValue(littleAlignment, out IFacilityPart facilityPart))
                        {
                            if (facilityPart is Dom.Infrastructure.Road.Road road)
                            {
#if OTHER_DOMAIN_VERSION
                                crossSections.AddRange(road.CrossSections);
#endif
                            }
                        }

                        alignments.Add(littleAlignment);
                    }
                }
                else if (this.StringLines.TryGetValue(hexagonAlignmentName, out IList<Dom.Infrastructure.Alignment> stringLine))
                {
                    stringLines.AddRange(stringLine);
                }
            }

#if OTHER_DOMAIN_VERSION
            CreateRoadElementComponents(alignments, stringLines, crossSections.ToList(), out List<Dom.Infrastructure.IAlignment> supportFacilities, out List<Dom.Infrastructure.IAlignment> facilities, out List<IRoadElement> roadElements);
#endif

#if OTHER_DOMAIN_VERSION
            AddRoadElements(supportFacilities, facilities, roadElements);
#endif
        }

        /// <summary>
        /// Cross sections here come only from the center line's road; the first alignment name
        /// under that feature code is used.
        /// </summary>
        protected void ProcessHexagonStringLineLayers(string[] stringlineNames, Dictionary<string, List<string>> featureCodes)
        {
            var crossSections = new List<ICrossSection>();
            var centerLineName = RoadRunnerFields.GetCenterLineName(featureCodes.Keys.ToList());
            if (!string.IsNullOrEmpty(centerLineName) && featureCodes.TryGetValue(centerLineName, out List<string> centerlineNames))
            {
                var alignmentName = centerlineNames.FirstOrDefault();
                if (!string.IsNullOrEmpty(alignmentName) && this.Alignments.TryGetValue(alignmentName, out IList<Dom.Infrastructure.Alignment> alignments))
                {
                    if (GetCenterline(alignments) is Dom.Infrastructure.IAlignment centerlineAlignment)
                    {
                        if (this.AlignmentToFacilityPart.TryGetValue(centerlineAlignment, out IFacilityPart facilityPart))
                        {
                            if (facilityPart is Dom.Infrastructure.Road.Road road)
                            {
                                crossSections.AddRange(road.CrossSections);
                            }
                        }
                    }
                }
            }

            CreateRoadElementComponents(stringlineNames, featureCodes, this.Alignments, this.StringLines, crossSections, out List<Dom.Infrastructure.IAlignment> supportFacilities, out List<Dom.Infrastructure.IAlignment> facilities, out List<IRoadElement> roadElements);

            AddRoadElements(supportFacilities, facilities, roadElements);
        }

        protected override bool TryParsePointOfVerticalIntersection(object profAlignItem, out double station, out double elevation)
        {
            station = double.NaN;
            elevation = double.NaN;
            switch (profAlignItem)
            {
#if OTHER_DOMAIN_VERSION
                case CircCurve circCurve:
                    return TryParsePointOfVerticalIntersectionValue(circCurve.PIVF, out station, out elevation);
#endif

#if OTHER_DOMAIN_VERSION
                case ParaCurve parabolicCurve:
                    return TryParsePointOfVerticalIntersectionValue(parabolicCurve.PIVF, out station, out elevation);
#endif

#if OTHER_DOMAIN_VERSION
                case UnsymParaCurve unsymParabolicCurve:
                    return TryParsePointOfVerticalIntersectionValue(unsymParabolicCurve.Text, out station, out elevation);
#endif

#if OTHER_DOMAIN_VERSION
                case PVI pointOfVerticalIntersection:
                    return TryParsePointOfVerticalIntersectionValue(pointOfVerticalIntersection.Text, out station, out elevation);
#endif

                default:
                    return false;
            }
        }

        /// <summary>
        /// Groups property values by label; repeated labels collect all their values in order.
        /// Returns null for a null feature.
        /// </summary>
        private static Dictionary<string, List<string>> GetStringLineLayers(object feature)
        {
            if (feature == null)
            {
                return null;
            }

            var layers = new Dictionary<string, List<string>>();
            // The cast throws for any non-null object that is not a Feature.
            foreach (var property in ((Alrinor.Sprout.Data.LandXml.V12.Feature)feature).Property)
            {
                layers.GetOrAdd(property.label, name => new List<string>()).Add(property.value);
            }

            return layers;
        }

        private static AlignmentState ToAlignmentState(stateType stateType)
        {
            switch (stateType)
            {
                case stateType.abandoned:
                    return AlignmentState.Abandoned;

                case stateType.destroyed:
                    return AlignmentState.Destroyed;

                case stateType.existing:
                    return AlignmentState.Existing;

                case stateType.proposed:
                    return AlignmentState.Proposed;

                // Any unlisted state maps to Undefined.
                default:
                    return AlignmentState.Undefined;
            }
        }

        private IList<Dom.Infrastructure.Alignment> CreateAlignments(V12.Alignment landXmlAlignment)
        {
            if (string.IsNullOrEmpty(landXmlAlignment?.name) || landXmlAlignment.Items == null)
            {
                return null;
            }

            var alignment = new Dom.Infrastructure.Alignment
            {
                FeatureId = landXmlAlignment.name,
                Description = landXmlAlignment.desc,
                StartDistanceAlong = double.IsNaN(landXmlAlignment.staStart) ? 0 : landXmlAlignment.staStart.ToDistance(this.LinearUnit),
                DateTime = DateTime.Now,
            };
            var alignmentState = AlignmentState.Undefined;
            if (landXmlAlignment.stateSpecified)
            {
                alignmentState = ToAlignmentState(landXmlAlignment.state);
            }

            var coordGeoms = landXmlAlignment.Items.OfType<CoordGeom>().WhereNotNull().ToList();
            if (coordGeoms.Count == 0)
            {
                return null;
            }

            var allCurves = new List<CurveInfo>();
            CoordGeom firstCoordGeom = null;
            foreach (var c in coordGeoms)
            {
                if (c != null)
                {
#if OTHER_DOMAIN_VERSION
                    allCurves.AddRange(CreateCurves(c, CoordGeomKind.Alignment).Where(p => p != null));
#endif
                    // firstCoordGeom becomes the first coordinate geometry that yielded a curve,
                    // so leading empty geometries are skipped and its name, description and state
                    // label the result.
                    if (allCurves.Count > 0 && firstCoordGeom is null)
                    {
                        firstCoordGeom = c;
                    }
                }
            }

            if (allCurves.Count == 0 || firstCoordGeom is null)
            {
                return null;
            }

            // Check if the alignment is made up of a single IrregularLine.
            // In this case, we can create a 3D alignment.
            if (allCurves.Count == 1 && firstCoordGeom.Items.Length == 1)
            {
                if (firstCoordGeom.Items.First() is IrregularLine irregularLine)
                {
                    if (irregularLine.ItemElementName == ItemChoiceType.PntList3D)
                    {
                        var alignment3D = new Dom.Infrastructure.Alignment3D
                        {
                            Description = firstCoordGeom.desc,
                            State = firstCoordGeom.stateSpecified ? ToAlignmentState(firstCoordGeom.state) : alignmentState,
#if OTHER_DOMAIN_VERSION
                            Shape = allCurves.First().Curve.Simplified(shouldUnify: true),
#endif
                        };
                        alignment.Alignment3D = alignment3D;
                    }
                }
            }

            if (alignment.Alignment3D == null) // If not created, a 3D alignment has probably not been created yet
            {
                var horizontalAlignment = new Dom.Infrastructure.HorizontalAlignment
                {
                    Name = string.IsNullOrEmpty(firstCoordGeom.name) ? Workspace.Properties.Resources.EntityLabel_HorizontalAlignment : firstCoordGeom.name,
                    Description = firstCoordGeom.desc,
                    State = firstCoordGeom.stateSpecified ? ToAlignmentState(firstCoordGeom.state) : alignmentState,
                    DateTime = DateTime.Now,
                };
                IPoint3 start = null;
                double startDistanceAlong = 0;
                // Curves with mask type 3 are left out of the horizontal alignment.
#if OTHER_DOMAIN_VERSION
                foreach (var cur in allCurves.Where(p => p.MaskType != 3))
                {
                    // Drops elevation so the horizontal segments are planar.
                    cur.Curve.SetDimensionKind(DimensionKind.XY);
                    var horizontalAlignmentSegment = CreateHorizontalAlignmentSegment(cur.Curve);
                    if (horizontalAlignmentSegment != null)
                    {
                        // The running offset is reset only at a gap: the curve must fail to start
                        // within 0.001 of the previous end and must carry its own station. E.g.
                        // with the alignment starting at 1000 and a disjoint curve stationed at
                        // 1250, the offset becomes 250 and later contiguous segments keep it.
                        if (start != null && !Point3.AlmostEqual(start, cur.Curve.GetStartPoint(), 0.001) && !double.IsNaN(cur.StartDistanceAlong))
                        {
                            horizontalAlignmentSegment.DeltaStartDistanceAlong = startDistanceAlong = cur.StartDistanceAlong - alignment.StartDistanceAlong;
                        }
                        else
                        {
                            // Contiguous curves, and those without a station, inherit the last
                            // offset instead of accumulating length.
                            horizontalAlignmentSegment.DeltaStartDistanceAlong = startDistanceAlong;
                        }

                        // Recorded only for segments actually added, so a curve that yields no
                        // segment does not affect the gap test.
                        start = cur.Curve.GetEndPoint();
                        horizontalAlignment.Segments.Add(horizontalAlignmentSegment);
                    }
                }
#endif

                horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);
                alignment.Horizontal = horizontalAlignment;
            }

            var verticalAlignments = new List<IVerticalAlignment>();
            // Only the first profile is read; any further profiles are ignored.
            var profile = landXmlAlignment.Items.OfType<Alrinor.Sprout.Data.LandXml.V12.Profile>().WhereNotNull().ToList().FirstOrDefault();
            if (profile?.Items is not null)
            {
                foreach (var profAlign in profile.Items.OfType<ProfAlign>())
                {
#if OTHER_DOMAIN_VERSION
                    if (CreateVerticalAlignment(profAlign) is IVerticalAlignment p)
                    {
                        // Name, description and state fall back to the profile, and state further
                        // to the alignment, only where the vertical alignment left them empty or
                        // Undefined.
                        if (string.IsNullOrEmpty(p.Name))
                        {
#if OTHER_DOMAIN_VERSION
                            p.Name = string.IsNullOrEmpty(profile.name) ? Workspace.Properties.Resources.EntityLabel_VerticalAlignment : profile.name;
#endif
                        }

                        if (string.IsNullOrEmpty(p.Description))
                        {
#if OTHER_DOMAIN_VERSION
                            p.Description = profile.desc;
#endif
                        }

                        if (p.State == AlignmentState.Undefined)
                        {
                            p.State = profile.stateSpecified ? ToAlignmentState(profile.state) : alignmentState;
                        }

                        verticalAlignments.Add(p);
                    }
#endif
                }
            }

            var staEquations = landXmlAlignment.Items.OfType<StaEquation>().WhereNotNull().ToList();
            if (staEquations.Count > 0)
            {
#if OTHER_DOMAIN_VERSION
                alignment.StationEquations = staEquations.Select(p => new StationEquation(p)).Cast<IStationEquation>().ToList();
#endif
            }

            // Only the first feature coded as an alignment supplies the style.
#if OTHER_DOMAIN_VERSION
            var alignmentFeature = landXmlAlignment.Items.OfType<Feature>().FirstOrDefault(p => p.code == LandXmlRecord.alignment);
#endif
#if OTHER_DOMAIN_VERSION
            var alignmentFeatureProperties = alignmentFeature?.ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
            if (alignmentFeatureProperties is not null)
            {
                if (CreateFeatureStyle(alignmentFeatureProperties) is FeatureStyle featureStyle)
                {
                    alignment.Style = featureStyle;
                }
            }
#endif

            // Vertical alignments are attached last, after horizontal or 3D geometry, station
            // equations and style are in place.
            return AssignVerticalAlignments(alignment, verticalAlignments);
        }

        private Dom.Infrastructure.Road.CrossSection CreateCrossSection(CrossSect crossSect, Dom.Infrastructure.IAlignment alignment, IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            if (crossSect is null || double.IsNaN(crossSect.sta))
            {
                return null;
            }

            var crossSection = new Dom.Infrastructure.Road.CrossSection
            {
                Name = crossSect.name,
                Description = crossSect.name,
                DateTime = DateTime.Now,
            };

            // Design surfaces take priority; plain surfaces are used only when no design surface
            // exists, and only they receive the detail collection.
            if (crossSect.DesignCrossSectSurf is not null && crossSect.DesignCrossSectSurf.Length > 0)
            {
                crossSection.Components.AddRange(CreateCrossSectionComponents(crossSect.DesignCrossSectSurf));
            }
            else if (crossSect.CrossSectSurf is not null && crossSect.CrossSectSurf.Length > 0)
            {
                crossSection.Components.AddRange(CreateCrossSectionComponents(crossSect.CrossSectSurf, crossSectionDetails));
            }

            if (crossSection.Components.Count == 0)
            {
                return null;
            }

            // The station is converted from the file's linear unit before assignment.
            if (InfrastructureBuilder.AssignCrossSectionTo(crossSection, alignment, alignment, horizontalAlignmentPartitions, crossSect.sta.ToDistance(this.LinearUnit), null, true))
            {
                // Runs only after a successful assignment, so rejected sections never have their
                // templates changed.
                EnsureUniqueCrossSectionComponentTemplate(crossSection);
                return crossSection;
            }

            return null;
        }
    }
}
