using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Data.LandXml.Base;
using Alrinor.Sprout.Data.LandXml.V11;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Geomatics;
using Alrinor.Sprout.Geomatics.Infrastructure;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Collections;
using Alrinor.Sprout.Workspace.Properties;
using Alignment = Alrinor.Sprout.Dom.Infrastructure.Alignment;

namespace Alrinor.Sprout.Data.LandXml.Import
{
    internal sealed partial class LandXml11FileImport : LandXmlFileImport
    {
        /// <summary>
        /// Builds one alignment from a LandXML alignment. It returns null when the name is missing,
        /// when there are no items, or when no CoordGeom yields a valid curve.
        /// </summary>
        private IList<Alignment> CreateAlignments(V11.Alignment landXmlAlignment)
        {
            if (string.IsNullOrEmpty(landXmlAlignment?.name) || landXmlAlignment.Items == null)
            {
                return null;
            }

            var alignment = new Alignment
            {
                FeatureId = landXmlAlignment.name,
                Description = landXmlAlignment.desc,
                StartDistanceAlong = double.IsNaN(landXmlAlignment.staStart) ? 0 : landXmlAlignment.staStart.ToDistance(LinearUnit),
                DateTime = DateTime.Now
            };

            var alignmentState = AlignmentState.None;
            if (landXmlAlignment.stateSpecified)
            {
                alignmentState = ToAlignmentState(landXmlAlignment.state);
            }

            var coordGeomCollection = landXmlAlignment.Items.OfType<CoordGeom>().WhereNotNull().ToList();
            if (coordGeomCollection.Count == 0)
            {
                return null;
            }

            var curveInfoCollection = new List<CurveInfo>();
            CoordGeom coordGeom = null;
            foreach (var other in coordGeomCollection)
            {
                if (other == null)
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                curveInfoCollection.AddRange(CreateCurves(other, CoordGeomKind.Alignment).Where(item => item.IsValid));
#endif
                // The running count includes earlier CoordGeoms, so coordGeom ends up as the first
                // CoordGeom that yields any valid curve. Its name, description and state label the
                // whole horizontal or 3D part.
                if (curveInfoCollection.Count > 0 && coordGeom == null)
                {
                    coordGeom = other;
                }
            }

            if (curveInfoCollection.Count == 0 || coordGeom == null)
            {
                return null;
            }

            // A 3D alignment is built only when there is exactly one valid curve and the first
            // CoordGeom with valid curves holds a single element, an IrregularLine given as
            // PntList3D. Every other case falls through to a horizontal alignment.
            if (curveInfoCollection.Count == 1 && coordGeom.Items.Length == 1)
            {
                if (coordGeom.Items.First() is IrregularLine
                    {
                        ItemElementName: ItemChoiceType.PntList3D
                    })
                {
                    var alignment3d = new Alignment3D
                    {
                        Description = coordGeom.desc,
                        State = coordGeom.stateSpecified ? ToAlignmentState(coordGeom.state) : alignmentState,
                        Shape = curveInfoCollection.First().Curve.Simplified()
                    };

                    alignment.Alignment3D = alignment3d;
                }
            }

            if (alignment.Alignment3D == null)
            {
                var horizontalAlignment = new HorizontalAlignment
                {
                    Name = string.IsNullOrEmpty(coordGeom.name) ? Resources.EntityLabel_HorizontalAlignment : coordGeom.name,
                    Description = coordGeom.desc,
                    State = coordGeom.stateSpecified ? ToAlignmentState(coordGeom.state) : alignmentState,
                    DateTime = DateTime.Now
                };

                IPoint3 deltaStartPoint = null;
                double deltaStartDistanceAlong = 0;
#if OTHER_DOMAIN_VERSION
                foreach (var curveInfo in curveInfoCollection.Where(item => item.IsValid))
                {
                    curveInfo.Curve.SetDimensionKind(DimensionKind.Horizontal);
                    var alignmentSegment = CreateHorizontalAlignmentSegment(curveInfo.Curve);
                    if (alignmentSegment != null)
                    {
                        // A new DeltaStartDistanceAlong is taken only when a segment does not
                        // start where the previous one ended and it carries its own station.
                        // Connected segments, and segments with a NaN station, inherit the last
                        // delta.
                        if (deltaStartPoint != null && // the horizontal alignment is not the first part of an alignment, hence set the DeltaStartDistanceAlong
                            !curveInfo.Curve.GetStartPoint().AlmostEqual(deltaStartPoint) && // the horizontal alignment does not connect to the previous alignment
                            !double.IsNaN(curveInfo.StartDistanceAlong)) // StartDistanceAlong specified.
                        {
                            // For example, with staStart 1000 and a detached segment starting at
                            // station 1250, the delta is 250. Later connected segments keep 250
                            // until the next gap.
                            alignmentSegment.DeltaStartDistanceAlong = deltaStartDistanceAlong = curveInfo.StartDistanceAlong - alignment.StartDistanceAlong; // DeltaStartDistanceAlong is relative to the alignment's StartDistanceAlong
                        }
                        else
                        {
                            alignmentSegment.DeltaStartDistanceAlong = deltaStartDistanceAlong;
                        }

                        // This is remembered even for the first segment, so the gap test above
                        // starts with the second segment.
                        deltaStartPoint = curveInfo.Curve.GetEndPoint();
                        horizontalAlignment.Segments.Add(alignmentSegment);
                    }
                }
#endif

                horizontalAlignment.Shape = ShapeBuilder.CreateCurve(horizontalAlignment);
                alignment.Horizontal = horizontalAlignment;
            }

            var verticalAlignmentCollection = new List<IVerticalAlignment>();
            // Only the first Profile is read. Each of its ProfAlign entries takes missing name,
            // description and state from the profile, and then from the alignment.
            var profile = landXmlAlignment.Items.OfType<V11.Profile>().WhereNotNull().ToList().FirstOrDefault();
            if (profile?.Items != null)
            {
                foreach (var item in profile.Items.OfType<ProfAlign>())
                {
#if OTHER_DOMAIN_VERSION
                    var verticalAlignment = CreateVerticalAlignment(item);
#endif
#if OTHER_DOMAIN_VERSION
                    if (verticalAlignment != null)
                    {
                        if (string.IsNullOrEmpty(verticalAlignment.Name))
                        {
                            verticalAlignment.Name = string.IsNullOrEmpty(profile.name) ? Resources.EntityLabel_VerticalAlignment : profile.name;
                        }

                        if (string.IsNullOrEmpty(verticalAlignment.Description))
                        {
                            verticalAlignment.Description = profile.desc;
                        }

                        if (verticalAlignment.State == AlignmentState.None)
                        {
                            verticalAlignment.State = profile.stateSpecified ? ToAlignmentState(profile.state) : alignmentState;
                        }

                        verticalAlignmentCollection.Add(verticalAlignment);
                    }
#endif
                }
            }

            var staEquationCollection = landXmlAlignment.Items.OfType<StaEquation>().WhereNotNull().ToList();
            if (staEquationCollection.Count > 0)
            {
                // Only the direction is recorded. For example, staBack 1200 and staAhead 1100 give
                // a backward equation, and equal stations count as forward.
                alignment.StationEquations = staEquationCollection.Select(staEquation => new StationEquation
                {
#if OTHER_DOMAIN_VERSION
                    IsBackward = staEquation.staBack > staEquation.staAhead
#endif
                }).Cast<IStationEquation>().ToList();
            }

            // Only the first non-empty Feature supplies the style.
#if OTHER_DOMAIN_VERSION
            var featureDictionary = landXmlAlignment.Items.OfType<Feature>().FirstOrDefault(item => item != null && !item.IsEmpty())?.ToDictionary();
#endif
#if OTHER_DOMAIN_VERSION
            if (featureDictionary != null)
            {
                var featureStyle = CreateFeatureStyle(featureDictionary);
                if (featureStyle != null)
                {
                    alignment.Style = featureStyle;
                }
            }
#endif

            return AssignVerticalAlignments(alignment, verticalAlignmentCollection);
        }

        private CrossSection CreateCrossSection(V11.CrossSect crossSect, IAlignment alignment, IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            // A cross-section without a station cannot be placed, so it is dropped.
            if (crossSect == null || double.IsNaN(crossSect.sta))
            {
                return null;
            }

            var crossSection = new CrossSection
            {
                Name = crossSect.name,
                Description = crossSect.name,
                DateTime = DateTime.Now
            };

            // Design surfaces take precedence. Plain CrossSectSurf data is read only when there
            // are no design surfaces.
            if (crossSect.DesignCrossSectSurf?.Length > 0)
            {
                crossSection.Components.AddRange(CreateCrossSectionComponents(crossSect.DesignCrossSectSurf));
            }
            else if (crossSect.CrossSectSurf?.Length > 0)
            {
                crossSection.Components.AddRange(CreateCrossSectionComponents(crossSect.CrossSectSurf, crossSectionDetails));
            }

            if (crossSection.Components.Count == 0)
            {
                return null;
            }

            // The cross-section is kept only if it can be placed on the alignment at its station.
            // Template uniqueness is enforced only after that succeeds.
            if (InfrastructureBuilder.AssignCrossSectionTo(crossSection, alignment, alignment, horizontalAlignmentPartitions, crossSect.sta.ToDistance(LinearUnit), null))
            {
                EnsureUniqueCrossSectionComponentTemplate(crossSection);
                return crossSection;
            }

            return null;
        }

        private IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IEnumerable<CrossSectSurf> crossSectSurfCollection, ICollection<CrossSectionDetail> crossSectionDetails)
        {
            var components = new List<ICrossSectionComponent>();
            var designCrossSectionByName = new Dictionary<string, DesignCrossSection>();
            var crossSectSurfsByName = new Dictionary<string, IdentitySet<CrossSectSurf>>();
            var ignoredCrossSectSurf = new IdentitySet<CrossSectSurf>();
            foreach (var crossSectSurf in crossSectSurfCollection)
            {
                if (string.IsNullOrEmpty(crossSectSurf?.name) || crossSectSurf.PntList2D == null || crossSectSurf.PntList2D.Length == 0)
                {
                    continue;
                }

                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                var crossSectSurfCollection1 = crossSectSurfsByName.GetOrAdd(crossSectSurf.name);
#endif
                // When a surface that has a Feature arrives, earlier same-named surfaces that are
                // empty are dropped and kept out of the second pass. Only surfaces that came
                // before it are affected.
                if (crossSectSurf.Feature != null)
                {
#if OTHER_DOMAIN_VERSION
                    var crossSectSurfCollection2 = crossSectSurfCollection1.Where(item => item.IsEmpty()).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                    crossSectSurfCollection1.RemoveRange(crossSectSurfCollection2);
#endif
#if OTHER_DOMAIN_VERSION
                    ignoredCrossSectSurf.AddRange(crossSectSurfCollection2);
#endif
                }

#if OTHER_DOMAIN_VERSION
                crossSectSurfCollection1.Add(crossSectSurf);
#endif
            }

            // The input sequence is enumerated a second time, so the name, point and state filters
            // are repeated here on the original items.
            foreach (var crossSectSurf in crossSectSurfCollection.Where(item => !ignoredCrossSectSurf.Contains(item)))
            {
                if (string.IsNullOrEmpty(crossSectSurf?.name) || crossSectSurf.PntList2D == null || crossSectSurf.PntList2D.Length == 0)
                {
                    continue;
                }

                if (crossSectSurf.stateSpecified && crossSectSurf.state == stateType.existing)
                {
                    continue;
                }

                // Detail values are keyed by the code of each child feature under the optimal
                // cross-section feature. A duplicate code makes ToDictionary throw.
#if OTHER_DOMAIN_VERSION
                var crossSectionDetail = crossSectSurf.Feature?.FirstOrDefault(item => item.code.EqualsInvariantIgnoreCase(LandXmlFileExtensions.FeatureCodeOptimalCrossSection))?.Feature1?.ToDictionary(item => item.code, item => item.Value);
#endif
#if OTHER_DOMAIN_VERSION
                if (crossSectionDetail != null)
                {
                    crossSectionDetails.Add(CreateCrossSectionDetail(crossSectSurf.name, crossSectionDetail));
                }
#endif

                string designCrossSectionMaterial = null;
                if (crossSectSurf.Feature != null)
                {
#if OTHER_DOMAIN_VERSION
                    designCrossSectionMaterial = crossSectSurf.Feature?.FirstOrDefault(item => item.code.EqualsInvariantIgnoreCase("Material"))?.Value;
#endif
                    if (designCrossSectionMaterial == null)
                    {
                        var crossSectSurfFeature = crossSectSurf.Feature.FirstOrDefault();
#if OTHER_DOMAIN_VERSION
                        var list = crossSectSurfFeature?.Property?.Where(item => item.name.EqualsInvariantIgnoreCase("Material")).Select(item => item.Value).ToList();
#endif
#if OTHER_DOMAIN_VERSION
                        if (list != null)
                        {
                            // Several Material properties are joined into one string. For example,
                            // "Asphalt" and "Base" become "Asphalt; Base".
                            designCrossSectionMaterial = list.Count == 1 ? list[0] : string.Join("; ", list);
                        }
#endif
                    }
                }

#if OTHER_DOMAIN_VERSION
                var designCrossSection = designCrossSectionByName.GetOrAdd(crossSectSurf.name);
#endif
                var designCrossSectionDetail = new DesignCrossSectionDetail();
                // Only the first PntList2D of a surface supplies construction points.
                foreach (var point in CreateCrossSectionConstructionPoints(crossSectSurf.PntList2D.FirstOrDefault(), designCrossSectionMaterial))
                {
                    designCrossSectionDetail.TryAdd(point);
                }

#if OTHER_DOMAIN_VERSION
                designCrossSection.TryAdd(designCrossSectionDetail);
#endif
            }

            // This path passes NaN, while the DesignCrossSectSurf path passes 0.
            components.AddRange(CreateCrossSectionComponents(designCrossSectionByName, double.NaN));

            return components;
        }

        private IEnumerable<ICrossSectionComponent> CreateCrossSectionComponents(IEnumerable<DesignCrossSectSurf> designCrossSectSurfCollection)
        {
            var components = new List<ICrossSectionComponent>();

            var designCrossSectionByMaterial = new Dictionary<string, DesignCrossSection>();
            foreach (var designCrossSectSurf in designCrossSectSurfCollection.Where(item => item != null))
            {
                // The name takes precedence over the material as the grouping key. Surfaces with
                // neither are skipped, and surfaces with the same key become details of one
                // DesignCrossSection.
                var designCrossSectionMaterial = !string.IsNullOrEmpty(designCrossSectSurf.name) ? designCrossSectSurf.name : designCrossSectSurf.material;
                if (string.IsNullOrEmpty(designCrossSectionMaterial))
                {
                    continue;
                }

#if OTHER_DOMAIN_VERSION
                var designCrossSection = designCrossSectionByMaterial.GetOrAdd(designCrossSectionMaterial);
#endif
                var designCrossSectionDetail = new DesignCrossSectionDetail();
                if (designCrossSectSurf.closedAreaSpecified)
                {
                    designCrossSectionDetail.IsClosed = designCrossSectSurf.closedArea;
                }

                foreach (var point in designCrossSectSurf.CrossSectPnt.Where(item => item != null))
                {
#if OTHER_DOMAIN_VERSION
                    designCrossSectionDetail.TryAdd(CreateCrossSectionConstructionPoint(point));
#endif
                }

#if OTHER_DOMAIN_VERSION
                designCrossSection.TryAdd(designCrossSectionDetail);
#endif
            }

            components.AddRange(CreateCrossSectionComponents(designCrossSectionByMaterial, 0));

            return components;
        }

#if OTHER_DOMAIN_VERSION
        private CrossSectionConstructionPoint CreateCrossSectionConstructionPoint(PointType crossSectPnt)
        {
            // A non-empty element text is used as the point identifier; otherwise oID is used.
#if OTHER_DOMAIN_VERSION
            return CreateCrossSectionConstructionPoint(crossSectPnt?.Text is not {Length: > 0} ? crossSectPnt?.oID : crossSectPnt.Text, crossSectPnt?.desc, crossSectPnt?.pntRef);
#endif
        }
#endif

        private List<CrossSectionGroup> CreateCrossSectionGroups(IEnumerable<CrossSects> crossSectsCollection, IAlignment alignment)
        {
            var csgList = new List<CrossSectionGroup>();
            foreach (var crossSects in crossSectsCollection)
            {
                var crossSectionCollection = CreateCrossSections(crossSects, alignment);
                // Groups whose cross-sections all fail to build are left out.
                if (crossSectionCollection?.Count > 0)
                {
                    var crossSectionGroup = new CrossSectionGroup
                    {
                        Name = crossSects.name,
                        Description = crossSects.desc
                    };

                    crossSectionGroup.CrossSections.AddRange(crossSectionCollection);
                    csgList.Add(crossSectionGroup);
                }
            }

            return csgList;
        }

        private List<CrossSection> CreateCrossSections(CrossSects crossSects, IAlignment alignment)
        {
            if (crossSects.CrossSect == null || crossSects.CrossSect.Length == 0)
            {
                return null;
            }

            // The partitions are computed once per group and shared by every cross-section in it.
            // alignment.Horizontal must not be null.
            var horizontalAlignmentPartitions = alignment.Horizontal.Partition().ToList();
            CrossSection lastCrossSection = null;
            var crossSections = new List<CrossSection>();
            foreach (var landXmlCrossSect in crossSects.CrossSect)
            {
                // A fresh list for each cross-section keeps the details of one station from being
                // linked to another.
                var crossSectionDetails = new List<CrossSectionDetail>();
                var crossSection = CreateCrossSection(landXmlCrossSect, alignment, horizontalAlignmentPartitions, crossSectionDetails);
                if (crossSection != null)
                {
                    crossSections.Add(crossSection);
                    CreateCrossSectionPointConnections(crossSectionDetails, crossSection, lastCrossSection);
                }

                // This is assigned even when creation failed. A skipped cross-section therefore
                // gives the next one a null predecessor, and no connections bridge the gap.
                lastCrossSection = crossSection;
            }

            return crossSections;
        }
    }
}
